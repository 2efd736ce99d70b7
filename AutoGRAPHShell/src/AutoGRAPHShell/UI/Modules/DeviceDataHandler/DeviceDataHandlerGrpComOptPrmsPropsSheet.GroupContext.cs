/*
 * Filter state for device parameters: a GroupContext holds a reference parameter and a set of
 * allowed flags, and Matches tests one group entry against both.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System.Windows.Forms;
using AutoGRAPHShell.Core;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        private sealed class GroupContext
        {
            public DeviceParameter ParamValue;

            public DevPrmsType FlagValue;

            internal bool Matches(DeviceParametersGroup e)
            {
                DeviceParameter parameter = e as DeviceParameter;
                // A null entry or a group that is not a DeviceParameter also ends here with false.
                if (parameter == null)
                    return false;
                // The names must match first. HasFlag then returns true only when every bit of
                // parameter.list is set in FlagValue, and also when list is zero.
                if (e.name == this.ParamValue.name)
                    return this.FlagValue.HasFlag(parameter.list);
                return false;
            }
        }
    }
}
