using System;

namespace AGInterfaces
{
    public static partial class ArrayOperations
    {
        /// <summary>The value readers of a parameter's value arrays, by the values' return type (each reads the element as its array holds it).</summary>
        public static readonly ArrayGetter[] get = CreateGetters();

        private static ArrayGetter[] CreateGetters()
        {
            var getters = new ArrayGetter[Enum.GetValues(typeof(ReturnType)).Length];
            for (int i = 0; i < getters.Length; i++)
                getters[i] = (values, index) => values.GetValue(index);
            return getters;
        }
    }
}
