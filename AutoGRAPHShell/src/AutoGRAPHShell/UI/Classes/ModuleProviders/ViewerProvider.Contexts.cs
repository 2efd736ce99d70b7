/*
 * Small request objects each hold the arguments of one call and pass it to the module that the
 * viewer's installed module is linked to for a selector or player interface. Each Fetch or Apply
 * finds that module with Owner.InstalledModule.GetModuleWhichLinkTo, casts its Module to the
 * matching interface under AGInterfaces.UI, and calls it with a shell provider built from
 * Owner.Shell. When no module is linked, the call ends early with a default: null,
 * DateTime.MinValue, 0, or no action. Callers set the public fields before calling, and some
 * fetches write results back into fields such as the current id or Token. Two of the types pass an
 * entry change to every viewer that shares the trips selector and to their players.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class ViewerProvider : AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider, AGInterfaces.UI.ModuleProviders.IViewerProvider
    {
        private sealed partial class CurrentTripSourceGetter
        {
            /// <summary>
            /// Returns the source info that the linked trips selector reports, or null when no
            /// trips selector is linked. The selector's return value is stored in CurrentGroupId,
            /// so callers read that field after this call.
            /// </summary>
            internal AGInterfaces.SourceInfo Fetch()
            {
                AGInterfaces.SourceInfo info = null;
                // The module is found through the interface type in AGInterfaces, but it is cast
                // to the type of the same name in AGInterfaces.UI. The linked module object must
                // implement that UI type, or the cast throws.
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return info;
                }
                // The early return above leaves CurrentGroupId unchanged, so the field only
                // changes when a selector answers.
                CurrentGroupId = ((AGInterfaces.UI.ITripsSelector)im.Module).GetCurrentGroupOrDevice(im.CreateShellProvider(Owner.Shell), out info);
                return info;
            }
        }

        /// <summary>
        /// Asks the linked device selector for its current group or device. The answer goes to the
        /// caller, and the id is kept in CurrentDeviceId.
        /// </summary>
        private sealed class DeviceSourceGetter
        {
            public ViewerProvider Owner;
            public Guid CurrentDeviceId;

            /// <summary>
            /// Returns null and leaves CurrentDeviceId as it was when no device selector is linked.
            /// </summary>
            internal AGInterfaces.SourceInfo Fetch()
            {
                AGInterfaces.SourceInfo info = null;
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceSelector));
                if (im == null)
                {
                    return info;
                }
                // The selector fills info through the out parameter and returns the id in the same
                // call.
                CurrentDeviceId = ((AGInterfaces.UI.IDeviceSelector)im.Module).GetCurrentGroupOrDevice(im.CreateShellProvider(Owner.Shell), out info);
                return info;
            }
        }

        /// <summary>
        /// Asks the device selector for its grouped devices, passing Option through unchanged. The
        /// result is null when no device selector is linked, so callers must check for null before
        /// they enumerate it.
        /// </summary>
        private sealed class GroupedDevicesQuery
        {
            public ViewerProvider Owner;
            public bool Option;

            internal IEnumerable<Guid> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceSelector));
                if (im == null)
                {
                    return null;
                }
                // The selector produces the sequence. This code does not copy it.
                return ((AGInterfaces.UI.IDeviceSelector)im.Module).GetGroupedDevices(im.CreateShellProvider(Owner.Shell), Option);
            }
        }

        /// <summary>
        /// Works like GroupedDevicesQuery but asks for the selected devices, and it also returns
        /// null when no device selector is linked.
        /// </summary>
        private sealed class SelectedDevicesQuery
        {
            public ViewerProvider Owner;
            public bool Option;

            internal IEnumerable<Guid> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceSelector));
                if (im == null)
                {
                    return null;
                }
                return ((AGInterfaces.UI.IDeviceSelector)im.Module).GetSelectedDevices(im.CreateShellProvider(Owner.Shell), Option);
            }
        }

        /// <summary>
        /// Asks the linked geofence selector for its selected geofences, or returns null when none
        /// is linked.
        /// </summary>
        private sealed class SelectedGeoFencesQuery
        {
            public ViewerProvider Owner;
            public bool Option;

            internal IEnumerable<Guid> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IGeoFenceSelector));
                if (im == null)
                {
                    return null;
                }
                return ((AGInterfaces.UI.IGeoFenceSelector)im.Module).GetSelectedGeoFences(im.CreateShellProvider(Owner.Shell), Option);
            }
        }

        /// <summary>
        /// Tells the linked device selector to select DeviceId as the kind given in Kind. It does
        /// nothing when no device selector is linked.
        /// </summary>
        private sealed class DeviceSelectionSetter
        {
            public ViewerProvider Owner;
            public Guid DeviceId;
            public AGInterfaces.SourceType Kind;

            /// <summary>
            /// Nothing reports success, so a caller cannot tell a missing selector from an applied
            /// change.
            /// </summary>
            internal void Apply()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceSelector));
                if (im == null)
                {
                    return;
                }
                ((AGInterfaces.UI.IDeviceSelector)im.Module).SetCurrentGroupOrDevice(im.CreateShellProvider(Owner.Shell), DeviceId, Kind);
            }
        }

        /// <summary>
        /// Tells the device selector to set the group of its current device to GroupId. It does
        /// nothing when no selector is linked.
        /// </summary>
        private sealed class DeviceGroupSetter
        {
            public ViewerProvider Owner;
            public Guid GroupId;

            internal void Apply()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceSelector));
                if (im == null)
                {
                    return;
                }
                ((AGInterfaces.UI.IDeviceSelector)im.Module).SetGroupOfCurrentDevice(im.CreateShellProvider(Owner.Shell), GroupId);
            }
        }

        /// <summary>
        /// Tells the geofence selector to select GeoFenceId. It does nothing when no geofence
        /// selector is linked.
        /// </summary>
        private sealed class GeoFenceSelectionSetter
        {
            public ViewerProvider Owner;
            public Guid GeoFenceId;

            internal void Apply()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IGeoFenceSelector));
                if (im == null)
                {
                    return;
                }
                ((AGInterfaces.UI.IGeoFenceSelector)im.Module).SetCurrentGroupOrGeoFence(im.CreateShellProvider(Owner.Shell), GeoFenceId);
            }
        }

        /// <summary>
        /// Sets a new zero entry, given by Index, Time and Position. The trips selector gets it
        /// first, then each other viewer linked to that selector, then each player collected along
        /// the way.
        /// </summary>
        private sealed class ZeroEntryState
        {
            public ViewerProvider Owner;
            public int Index;
            public DateTime Time;
            public AGInterfaces.PositionType Position;

            internal void Apply()
            {
                InstalledModule player = null;
                // Holds the players to notify and keeps each one once, even when several viewers
                // link to the same player. It uses the default comparer of InstalledModule.
                SortedSet<InstalledModule> players = new SortedSet<InstalledModule>();
                // The player of this viewer is added even though this viewer is not called below.
                // Example: this viewer and viewers B and C all link to player P, so P is added
                // here, the other two adds are skipped, and P is called once.
                InstalledModule ownPlayer = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                if (ownPlayer != null)
                {
                    if (!players.Contains(ownPlayer))
                    {
                        players.Add(ownPlayer);
                    }
                }
                // Without a trips selector, nothing is called at all, not even the player
                // collected above.
                InstalledModule tripsSelector = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (tripsSelector != null)
                {
                    ((AGInterfaces.UI.ITripsSelector)tripsSelector.Module).SetZeroEntry(tripsSelector.CreateShellProvider(Owner.Shell), Index, Time, false, false);
                    // Covers every module linked to the trips selector, but only viewers among
                    // them are called.
                    foreach (InstalledModule m in tripsSelector.GetLinkedModules(typeof(AGInterfaces.ITripsSelector)))
                    {
                        // The viewer that owns this request is skipped, so it is not sent its own
                        // change again.
                        if (m != Owner.InstalledModule)
                        {
                            if (m.Module is AGInterfaces.IViewer)
                            {
                                // player is set again for each viewer and is null when that viewer
                                // has no linked player.
                                player = m.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                                ((AGInterfaces.UI.IViewer)m.Module).SetZeroEntry(m.CreateShellProvider(Owner.Shell), Index, Time, Position, false, false, null);
                                if (player != null)
                                {
                                    if (!players.Contains(player))
                                    {
                                        players.Add(player);
                                    }
                                }
                            }
                        }
                    }
                    // Players are called only after all viewers have been updated. The trips
                    // selector's GUID tells each player where the change came from.
                    foreach (InstalledModule m in players)
                    {
                        ((AGInterfaces.UI.IViewersPlayer)m.Module).SetZeroEntry(m.CreateShellProvider(Owner.Shell), Time, tripsSelector.GUID);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same steps as ZeroEntryState: trips selector, then the other viewers, then the
        /// players, each without repeats. It calls SetCurrentEntry instead of SetZeroEntry.
        /// </summary>
        private sealed class CurrentEntryState
        {
            public ViewerProvider Owner;
            public int Index;
            public DateTime Time;
            public AGInterfaces.PositionType Position;

            internal void Apply()
            {
                InstalledModule player = null;
                // As in ZeroEntryState, this set keeps a player that several viewers share from
                // being called more than once.
                SortedSet<InstalledModule> players = new SortedSet<InstalledModule>();
                InstalledModule ownPlayer = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                if (ownPlayer != null)
                {
                    if (!players.Contains(ownPlayer))
                    {
                        players.Add(ownPlayer);
                    }
                }
                InstalledModule tripsSelector = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (tripsSelector != null)
                {
                    ((AGInterfaces.UI.ITripsSelector)tripsSelector.Module).SetCurrentEntry(tripsSelector.CreateShellProvider(Owner.Shell), Index, Time, false, false);
                    foreach (InstalledModule m in tripsSelector.GetLinkedModules(typeof(AGInterfaces.ITripsSelector)))
                    {
                        if (m != Owner.InstalledModule)
                        {
                            if (m.Module is AGInterfaces.IViewer)
                            {
                                player = m.GetModuleWhichLinkTo(typeof(AGInterfaces.IViewersPlayer));
                                ((AGInterfaces.UI.IViewer)m.Module).SetCurrentEntry(m.CreateShellProvider(Owner.Shell), Index, Time, Position, false, false, null);
                                if (player != null)
                                {
                                    if (!players.Contains(player))
                                    {
                                        players.Add(player);
                                    }
                                }
                            }
                        }
                    }
                    foreach (InstalledModule m in players)
                    {
                        ((AGInterfaces.UI.IViewersPlayer)m.Module).SetCurrentEntry(m.CreateShellProvider(Owner.Shell), Time, tripsSelector.GUID);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the stage arrays of the trip named TripName from the linked trips selector, or null
        /// when none is linked.
        /// </summary>
        private sealed class TripStagesContext
        {
            public ViewerProvider Owner;
            public string TripName;

            internal AGInterfaces.UI.StageDataArrays Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                // Unlike the other calls here, this one is not given a shell provider, only the
                // trip name.
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetCurrentTripStages(TripName);
            }
        }

        /// <summary>
        /// Turns a distance along the current trip into a time, using the linked trips selector.
        /// </summary>
        private sealed class DateTimeByDistContext
        {
            public ViewerProvider Owner;
            public double Distance;
            public AGInterfaces.PositionType Position;

            internal DateTime Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    // DateTime.MinValue means no trips selector is linked, and callers must treat
                    // it as "no time".
                    return DateTime.MinValue;
                }
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetDateTimeByDist(im.CreateShellProvider(Owner.Shell), Distance, Position);
            }
        }

        /// <summary>
        /// Turns a time into a distance along the current trip, which is the reverse of
        /// DateTimeByDistContext.
        /// </summary>
        private sealed class DistByDateTimeContext
        {
            public ViewerProvider Owner;
            public DateTime Time;
            public AGInterfaces.PositionType Position;

            internal double Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    // This 0 is the same value as a real distance of zero, so callers cannot tell
                    // the two cases apart from the result.
                    return 0;
                }
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetDistByDateTime(im.CreateShellProvider(Owner.Shell), Time, Position);
            }
        }

        /// <summary>
        /// Gets graph arrays for TripName along the axis chosen by Abscissa, or null when no trips
        /// selector is linked.
        /// </summary>
        private sealed class TripGraphContext
        {
            public ViewerProvider Owner;
            public string TripName;
            public AGInterfaces.AbscissType Abscissa;

            internal AGInterfaces.GraphArrays Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetCurrentTripGraph(im.CreateShellProvider(Owner.Shell), TripName, Abscissa);
            }
        }

        /// <summary>
        /// Gets one graph, chosen by GraphName, for TripName. It calls the GetCurrentTripGraph
        /// overload that takes a string, not the one that takes an axis.
        /// </summary>
        private sealed class TripGraphByNamesQuery
        {
            public ViewerProvider Owner;
            public string TripName;
            public string GraphName;

            internal AGInterfaces.GraphArrays Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetCurrentTripGraph(im.CreateShellProvider(Owner.Shell), TripName, GraphName);
            }
        }

        /// <summary>
        /// Gets the parameter dictionary of the trips selector for the current trip. Token is
        /// filled through the out argument, so callers read it after Fetch.
        /// </summary>
        private sealed class TripParamsQuery
        {
            public ViewerProvider Owner;
            public bool Option;
            public IDisposable Token;

            internal SortedDictionary<string, object> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                // If the method returns early above, Token keeps whatever value it had before this
                // call.
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetParams(im.CreateShellProvider(Owner.Shell), Option, out Token);
            }
        }

        /// <summary>
        /// Like TripParamsQuery, but it asks for parameters at the moment Time, using the overload
        /// that takes one DateTime.
        /// </summary>
        private sealed class SingleTripParamsContext
        {
            public ViewerProvider Owner;
            public DateTime Time;
            public bool Option;
            public IDisposable Token;

            internal SortedDictionary<string, object> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetParams(im.CreateShellProvider(Owner.Shell), Time,
                    Option, out Token);
            }
        }

        /// <summary>
        /// Asks for parameters between StartTime and EndTime. It returns a pair: the parameter
        /// values, and the switch status of each named parameter.
        /// </summary>
        private sealed class RangeParamsContext
        {
            public ViewerProvider Owner;
            public DateTime StartTime;
            public DateTime EndTime;
            public bool Option;
            public IDisposable Token;

            internal Tuple<SortedDictionary<string, object>, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo>> Fetch()
            {
                InstalledModule im = Owner.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector));
                if (im == null)
                {
                    return null;
                }
                // This Tuple comes straight from the selector and is null when no trips selector
                // is linked. Token is set only when the call is made.
                return ((AGInterfaces.UI.ITripsSelector)im.Module).GetParams(im.CreateShellProvider(Owner.Shell), StartTime, EndTime,
                    Option, out Token);
            }
        }
    }
}
