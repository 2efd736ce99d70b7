/*
 * Gathers what a notification about one switch point needs. It takes the parameter's name and
 * caption from the result's Parm, cast to DevPrmsGroupInfo, which throws for any other type.
 */
using System.Collections.Generic;

namespace AutoGRAPHMonitor {
    public sealed class NotifyInfo {
        public readonly AGInterfaces.SwitchPointInfo SwitchPoint;
        public readonly string ParmName, ParmCaption;
        public readonly GetValueResult Value1, Value2, ValueCurrent, ValuePrev;
        public readonly NotifyInfoRaw RawInfo;
        public readonly Dictionary<string, string> ParameterReplacements;

        /// <summary>
        /// Converts the rule's Value1 and Value2 and the point's current and previous values
        /// through Extenders.GetValue with the same helpers and false flag. It keeps the raw info
        /// and replacement dictionary by reference.
        /// </summary>
        public NotifyInfo(GetSwitchIndexesResult swResult, AGInterfaces.SwitchPointInfo spi, Dictionary<string, string> parameterReplacements, GetValueHelpers helpers, NotifyInfoRaw rawInfo) {
            SwitchPoint = spi;
            ParmName = ((AGInterfaces.DevPrmsGroupInfo)swResult.Parm).name;
            ParmCaption = ((AGInterfaces.DevPrmsGroupInfo)swResult.Parm).caption;
            Value1 = Extenders.GetValue(swResult.Parm, swResult.RuleContainer.Rule.Value1, helpers, false);
            Value2 = Extenders.GetValue(swResult.Parm, swResult.RuleContainer.Rule.Value2, helpers, false);
            ValueCurrent = Extenders.GetValue(swResult.Parm, (object)spi.Value, helpers, false);
            ValuePrev = Extenders.GetValue(swResult.Parm, (object)spi.ValuePrev, helpers, false);
            RawInfo = rawInfo;
            ParameterReplacements = parameterReplacements;
        }
    }
}
