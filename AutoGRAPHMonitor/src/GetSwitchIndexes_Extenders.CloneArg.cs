using System;

namespace AutoGRAPHMonitor
{
    public static partial class GetSwitchIndexes_Extenders
    {
        /// <summary>A copy of a value that can be copied (arrays, cloneable values); other values are kept as they are.</summary>
        static object CloneArg(object value)
        {
            return value is ICloneable cloneable ? cloneable.Clone() : value;
        }
    }
}
