/*
 * Rebuilds the provider's set of device loaders from a set of group or element nodes, replacing
 * any loaders already running. The nodes are split into server endpoints and data folders; each
 * server is authenticated or queried according to its version, and each server or folder gets a
 * loader bound to its panel in the view. Every pass also merges the device serials it finds into
 * the shared DeviceIdFlags map and records authentication results in AuthResults, both under
 * locks. Once all loaders exist they are started, change handlers are notified, the view leaves
 * its authenticating state, and the shell is asked to run InvalidateSources.
 */
#region Using directives

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DataLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using ServerVersion = AGInterfaces.ServerVersion;

#endregion

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
   public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
	{
		/// <summary>
		/// Previous loaders are stopped first, new ones are built per server and per folder, and
		/// all of them are started only at the end. Any exception is logged with its message and
		/// stack trace and then rethrown.
		/// </summary>
		private void LoadServersFromGroups(GroupOrElementInfo[] nodeGroups)
		{
			GetServersFromNodesResult sfnResult;
			ModuleControl[] ctrls;
			ServerVersion sVersion;
			((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogDebug(StringDecoder.DecodeString("", 57878), new object[]
			{
				StringDecoder.DecodeString("", 57771),
				nodeGroups.Count<GroupOrElementInfo>()
			});
			if (Loaders.Any<IServerLoader>())
			{
				((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogDebug(StringDecoder.DecodeString("", 60092), new object[]
				{
					StringDecoder.DecodeString("", 57771),
					this.Loaders.Count
				});
				// Existing loaders are stopped before new ones are created.
				StopLoaders(true);
			}
			// One label set is built here and passed to every loader constructed below, both
			// online and folder based.
			TextLabels context = new TextLabels
			{
				Label01 = this.str_Request,
				Label02 = this.str_Response,
				Label03 = this.str_ResponseTry,
				Label04 = this.str_NoDataDir,
				Label07 = this.str_Disabled,
				Label08 = this.str_Error,
				Label09 = this.str_ConnectionError,
				Label11 = this.str_Auth,
				Label06 = this.str_Receiving,
				Label05 = this.str_RequestShort,
				Label10 = this.str_Stopped,
				Label12 = this.str_NoNewData,
				Label13 = this.str_WaitingAndContinue,
				Label14 = this.str_InvalidFile,
				Label15 = this.str_MB,
				Label16 = this.str_DEVICES_ARE_LOCKED,
				Label17 = this.str_NoAvailableDevices
			};
			try
			{
				// The result keeps server endpoints (ServerItems, keyed by HostEndPoint) apart
				// from local data folders (DataFolderItems, keyed by folder name), and the two are
				// handled in separate loops below.
				sfnResult = ((AGInterfaces.UI.IServerInfo)this).GetServersFromNodes(nodeGroups, new GetModuleSettings(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings));
				ModIndViewSettings viewSettings = AGInterfaces.Extenders.Helpers.To<ModIndViewSettings>(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Tables, ElementType.PROVIDERS_ELEM, default(Guid), InheritType.No));
				ModIndSettings indSettings = AGInterfaces.Extenders.Helpers.To<ModIndSettings>(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Providers, ElementType.PROVIDERS_ELEM, default(Guid), InheritType.No));
				ctrls = this.Shell.GetMyPanels();
				IDeviceProviderView view;
				// The first panel is used only if it is an OnlineDeviceProviderPanel; otherwise a
				// NullDeviceProviderView stands in, so the view calls below need no null checks.
				if (ctrls != null && ctrls.Any<ModuleControl>() && ctrls[0] is OnlineDeviceProviderPanel)
				{
					view = ctrls[0] as OnlineDeviceProviderPanel;
				}
				else
				{
					view = new NullDeviceProviderView();
				}
				// The view is marked as authenticating for the whole server and folder pass and is
				// cleared again near the end of the try block.
				view.InAuthenticate = true;
				view.UpdateState();
				// AuthResults is emptied under its lock, so it ends up holding only the servers
				// handled in this pass.
				lock (this.AuthResults)
				{
					this.AuthResults.Clear();
				}
				foreach (KeyValuePair<HostEndPoint, ServerDeviceItem[]> serverEntry in sfnResult.ServerItems)
				{
					((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 58839), new object[]
					{
						StringDecoder.DecodeString("", 57771),
						serverEntry.Key,
						serverEntry.Value.Length
					});
					// The endpoint's version number picks the branch. The listed versions
					// authenticate with credentials, BigP loads its device list directly, and any
					// other value is skipped.
					sVersion = (ServerVersion)serverEntry.Key.version;
					switch (sVersion)
					{
						case ServerVersion.Big1:
						case ServerVersion.Big1Raz:
						case ServerVersion.Big2:
						case ServerVersion.Big2Raz:
						case ServerVersion.Big3:
						case ServerVersion.Big4:
						case ServerVersion.Local:
						{
							AuthOutcome outcome = this.Authenticate(ProtocolResolver.ToLoaderVersion(sVersion), view, serverEntry.Key, viewSettings, string.Empty);
							// A null serial set is replaced with an empty one, so the Contains
							// filter and Union calls below cannot throw on it.
							if (outcome.Serials == null)
							{
								outcome.Serials = new HashSet<int>();
							}
							// A Local server is authenticated only so that its serials reach
							// DeviceIdFlags. It gets no loader, no panel, and no AuthResults
							// entry.
							if (sVersion != ServerVersion.Local)
							{
								// The login is FirstText, or ThirdText when that is null. The
								// password is chosen the same way from SecondText and FourthText.
								string login = outcome.FirstText ?? outcome.ThirdText;
								IDataLoader dataLoader = this.Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(sVersion), serverEntry.Key.hostName, serverEntry.Key.port, login, outcome.SecondText ?? outcome.FourthText, false), ProxyTarget.Other);
								// The state name is made from the endpoint text and the login. It
								// is the key of the server's panel in the view and is also handed
								// to each secondary loader.
								string stateName = serverEntry.Key?.ToString() + StringDecoder.DecodeString("", 59581) + login + StringDecoder.DecodeString("", 58663);
								// BuildDeviceLoader runs once per secondary endpoint, and a null
								// result drops that endpoint. The rest give extra loaders and
								// extra items.
								List<Tuple<IDataLoader, ServerDeviceItem[]>> loaded = serverEntry.Key.Secondary
									.Select(hep => this.BuildDeviceLoader(hep, serverEntry.Value, indSettings, viewSettings, view, stateName))
									.Where(t => t != null)
									.ToList();
								List<IDataLoader> otherSources = new List<IDataLoader>();
								otherSources.AddRange(loaded.Select(t => t.Item1));
								List<ServerDeviceItem> items = new List<ServerDeviceItem>();
								items.AddRange(loaded.Select(t => t.Item2).SelectMany(a => a).ToList());
								// The primary loader goes in at index 0, ahead of the secondary
								// loaders, so it is the first source passed to OnlineDeviceLoader.
								otherSources.Insert(0, dataLoader);
								// Only devices whose serial came back from authentication are
								// kept. If the server lists serials 10, 11 and 12 and
								// authentication returns {11}, only 11 is copied through
								// NewServerDeviceItem and then joined with the secondary items.
								IEnumerable<ServerDeviceItem> addedItems = from dl in serverEntry.Value
								where outcome.Serials.Contains(dl.Serial)
								select dl;
								ServerDeviceItem[] resultItems = (from hi in addedItems
								select base.NewServerDeviceItem(hi)).ToArray<ServerDeviceItem>();
								resultItems = resultItems.Union(items.ToArray()).ToArray<ServerDeviceItem>();
								// A server with no remaining items gets no loader, and its panel
								// state is removed from the view.
								if (resultItems.Any<ServerDeviceItem>())
								{
									IDevicePanel controlPanel = view[stateName];
									// The loader is created in offline mode only when an
									// AuthResult exists and reports IsOffline.
									this.Loaders.Add(new OnlineDeviceLoader(stateName, this.Shell, controlPanel, resultItems, context, outcome.AuthResult != null && outcome.AuthResult.IsOffline, indSettings, otherSources.ToArray()));
									// GroupBy collapses duplicate serials, so ToDictionary gets
									// one key per serial and cannot fail on duplicates.
									controlPanel.LoadItems(resultItems.GroupBy(x => x.Serial).ToDictionary(g => g.Key, g => base.GetPDeviceItem(g.Key)));
								}
								else
								{
									view.ServerDelete(stateName);
								}
								lock (this.AuthResults)
								{
									if (this.AuthResults.ContainsKey(serverEntry.Key))
									{
										this.AuthResults[serverEntry.Key] = outcome.AuthResult;
									}
									else
									{
										this.AuthResults.Add(serverEntry.Key, outcome.AuthResult);
									}
								}
							}
							// DeviceIdFlags is rebuilt as the union of its old keys and this
							// server's serials, with every flag set to true. For example, keys {1,
							// 2} and serials {2, 5} give {1, 2, 5}. Each group key is one distinct
							// id.
							lock (this.DeviceIdFlags)
							{
								int[] ids = this.DeviceIdFlags.Keys.ToArray<int>();
								this.DeviceIdFlags.Clear();
								IEnumerable<int> idsTotal = ids.Union(outcome.Serials);
								var uniCountDictTotal = (from ie in idsTotal
								group ie by ie).ToDictionary(x => x, x => true);
								foreach (var idFlag in uniCountDictTotal)
								{
									this.DeviceIdFlags.Add(idFlag.Key.Key, idFlag.Value);
								}
							}
							break;
						}
						// BigP takes a different path. LoadServerDevices replaces Authenticate,
						// the primary loader uses empty credentials, the state name comes from the
						// host name alone, and every listed item is kept with no serial filter.
						case ServerVersion.BigP:
						{
							AuthOutcome loadOutcome = this.LoadServerDevices(view, serverEntry.Key, viewSettings, indSettings, serverEntry.Value);
							if (loadOutcome.Serials == null)
							{
								loadOutcome.Serials = new HashSet<int>();
							}
							IDataLoader primaryLoader = this.Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.BigP, serverEntry.Key.hostName, serverEntry.Key.port, string.Empty, string.Empty, false), ProxyTarget.Other);
							string hostStateName = serverEntry.Key.hostName + StringDecoder.DecodeString("", 61101);
							List<Tuple<IDataLoader, ServerDeviceItem[]>> secondaryLoaders = serverEntry.Key.Secondary
								.Select(hep => this.BuildDeviceLoader(hep, serverEntry.Value, indSettings, viewSettings, view, hostStateName))
								.Where(t => t != null)
								.ToList();
							List<IDataLoader> allLoaders = new List<IDataLoader>();
							allLoaders.AddRange(secondaryLoaders.Select(t => t.Item1));
							List<ServerDeviceItem> secondaryItems = new List<ServerDeviceItem>();
							secondaryItems.AddRange(secondaryLoaders.Select(t => t.Item2).SelectMany(a => a).ToList());
							allLoaders.Insert(0, primaryLoader);
							ServerDeviceItem[] allItems = serverEntry.Value;
							allItems = allItems.Union(secondaryItems.ToArray()).ToArray<ServerDeviceItem>();
							if (allItems.Any<ServerDeviceItem>())
							{
								IDevicePanel hostPanel = view[hostStateName];
								this.Loaders.Add(new OnlineDeviceLoader(hostStateName, this.Shell, hostPanel, allItems, context, loadOutcome.AuthResult != null && loadOutcome.AuthResult.IsOffline, indSettings, allLoaders.ToArray()));
								hostPanel.LoadItems(allItems.GroupBy(x => x.Serial).ToDictionary(g => g.Key, g => base.GetPDeviceItem(g.Key)));
							}
							else
							{
								view.ServerDelete(hostStateName);
							}
							lock (this.AuthResults)
							{
								if (this.AuthResults.ContainsKey(serverEntry.Key))
								{
									this.AuthResults[serverEntry.Key] = loadOutcome.AuthResult;
								}
								else
								{
									this.AuthResults.Add(serverEntry.Key, loadOutcome.AuthResult);
								}
							}
							lock (this.DeviceIdFlags)
							{
								int[] idsBefore = this.DeviceIdFlags.Keys.ToArray<int>();
								this.DeviceIdFlags.Clear();
								ServerDeviceItem[] hostItems = serverEntry.Value;
								// For BigP, the merged ids come from the serials of the listed
								// items, not from the outcome's serial set.
								IEnumerable<int> hostIdsTotal = idsBefore.Union(hostItems.Select(dg => dg.Serial));
								var uniCountDictTotal = (from ie in hostIdsTotal
								group ie by ie).ToDictionary(x => x, x => true);
								foreach (var idFlag in uniCountDictTotal)
								{
									this.DeviceIdFlags.Add(idFlag.Key.Key, idFlag.Value);
								}
							}
							break;
						}
					}
				}
				// Folder keys are resolved against the user data folder to get the absolute path
				// each ServerDeviceLoader reads from.
				string userDataFolder = ((AGInterfaces.IAutoGRAPHShell)this.Shell).UserDataFolder;
				foreach (KeyValuePair<string, ServerDeviceItem[]> folderEntry in sfnResult.DataFolderItems)
				{
					((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 58839), new object[]
					{
						StringDecoder.DecodeString("", 57771),
						folderEntry.Key,
						folderEntry.Value.Length
					});
					IDevicePanel folderPanel = view[folderEntry.Key];
					// Folder loaders always start in non-offline mode, take no extra data sources,
					// and get copies of their items made by NewServerDeviceItem.
					this.Loaders.Add(new ServerDeviceLoader(folderEntry.Key, ((AGInterfaces.IAutoGRAPHShell)this.Shell).GetAbsoluteFileName(userDataFolder, folderEntry.Key, true), this.Shell, folderPanel, folderEntry.Value.Select((ServerDeviceItem dtr) => base.NewServerDeviceItem(dtr)).ToArray<ServerDeviceItem>(), context, false, indSettings));
					lock (this.DeviceIdFlags)
					{
						int[] folderIdsBefore = this.DeviceIdFlags.Keys.ToArray<int>();
						this.DeviceIdFlags.Clear();
						ServerDeviceItem[] folderItems = folderEntry.Value;
						IEnumerable<int> idsTotal = folderIdsBefore.Union(folderItems.Select(dt => dt.Serial));
						var uniCountDictTotal = (from ie in idsTotal
						group ie by ie).ToDictionary(x => x, x => true);
						foreach (var idFlag in uniCountDictTotal)
						{
							this.DeviceIdFlags.Add(idFlag.Key.Key, idFlag.Value);
						}
					}
				}
				// Starting is delayed until every server and folder has been processed, so each
				// loader in Loaders starts only after the full set exists.
				foreach (IServerLoader current in this.Loaders)
				{
					((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 61086), new object[]
					{
						current,
						StringDecoder.DecodeString("", 62713)
					});
					current.Start();
				}
				if (this.afterChangedHandlers != null)
				{
					// Handlers receive an array snapshot of Loaders, not the live collection.
					this.afterChangedHandlers(this.Loaders.ToArray());
				}
				view.InAuthenticate = false;
				view.UpdateState();
				((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 62434), new object[]
				{
					StringDecoder.DecodeString("", 57771)
				});
				((AGInterfaces.IAutoGRAPHShell)this.Shell).InvokeMethod(new Action(this.InvalidateSources));
				((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 62363), new object[]
				{
					StringDecoder.DecodeString("", 57771)
				});
			}
			catch (Exception ex)
			{
				((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogError(StringDecoder.DecodeString("", 63468), new object[]
				{
					ex.Message
				});
				((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogError(StringDecoder.DecodeString("", 63468), new object[]
				{
					ex.StackTrace
				});
				// A bare throw rethrows the exception with its original stack trace after both log
				// entries are written.
				throw;
			}
		}
	}
}
