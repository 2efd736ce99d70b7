/*
 * Holds the monitoring state for one schema element: its properties, the tabular and final rule
 * sets with their accumulators, incomplete switch points, event markers and a short window of
 * recent readings. UpdateFrom loads the rules by copying another container's dictionaries.
 * UpdateStates then sets State on rules it finds by ID in either set. isTooFast throttles repeated
 * firing of a rule with a lock-guarded timestamp map.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor
{
    public class ItemContainer
    {
        public static readonly PropType[]
            AllowedPropTypes = new[]{
                PropType.PropDescribe,
                PropType.PropFullTime,
                PropType.PropFullDate,
                PropType.PropVarchar,
                PropType.PropInt,
                PropType.PropBoolean,
                PropType.PropFloat,
                PropType.PropImage,
                PropType.PropText
        };
        internal RuleExecuteType ExecuteType;
        public readonly Guid SchemaID;
        public string SchemaName;
        public int DeviceCode;
        public int IDCAR;
        public readonly int Serial;
        public readonly Guid ElementID;
        public OnlineInfo oi;
        public DateTime LastDataTime;
        public Coordinates LastCoords;
        public DateTime LastUDT;
        public TimeSpan backPeriod = TimeSpan.Zero;
        public Dictionary<string, object> Props;
        public readonly Dictionary<Guid, RuleContainer> RulesTabular = new Dictionary<Guid, RuleContainer>();
        public readonly Dictionary<Guid, RuleContainer> RulesFinal = new Dictionary<Guid, RuleContainer>();

        public readonly RuleValueAccumulator
            tabularAccumulator = new RuleValueAccumulator(),
            finalAccumulator = new RuleValueAccumulator();
        public readonly Dictionary<Guid, SwitchPointInfo> IncompletedRules = new Dictionary<Guid, SwitchPointInfo>();
        public readonly Dictionary<DateTime, string> EventPoints = new Dictionary<DateTime, string>();
        public readonly string[] VisibleProps;
        /// <summary>
        /// Keeps only the four latest readings, and each Add drops any older points.
        /// </summary>
        public readonly ItemValueAccumulator SlidingValues = new ItemValueAccumulator(4);
        public DateTime LastCheckInvoked;
        public DateTime LastRequested;
        public readonly Dictionary<string, DevPrmInfo> ParmsTabular;
        /// <summary>
        /// Holds the time each rule was last accepted, and is read and written only under its own
        /// lock in isTooFast.
        /// </summary>
        readonly Dictionary<Guid, DateTime> skippingRules = new Dictionary<Guid, DateTime>();
        public ItemContainer(
            Guid schemaUID,
            string schemaName,
            Guid elementID,
            int serial,
            TimeSpan maxBackPeriod,
            RuleExecuteType execType,
            Dictionary<string, object> props,
            string[] visiblePropNames,
            Dictionary<string, DevPrmInfo> parmsTabular = null
            )
        {
            SchemaID = schemaUID;
            SchemaName = schemaName;
            Serial = serial;
            ElementID = elementID;
            VisibleProps = visiblePropNames;
            backPeriod = maxBackPeriod;
            // Starts the data clock one back period before now, so the first range begins that far
            // in the past; with a zero period it starts at now.
            LastDataTime = DateTime.Now.Subtract(backPeriod);
            ExecuteType = execType;
            Props = props;
            ParmsTabular = parmsTabular;
        }
        /// <summary>
        /// Returns true while the rule is within ignorePeriod of its last accepted call. A rejected
        /// call leaves the stored time alone, so the window counts from the last acceptance: with
        /// 10 s, calls at 0, 4 and 12 s give false, true, false, and 12 s becomes the new mark.
        /// </summary>
        public bool isTooFast(Guid ruleID, TimeSpan ignorePeriod)
        {
            var now = DateTime.Now;
            lock (skippingRules)
            {
                if (!skippingRules.TryGetValue(ruleID, out var nextTime))
                {
                    // The first call for a rule is always accepted and starts its window.
                    skippingRules.Add(ruleID, now);
                    return false;
                }
                else
                {
                    var passed = now.Subtract(nextTime);
                    if (passed < ignorePeriod) return true;
                    skippingRules[ruleID] = now;
                }
            }
            return false;
        }

        public void UpdateFrom(ItemContainer from)
        {
            // Both dictionaries are cleared and refilled with the other container's entries, so
            // the two containers share the same RuleContainer objects and later State changes show
            // in both.
            RulesTabular.Clear();
            foreach (var v in from.RulesTabular)
                RulesTabular.Add(v.Key, v.Value);
            RulesFinal.Clear();
            foreach (var v in from.RulesFinal)
                RulesFinal.Add(v.Key, v.Value);
        }

        public void UpdateStates(Dictionary<Guid, bool> rules)
        {
            foreach (var r in rules)
            {
                // A rule ID may be in both sets, and each match gets the new state; IDs found in
                // neither set are ignored.
                if (RulesTabular.TryGetValue(r.Key, out var existingTabular))
                {
                    existingTabular.State = r.Value;
                }
                if (RulesFinal.TryGetValue(r.Key, out var existingFinal2))
                {
                    existingFinal2.State = r.Value;
                    continue;
                }
            }
        }
        public override int GetHashCode()
        {
            return (SchemaID.GetHashCode() ^ ElementID.GetHashCode() ^ Serial);
        }
    }
}
