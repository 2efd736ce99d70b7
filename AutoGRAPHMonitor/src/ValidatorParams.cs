/*
 * Carries the device parameter and the optional switch-status map handed to every comparer; when
 * the map is null, the Int32 comparers compare raw values directly.
 */
using AGInterfaces;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
    public partial class ValidatorParams
    {
        const double Epsilon = 0.00001;
        public readonly DevPrmInfo Parm;
        public readonly Dictionary<int, RuleContainerSwitchStatus> SwitchStatuses;
        public ValidatorParams(DevPrmInfo parm, Dictionary<int, RuleContainerSwitchStatus> switchStatuses)
        {
            Parm = parm;
            SwitchStatuses = switchStatuses;
        }
    }
}
