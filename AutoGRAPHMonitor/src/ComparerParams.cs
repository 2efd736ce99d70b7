using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Represents the class to create parameters to comparers DataType and double
    /// </summary>
    public partial class ComparerParams : ValidatorParams
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ComparerParams"/> type
        /// </summary>
        /// <param name="container">Represents the <see cref="RuleContainer"/> instance</param>
        /// <param name="parm">Represents the time-related parameter for DAP</param>
        /// <param name="helpers">Represents the helper for rule executing</param>
        public ComparerParams(RuleContainer container, DevPrmInfo parm, GetValueHelpers helpers)
            : base(parm, container.SwitchStatuses)
        {
            this.RuleContainer = container;
            this.Rule = container.Rule;
            this.Helpers = helpers;
        }



        /// <summary>
        /// Represents the <see cref="RuleContainer"/> instance
        /// </summary>
        public readonly RuleContainer RuleContainer;
        /// <summary>
        /// Represents the <see cref="RuleSetting"/> instance, that was taken from <see cref="RuleContainer"/>
        /// </summary>
        public readonly RuleSetting Rule;
        /// <summary>
        /// Represents the helper for rule executing
        /// </summary>
        public readonly GetValueHelpers Helpers;

        private HashSet<Guid> guids;



        /// <summary>
        /// The set is cached on the first call, and later calls return it whatever defType they
        /// pass. One instance therefore serves a single defined-by type.
        /// </summary>
        internal HashSet<Guid> GetElementGuids(StatusesDefinedType defType)
        {
            // ToElementType maps the status kind to the element kind expected by the inherited
            // overload.
            if (this.guids is null) return this.guids = GetElementGuids(defType.ToElementType());
            else return guids;
        }
    }
}
