using System;

namespace AGInterfaces
{
    /// <summary>
    /// Entry of a device's parameter list: a group of parameters (members in devPrmInfoArray) or,
    /// as its subclass DevPrmInfo, one parameter. Names, caption and statuses are common to both.
    /// </summary>
    [Serializable]
    public partial class DevPrmsGroupInfo
    {
        public string name;
        /// <summary>
        /// Parameter (column) name of the value in the data.
        /// </summary>
        public string param;
        public string caption;
        public string alias;
        public string description;
        public string format;
        public string unit;
        public string toolTip;
        public ReturnType returnType;
        public AddValueType addValueType;
        public TotalValueType totalValueType;
        public int creationIndex;
        public int columnWidth;
        public bool hasStatuses;
        public bool hasDynamicStatuses;
        public bool required;
        public bool byDesigner;
        public double min;
        public double max;
        /// <summary>
        /// Group the parameter belongs to; null for a parameter outside groups.
        /// </summary>
        public DevPrmsGroupInfo parentGroup;
        /// <summary>
        /// Where the on-statuses come from; only with Defined are they onStatusesInfo itself.
        /// </summary>
        public StatusesDefinedType onStatusesDefined;
        public DevSwitchPrmStatusInfo[] onStatusesInfo;
        public DevSwitchPrmStatusInfo[] offStatusInfo;

        public DevPrmInfo[] devPrmInfoArray;

        public DevPrmsGroupInfo()
        {
        }
    }
}
