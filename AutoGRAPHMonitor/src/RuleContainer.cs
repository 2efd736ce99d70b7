/*
 * Binds one RuleSetting to its severity's RuleBehavior and builds per-row validator delegates for
 * it. The constructor converts decimal thresholds to the parameter's int or double type before
 * choosing comparers from the condition and Value1's runtime type. The validator factories resolve
 * a column and return closures reading row i of its tabular data, or a validator that accepts
 * every row when the check does not apply.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHMonitor
{
    public sealed class RuleContainer
    {
        public readonly RuleSetting Rule;

        public readonly RuleBehavior Behavior;

        public Dictionary<int, RuleContainerSwitchStatus> SwitchStatuses;

        public Dictionary<int, RuleContainerSwitchStatus> ValidatorSwitchStatuses;

        bool fired;

        public readonly IAutoGRAPHShell shellProvider;

        public bool State
        {
            get { return fired; }
            set { fired = value; }
        }
        
        public RuleContainer(RuleSetting rule, IAutoGRAPHShell shellProvider, DevPrmInfo parm, RuleBehavior[] behaviors)
        {
            this.Rule = rule;

            // When the severity is in range, Behavior is the array element itself rather than a
            // copy. Otherwise it is a fresh default instance that only this container holds.
            this.Behavior = (behaviors != null && rule.Severity < behaviors.Length) ? behaviors[rule.Severity] : new RuleBehavior();

            this.shellProvider = shellProvider;

            if (rule.Value1 != null)
            {
                if (parm != null)
                {
                    // Converting before choosing comparers makes them match the column type: with
                    // an Int parameter, 5.0m becomes int 5 and int comparers are chosen.
                    // Convert.ToInt32 rounds to even, so 2.5m becomes 2.
                    if (rule.Value1 is decimal)
                    {
                        rule.Value1 = parm.returnType == ReturnType.Int ? Convert.ToInt32(rule.Value1) : Convert.ToDouble(rule.Value1);
                    }
                }

                var comparers = RuleSettingComparers.GetComparers((RuleType)rule.Condition, rule.Value1.GetType());

                rule.comparerIn = comparers.Item1;
                rule.comparerOut = comparers.Item2;
            }
            
            // Value2 is converted separately, after the comparers are set, and is converted even
            // when Value1 is null.
            if (parm != null && rule.Value2 is decimal)
            {
                rule.Value2 = parm.returnType == ReturnType.Int ? Convert.ToInt32(rule.Value2) : Convert.ToDouble(rule.Value2);
            }
        }

        /// <summary>
        /// Copies four fields into the existing Behavior object instead of replacing it, so
        /// anything already holding that reference sees the change. ID is not copied, and an
        /// out-of-range severity leaves everything unchanged.
        /// </summary>
        public void UpdateBehaviors(RuleBehavior[] behaviors)
        {
            if (Rule.Severity < behaviors.Length)
            {
                var changedBehavior = behaviors[Rule.Severity];

                Behavior.Background = changedBehavior.Background;

                Behavior.ShowDelay = changedBehavior.ShowDelay;
                
                Behavior.BlinkTray = changedBehavior.BlinkTray;

                Behavior.SoundFile = changedBehavior.SoundFile;
            }
        }

        public ValidatorDelegate GetValidatorByParam(DevPrmsGroupInfo[] parms)
        {
            if (Rule.ValidatorParam != null)
            {
                if (Rule.ValidatorParam.Enabled && Rule.ValidatorParam.comparer != null)
                {
                    // The parameter is looked up by name first, with its alias as the fallback.
                    var parm = Extenders.GetByName(parms, Rule.ValidatorParam.Parameter);

                    if(parm == null)
                        parm = Extenders.GetByAlias(parms, Rule.ValidatorParam.Parameter);

                    var validatorParam = Rule.ValidatorParam;

                    if (parm != null)
                    {
                        var @params = new ValidatorParams(parm, ValidatorSwitchStatuses);

                        // The closure captures the resolved column and a single ValidatorParams
                        // built here, which every later call reuses. Row i's value is compared
                        // with the rule's fixed Value.
                        return (s, i) => validatorParam.comparer(s.tabular[parm.creationIndex].GetValue(i), validatorParam.Value, @params);
                    }
                }
            }

            return EmptyValidator;
        }

        public ValidatorDelegate GetValidatorBySpeed(DevPrmsGroupInfo[] parms, bool isFinal)
        {
            if (!isFinal)
            {
                if (Rule.ValidatorSpeed != null)
                {
                    if (Rule.ValidatorSpeed.Enabled)
                    {
                        var parm = Extenders.GetByName(parms, "Speed");

                        if (parm != null)
                        {
                            var speedRule = Rule.ValidatorSpeed;

                            return (s, i) =>
                            {
                                // Assumes the Speed column yields a boxed double; another type
                                // throws on the cast.
                                var x = (double)s.tabular[parm.creationIndex].GetValue(i);

                                // The range is half-open: with From 0 and To 60, a speed of 60
                                // fails while 59.9 passes.
                                return speedRule.From <= x && x < speedRule.To;
                            };
                        }
                    }
                }
            }

            return EmptyValidator;
        }

        /// <summary>
        /// A single shared instance that accepts every row, returned whenever a check does not
        /// apply.
        /// </summary>
        static ValidatorDelegate EmptyValidator = (s, i) => { return true; };

        public override string ToString()
        {
            return Rule.ToString();
        }
    }
}
