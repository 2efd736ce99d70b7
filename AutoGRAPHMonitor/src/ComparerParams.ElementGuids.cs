using AGInterfaces;
using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
    public partial class ComparerParams
    {
        /// <summary>The IDs of the scheme's elements of a kind, as the shell lists them.</summary>
        internal HashSet<Guid> GetElementGuids(ElementType type)
        {
            var elements = RuleContainer.shellProvider.GetElementGuids(type);
            return elements == null ? new HashSet<Guid>() : new HashSet<Guid>(elements.Keys);
        }
    }
}
