using System;

namespace AGInterfaces
{
    /// <summary>
    /// Base of the expressions the shell evaluates: the functions every expression can call.
    /// </summary>
    [Serializable]
    public class ExpressionBase
    {
        /// <summary>The greatest of the values (0 when none is given).</summary>
        public static int maxOf(params int[] values)
        {
            int max = 0;
            for (int i = 0; i < values.Length; i++)
                if (i == 0 || values[i] > max)
                    max = values[i];
            return max;
        }
    }
}
