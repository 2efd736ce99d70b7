/*
 * Forwards trips-selector requests from the shell to the modules linked to this one under
 * ITripsSelector, running every body through Shell.InCrossWorking with that interface type.
 * Queries look up a device selector, geo-fence selector or data handler among those linked modules
 * and return its answer, or null or an empty value when none fits. Notifications fan out to every
 * matching viewer, map or computing module, and then to the distinct viewers players that those
 * viewers link to. Each call to a module goes through a shell provider made for that module by
 * CreateShellProvider.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using TKCommon;

using DevDataArr = System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Array>>;
using DevInfArr = System.Collections.Generic.Dictionary<System.Guid, AGInterfaces.SourceInfo[]>;
using AGInterfaces.Data;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Extenders;
using DataLoader;
using AGInterfaces.Data.AutoGRAPH3;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders {
    /// <summary>
    /// Adds to the base trips-selector provider the ITripsSelectorProvider calls, each of which
    /// searches this module's links again on every call and keeps no state between calls.
    /// </summary>
    public class TripsSelectorProvider : AutoGRAPHShell.Classes.ModuleProviders.TripsSelectorProvider, ITripsSelectorProvider {
        internal TripsSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }
        /// <summary>
        /// The selector is found by module GUID among all linked modules, including child ones;
        /// when none matches or it is not a device selector, the result is Guid.Empty and
        /// sourceInfo is null.
        /// </summary>
        public Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo) {
            Guid res = Guid.Empty;
            // The group or device GUID is written to the captured res from inside the lambda,
            // while the lambda's return value becomes sourceInfo.
            sourceInfo = Shell.InCrossWorking(() => {
                SourceInfo sInfo = null;
                InstalledModule im = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                                                  .FirstOrDefault(m1 => m1.GUID == selectorGuid);
                if(im != null && im.Module is AGInterfaces.IDeviceSelector) {
                    res = ((AGInterfaces.UI.IDeviceSelector)im.Module).GetCurrentGroupOrDevice(im.CreateShellProvider(Shell), out sInfo);
                }
                return sInfo;
            }, typeof(ITripsSelector));
            return res;
        }
        /// <summary>
        /// Only top-level linked modules (parentModule null) are asked, each for its selected
        /// devices, with false passed as the second argument.
        /// </summary>
        public Guid[] GetSelectedDSDevices() {
            return Shell.InCrossWorking(() => {
                // A SortedSet merges the answers, so a device chosen in two selectors appears once
                // and the result comes out in Guid order.
                SortedSet<Guid> devs = new SortedSet<Guid>();
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.parentModule == null)) {
                    if(im.Module is AGInterfaces.IDeviceSelector ids) {
                        IEnumerable<Guid> devices = ((AGInterfaces.UI.IDeviceSelector)im.Module).GetSelectedDevices(im.CreateShellProvider(Shell), false);
                        if(devices != null) {
                            foreach(Guid dev in devices) {
                                devs.Add(dev);
                            }
                        }
                    }
                }
                // An empty selection gives null rather than an empty array, and the pattern match
                // below turns any non-array result into null as well.
                if(!devs.Any()) {
                    return null;
                }
                return devs.ToArray();
            }, typeof(ITripsSelector)) is Guid[] res ? res : null;
        }
        public Guid[] GetSelectedGeoFences() {
            return Shell.InCrossWorking(() => {
                // Unlike the device list, a List is used here, so a geo fence selected in two
                // selectors appears twice, in selector order.
                List<Guid> devs = new List<Guid>();
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.parentModule == null)) {
                    if(im.Module is AGInterfaces.UI.IGeoFenceSelector igfs) {
                        IEnumerable<Guid> geoFences = igfs.GetSelectedGroupsOrGeoFences(im.CreateShellProvider(Shell), false);
                        if(geoFences != null) {
                            devs.AddRange(geoFences);
                        }
                    }
                }
                if(!devs.Any()) {
                    return null;
                }
                return devs.ToArray();
            }, typeof(ITripsSelector)) is Guid[] res ? res : null;
        }
        /// <summary>
        /// Returns the GUIDs of the top-level device-selector modules themselves, not of the
        /// devices they select; null when there are none.
        /// </summary>
        public Guid[] GetDeviceSelectorGuidArray() {
            return Shell.InCrossWorking(() => {
                List<Guid> guids = new List<Guid>();
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.parentModule == null)) {
                    if(im.Module is AGInterfaces.IDeviceSelector ids) {
                        guids.Add(im.GUID);
                    }
                }
                if(!guids.Any()) {
                    return null;
                }
                return guids.ToArray();
            }, typeof(ITripsSelector)) is Guid[] res ? res : null;
        }
        /// <summary>
        /// Nothing happens when no linked module has selectorGuid or when it is not a device
        /// selector.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids) {
            Shell.InCrossWorking(() => {
                InstalledModule im = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(i => i.GUID == selectorGuid);
                if(im != null) {
                    if(im.Module is AGInterfaces.IDeviceSelector ids) {
                        ((AGInterfaces.UI.IDeviceSelector)im.Module).DeleteDevPrmsRoutes(im.CreateShellProvider(Shell), guid, routesGuids);
                    }
                }
            }, typeof(ITripsSelector));
        }
        /// <summary>
        /// The position range, arrays and findUsingValues go unchanged to the matching device
        /// selector; null comes back when there is no such selector.
        /// </summary>
        public Array[] GetStageArray(Guid selectorGuid, Int32 startPos, Int32 endPos, DataArrays arrays, Boolean findUsingValues) {
            return Shell.InCrossWorking(() => {
                InstalledModule im = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(m1 => m1.GUID == selectorGuid);
                if(im != null && im.Module is AGInterfaces.IDeviceSelector) {
                    return ((AGInterfaces.UI.IDeviceSelector)im.Module).GetStageArray(im.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues);
                }
                return null;
            }, typeof(ITripsSelector)) is Array[] res ? res : null;
        }
        /// <summary>
        /// Viewers are told first, each with the caller's senderGuid; their players are told
        /// afterwards, with this module's GUID as the sender.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid, Boolean playerSync, Boolean posAlreadyRestored, Boolean canPlay) {
            Shell.InCrossWorking(() => {
                // A HashSet keeps one entry per player, so a player linked from three viewers gets
                // its InvalidSources call only once.
                HashSet<InstalledModule> res = new HashSet<InstalledModule>(); //Наборы всех дочерних и родительских viewersPlayer
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector))) {
                    if(!(im.Module is AGInterfaces.IViewer)) {
                        continue;
                    }

                    ((AGInterfaces.IViewer)im.Module).InvalidSources(im.CreateShellProvider(Shell), changeType, senderGuid);
                    InstalledModule player = im.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                    if(player is null) {
                        continue;
                    }
                    res.Add(player);
                }

                // This loop runs after all viewers are done, so every player is updated after the
                // viewers it serves.
                foreach(InstalledModule im in res) { //А теперь изменим информацию, запрошенную
                    ((AGInterfaces.IViewersPlayer)im.Module).InvalidSources(im.CreateShellProvider(Shell), changeType, InstalledModule.GUID, playerSync,
                                                           posAlreadyRestored, canPlay);
                }
            }, typeof(ITripsSelector));
        }
        /// <summary>
        /// Only top-level geo-fence selectors get the new current group or fence.
        /// </summary>
        public void SetCurrentGSGroupOrGeoFence(Guid guid) {
            Shell.InCrossWorking(() => {
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.parentModule == null)) {
                    if(im.Module is IGeoFenceSelector igfs) {
                        ((IGeoFenceSelector)im.Module).SetCurrentGroupOrGeoFence(im.CreateShellProvider(Shell), guid);
                    }
                }
            }, typeof(ITripsSelector));
        }
        /// <summary>
        /// Here each player is called straight after the first viewer that links to it, rather than
        /// after all viewers, and players are told apart by GUID instead of by instance.
        /// </summary>
        public void SetCurrentEntry(Int32 fileID, DateTime udt, PositionType type) {
            Shell.InCrossWorking(() => {
                SortedSet<Guid> res = new SortedSet<Guid>(); //Наборы всех дочерних и родительских viewersPlayer
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector))) {
                    if(!(im.Module is AGInterfaces.IViewer)) {
                        continue;
                    }
                    ((AGInterfaces.UI.IViewer)im.Module).SetCurrentEntry(im.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                    InstalledModule player = im.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                    // With viewers V1 and V2 both linked to player P, V1 triggers
                    // P.SetCurrentEntry and stores P's GUID, so V2 only gets its own viewer call.
                    if(player is null || res.Contains(player.GUID)) {
                        continue;
                    }
                    ((AGInterfaces.UI.IViewersPlayer)player.Module).SetCurrentEntry(player.CreateShellProvider(Shell), udt, InstalledModule.GUID);
                    res.Add(player.GUID);
                }
            }, typeof(ITripsSelector));
        }
        /// <summary>
        /// Every linked map module gets the map name, child modules included, since no parentModule
        /// filter is used.
        /// </summary>
        public void SetCurrentMap(String mapName) {
            Shell.InCrossWorking(() => {
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector))) {
                    if(im.Module is ISignalModuleMap isGSignalMap) {
                        isGSignalMap.ShowLocalMap(im.CreateShellProvider(Shell), mapName);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Each linked map module centres its vehicle, with false passed as the flag.
        /// </summary>
        public void MakeCurrentVehicleVisible() {
            Shell.InCrossWorking(() => {
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector))) {
                    if(im.Module is ISignalModuleMap isGSignalMap) {
                        isGSignalMap.SetVehicleToCenterScreen(im.CreateShellProvider(Shell), false);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// The time span comes from the module linked to this one as ITimeSpanSelector, not from
        /// the trips-selector links; when there is none, ReportTimeSpan.Empty is returned.
        /// </summary>
        public ReportTimeSpan GetTimeSpan() {
            return (ReportTimeSpan)Shell.InCrossWorking(() => {
                InstalledModule im = InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITimeSpanSelector));
                return im != null ? ((AGInterfaces.UI.ITimeSpanSelector)im.Module).GetTimeSpan(im.CreateShellProvider(Shell)) : ReportTimeSpan.Empty;
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// The data handler is reached in two steps: the first linked device selector, then the
        /// module linked to it as IDeviceDataHandler; a break at either step gives null.
        /// </summary>
        public LookUpEditItem[] GetGFTypeDescriptions() {
            return (LookUpEditItem[])Shell.InCrossWorking(() => {
                InstalledModule im = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                    .FirstOrDefault(p => p.Module is AGInterfaces.IDeviceSelector)?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                if(im != null) {
                    return ((IDeviceDataHandler)im.Module).GetGFTypeDescriptions(im.CreateShellProvider(Shell));
                }

                return null;
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// The same two-step lookup as GetGFTypeDescriptions is used, and the handler is called
        /// with DevPrmsType.AutoGRAPH, null and -1 fixed in; with no handler the call does nothing.
        /// </summary>
        public void AddClassicDataEntries2(Object table, DataArrays arrays) {
            Shell.InCrossWorking(() => {
                InstalledModule im = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                    .FirstOrDefault(p => p.Module is AGInterfaces.IDeviceSelector)?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if(im != null) {
                    ((IDeviceDataHandler)im.Module).AddClassicDataEntries2(im.CreateShellProvider(Shell), table, DevPrmsType.AutoGRAPH, arrays, null, -1);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Players are gathered from every linked viewer first, so with viewers A and B sharing
        /// player P and viewer C using player Q, Play runs once on P and once on Q.
        /// </summary>
        public void PlayerStart(Boolean bySettingStartPlaying) {
            Shell.InCrossWorking(() => {
                HashSet<InstalledModule> comps = new HashSet<InstalledModule>();
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.Module is AGInterfaces.IViewer).Select(
                m1 => m1.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer)))) {
                    // Viewers with no linked player yield null here and are skipped.
                    if(im is null) {
                        continue;
                    }
                    comps.Add(im);
                }

                foreach(InstalledModule im in comps) {
                    ((AGInterfaces.UI.IViewersPlayer)im.Module).Play(im.CreateShellProvider(Shell), bySettingStartPlaying);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// As in PlayerStart, each distinct player of the linked viewers gets Stop once; the
        /// Contains check and the HashSet both keep duplicates out.
        /// </summary>
        public void PlayerStop() {
            Shell.InCrossWorking(() => {
                HashSet<InstalledModule> res = new HashSet<InstalledModule>(); //Наборы всех дочерних и родительских viewersPlayer
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.Module is AGInterfaces.IViewer).Select(
                                                                      m1 => m1.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer)))) {
                    if(im is null || res.Contains(im)) {
                        continue;
                    }

                    res.Add(im);
                }

                foreach(InstalledModule im in res) {
                    ((AGInterfaces.UI.IViewersPlayer)im.Module).Stop(im.CreateShellProvider(Shell));
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Every linked module that implements ITripsSelectorComputing, child modules included,
        /// starts computing for the same device, source and time span.
        /// </summary>
        public void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan) {
            Shell.InCrossWorking(() => {
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.Module is ITripsSelectorComputing)) {
                    ((ITripsSelectorComputing)im.Module).StartComputing(im.CreateShellProvider(Shell), deviceGuid, sourceInfo, reportTimeSpan);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Clears data in the same set of computing modules that StartComputing uses.
        /// </summary>
        public void ClearData() {
            Shell.InCrossWorking(() => {
                foreach(InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.Module is ITripsSelectorComputing)) {
                    ((ITripsSelectorComputing)im.Module).ClearData(im.CreateShellProvider(Shell));
                }
            }, typeof(ITripsSelector));
        }
    }
}
