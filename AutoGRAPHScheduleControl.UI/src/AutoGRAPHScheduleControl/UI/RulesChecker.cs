/*
 * Checks rules against time ranges in which a data source was active. UpdateStatesAsync resolves
 * modules through the shell, sets InProgress and hands the containers to UpdateContainersStates on
 * a background task. CalculateSpans pairs rules with positive ranges in three passes, grouped by
 * how many of each rule's dates are set, and fails rules left unmatched. GroupDateRanges builds
 * such ranges from a sampled trend, each held in a DateRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;

namespace AutoGRAPHScheduleControl.UI
{
    public partial class RuleChecker
    {
#pragma warning disable 0414
        private ModuleInfo deviceModuleInfo = null;
        private ModuleInfo tripDatesModuleInfo = null;
        private SourceInfo radarDataBase = default;
        private readonly IAutoGRAPHShell shell;

        private UpdateStateProgressDelegate _onUpdateStateProgress;
        /// <summary>
        /// Add and remove are lock-free: each builds the new delegate from the one it read and
        /// publishes it with CompareExchange only if the field is unchanged, retrying otherwise, so
        /// concurrent subscriptions are not lost.
        /// </summary>
        public event UpdateStateProgressDelegate OnUpdateStateProgress
        {
            add
            {
                UpdateStateProgressDelegate d = _onUpdateStateProgress;
                UpdateStateProgressDelegate a;
                do
                {
                    a = d;
                    UpdateStateProgressDelegate b = (UpdateStateProgressDelegate)Delegate.Combine(a, value);
                    d = System.Threading.Interlocked.CompareExchange(ref _onUpdateStateProgress, b, a);
                } while ((object)d != (object)a);
            }
            remove
            {
                UpdateStateProgressDelegate d = _onUpdateStateProgress;
                UpdateStateProgressDelegate a;
                do
                {
                    a = d;
                    UpdateStateProgressDelegate b = (UpdateStateProgressDelegate)Delegate.Remove(a, value);
                    d = System.Threading.Interlocked.CompareExchange(ref _onUpdateStateProgress, b, a);
                } while ((object)d != (object)a);
            }
        }

        private bool _inProgress = false;
        public bool InProgress
        {
            get => _inProgress;
            set => _inProgress = value;
        }


        public RuleChecker(IAutoGRAPHShell shellProvider)
        {
            this.shell = shellProvider;
        }

        public void CancelAsync()
        {
        }
#pragma warning restore 0414



        /// <summary>
        /// Throws InstanceNotFoundException when no trips-selector or device-database module is
        /// found. A missing device selector is not checked, so its info is requested with the
        /// default Guid. Only the first module of each kind is used, and the task's result is the
        /// bool from UpdateContainersStates.
        /// </summary>
        public Task<bool> UpdateStatesAsync(List<SCContainer> containers, DateTime SD, DateTime ED, string parmName)
        {
            Guid guidTripsSelectorModule = shell.GetModulesGuidArray(m => m is ITripsSelector).FirstOrDefault();
            if (guidTripsSelectorModule == default)
                throw new InstanceNotFoundException("Ошибка в конфигурации (в проекте должен быть ITripsSelector модуль)!");
            tripDatesModuleInfo = shell.GetModuleInfo(guidTripsSelectorModule);

            deviceModuleInfo = shell.GetModuleInfo(shell.GetModulesGuidArray(m => m is IDeviceSelector).FirstOrDefault());

            Guid dbGuid = shell.GetModulesGuidArray(m => m is IDeviceDataBase).FirstOrDefault();
            if (dbGuid == default)
                throw new InstanceNotFoundException("Ошибка в конфигурации (в проекте должен быть IDeviceSelector, ITripDatesSelector и IDeviceDataBase модули)!");

            radarDataBase = new SourceInfo() { sourceType = SourceType.Devlog, dataBaseGuid = dbGuid };

            ReportTimeSpan reportSpan = new ReportTimeSpan(SD, ED);
            InProgress = true;
            return Task.Factory.StartNew(() => UpdateContainersStates(containers, parmName, reportSpan));
        }

        /// <summary>
        /// Within one pass a positive range goes to at most one rule, first-fit in the order of
        /// pozitives. Each pass starts again from the full list, so a range taken in one pass can
        /// be taken again in a later one. A rule whose date lies after endSampling is dropped from
        /// the failure list and keeps its cleared state rather than being failed.
        /// </summary>
        private void CalculateSpans(SCRuleSimple[] ruleObjs, List<DateRange> pozitives, DateTime endSampling)
        {
            List<DateRange> freePozitives = new List<DateRange>(pozitives);
            // Rules not yet matched; whatever remains here after all passes is set to Fail.
            List<SCRuleSimple> ruleObjects = new List<SCRuleSimple>(ruleObjs);
            SCRuleSimple[] rulesSpans = ruleObjs.Where(r => r.SD != null && r.ED != null).ToArray();
            for (int i = 0; i < rulesSpans.Length; i++)
            {
                SCRuleSimple ruleObject = rulesSpans[i];
                ruleObject.ClearState();
                DateTime? SD = ruleObject.SD; 
                // The filter guarantees SD is set here; a rule starting after endSampling is
                // removed unmatched.
                if (SD != null && SD <= endSampling)
                {
                    var pozitive = freePozitives.FirstOrDefault(g => ruleObject.IsInRange(g.SourceGuid, g.StartDate, g.EndDate));
                    if (pozitive != null)
                    {
                        ruleObject.SetLocalDates(pozitive.StartDate, pozitive.EndDate, endSampling);
                        freePozitives.Remove(pozitive);
                        ruleObjects.Remove(ruleObject);
                    }
                }
                else
                {
                    ruleObjects.Remove(ruleObject);
                }
            }

            freePozitives = new List<DateRange>(pozitives);
            // Rules with neither date are matched against any range their IsInRange accepts, with
            // no endSampling check.
            foreach (var ruleObject in ruleObjs.Where(r => r.SD == null && r.ED == null))
            {
                ruleObject.ClearState();
                var pozitive = freePozitives.FirstOrDefault(g => ruleObject.IsInRange(g.SourceGuid, g.StartDate, g.EndDate));
                if (pozitive != null)
                {
                    ruleObject.SetLocalDates(pozitive.StartDate, pozitive.EndDate, endSampling);
                    freePozitives.Remove(pozitive);
                    ruleObjects.Remove(ruleObject);
                }
            }

            freePozitives = new List<DateRange>(pozitives);
            // This filter yields only rules with exactly one date; rules with neither date keep
            // the result of the previous pass.
            foreach (var ruleObject in ruleObjs.Where(s => (s.SD == null) != (s.ED == null)))
            {
                ruleObject.ClearState();
                // A rule whose single date lies after endSampling is not matched and will not be
                // failed.
                if ((ruleObject.ED != null && ruleObject.ED > endSampling) || (ruleObject.SD != null && ruleObject.SD > endSampling))
                {
                    ruleObjects.Remove(ruleObject);
                    continue;
                }
                var pozitive = freePozitives.FirstOrDefault(g => ruleObject.IsInRange(g.SourceGuid, g.StartDate, g.EndDate));
                if (pozitive != null)
                {
                    ruleObject.SetLocalDates(pozitive.StartDate, pozitive.EndDate, endSampling);
                    freePozitives.Remove(pozitive);
                    ruleObjects.Remove(ruleObject);
                }
            }

            foreach (var ruleObject in ruleObjects)
            {
                ruleObject.State = RuleState.Fail;
            }
        }
    }
}

internal static partial class SourceRangeExtensions
{
    /// <summary>
    /// Splits the trend into runs of one non-empty source Guid, ending each run at the time of the
    /// first differing sample. For samples A, A, Empty, B, C at t0..t4 this gives A t0–t2, B t3–t4
    /// and C t4–t4. An empty trend gives an empty list.
    /// </summary>
    internal static List<DateRange> GroupDateRanges(this Array trend, DateTime[] timesPoints)
    {
        DateRange interval = null;
        List<DateRange> positiveIntervals = new List<DateRange>();

        for (int i = 0; i < trend.Length; i++)
        {
            Guid prm = ToSourceGuid(trend.GetValue(i));
            if (prm == System.Guid.Empty)
            {
                if (interval != null)
                {
                    interval.EndDate = timesPoints[i];
                    positiveIntervals.Add(interval);
                    interval = null;
                }
                continue;
            }

            if (interval == null)
            {
                interval = new DateRange(timesPoints[i], prm);
                continue;
            }

            if (interval.SourceGuid != prm)
            {
                interval.EndDate = timesPoints[i];
                positiveIntervals.Add(interval);
                interval = new DateRange(timesPoints[i], prm);
                continue;
            }
        }

        // A run still open is closed at the last element of timesPoints, which is the last
        // sample's time only if both arrays have equal length.
        if (interval != null)
        {
            interval.EndDate = timesPoints.Last();
            positiveIntervals.Add(interval);
        }

        return positiveIntervals;
    }
}

/// <summary>
/// EndDate stays default until GroupDateRanges closes the run.
/// </summary>
internal sealed class DateRange
{
    internal readonly DateTime StartDate;
    internal DateTime EndDate;
    internal readonly Guid SourceGuid;

    internal DateRange(DateTime start, Guid sourceGuid)
    {
        StartDate = start;
        SourceGuid = sourceGuid;
    }
}
