using System;

namespace AGInterfaces
{
    /// <summary>
    /// A condition on a device parameter: the parameter's name, the comparison and the value it is
    /// compared with.
    /// </summary>
    [Serializable]
    public class ConditionProps
    {
        public string parameter { get; set; }

        public Operator oper { get; set; }

        public double value { get; set; }
    }
}
