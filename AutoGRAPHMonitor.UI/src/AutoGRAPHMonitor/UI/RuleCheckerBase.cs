/*
 * Runs monitoring rules over one item's data and turns the switch points they detect into
 * notifications. processCheckRule is the entry point: it checks the current "final" values first,
 * then, unless the source is final-only, prepares coordinates, finds where the new tabular samples
 * begin, records them and runs the tabular rules from that index. Both paths resolve a rule's
 * parameter through getDevPrmInfo and ask the rule for switch indexes. makeEventPoint then filters
 * the points by execution type, and makeNotifyInfo drops stale, short, too frequent or duplicate
 * events before the subclass's processNotify receives them. The ItemContainer carries state
 * between calls: LastDataTime, LastCoords, LastUDT, the accumulators and EventPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AGInterfaces;
using AGInterfaces.Extenders;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Subclasses supply logging, notification handling and address lookup; this base holds the
    /// rule evaluation flow.
    /// </summary>
    public abstract class RuleCheckerBase
    {
        /// <summary>
        /// Prefix for log messages; a subclass can assign its own value.
        /// </summary>
        protected string ID = "RuleCheckerBase";
        protected abstract void Log(bool isDEBUG, string formatString, params object[] values);

        //----------------------------------------------------------------------------------------
        protected int checkParamTabular(DataArrays arr, ItemContainer itemContainer, ReportTimeSpan rts, int startFromIndex,
            GetValueHelpers helpers, IDataViewerFormatters dataViewerFormatters)
        {
            var cnt = 0;
            // Only rules whose State is true are evaluated; an item with none returns 0 at once.
            var ruleContainers = itemContainer.RulesTabular.Where(c => c.Value.State).ToArray();
            if (!ruleContainers.Any())
                return cnt;

            // One SwitchIndexesParams over the tabular accumulator is shared by every rule in this
            // pass; false marks the data as tabular rather than final.
            var switchIndexesParams = new SwitchIndexesParams(itemContainer.tabularAccumulator, arr, false);
            foreach (var ruleContainer in ruleContainers)
            {
                // Each rule runs in its own try, so an exception in one rule is logged and the
                // remaining rules are still checked.
                try
                {
                    var par = ruleContainer.Value;
                    var devPrmInfo = getDevPrmInfo(par.Rule, arr.tabularPrmsGroupInfoArray, "tabular");
                    if (devPrmInfo == null)
                        continue;
                    // The parameter's value array sits at creationIndex and its companion array at
                    // creationIndex + 1; startFromIndex limits the search to samples not seen
                    // before.
                    var res = par.Rule.GetSwitchIndexesTabular(switchIndexesParams,
                        arr.tabular[devPrmInfo.creationIndex], arr.tabular[devPrmInfo.creationIndex + 1], startFromIndex,
                        new ComparerParams(par, devPrmInfo, helpers), new ValidatorDelegate[0], false, null);

                    if (res == null)
                        continue;

                    if (res.Items.Length > 0)
                        cnt += makeEventPoint(res, par, itemContainer, arr, rts, dataViewerFormatters);
                }
                catch (Exception ex)
                {
                    Log(false, "Rule={0}, can't find tabular parameter [{1}] [{2}]: {3}",
                             ruleContainer.Key, ruleContainer.Value, ruleContainer.Value.Rule.Value1, ex.Message);
                }
            }
            // Sum of the result sizes returned by makeEventPoint for each rule that produced
            // points.
            return cnt;
        }

        //----------------------------------------------------------------------------------------
        private DevPrmInfo getDevPrmInfo(RuleSetting prm, DevPrmsGroupInfo[] prms, string groupName)
        {
            // A rule with neither comparer is logged and falls through to return null.
            if (prm.comparerIn == null && prm.comparerOut == null)
                Log(true, "Rule={0}, checkRule isn't Set! groupName={1}", prm);
            else if(prm.IsScheduleRestricted())
            {
                Log(true, "{0}: schedule enabled & active, rule skipped ({1} / {2})", ID, prm.ID, prm.Parameter);
                return null;
            }
            else
            {
                // Lookup by name first, then by alias when the name gives nothing.
                var param = ExtendersCommon.getByName(prms, prm.Parameter) ?? ExtendersCommon.getByAlias(prms, prm.Parameter);
                if (param != null)
                    return param;

                Log(true, "Rule={0}, can't find parameter [{1}]: {2}", prm.ID, groupName, prm.Parameter);
            }
            return null;
        }

        //----------------------------------------------------------------------------------------
        protected int checkParamFinal(DataArrays arr, OnlineInfo oi, ReportTimeSpan rts, ItemContainer itemContainer,
            RuleContainer ruleContainer, GetValueHelpers helpers, IDataViewerFormatters dataViewerFormatters)
        {
            // Single-rule variant, used when the event source names one rule; it uses
            // GetSwitchIndexesFinal instead of the accumulator comparison.
            var devPrm = getDevPrmInfo(ruleContainer.Rule, arr.finalPrmsGroupInfoArray, "final");
            if (devPrm == null)
                return 0;

            var res = ruleContainer.Rule.GetSwitchIndexesFinal(oi, arr, new ComparerParams(ruleContainer, devPrm, helpers), arr.finalPrmsGroupInfoArray);
            if(res == null || !res.Items.Any())
                return 0;

            return makeEventPoint(res, ruleContainer, itemContainer, arr, rts, dataViewerFormatters);
        }
        
        //----------------------------------------------------------------------------------------
        protected int checkParamFinal(DataArrays arr, OnlineInfo oi, ReportTimeSpan rts, 
            ItemContainer itemContainer, GetValueHelpers helpers, IDataViewerFormatters dataViewerFormatters)
        {
            var cnt = 0;
            var ruleContainers = itemContainer.RulesFinal.Where(c => c.Value.State).ToArray();
            if (!ruleContainers.Any())
                return cnt;

            // On the first call there is no previous value to compare against, so each rule's
            // current value and time are stored and no events are produced.
            if (itemContainer.finalAccumulator.IsEmpty())
            {
                foreach (var ruleContainer in ruleContainers)
                {
                    var param = ExtendersCommon.getByName(arr.finalPrmsGroupInfoArray, ruleContainer.Value.Rule.Parameter)
                             ?? ExtendersCommon.getByAlias(arr.finalPrmsGroupInfoArray, ruleContainer.Value.Rule.Parameter);
                    if (param != null)
                        itemContainer.finalAccumulator.SetValue(ruleContainer.Value.Rule.ID, oi.final[param.creationIndex].GetValue(0), oi.finalFields.LastUDT);
                }
                return cnt;
            }

            // arr.crds and arr.udt are swapped for two-element arrays (previous, current) so the
            // rule sees a two-sample series; the originals are put back after the loop.
            var tabularCrds = arr.crds;
            var tabularUdt  = arr.udt;
            // Empty final coordinates repeat the last known ones, so both samples have a position.
            arr.crds    = new[] { itemContainer.LastCoords,     oi.finalFields.Coords == Coordinates.Empty ? itemContainer.LastCoords : oi.finalFields.Coords };
            arr.udt     = new[] { itemContainer.LastUDT,        oi.finalFields.LastUDT };

            var switchIndexesParams = new SwitchIndexesParams(itemContainer.finalAccumulator, arr, true);
            foreach (var ruleContainer in ruleContainers)
            {
                var ruleSetting = ruleContainer.Value;
                var devPrmInfo = getDevPrmInfo(ruleSetting.Rule, arr.finalPrmsGroupInfoArray, "final");
                if (devPrmInfo == null)
                    continue;

                // A rule with no stored value yet, such as one enabled after seeding, is seeded
                // now and checked from the next call.
                if (!itemContainer.finalAccumulator.GetValue(ruleSetting.Rule.ID, null, out var t))
                    itemContainer.finalAccumulator.SetValue(ruleSetting.Rule.ID, oi.final[devPrmInfo.creationIndex].GetValue(0), oi.finalFields.LastUDT);
                else
                {
                    // Previous and current value form the series; start index 0 covers both
                    // samples.
                    var ta = new[] { t, oi.final[devPrmInfo.creationIndex].GetValue(0) };
                    // The aggregate array follows the value array at creationIndex + 1.
                    var fa = oi.final[devPrmInfo.creationIndex + 1];
                    if (fa == null)
                        Log(true, "CheckParamFinal: error/todo -> rule [{0}] not in aggregates", ruleSetting.Rule);
                    else
                    {
                        var res = ruleSetting.Rule.GetSwitchIndexesTabular(switchIndexesParams, ta, fa, 0,
                            new ComparerParams(ruleSetting, devPrmInfo, helpers), new ValidatorDelegate[0], true, null);
                        if (res != null && res.Items.Any())
                            cnt += makeEventPoint(res, ruleSetting, itemContainer, arr, rts, dataViewerFormatters);
                    }
                }
            }

            // Restoring here lets the later tabular check in processCheckRule see the original
            // arrays.
            arr.crds    = tabularCrds;
            arr.udt     = tabularUdt;
            // LastUDT always advances; LastCoords changes only when the final data carries real
            // coordinates.
            itemContainer.LastUDT       = oi.finalFields.LastUDT;
            if (oi.finalFields.Coords != Coordinates.Empty)
                itemContainer.LastCoords    = oi.finalFields.Coords;
            return cnt;
        }

        protected abstract void processNotify(ItemContainer itemContainer, GroupOrElementInfo elementInfo, RuleContainer ruleContainer, NotifyInfo ni);

        //----------------------------------------------------------------------------------------
        private int makeEventPoint(GetSwitchIndexesResult res, RuleContainer ruleContainer, ItemContainer itemContainer, DataArrays arr, ReportTimeSpan rts, IDataViewerFormatters dataViewerFormatters)
        {
            GroupOrElementInfo eleInfo = default;

            // The item must be a known point element of the rule's shell; otherwise nothing is
            // notified and 0 is returned.
            if (!ruleContainer.shellProvider.GetElementGuids(ElementType.Point).TryGetValue(itemContainer.ElementID, out eleInfo))
            {
                Log(false, "{0}: element was not found ({1})", ID, itemContainer.ElementID);
                return 0;
            }
            
            // Helpers are rebuilt with the rule's own shell provider, not the caller's helpers.
            GetValueHelpers getValueHelpers = new GetValueHelpers(
                ruleContainer.shellProvider,
                GetAddress,
                dataViewerFormatters,
                arr.computeInfo as InitComputeInfo
            );

            // Both passes every point; In and Out pass only points of the same type.
            var matchingPoints = res.Items.Where(c => ruleContainer.Rule.ExecType == RuleExecuteType.Both
                || (ruleContainer.Rule.ExecType == RuleExecuteType.In && c.PointType == SwitchPointType.In)
                || (ruleContainer.Rule.ExecType == RuleExecuteType.Out && c.PointType == SwitchPointType.Out));
            foreach (var point in matchingPoints)
            {
                // Each point gets its own Lazy, so the raw info and its file list are built only
                // when makeNotifyInfo accepts the point.
                var notify = makeNotifyInfo(res, point,
                    ruleContainer.Rule, itemContainer, getValueHelpers, new Lazy<NotifyInfoRaw>(() => new NotifyInfoRaw(rts, itemContainer.LastDataTime, null)
                    {
                        Files = arr.loadersInfo?.Select(c => new NotifyInfoRawFile(c)).ToArray()
                    }));

                if (notify == null)
                    continue;

                processNotify(itemContainer, eleInfo, ruleContainer, notify);
            }

            Log(true, "{0}: Enqueue notify [{1}/{2}/{3}] {4} messages", ID, ruleContainer.Rule.ID, ruleContainer.Rule.Parameter, ruleContainer.Rule.Severity, res.Items.Length);
            // The count is the size of the whole result, not the number of points that passed the
            // filters.
            return res.Items.Length;
        }

        //----------------------------------------------------------------------------------------
        private NotifyInfo makeNotifyInfo(GetSwitchIndexesResult par, SwitchPointInfo res, RuleSetting storage, ItemContainer itemContainer, GetValueHelpers helpers, Lazy<NotifyInfoRaw> nirProvider)
        {
            var now = DateTime.UtcNow;
            // Events more than seven days before UtcNow are dropped; with now at 10th 12:00, an
            // event at 3rd 11:59 is ignored.
            var limit = now.AddDays(-7);
            if (res.DTEvent < limit)
                return null;

            // Events without a duration skip the minimum-duration check.
            if (res.Duration.HasValue)
            {
                var dur = res.Duration.Value;

                // MinDuration is in seconds: a 4.9-second event with MinDuration 5 is ignored.
                if (dur.TotalSeconds < storage.MinDuration)
                {
                    Log(true, "{0}: too short event (less than minDuration, {3} seconds), ignored ({1}, point={2})",
                        ID, res.DTEvent.ToLocalTime().ToString(RuleCheckerBase.DT_FORMAT), res.Point, (int)(dur.TotalSeconds));
                    return null;
                }
            }

            // The time-of-day part of IgnorePeriod is passed as the interval for the rate check.
            if (itemContainer.isTooFast(storage.ID, storage.Action.IgnorePeriod.TimeOfDay))
            {
                Log(false, "{0}: too fast, ignored ({1}, point={2})",
                    ID, res.DTEvent.ToLocalTime().ToString(RuleCheckerBase.DT_FORMAT), res.Point);
                return null;
            }

            // EventPoints is keyed by event time, so a second event at the same instant on this
            // item, from any rule, is dropped; checking first also keeps Add from throwing on a
            // duplicate key.
            if (itemContainer.EventPoints.ContainsKey(res.DTEvent)) return null;
            itemContainer.EventPoints.Add(res.DTEvent, ((DevPrmsGroupInfo)par.Parm).name);

            return new NotifyInfo(par, res, new Dictionary<string, string>(), helpers, nirProvider.Value);
        }

        //----------------------------------------------------------------------------------------
        protected bool processCheckRule(IAutoGRAPHShell shellProvider, EventSource eventSource, DataArrays arr, OnlineInfo oi, ReportTimeSpan rts, IDataViewerFormatters dataViewerFormatters)
        {
            var ic = eventSource.ItemContainer;
            // The online info is stored on the container before any rule runs.
            ic.oi = oi;

            Log(true, "checkRules [{4}]: {0} - {1}, items={2}, lastDT={3}",
                rts.startDateTime.ToString(DT_FORMAT), rts.endDateTime.ToString(DT_FORMAT),
                arr.udt == null ? "null" : arr.udt.Length.ToString(),
                arr.udt == null || arr.udt.Length == 0 ? "null" : arr.udt[arr.udt.Length - 1].ToLocalTime().ToString(DT_FORMAT),
                ic.Serial
                );

            //------------------------------------------------------------------------
            var getValueHelpers = new GetValueHelpers(shellProvider, GetAddress, dataViewerFormatters, arr.computeInfo as InitComputeInfo);
            // Final rules run only when both the final values and their parameter table exist, and
            // always before the tabular pass.
            if (ic.oi.final != null && arr.finalPrmsGroupInfoArray != null)
            {
                if (eventSource.Rule != null)
                    checkParamFinal(arr, ic.oi, rts, ic, eventSource.Rule, getValueHelpers, dataViewerFormatters);
                else
                    checkParamFinal(arr, ic.oi, rts, ic, getValueHelpers, dataViewerFormatters);
            }

            // A final-only source stops here and reports success.
            if (eventSource.IsFinalOnly) return true;

            //------------------------------------------------------------------------
            if (arr.udt == null || arr.udt.Length == 0 || arr.tabular == null || arr.tabularPrmsGroupInfoArray == null)
                return false;

            //------------------------------------------------------------------------
            if (arr.crds == null)
            {
                // Without tabular coordinates every sample gets one position: the final
                // coordinates when set, otherwise the last known ones.
                Log(true, "{0}: {1} not use TabularCrds", ID, ic.Serial, ic.LastCoords);
                var v = ic.oi.finalFields != null ? (ic.oi.finalFields.Coords != Coordinates.Empty ? ic.oi.finalFields.Coords : ic.LastCoords) : ic.LastCoords;
                arr.crds = new Coordinates[arr.udt.Length];
                for (var i = 0; i < arr.crds.Length; i++)
                    arr.crds[i] = v;
            }

            // Filled arrays have udt.Length > 0 entries, so this catches only coordinate arrays
            // supplied empty.
            if (arr.crds.Length == 0)
            {
                Log(true, "{0}: {1} error -> cords.Length == zero", ID, ic.Serial);
                return false;
            }

            //------------------------------------------------------------------------
            var dtLast = ic.LastDataTime.ToUniversalTime();
            int index = 0, startPoint = 0;

            // Linear scan for the first sample at or after the last processed time; if none is
            // found startPoint stays 0. For udt [10, 20, 30] and dtLast 20, startPoint becomes 1.
            while (index < arr.udt.Length)
            {
                if (arr.udt[index] >= dtLast)
                {
                    startPoint = index;
                    break;
                }
                index++;
            }


            // A sample exactly at dtLast was already processed, so startPoint moves past every
            // sample with that timestamp: [10, 20, 20, 30] with dtLast 20 moves from 1 to 3. A
            // match at index 0 is not skipped.
            if (startPoint > 0 && arr.udt[startPoint] == dtLast)
            {
                for (var i = startPoint; i < arr.udt.Length; i++)
                {
                    if (arr.udt[startPoint] == arr.udt[i]) continue;
                    startPoint = i;
                    break;
                }
            }

            // The full arrays go to the sliding values along with the index where new data begins.
            ic.SlidingValues.Add(
                arr.tabular,
                arr.udt,
                arr.crds,
                arr.tabularPrmsGroupInfoArray.Flatten(),
                startPoint
            );

            // The last time and coordinates advance before the rules run, so the next call starts
            // after this batch.
            ic.LastDataTime = arr.udt[arr.udt.Length - 1].ToLocalTime();
            ic.LastCoords   = arr.crds[arr.crds.Length - 1];

            // The tabular check uses the shell's own formatters rather than the
            // dataViewerFormatters argument.
            return checkParamTabular(arr, ic, rts, startPoint, getValueHelpers, shellProvider.GetFormatters()) >= 0;
        }

        //----------------------------------------------------------------------------------------
        public abstract string GetAddress(Coordinates c);

        /// <summary>
        /// Day.month.year with 24-hour time, used in log messages.
        /// </summary>
        protected const string DT_FORMAT = "dd.MM.yyyy HH:mm:ss";

     }
}
