/*
 * Lets a viewers-player module steer the trip selectors reached through the viewers linked to it.
 * Each public method runs its body through Shell.InCrossWorking tagged with IViewersPlayer. The
 * body walks the modules linked to this player, keeps those whose module is an IViewer, and
 * follows each one to the ITripsSelector module it links to. The two setters push a zero or
 * current time to each distinct selector named in the dictionary, then to that selector's viewers,
 * and last to any other players those viewers link to. The getters either ask one selector, picked
 * by GUID, or gather time spans from every distinct selector.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	/// <summary>
	/// Prover provides an API specifically for IViewersPlayer modules.
	/// </summary>
	/// <seealso cref="T:AGInterfaces.ModuleProviders.IModuleProvider" />
	public class ViewersPlayerProvider : ModuleProvider, IViewersPlayerProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:AutoGRAPHShell.UI.Classes.ModuleProviders.ViewersPlayerProvider" /> class.
		/// </summary>
		/// <param name="iProvider">The i provider.</param>
		/// <param name="iModule">The i module.</param>
		internal ViewersPlayerProvider(ShellProvider iProvider, InstalledModule iModule) : base(iProvider, iModule)
		{
		}

		/// <summary>Sets the zero entries.</summary>
		/// <param name="udtDict">The UDT dictionary.</param>
		/// <param name="forceNextTrip">If set to <c>true</c> [force next trip].</param>
		/// <param name="canPassFrame">If set to <c>true</c> [can pass frame].</param>
		/// <param name="skipInfo">The skip information.</param>
		public void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
		{
			Shell.InCrossWorking(() =>
			{
				// GUIDs of selectors already visited, so a selector shared by several viewers is
				// handled only once per call.
				var srcModules = new SortedSet<Guid>();
				// Other players to update after the walk, each mapped to the selector GUID and
				// time it will receive; the first selector to reach a player decides its values.
				var tripSelectors = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();

				foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
				{
					if (item.Module is AGInterfaces.IViewer viewer)
					{
						InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

						// Viewers with no linked selector, and selectors already visited, are
						// skipped.
						if (tripSelectorItem != null && srcModules.Contains(tripSelectorItem.GUID) == false)
						{
							// A selector is set only when its GUID is a key in udtDict. For
							// example, with udtDict {A: t1} and viewers V1→A, V2→B, V3→A, selector
							// A is set once with t1, while B is marked visited at the end of this
							// block but gets no call.
							if (udtDict.TryGetValue(tripSelectorItem.GUID, out DateTime zeroUDT))
							{
								((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).SetZeroEntry(tripSelectorItem.CreateShellProvider(InstalledModule.Shell), -1, zeroUDT, forceNextTrip, true);

								ReportTimeSpanAndType rtsat = null;

								// The skip information goes only to the selector whose GUID
								// matches skipInfo.Item1; viewers of every other selector receive
								// null.
								if (skipInfo != null && tripSelectorItem.GUID == skipInfo.Item1)
									rtsat = skipInfo.Item2;

								#region trip viewer

								// Covers every module linked to the selector, including the viewer
								// that led to it, so all viewers of that selector get the same
								// zero time.
								foreach (InstalledModule tvItem in tripSelectorItem.GetLinkedModules(typeof(AGInterfaces.ITripsSelector)))
								{
									// Only IViewer modules take an entry; other linked modules are
									// passed over.
									if (tvItem.Module is AGInterfaces.IViewer == false)
										continue;

									((AGInterfaces.UI.IViewer)tvItem.Module).SetZeroEntry(tvItem.CreateShellProvider(InstalledModule.Shell), -1, zeroUDT, PositionType.Continue, true, canPassFrame, rtsat);

									InstalledModule iPlayer = tvItem.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));

									// This provider's own module is excluded, so the zero time is
									// never sent back to the player that started the call.
									if (iPlayer != null && iPlayer != InstalledModule)
										if (tripSelectors.ContainsKey(iPlayer) == false)
											tripSelectors.Add(iPlayer, new Tuple<Guid, DateTime>(tripSelectorItem.GUID, zeroUDT));
								}

								#endregion trip viewer
							}

							// Runs whether or not the dictionary held a time, so a selector with
							// no time is not looked at again in this pass.
							srcModules.Add(tripSelectorItem.GUID);
						}
					}
				}


				#region Recursive Player

				// Other players are called only after the whole walk, once each, with the time and
				// the GUID of the selector that reached them.
				foreach (KeyValuePair<InstalledModule, Tuple<Guid, DateTime>> rpItem in tripSelectors)
					((AGInterfaces.UI.IViewersPlayer)rpItem.Key.Module).SetZeroEntry(rpItem.Key.CreateShellProvider(InstalledModule.Shell), rpItem.Value.Item2, rpItem.Value.Item1);

				#endregion Recursive Player


			}, typeof(AGInterfaces.IViewersPlayer));
		}

		/// <summary>Sets the current entries.</summary>
		/// <param name="udtDict">The UDT dictionary.</param>
		/// <param name="forceNextTrip">If set to <c>true</c> [force next trip].</param>
		/// <param name="canPassFrame">If set to <c>true</c> [can pass frame].</param>
		/// <param name="skipInfo">The skip information.</param>
		public void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
		{
			// Follows the same walk and order as SetZeroEntries, but applies the current time
			// through SetCurrentEntry instead of the zero time.
			Shell.InCrossWorking(() =>
			{
				var srcModules = new SortedSet<Guid>();
				var tripSelectors = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();

				foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
				{
					if (item.Module is AGInterfaces.IViewer viewer)
					{
						InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

						if (tripSelectorItem != null && srcModules.Contains(tripSelectorItem.GUID) == false)
						{
							// Selectors whose GUID is missing from udtDict get no call, yet they
							// are still marked visited below.
							if (udtDict.TryGetValue(tripSelectorItem.GUID, out DateTime currUDT))
							{
								((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).SetCurrentEntry(tripSelectorItem.CreateShellProvider(InstalledModule.Shell), -1, currUDT, forceNextTrip, true);

								ReportTimeSpanAndType rtsat = null;

								if (skipInfo != null && tripSelectorItem.GUID == skipInfo.Item1)
									rtsat = skipInfo.Item2;

								#region trip viewer

								foreach (InstalledModule tvItem in tripSelectorItem.GetLinkedModules(typeof(AGInterfaces.ITripsSelector)))
								{
									if (tvItem.Module is AGInterfaces.IViewer == false)
										continue;

									((AGInterfaces.UI.IViewer)tvItem.Module).SetCurrentEntry(tvItem.CreateShellProvider(InstalledModule.Shell), -1, currUDT, PositionType.Continue, true, canPassFrame, rtsat);

									InstalledModule iPlayer = tvItem.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));

									// Keeps the call from returning to this player, and gives each
									// other player one update only, taken from the first selector
									// that reaches it.
									if (iPlayer != null && iPlayer != InstalledModule)
										if (tripSelectors.ContainsKey(iPlayer) == false)
											tripSelectors.Add(iPlayer, new Tuple<Guid, DateTime>(tripSelectorItem.GUID, currUDT));
								}

								#endregion trip viewer
							}

							srcModules.Add(tripSelectorItem.GUID);
						}
					}
				}


				#region Recursive Player

				// Linked players are updated last, after every selector and viewer has its current
				// time.
				foreach (KeyValuePair<InstalledModule, Tuple<Guid, DateTime>> rpItem in tripSelectors)
					((AGInterfaces.UI.IViewersPlayer)rpItem.Key.Module).SetCurrentEntry(rpItem.Key.CreateShellProvider(InstalledModule.Shell), rpItem.Value.Item2, rpItem.Value.Item1);

				#endregion Recursive Player


			}, typeof(AGInterfaces.IViewersPlayer));
		}

		/// <summary>Gets the current <see cref="T:AGInterfaces.ReportTimeSpanAndZone" />list handled by employee TimeSpan Sender</summary>
		/// <param name="type">The type.</param>
		/// <param name="mode">The multi time span mode.</param>
		/// <returns>Returns <see cref="T:AGInterfaces.ReportTimeSpanAndZone" /> dictionary.</returns>
		public Dictionary<Guid, ReportTimeSpanAndZone> GetCurrentTimeSpanAndZone(TimeSpanType type, MultiTimeSpanMode mode)
		{
			return Shell.InCrossWorking(() =>
						{
							Dictionary<Guid, ReportTimeSpanAndZone> srcModules;

							srcModules = new Dictionary<Guid, ReportTimeSpanAndZone>();
							foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
							{
								if (item.Module is AGInterfaces.IViewer viewer)
								{
									InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

									// Holds one entry per selector GUID; the selector may return
									// null, and that null is stored as the value.
									if (tripSelectorItem != null && !srcModules.ContainsKey(tripSelectorItem.GUID))
										srcModules.Add(tripSelectorItem.GUID, ((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).GetCurrentTimeSpanAndZone(tripSelectorItem.CreateShellProvider(InstalledModule.Shell), type));
								}
							}

							if (srcModules.Count > 0)
							{
								// In SameStartDateTime mode, every non-null entry gets
								// initDateTime set to the earliest span start. For example, starts
								// of 08:00 and 09:30 both end up with initDateTime 08:00. The
								// returned objects are changed in place.
								if (mode == MultiTimeSpanMode.SameStartDateTime)
								{
									// Null values are left out, so they neither affect the minimum
									// nor get their initDateTime set.
									var mEntries = srcModules.Where(x => x.Value != null);
									if (mEntries.Any())
									{
										var minDT = mEntries.Min(x => x.Value.span.startDateTime);
										foreach (var item in mEntries)
											item.Value.initDateTime = minDT;
									}
								}

								return srcModules;
							}

							// Returns null rather than an empty dictionary when no viewer leads to
							// a selector.
							return null;


						}, typeof(AGInterfaces.IViewersPlayer));
		}

		/// <summary>
		/// Gets the current zero UDT from ITripSelector which link to this player
		/// </summary>
		/// <param name="senderTSGuid">The guid key of Sender Time Span</param>
		/// <returns></returns>
		public DateTime GetZeroUDT(Guid senderTSGuid)
		{
			return Shell.InCrossWorking(() =>
			{
				foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
				{
					if (item.Module is AGInterfaces.IViewer viewer)
					{
						InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

						// Only selectors reached through a linked viewer are considered, and the
						// first match is returned.
						if (tripSelectorItem != null && tripSelectorItem.GUID == senderTSGuid)
						{
							return ((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).GetZeroUDT(tripSelectorItem.CreateShellProvider(InstalledModule.Shell));
						}
					}
				}

				// DateTime.MinValue signals that no linked selector has this GUID.
				return DateTime.MinValue;
			}, typeof(AGInterfaces.IViewersPlayer));
		}

		/// <summary>
		/// Gets the current UDT from ITripSelector which link to this player
		/// </summary>
		/// <param name="senderTSGuid">The guid key of Sender Time Span</param>
		/// <returns></returns>
		public DateTime GetCurrentUDT(Guid senderTSGuid)
		{
			return Shell.InCrossWorking(() =>
			{
				foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
				{
					if (item.Module is AGInterfaces.IViewer viewer)
					{
						InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

						// Matches on the selector GUID just as GetZeroUDT does, but asks for the
						// current time instead of the zero time.
						if (tripSelectorItem != null && tripSelectorItem.GUID == senderTSGuid)
						{
							return ((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).GetCurrentUDT(tripSelectorItem.CreateShellProvider(InstalledModule.Shell));
						}
					}
				}

				// DateTime.MinValue signals that no linked selector has this GUID.
				return DateTime.MinValue;
			}, typeof(AGInterfaces.IViewersPlayer));
		}

		/// <summary>
		/// Gets the selected TimeSpan from ITripSelector which link to this player
		/// </summary>
		/// <param name="senderTSGuid">The guid key of Sender Time Span</param>
		/// <returns></returns>
		public ReportTimeSpan GetSelectedUDT(Guid senderTSGuid)
		{
			return Shell.InCrossWorking(() =>
			{
				foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IViewersPlayer)))
				{
					if (item.Module is AGInterfaces.IViewer viewer)
					{
						InstalledModule tripSelectorItem = item.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));

						// Uses the same lookup by selector GUID as the two UDT getters, and
						// returns the selected span of the first match.
						if (tripSelectorItem != null && tripSelectorItem.GUID == senderTSGuid)
						{
							return ((AGInterfaces.UI.ITripsSelector)tripSelectorItem.Module).GetSelectedUDT(tripSelectorItem.CreateShellProvider(InstalledModule.Shell));
						}
					}
				}

				// ReportTimeSpan.Empty is returned when no linked selector matches the GUID.
				return ReportTimeSpan.Empty;
			}, typeof(AGInterfaces.IViewersPlayer));
		}
	}
}
