using AGInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Represents the result of a switch indexes request of <see cref="RuleContainer"/>
    /// </summary>
    public class GetSwitchIndexesResult
    {
        /// <summary>
        /// Represents the sorted array of <see cref="SwitchPointInfo"/> values
        /// </summary>
        public readonly SwitchPointInfo[] Items;
        /// <summary>
        /// Represents the latest <see cref="SwitchPointInfo"/> value before the specified time (active now)
        /// </summary>
        public readonly SwitchPointInfo ActiveLastSwitchPoint;



        /// <summary>
        /// Initializes a new instance of <see cref="GetSwitchIndexesResult"/> type
        /// </summary>
        /// <param name="items">Represents the sorted array of <see cref="SwitchPointInfo"/> values</param>
        /// <param name="parms">Represents the comparer parameters holding the parent <see cref="RuleContainer"/> and <see cref="DevPrmInfo"/> values</param>
        /// <param name="activeLastSwitchPoint">Represents the latest <see cref="SwitchPointInfo"/> value before the specified time (active now)</param>
        public GetSwitchIndexesResult(IEnumerable<SwitchPointInfo> items, ComparerParams parms, SwitchPointInfo activeLastSwitchPoint)
        {
            // The sequence is copied into an array, so the result does not depend on later changes
            // to the caller's sequence and can be enumerated again without re-running a query.
            Items = items.ToArray();
            ActiveLastSwitchPoint = activeLastSwitchPoint;
            // The container and parameter are taken from the comparer parameters, so a result
            // always refers to the same rule and parameter that produced it.
            RuleContainer = parms.RuleContainer;
            this.Parm = parms.Parm;
        }


        /// <summary>
        /// Represents the parent <see cref="RuleContainer"/> value
        /// </summary>
        public readonly RuleContainer RuleContainer;
        /// <summary>
        /// Represents the parent <see cref="DevPrmInfo"/> value
        /// </summary>
        public readonly DevPrmInfo Parm;
    }
}
