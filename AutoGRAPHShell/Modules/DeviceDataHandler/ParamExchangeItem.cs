using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter group with the parameters of it that are copied to the clipboard and pasted into
    /// another device; NeedCopy tells whether the group itself is copied too (whole group selected).
    /// </summary>
    [Serializable]
    public class ParamExchangeItem
    {
        public DeviceParametersGroup paramGroup;

        public List<DeviceParameter> Childs;

        public bool NeedCopy;

        public ParamExchangeItem()
        {
            Childs = new List<DeviceParameter>();
        }

        public ParamExchangeItem(DeviceParametersGroup paramGroup, List<DeviceParameter> childs, bool needCopy)
        {
            this.paramGroup = paramGroup;
            Childs = childs ?? new List<DeviceParameter>();
            NeedCopy = needCopy;
        }

        /// <summary>The copied group.</summary>
        public DeviceParametersGroup Parameter => paramGroup;
    }
}
