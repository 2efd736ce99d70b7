using System;

namespace AGInterfaces
{
    /// <summary>
    /// Value of a switch parameter at one moment together with the status it is in; viewers
    /// unwrap value to show it.
    /// </summary>
    [Serializable]
    public class SwitchPrm
    {
        public object value;
        public DevSwitchPrmStatusInfo status;

        public SwitchPrm(object value, DevSwitchPrmStatusInfo status)
        {
            this.value = value;
            this.status = status;
        }

        public override string ToString() => value?.ToString() ?? string.Empty;
    }
}
