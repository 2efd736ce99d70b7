/*
 * Options sheet in settings group 1 whose radio group writes 0 or 1 to LogClearTargetOption
 * through bs.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderModComOptViewSheet : ModuleControl
    {
        public OnlineDeviceProviderModComOptViewSheet()
        {
            this.InitializeComponent();
        }
    }
}
