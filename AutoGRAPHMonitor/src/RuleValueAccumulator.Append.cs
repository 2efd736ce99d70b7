/*
 * Stores a rule's latest value with its insertion date, first checking whether that exact date is
 * already recorded for the rule and whether the value map holds it.
 */
using System;
using TKCommon;

namespace AutoGRAPHMonitor
{
    public sealed partial class RuleValueAccumulator
    {

        public void SetValue(Guid ruleID, object outValue, DateTime date)
        {

            // Each branch writes the value before the date, and each write goes under its own
            // lock.
            _lockerDate.SelfCatchUpgradableRead(() => _dcDateInserted.TryGetValue(ruleID, out DateTime inserted) && inserted == date, () => _lockerValue.SelfCatchUpgradableRead(() => _dcValue.ContainsKey(ruleID),
                    () =>
                    {
                        _lockerValue.SelfCatchWrite(() => _dcValue[ruleID] = outValue);
                        _lockerDate.SelfCatchWrite(() => _dcDateInserted[ruleID] = date);
                    }),
                () =>
                {
                    _lockerValue.SelfCatchWrite(() => _dcValue[ruleID] = outValue);
                    _lockerDate.SelfCatchWrite(() => _dcDateInserted[ruleID] = date);
                });

        }

    }
}
