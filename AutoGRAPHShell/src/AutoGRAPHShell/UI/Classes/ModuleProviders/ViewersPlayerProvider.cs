/*
 * Relays time-positioning commands and queries from a viewers-player module to the trips selectors
 * and viewers it is linked with. Every public method does its work inside Shell.InCrossWorking
 * tagged with typeof(IViewersPlayer). Each one walks the same graph: the viewers linked to this
 * module, the trips selector each viewer links to, and, for the two set methods, every viewer
 * linked to that selector. The set methods push the time held for each selector GUID in the
 * caller's dictionary, then forward that time to any other viewers-player reached through those
 * viewers. The query methods either gather one value per distinct selector or ask the single
 * selector whose GUID matches the sender.
 */
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class ViewersPlayerProvider : ModuleProvider, IViewersPlayerProvider
    {
        #region Constructors

        /// <summary>
        /// Adds no state of its own; all linkage comes from the shell and installed module handed
        /// to the base ModuleProvider.
        /// </summary>
        internal ViewersPlayerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        #endregion

        /// <summary>
        /// Moves each linked trips selector, its viewers, and any other players sharing those
        /// viewers to the zero entry at the time udtDict gives for that selector. Selectors whose
        /// GUID is absent from udtDict are not moved. skipInfo reaches only the viewers of the
        /// selector whose GUID equals skipInfo.Item1.
        /// </summary>
        public void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
        {
            Shell.InCrossWorking(() =>
            {
                // Holds the GUIDs of selectors already handled, so a selector reached through
                // several viewers is processed once.
                SortedSet<Guid> itsGuids = new SortedSet<Guid>();
                // Other players to notify after the walk, each mapped to the selector GUID and
                // time of the selector that first reached it.
                Dictionary<InstalledModule, Tuple<Guid, DateTime>> otherItsDict = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();

                InstalledModule tmpItsModule;
                DateTime tmpItsUDT;
                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    // Linked modules that are not IViewer are passed over.
                    if (vwrInstModule.Module is IViewer)
                    {
                        var currFolderItsInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        tmpItsModule = currFolderItsInstModule;

                        // A viewer with no linked selector is skipped, and so is a selector
                        // already handled through an earlier viewer.
                        if (tmpItsModule == null || itsGuids.Contains(tmpItsModule.GUID))
                        {
                            continue;
                        }

                        // The selector is moved first and then its viewers, each through a shell
                        // provider created for that module.
                        if (udtDict.TryGetValue(tmpItsModule.GUID, out tmpItsUDT))
                        {
                            ((AGInterfaces.UI.ITripsSelector)tmpItsModule.Module).SetZeroEntry(
                                (AGInterfaces.UI.IAutoGRAPHShell)tmpItsModule.CreateShellProvider(Shell), -1, tmpItsUDT,
                                forceNextTrip, true);

                            // Example: with skipInfo = (G, X), viewers of selector G get X and
                            // viewers of every other selector get null; a null skipInfo gives null
                            // everywhere.
                            var skipInfoTspNType = skipInfo == null || tmpItsModule.GUID != skipInfo.Item1 ? null : skipInfo.Item2;

                            foreach (var searchItsModule in tmpItsModule.GetLinkedModules(typeof(ITripsSelector)))
                            {
                                // Only IViewer modules among the selector's links receive the
                                // call.
                                if (!(searchItsModule.Module is IViewer))
                                {
                                    continue;
                                }

                                ((AGInterfaces.UI.IViewer)searchItsModule.Module).SetZeroEntry(
                                    (AGInterfaces.UI.IAutoGRAPHShell)searchItsModule.CreateShellProvider(Shell),
                                    -1,
                                    tmpItsUDT,
                                    PositionType.Middle,
                                    true,
                                    canPassFrame,
                                    skipInfoTspNType);

                                // A viewer may also belong to another player, which is looked up
                                // here so it can be told of the same move.
                                InstalledModule othFolderItsInstModule = searchItsModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));

                                // This player's own module is excluded. A player already recorded
                                // keeps its first selector GUID and time, and later selectors do
                                // not overwrite it. Example: if viewers of selector A and then
                                // selector B both link to player P, P is later sent A's GUID and
                                // time only.
                                if (othFolderItsInstModule == null || othFolderItsInstModule == InstalledModule)
                                {
                                }
                                else if (!otherItsDict.ContainsKey(othFolderItsInstModule))
                                {
                                    otherItsDict.Add(othFolderItsInstModule, new Tuple<Guid, DateTime>(tmpItsModule.GUID, tmpItsUDT));
                                }
                            }
                        }

                        // Marked as handled even when udtDict held no time for it, so it is not
                        // examined again through another viewer.
                        itsGuids.Add(tmpItsModule.GUID);
                    }
                }

                // Forwarding runs only after every local selector and viewer has been moved. Each
                // player receives the time and the GUID of the selector that reached it.
                foreach (var otherItsInstModuleAndTripsAndUdt in otherItsDict)
                {
                    ((AGInterfaces.UI.IViewersPlayer)otherItsInstModuleAndTripsAndUdt.Key.Module).SetZeroEntry(
                        (AGInterfaces.UI.IAutoGRAPHShell)otherItsInstModuleAndTripsAndUdt.Key.CreateShellProvider(Shell),
                        otherItsInstModuleAndTripsAndUdt.Value.Item2,
                        otherItsInstModuleAndTripsAndUdt.Value.Item1);
                }
            }, typeof(IViewersPlayer));
        }

        /// <summary>
        /// Same walk as SetZeroEntries, but calls SetCurrentEntry on selectors, viewers and
        /// forwarded players. The two methods mirror each other line for line, so a change to one
        /// usually needs the same change in the other.
        /// </summary>
        public void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo)
        {
            Shell.InCrossWorking(() =>
            {
                SortedSet<Guid> itsGuids = new SortedSet<Guid>();
                Dictionary<InstalledModule, Tuple<Guid, DateTime>> otherItsDict = new Dictionary<InstalledModule, Tuple<Guid, DateTime>>();

                InstalledModule tmpItsModule;
                DateTime tmpItsUDT;
                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    if (vwrInstModule.Module is IViewer)
                    {
                        var currFolderItsInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        tmpItsModule = currFolderItsInstModule;

                        if (tmpItsModule == null || itsGuids.Contains(tmpItsModule.GUID))
                        {
                            continue;
                        }

                        if (udtDict.TryGetValue(tmpItsModule.GUID, out tmpItsUDT))
                        {
                            ((AGInterfaces.UI.ITripsSelector)tmpItsModule.Module).SetCurrentEntry(
                                (AGInterfaces.UI.IAutoGRAPHShell)tmpItsModule.CreateShellProvider(Shell), -1, tmpItsUDT,
                                forceNextTrip, true);

                            var skipInfoTspNType = skipInfo == null || tmpItsModule.GUID != skipInfo.Item1 ? null : skipInfo.Item2;

                            foreach (var searchItsModule in tmpItsModule.GetLinkedModules(typeof(ITripsSelector)))
                            {
                                if (!(searchItsModule.Module is IViewer))
                                {
                                    continue;
                                }

                                ((AGInterfaces.UI.IViewer)searchItsModule.Module).SetCurrentEntry(
                                    (AGInterfaces.UI.IAutoGRAPHShell)searchItsModule.CreateShellProvider(Shell),
                                    -1,
                                    tmpItsUDT,
                                    PositionType.Middle,
                                    true,
                                    canPassFrame,
                                    skipInfoTspNType);

                                InstalledModule othFolderItsInstModule = searchItsModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));

                                if (othFolderItsInstModule == null || othFolderItsInstModule == InstalledModule)
                                {
                                }
                                else if (!otherItsDict.ContainsKey(othFolderItsInstModule))
                                {
                                    otherItsDict.Add(othFolderItsInstModule, new Tuple<Guid, DateTime>(tmpItsModule.GUID, tmpItsUDT));
                                }
                            }
                        }

                        itsGuids.Add(tmpItsModule.GUID);
                    }
                }

                foreach (var otherItsInstModuleAndTripsAndUdt in otherItsDict)
                {
                    ((AGInterfaces.UI.IViewersPlayer)otherItsInstModuleAndTripsAndUdt.Key.Module).SetCurrentEntry(
                        (AGInterfaces.UI.IAutoGRAPHShell)otherItsInstModuleAndTripsAndUdt.Key.CreateShellProvider(Shell),
                        otherItsInstModuleAndTripsAndUdt.Value.Item2,
                        otherItsInstModuleAndTripsAndUdt.Value.Item1);
                }
            }, typeof(IViewersPlayer));
        }

        /// <summary>
        /// Collects the current time span and zone from each distinct trips selector behind the
        /// linked viewers, keyed by selector GUID, for the requested TimeSpanType. Returns null
        /// rather than an empty dictionary when no selector is found.
        /// </summary>
        public Dictionary<Guid, ReportTimeSpanAndZone> GetCurrentTimeSpanAndZone(TimeSpanType type, MultiTimeSpanMode mode)
        {
            return Shell.InCrossWorking((new Func<Dictionary<Guid, ReportTimeSpanAndZone>>(() =>
            {
                Dictionary<Guid, ReportTimeSpanAndZone> resDict = new Dictionary<Guid, ReportTimeSpanAndZone>();

                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    if (vwrInstModule.Module is IViewer)
                    {
                        var fdrInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        if (fdrInstModule == null)
                        {
                            continue;
                        }

                        // A selector reached through a second viewer keeps the value from its
                        // first query.
                        if (resDict.ContainsKey(fdrInstModule.GUID))
                        {
                            continue;
                        }

                        var tspNzon = ((AGInterfaces.UI.ITripsSelector)fdrInstModule.Module).GetCurrentTimeSpanAndZone(
                                        (AGInterfaces.UI.IAutoGRAPHShell)fdrInstModule.CreateShellProvider(Shell), type);

                        // The selector's result is stored even when it is null.
                        resDict.Add(fdrInstModule.GUID, tspNzon);
                    }
                }

                if (resDict.Count > 0)
                {
                    // With UseMin, every non-null entry gets initDateTime set to the earliest span
                    // start among them. Example: starts of 08:00 and 09:30 give both entries an
                    // initDateTime of 08:00. Null entries are left as they are, and if every entry
                    // is null nothing changes.
                    if (mode == MultiTimeSpanMode.UseMin)
                    {
                        // Where is deferred, so this filter is re-run by Any, Min and the loop
                        // below.
                        var valueList = resDict.Where(kvp => kvp.Value != null);
                        if (valueList.Any())
                        {
                            var minDT = valueList.Min(kvp => kvp.Value.span.startDateTime);

                            foreach (var valPair in valueList)
                            {
                                // Writes into the objects held by resDict, so the returned
                                // dictionary carries the shared start time.
                                valPair.Value.initDateTime = minDT;
                            }
                        }
                    }
                    return resDict;
                }

                return null;
            })), typeof(IViewersPlayer));
        }

        /// <summary>
        /// Returns the zero time reported by the trips selector whose GUID is senderTSGuid, reached
        /// through the first linked viewer that leads to it. Returns DateTime.MinValue when no
        /// linked viewer reaches that selector.
        /// </summary>
        public DateTime GetZeroUDT(Guid senderTSGuid)
        {
            return Shell.InCrossWorking((new Func<DateTime>(() =>
            {
                // The search stops at the first matching viewer; later viewers are not visited.
                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    if (vwrInstModule.Module is IViewer)
                    {
                        var tsInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        if (tsInstModule != null && tsInstModule.GUID == senderTSGuid)
                        {
                            return ((AGInterfaces.UI.ITripsSelector)tsInstModule.Module).GetZeroUDT((AGInterfaces.UI.IAutoGRAPHShell)tsInstModule.CreateShellProvider(Shell));
                        }
                    }
                }

                return DateTime.MinValue;
            })), typeof(IViewersPlayer));
        }

        /// <summary>
        /// Works like GetZeroUDT but asks the selector for its current time; DateTime.MinValue
        /// again means no match.
        /// </summary>
        public DateTime GetCurrentUDT(Guid senderTSGuid)
        {
            return Shell.InCrossWorking((new Func<DateTime>(() =>
            {
                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    if (vwrInstModule.Module is IViewer)
                    {
                        var tsInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        if (tsInstModule != null && tsInstModule.GUID == senderTSGuid)
                        {
                            return ((AGInterfaces.UI.ITripsSelector)tsInstModule.Module).GetCurrentUDT((AGInterfaces.UI.IAutoGRAPHShell)tsInstModule.CreateShellProvider(Shell));
                        }
                    }
                }

                return DateTime.MinValue;
            })), typeof(IViewersPlayer));
        }

        /// <summary>
        /// Returns the selected span from the matching selector, or ReportTimeSpan.Empty when none
        /// of the linked viewers leads to senderTSGuid.
        /// </summary>
        public ReportTimeSpan GetSelectedUDT(Guid senderTSGuid)
        {
            return Shell.InCrossWorking((new Func<ReportTimeSpan>(() =>
            {
                foreach (var vwrInstModule in InstalledModule.GetLinkedModules(typeof(IViewersPlayer)))
                {
                    if (vwrInstModule.Module is IViewer)
                    {
                        var tsInstModule = vwrInstModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                        if (tsInstModule != null && tsInstModule.GUID == senderTSGuid)
                        {
                            return ((AGInterfaces.UI.ITripsSelector)tsInstModule.Module).GetSelectedUDT((AGInterfaces.UI.IAutoGRAPHShell)tsInstModule.CreateShellProvider(Shell));
                        }
                    }
                }

                return ReportTimeSpan.Empty;
            })), typeof(IViewersPlayer));
        }
    }
}
