/*
 * Forwards device-selector requests from a UI module to the modules linked behind it. Each public
 * method runs its work through Shell.InCrossWorking tagged with IDeviceSelector. Most methods find
 * the module linked to this one through IDeviceDataHandler and call it with a shell provider
 * created for that module. Others walk the chain further, from that handler to IDeviceDataBase
 * modules and from each of those to IDeviceProvider modules, merging or broadcasting results. With
 * no handler linked, methods return null, an empty set or false, and some log a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using NLog;
using TKCommon;
namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	public class DeviceSelectorProvider : AutoGRAPHShell.Classes.ModuleProviders.DeviceSelectorProvider, IDeviceSelectorProvider, AGInterfaces.ModuleProviders.IDeviceSelectorProvider
	{
		/// <summary>
		/// The base class keeps shell and installed; every method reads them back as base.Shell and
		/// base.InstalledModule.
		/// </summary>
		internal DeviceSelectorProvider(ShellProvider shell, InstalledModule installed) : base(shell, installed)
		{
		}

		/// <summary>
		/// Returns null when no module links to this one through IDeviceDataHandler; otherwise
		/// returns the handler's answer for guid.
		/// </summary>
		public SourceInfo[] GetSourcesInfo(Guid guid)
		{
			return base.Shell.InCrossWorking<SourceInfo[]>(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				if (moduleWhichLinkTo != null)
				{
					// The explicit cast throws InvalidCastException if the linked module does not
					// implement this IDeviceDataHandler.
					return ((IDeviceDataHandler)moduleWhichLinkTo.Module).GetSourcesInfo(moduleWhichLinkTo.CreateShellProvider(base.Shell), guid);
				}
				return null;
			}, typeof(IDeviceSelector));
		}

		public OnlineInfo[] GetOnlineInfoArray(Guid guid)
		{
			return base.Shell.InCrossWorking<OnlineInfo[]>(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				if (moduleWhichLinkTo != null)
				{
					return ((AGInterfaces.UI.IDeviceDataHandler)((object)moduleWhichLinkTo.Module)).GetOnlineInfoArray(moduleWhichLinkTo.CreateShellProvider(base.Shell), guid);
				}
				return null;
			}, typeof(IDeviceSelector));
		}

		/// <summary>
		/// Collects receiving GUIDs from every IDeviceProvider two links below the handler. For
		/// example, providers returning {A, B} and {B, C} give {A, B, C}, and a provider returning
		/// null adds nothing.
		/// </summary>
		public HashSet<Guid> GetReceivingArray()
		{
			return base.Shell.InCrossWorking<HashSet<Guid>>(delegate()
			{
				HashSet<Guid> hashSet = new HashSet<Guid>();
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				if (moduleWhichLinkTo != null)
				{
					using (IEnumerator<InstalledModule> enumerator = moduleWhichLinkTo.GetLinkedModules(typeof(IDeviceDataHandler)).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							InstalledModule dataBaseModule = enumerator.Current;
							// Linked modules that are not IDeviceDataBase are skipped, so only the
							// data-base level leads on to providers.
							if (dataBaseModule.Module is IDeviceDataBase)
							{
								using (IEnumerator<InstalledModule> enumerator2 = dataBaseModule.GetLinkedModules(typeof(IDeviceDataBase)).GetEnumerator())
								{
									while (enumerator2.MoveNext())
									{
										InstalledModule providerModule = enumerator2.Current;
										if (providerModule.Module is IDeviceProvider)
										{
											HashSet<Guid> receivingArray = ((IDeviceProvider)providerModule.Module).GetReceivingArray(providerModule.CreateShellProvider(base.Shell));
											if (receivingArray != null)
											{
												hashSet.UnionWith(receivingArray);
											}
										}
									}
									// Moves the outer loop on to the next data-base module once
									// all of its providers have been read.
									continue;
								}
							}
						}
						// Returning here means the warning below runs only when no handler is
						// linked, and an empty set is then returned.
						return hashSet;
					}
				}
				base.Shell.Logger.LogWarn("Не обнаружен модуль, получивший интерфейс '{0}' для модуля '{1}'.\r\nДальнейшая работа может быть некорректной.", new object[]
				{
					typeof(IDeviceDataHandler),
					base.InstalledModule.Name
				});
				return hashSet;
			}, typeof(IDeviceSelector));
		}

		/// <summary>
		/// Unlike the other methods, this one reads the modules linked directly to this one through
		/// IDeviceSelector. Only those implementing IChat contribute, and their message GUIDs are
		/// merged into one set.
		/// </summary>
		public HashSet<Guid> GetMessageArray()
		{
			return base.Shell.InCrossWorking<HashSet<Guid>>(delegate()
			{
				HashSet<Guid> hashSet = new HashSet<Guid>();
				IEnumerable<InstalledModule> linkedModules = base.InstalledModule.GetLinkedModules(typeof(IDeviceSelector));
				foreach (InstalledModule linkedModule in linkedModules)
				{
					AGInterfaces.UI.IChat chat = linkedModule.Module as AGInterfaces.UI.IChat;
					if (chat != null)
					{
						Guid[] messageArray = chat.GetMessageArray(linkedModule.CreateShellProvider(base.Shell));
						if (messageArray != null)
						{
							hashSet.UnionWith(messageArray);
						}
					}
				}
				return hashSet;
			}, typeof(IDeviceSelector));
		}

		public void RequestDataForElements(GroupOrElementInfo[] elements)
		{
			base.Shell.InCrossWorking(delegate()
			{
				// Every module in this list is cast to IDeviceProvider without a type check. The
				// same elements array is handed to each of them in turn.
				IList<InstalledModule> modulesByChain = base.GetModulesByChain(typeof(IDeviceDataHandler), new Type[]
				{
					typeof(IDeviceDataBase),
					typeof(IDeviceProvider)
				});
				if (modulesByChain.Any<InstalledModule>())
				{
					foreach (InstalledModule providerModule in modulesByChain)
					{
						((AGInterfaces.UI.IDeviceProvider)providerModule.Module).RequestDataForElements(providerModule.CreateShellProvider(base.Shell), elements);
					}
					return;
				}
				// Reached only when the chain yields no modules. The warning names
				// IDeviceProvider, not the handler interface.
				base.Shell.Logger.LogWarn("Не обнаружен модуль, получивший интерфейс '{0}' для модуля '{1}'.\r\nДальнейшая работа, возможно, не будет работать корректно.", new object[]
				{
					typeof(IDeviceProvider),
					base.InstalledModule.Name
				});
			}, typeof(IDeviceSelector));
		}

		/// <summary>
		/// Uses the same two-level walk as GetReceivingArray, but pushes deviceGuid and status
		/// unchanged to every provider found instead of gathering results.
		/// </summary>
		public void SetRouteStatus(Guid deviceGuid, int status)
		{
			base.Shell.InCrossWorking(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				if (moduleWhichLinkTo == null)
				{
					base.Shell.Logger.LogWarn("Не обнаружен модуль, получивший интерфейс '{0}' для модуля '{1}'.\r\nДальнейшая работа может быть некорректной.", new object[]
					{
						typeof(IDeviceDataHandler),
						base.InstalledModule.Name
					});
					// Without a handler, nothing is sent to any provider.
					return;
				}
				using (IEnumerator<InstalledModule> enumerator = moduleWhichLinkTo.GetLinkedModules(typeof(IDeviceDataHandler)).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						InstalledModule dataBaseModule = enumerator.Current;
						if (dataBaseModule.Module is IDeviceDataBase)
						{
							using (IEnumerator<InstalledModule> enumerator2 = dataBaseModule.GetLinkedModules(typeof(IDeviceDataBase)).GetEnumerator())
							{
								while (enumerator2.MoveNext())
								{
									InstalledModule providerModule = enumerator2.Current;
									if (providerModule.Module is IDeviceProvider)
									{
										((AGInterfaces.UI.IDeviceProvider)providerModule.Module).SetRouteStatus(providerModule.CreateShellProvider(base.Shell), deviceGuid, status);
									}
								}
								continue;
							}
						}
					}
				}
			}, typeof(IDeviceSelector));
		}

		public DevPrmTreeListNode[] GetDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
		{
			return base.Shell.InCrossWorking<DevPrmTreeListNode[]>(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				if (moduleWhichLinkTo == null)
				{
					return null;
				}
				// The handler's GetDevPrmsGroupInfoTreeListNodes supplies the nodes; guid, type
				// and imagesSize pass through as given.
				return ((IDeviceDataHandler)moduleWhichLinkTo.Module).GetDevPrmsGroupInfoTreeListNodes(moduleWhichLinkTo.CreateShellProvider(base.Shell), guid, type, imagesSize);
			}, typeof(IDeviceSelector));
		}

		public object GetStatusImages(ImagesSize imagesSize)
		{
			return base.Shell.InCrossWorking<AGInterfaces.Extenders.ImageCollection>(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				// The as cast yields null both when no handler is linked and when the handler
				// returns something other than an ImageCollection, and either case returns null.
				AGInterfaces.Extenders.ImageCollection imageCollection = (moduleWhichLinkTo != null) ? (((AGInterfaces.UI.IDeviceDataHandler)((object)moduleWhichLinkTo.Module)).GetStatusImages(moduleWhichLinkTo.CreateShellProvider(base.Shell), imagesSize) as AGInterfaces.Extenders.ImageCollection) : null;
				if (imageCollection == null)
				{
					return null;
				}
				// The handler's collection goes through OtherExtenders.createCopy before it is
				// returned.
				return AutoGRAPHShell.UI.Extenders.OtherExtenders.createCopy(imageCollection);
			}, typeof(IDeviceSelector));
		}

		public bool IsEnableAreaCalculation(Guid guid)
		{
			return base.Shell.InCrossWorking<bool>(delegate()
			{
				InstalledModule moduleWhichLinkTo = base.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				// The && short-circuits, so false is returned without a cast when no handler is
				// linked.
				return moduleWhichLinkTo != null && ((IDeviceDataHandler)moduleWhichLinkTo.Module).IsEnableAreaCalculation(moduleWhichLinkTo.CreateShellProvider(base.Shell), guid);
			}, typeof(IDeviceSelector));
		}
	}
}
