/*
 * Routes trips-selector requests from the shell to the plugin modules returned by
 * InstalledModule.GetLinkedModules(typeof(ITripsSelector)), or to modules found through
 * GetModuleWhichLinkTo. Each public method runs its work inside Shell.InCrossWorking, tagged with
 * typeof(ITripsSelector), and picks the target modules by testing which interface their Module
 * object implements. Each target gets its own shell from CreateShellProvider(base.Shell), which is
 * cast to the UI shell interface for the call. Queries merge or pick results from the chosen
 * modules, and commands fan out to them. Any method that finds no matching module returns null or
 * an empty value, or does nothing.
 */
using AutoGRAPHShell.Classes.ModuleProviders;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class TripsSelectorProvider : AutoGRAPHShell.Classes.ModuleProviders.TripsSelectorProvider, ITripsSelectorProvider
    {
        /// <summary>
        /// Internal, so only shell-side code can create it; all state, such as Shell and
        /// InstalledModule, is kept by the base provider.
        /// </summary>
        internal TripsSelectorProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule)
        {
        }

        /// <summary>
        /// Finds the linked module whose GUID equals selectorGuid and, if it is a device selector,
        /// returns its current group or device with the source info through the out parameter. With
        /// no matching module, or one that is not a device selector, the result is Guid.Empty and
        /// sourceInfo is null.
        /// </summary>
        public Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo)
        {
            // Assigned from inside the lambda below through the closure, because the lambda's own
            // return value is already used to carry sourceInfo.
            Guid guid = Guid.Empty;

            sourceInfo = Shell.InCrossWorking
                (
                    () =>
                    {
                        // Stays null when no selector is found, so null is what reaches the out
                        // parameter.
                        SourceInfo sourceInfo2 = null;

                        InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);

                        if (installedModule != null && (installedModule.Module is IDeviceSelector))
                        {
                            // sourceInfo2 is filled by the module's out parameter, and the
                            // returned GUID goes to the captured guid.
                            guid = ((AGInterfaces.UI.IDeviceSelector)installedModule.Module).GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), out sourceInfo2);
                        }

                        return sourceInfo2;
                    },
                    typeof(ITripsSelector)
                );


            return guid;
        }

        /// <summary>
        /// Merges the devices selected in every top-level device selector (parentModule == null)
        /// into one list of distinct, sorted GUIDs. For example, selectors returning {B, A} and {A}
        /// give [A, B].
        /// </summary>
        public Guid[] GetSelectedDSDevices()
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        SortedSet<Guid> sortedSet = new SortedSet<Guid>();

                        // Nested modules are skipped; only modules without a parent are asked.
                        foreach (InstalledModule installedModule in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.parentModule == null))
                        {
                            IDeviceSelector deviceSelector = installedModule.Module as IDeviceSelector;

                            if (deviceSelector != null)
                            {
                                // The false argument is passed unchanged to every selector.
                                IEnumerable<Guid> guids0 = ((AGInterfaces.UI.IDeviceSelector)installedModule.Module).GetSelectedDevices((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), false);

                                // A selector may return null, which counts as having no selection.
                                if (guids0 != null)
                                {
                                    foreach (Guid guid1 in guids0)
                                    {
                                        sortedSet.Add(guid1);
                                    }
                                }
                            }
                        }
                        
                        // Callers get null rather than an empty array when nothing is selected
                        // anywhere.
                        return !sortedSet.Any() ? null : sortedSet.ToArray<Guid>();
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Same merge as GetSelectedDSDevices, but over top-level geofence selectors: their
        /// selected groups or geofences are de-duplicated and sorted, and null is returned when
        /// none are selected.
        /// </summary>
        public Guid[] GetSelectedGeoFences()
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        SortedSet<Guid> sortedSet = new SortedSet<Guid>();
                        IEnumerable<InstalledModule> linkedModules = InstalledModule.GetLinkedModules(typeof(ITripsSelector));

                        foreach (InstalledModule installedModule in linkedModules.Where(e => e.parentModule == null))
                        {
                            AGInterfaces.UI.IGeoFenceSelector geoFenceSelector = installedModule.Module as AGInterfaces.UI.IGeoFenceSelector;

                            if (geoFenceSelector != null)
                            {
                                IEnumerable<Guid> guids0 = geoFenceSelector.GetSelectedGroupsOrGeoFences((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), false);

                                if (guids0 != null)
                                {
                                    foreach (Guid guid1 in guids0)
                                    {
                                        sortedSet.Add(guid1);
                                    }
                                }
                            }
                        }

                        return !sortedSet.Any() ? null : sortedSet.ToArray<Guid>();
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Returns the GUIDs of the top-level device-selector modules themselves, not of devices.
        /// These are the values other methods take as selectorGuid.
        /// </summary>
        public Guid[] GetDeviceSelectorGuidArray()
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        // A List keeps the order in which GetLinkedModules yields the modules; no
                        // sorting or de-duplication is done here.
                        List<Guid> guids = new List<Guid>();

                        foreach (InstalledModule installedModule in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.parentModule == null))
                        {
                            IDeviceSelector deviceSelector = installedModule.Module as IDeviceSelector;

                            if (deviceSelector != null)
                            {
                                guids.Add(installedModule.GUID);
                            }
                        }

                        // Null instead of an empty array when no device selector is linked.
                        return !guids.Any() ? null : guids.ToArray();
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Passes the query for guid to the device selector whose module GUID is selectorGuid.
        /// Returns null when that module is missing or is not a device selector.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid selectorGuid, Guid guid)
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        // Looks at every linked module, nested ones included, unlike the top-level
                        // filter used by GetDeviceSelectorGuidArray.
                        InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);

                        if (installedModule == null || !(installedModule.Module is IDeviceSelector))
                        {
                            return null;
                        }

                        return ((AGInterfaces.UI.IDeviceSelector)installedModule.Module).GetDevPrmsRouteInfoArray((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), guid);
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Asks the device selector identified by selectorGuid to delete routesGuids for guid.
        /// Nothing happens, and nothing is reported, when the selector is not found.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);

                    if (installedModule != null && (installedModule.Module is IDeviceSelector))
                    {
                        ((AGInterfaces.UI.IDeviceSelector)installedModule.Module).DeleteDevPrmsRoutes((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), guid, routesGuids);
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Tells every linked viewer that sources changed, then tells each viewers-player linked to
        /// those viewers exactly once.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    // Reused across iterations; it only holds the player found for the current
                    // viewer.
                    InstalledModule installedModule = null;
                    // The set collects players so that one shared by several viewers is notified
                    // only once. This relies on the equality of InstalledModule.
                    HashSet<InstalledModule> set = new HashSet<InstalledModule>();

                    foreach (InstalledModule installedModule2 in base.InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        IViewer viewer = installedModule2.Module as IViewer;

                        if (viewer != null)
                        {
                            // Viewers receive the caller's senderGuid as given.
                            viewer.InvalidSources((IAutoGRAPHShell)installedModule2.CreateShellProvider(base.Shell), changeType, senderGuid);
                            installedModule = installedModule2.GetModuleWhichLinkTo(typeof(IViewersPlayer));

                            if (installedModule != null)
                            {
                                set.Add(installedModule);
                            }
                        }
                    }

                    // Players are notified only after all viewers have been updated. They receive
                    // this module's own GUID as the sender, not senderGuid, together with the
                    // playback flags.
                    foreach (InstalledModule installedModule3 in set)
                    {
                        ((IViewersPlayer)installedModule3.Module).InvalidSources((IAutoGRAPHShell)installedModule3.CreateShellProvider(base.Shell), changeType, base.InstalledModule.GUID, playerSync, posAlreadyRestored, canPlay);
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Moves every linked viewer to the entry fileID/udt/type, and moves each viewers-player
        /// linked to them to udt once.
        /// </summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    InstalledModule installedModule = null;
                    // Players are de-duplicated by GUID here rather than by object, as
                    // InvalidSources does.
                    SortedSet<Guid> set = new SortedSet<Guid>();

                    foreach (InstalledModule installedModule2 in base.InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        AGInterfaces.UI.IViewer viewer = installedModule2.Module as AGInterfaces.UI.IViewer;

                        if (viewer != null)
                        {
                            // Viewers get false, false and no report time span for their extra
                            // parameters.
                            viewer.SetZeroEntry((AGInterfaces.UI.IAutoGRAPHShell)installedModule2.CreateShellProvider(base.Shell), fileID, udt, type, false, false, (ReportTimeSpanAndType)null);
                            
                            // Unlike InvalidSources, a player is updated right after the first
                            // viewer linked to it, so player and viewer updates are interleaved.
                            // With viewers V1 and V2 sharing player P, the order is V1, P, V2.
                            if ((installedModule = installedModule2.GetModuleWhichLinkTo(typeof(IViewersPlayer))) != null)
                            {
                                if (!set.Contains(installedModule.GUID))
                                {
                                    ((AGInterfaces.UI.IViewersPlayer)installedModule.Module).SetZeroEntry((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), udt, base.InstalledModule.GUID);
                                    // Marks the player done, so later viewers linked to it skip
                                    // it.
                                    set.Add(installedModule.GUID);
                                }
                            }
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Sends the same group or geofence guid to every top-level geofence selector; nested
        /// modules are skipped.
        /// </summary>
        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    IEnumerable<InstalledModule> linkedModules = InstalledModule.GetLinkedModules(typeof(ITripsSelector));

                    foreach (InstalledModule installedModule in linkedModules.Where(e => e.parentModule == null))
                    {
                        AGInterfaces.UI.IGeoFenceSelector geoFenceSelector = installedModule.Module as AGInterfaces.UI.IGeoFenceSelector;

                        if (geoFenceSelector != null)
                        {
                            geoFenceSelector.SetCurrentGroupOrGeoFence((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), guid);
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Asks every linked map module, nested ones included, to show the local map named mapName.
        /// </summary>
        public void SetCurrentMap(string mapName)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    foreach (InstalledModule installedModule2 in base.InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        AGInterfaces.UI.ISignalModuleMap signalModuleMap = installedModule2.Module as AGInterfaces.UI.ISignalModuleMap;

                        if (signalModuleMap != null)
                        {
                            signalModuleMap.ShowLocalMap((AGInterfaces.UI.IAutoGRAPHShell)installedModule2.CreateShellProvider(base.Shell), mapName);
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Asks every linked map module to centre on the current vehicle, always passing false for
        /// the second parameter.
        /// </summary>
        public void MakeCurrentVehicleVisible()
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    foreach (InstalledModule installedModule in base.InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        AGInterfaces.UI.ISignalModuleMap signalModuleMap = installedModule.Module as AGInterfaces.UI.ISignalModuleMap;

                        if (signalModuleMap != null)
                        {
                            signalModuleMap.SetVehicleToCenterScreen((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), false);
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Brings every linked map module's local map list in line with the given deletions and
        /// additions; a null array is skipped.
        /// </summary>
        public void UpdateMapList(string[] deletedFiles, string[] newFiles)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    foreach (InstalledModule installedModule2 in base.InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                    {
                        AGInterfaces.UI.ISignalModuleMap signalModuleMap = installedModule2.Module as AGInterfaces.UI.ISignalModuleMap;

                        if (signalModuleMap != null)
                        {
                            // One shell provider is created per map module and reused for all its
                            // calls.
                            ShellProvider shellProvider = installedModule2.CreateShellProvider(Shell);

                            // Removals run before any additions for the same module.
                            if (deletedFiles != null)
                            {
                                foreach (string file in deletedFiles)
                                {
                                    signalModuleMap.DeleteLocalMap((AGInterfaces.UI.IAutoGRAPHShell)shellProvider, file);
                                }
                            }

                            // Each new file is first removed and then added, in two separate
                            // passes. With deletedFiles [a] and newFiles [b, c], the calls are
                            // Delete a, Delete b, Delete c, Add b, Add c.
                            if (newFiles != null)
                            {
                                foreach (string file in newFiles)
                                {
                                    signalModuleMap.DeleteLocalMap((AGInterfaces.UI.IAutoGRAPHShell)shellProvider, file);
                                }

                                foreach (string file in newFiles)
                                {
                                    signalModuleMap.AddLocalMap((AGInterfaces.UI.IAutoGRAPHShell)shellProvider, file);
                                }
                            }
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Reads the time span from the module found by
        /// GetModuleWhichLinkTo(typeof(ITimeSpanSelector)) on this provider's module, not from the
        /// trips-selector links.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        InstalledModule installedModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITimeSpanSelector));

                        if (installedModule == null)
                        {
                            // With no such module the caller gets ReportTimeSpan.Empty, not null.
                            return ReportTimeSpan.Empty;
                        }

                        return ((AGInterfaces.UI.ITimeSpanSelector)installedModule.Module).GetTimeSpan((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell));
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Takes the first linked device selector, then the module it links to as
        /// IDeviceDataHandler, and returns that handler's type descriptions. Returns null if either
        /// step finds nothing.
        /// </summary>
        public LookUpEditItem[] GetGFTypeDescriptions()
        {
            return Shell.InCrossWorking
                (
                    () =>
                    {
                        // Only the first device selector in link order is used, whether or not it
                        // has a parent module.
                        InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.Module is IDeviceSelector);
                        if (installedModule != null)
                        {
                            InstalledModule installedModule2 = installedModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                            if (installedModule2 != null)
                            {
                                IAutoGRAPHShell shellProvider = installedModule2.CreateShellProvider(Shell);

                                return ((IDeviceDataHandler)installedModule2.Module).GetGFTypeDescriptions(shellProvider);
                            }
                        }

                        return null;
                    },
                    typeof(ITripsSelector)
                );
        }

        /// <summary>
        /// Sends table and arrays to the device-data handler found the same way as in
        /// GetGFTypeDescriptions. Nothing happens if either module is missing.
        /// </summary>
        public void AddClassicDataEntries2(object table, DataArrays arrays)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.Module is IDeviceSelector);
                    if (installedModule != null)
                    {
                        InstalledModule installedModule2 = installedModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                        if (installedModule2 != null)
                        {
                            ((IDeviceDataHandler)installedModule2.Module).AddClassicDataEntries2((IAutoGRAPHShell)installedModule2.CreateShellProvider(base.Shell), table, DevPrmsType.DSG_CLASSIC, arrays, null, -1);
                        }
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Stops each viewers-player linked to any linked viewer.
        /// </summary>
        public void PlayerStop()
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    // De-duplicates players, so a player shared by several viewers gets Stop only
                    // once.
                    HashSet<InstalledModule> set = new HashSet<InstalledModule>();

                    foreach (InstalledModule installedModule in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.Module is IViewer))
                    {
                        InstalledModule installedModule2 = installedModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                        if (installedModule2 != null)
                        {
                            set.Add(installedModule2);
                        }
                    }

                    // Stopping happens after all players are collected, so no viewer is visited
                    // while players are stopping.
                    foreach (InstalledModule installedModule in set)
                    {
                        ((AGInterfaces.UI.IViewersPlayer)installedModule.Module).Stop((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell));
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Starts computation for deviceGuid over reportTimeSpan in every linked module that
        /// implements ITripsSelectorComputing, nested ones included, passing the same sourceInfo to
        /// each.
        /// </summary>
        public void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    IEnumerable<InstalledModule> linkedModules = InstalledModule.GetLinkedModules(typeof(ITripsSelector));
                    foreach (InstalledModule installedModule in linkedModules.Where(e => e.Module is AGInterfaces.UI.ITripsSelectorComputing))
                    {
                        ((AGInterfaces.UI.ITripsSelectorComputing)installedModule.Module).StartComputing((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell), deviceGuid, sourceInfo, reportTimeSpan);
                    }
                },
                typeof(ITripsSelector)
            );
        }

        /// <summary>
        /// Clears data in every linked ITripsSelectorComputing module, the same set StartComputing
        /// reaches.
        /// </summary>
        public void ClearData()
        {
            Shell.InCrossWorking
            (
                () =>
                {
                    IEnumerable<InstalledModule> linkedModules = InstalledModule.GetLinkedModules(typeof(ITripsSelector));
                    foreach (InstalledModule installedModule in linkedModules.Where(e => e.Module is AGInterfaces.UI.ITripsSelectorComputing))
                    {
                        ((AGInterfaces.UI.ITripsSelectorComputing)installedModule.Module).ClearData((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(base.Shell));
                    }
                },
                typeof(ITripsSelector)
            );
        }
    }
}
