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
				StopLoaders(true);
			}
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
				sfnResult = ((AGInterfaces.UI.IServerInfo)this).GetServersFromNodes(nodeGroups, new GetModuleSettings(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings));
				ModIndViewSettings viewSettings = AGInterfaces.Extenders.Helpers.To<ModIndViewSettings>(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Tables, ElementType.PROVIDERS_ELEM, default(Guid), InheritType.No));
				ModIndSettings indSettings = AGInterfaces.Extenders.Helpers.To<ModIndSettings>(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.Providers, ElementType.PROVIDERS_ELEM, default(Guid), InheritType.No));
				ctrls = this.Shell.GetMyPanels();
				IDeviceProviderView view;
				if (ctrls != null && ctrls.Any<ModuleControl>() && ctrls[0] is OnlineDeviceProviderPanel)
				{
					view = ctrls[0] as OnlineDeviceProviderPanel;
				}
				else
				{
					view = new NullDeviceProviderView();
				}
				view.InAuthenticate = true;
				view.UpdateState();
				lock (this.AuthResults)
				{
					this.AuthResults.Clear();
				}
				foreach (KeyValuePair<HostEndPoint, ServerDeviceItem[]> item in sfnResult.ServerItems)
				{
					((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 58839), new object[]
					{
						StringDecoder.DecodeString("", 57771),
						item.Key,
						item.Value.Length
					});
					sVersion = (ServerVersion)item.Key.version;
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
							AuthOutcome outcome = this.Authenticate(ProtocolResolver.ToLoaderVersion(sVersion), view, item.Key, viewSettings, string.Empty);
							if (outcome.Serials == null)
							{
								outcome.Serials = new HashSet<int>();
							}
							if (sVersion != ServerVersion.Local)
							{
								string value = outcome.FirstText ?? outcome.ThirdText;
								IDataLoader dataLoader = this.Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(sVersion), item.Key.hostName, item.Key.port, value, outcome.SecondText ?? outcome.FourthText, false), ProxyTarget.Other);
								string stateName = item.Key?.ToString() + StringDecoder.DecodeString("", 59581) + value + StringDecoder.DecodeString("", 58663);
								List<Tuple<IDataLoader, ServerDeviceItem[]>> loaded = item.Key.Secondary
									.Select(hep => this.BuildDeviceLoader(hep, item.Value, indSettings, viewSettings, view, stateName))
									.Where(t => t != null)
									.ToList();
								List<IDataLoader> otherSources = new List<IDataLoader>();
								otherSources.AddRange(loaded.Select(t => t.Item1));
								List<ServerDeviceItem> items = new List<ServerDeviceItem>();
								items.AddRange(loaded.Select(t => t.Item2).SelectMany(a => a).ToList());
								otherSources.Insert(0, dataLoader);
								IEnumerable<ServerDeviceItem> addedItems = from dl in item.Value
								where outcome.Serials.Contains(dl.Serial)
								select dl;
								ServerDeviceItem[] resultItems = (from hi in addedItems
								select base.NewServerDeviceItem(hi)).ToArray<ServerDeviceItem>();
								resultItems = resultItems.Union(items.ToArray()).ToArray<ServerDeviceItem>();
								if (resultItems.Any<ServerDeviceItem>())
								{
									IDevicePanel controlPanel = view[stateName];
									this.Loaders.Add(new OnlineDeviceLoader(stateName, this.Shell, controlPanel, resultItems, context, outcome.AuthResult != null && outcome.AuthResult.IsOffline, indSettings, otherSources.ToArray()));
									controlPanel.LoadItems(resultItems.GroupBy(x => x.Serial).ToDictionary(g => g.Key, g => base.GetPDeviceItem(g.Key)));
								}
								else
								{
									view.ServerDelete(stateName);
								}
								lock (this.AuthResults)
								{
									if (this.AuthResults.ContainsKey(item.Key))
									{
										this.AuthResults[item.Key] = outcome.AuthResult;
									}
									else
									{
										this.AuthResults.Add(item.Key, outcome.AuthResult);
									}
								}
							}
							lock (this.DeviceIdFlags)
							{
								int[] ids = this.DeviceIdFlags.Keys.ToArray<int>();
								this.DeviceIdFlags.Clear();
								IEnumerable<int> idsTotal = ids.Union(outcome.Serials);
								var uniCountDictTotal = (from ie in idsTotal
								group ie by ie).ToDictionary(x => x, x => true);
								foreach (var item3 in uniCountDictTotal)
								{
									this.DeviceIdFlags.Add(item3.Key.Key, item3.Value);
								}
							}
							break;
						}
						case ServerVersion.BigP:
						{
							AuthOutcome outcome2 = this.LoadServerDevices(view, item.Key, viewSettings, indSettings, item.Value);
							if (outcome2.Serials == null)
							{
								outcome2.Serials = new HashSet<int>();
							}
							IDataLoader dataLoader2 = this.Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.BigP, item.Key.hostName, item.Key.port, string.Empty, string.Empty, false), ProxyTarget.Other);
							string stateName3 = item.Key.hostName + StringDecoder.DecodeString("", 61101);
							List<Tuple<IDataLoader, ServerDeviceItem[]>> loaded2 = item.Key.Secondary
								.Select(hep => this.BuildDeviceLoader(hep, item.Value, indSettings, viewSettings, view, stateName3))
								.Where(t => t != null)
								.ToList();
							List<IDataLoader> otherSources2 = new List<IDataLoader>();
							otherSources2.AddRange(loaded2.Select(t => t.Item1));
							List<ServerDeviceItem> items2 = new List<ServerDeviceItem>();
							items2.AddRange(loaded2.Select(t => t.Item2).SelectMany(a => a).ToList());
							otherSources2.Insert(0, dataLoader2);
							ServerDeviceItem[] resultItems2 = item.Value;
							resultItems2 = resultItems2.Union(items2.ToArray()).ToArray<ServerDeviceItem>();
							if (resultItems2.Any<ServerDeviceItem>())
							{
								IDevicePanel controlPanel3 = view[stateName3];
								this.Loaders.Add(new OnlineDeviceLoader(stateName3, this.Shell, controlPanel3, resultItems2, context, outcome2.AuthResult != null && outcome2.AuthResult.IsOffline, indSettings, otherSources2.ToArray()));
								controlPanel3.LoadItems(resultItems2.GroupBy(x => x.Serial).ToDictionary(g => g.Key, g => base.GetPDeviceItem(g.Key)));
							}
							else
							{
								view.ServerDelete(stateName3);
							}
							lock (this.AuthResults)
							{
								if (this.AuthResults.ContainsKey(item.Key))
								{
									this.AuthResults[item.Key] = outcome2.AuthResult;
								}
								else
								{
									this.AuthResults.Add(item.Key, outcome2.AuthResult);
								}
							}
							lock (this.DeviceIdFlags)
							{
								int[] ids2 = this.DeviceIdFlags.Keys.ToArray<int>();
								this.DeviceIdFlags.Clear();
								ServerDeviceItem[] value3 = item.Value;
								IEnumerable<int> idsTotal2 = ids2.Union(value3.Select(dg => dg.Serial));
								var uniCountDictTotal = (from ie in idsTotal2
								group ie by ie).ToDictionary(x => x, x => true);
								foreach (var item3 in uniCountDictTotal)
								{
									this.DeviceIdFlags.Add(item3.Key.Key, item3.Value);
								}
							}
							break;
						}
					}
				}
				string value2 = ((AGInterfaces.IAutoGRAPHShell)this.Shell).UserDataFolder;
				foreach (KeyValuePair<string, ServerDeviceItem[]> item2 in sfnResult.DataFolderItems)
				{
					((AGInterfaces.IAutoGRAPHShell)this.Shell).Logger.LogDebug(StringDecoder.DecodeString("", 58839), new object[]
					{
						StringDecoder.DecodeString("", 57771),
						item2.Key,
						item2.Value.Length
					});
					IDevicePanel value4 = view[item2.Key];
					this.Loaders.Add(new ServerDeviceLoader(item2.Key, ((AGInterfaces.IAutoGRAPHShell)this.Shell).GetAbsoluteFileName(value2, item2.Key, true), this.Shell, value4, item2.Value.Select((ServerDeviceItem dtr) => base.NewServerDeviceItem(dtr)).ToArray<ServerDeviceItem>(), context, false, indSettings));
					lock (this.DeviceIdFlags)
					{
						int[] ids3 = this.DeviceIdFlags.Keys.ToArray<int>();
						this.DeviceIdFlags.Clear();
						ServerDeviceItem[] value3 = item2.Value;
						IEnumerable<int> idsTotal = ids3.Union(value3.Select(dt => dt.Serial));
						var uniCountDictTotal = (from ie in idsTotal
						group ie by ie).ToDictionary(x => x, x => true);
						foreach (var item3 in uniCountDictTotal)
						{
							this.DeviceIdFlags.Add(item3.Key.Key, item3.Value);
						}
					}
				}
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
				throw;
			}
		}
	}
}
