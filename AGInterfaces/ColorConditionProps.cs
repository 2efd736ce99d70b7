using System;

namespace AGInterfaces
{
    /// <summary>
    /// A colour used while a parameter compares with a value by an operator (parameter oper value).
    /// </summary>
    [Serializable]
    public class ColorConditionProps : ColorProps
    {
        public string parameter;

        public Operator oper;
    }
}
