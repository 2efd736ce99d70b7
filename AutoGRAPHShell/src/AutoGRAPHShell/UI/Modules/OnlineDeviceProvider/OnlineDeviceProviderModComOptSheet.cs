/*
 * Options sheet with one check box bound to AutomaticPortSelectionFeature through bs.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderModComOptSheet : ModuleControl
    {
        public OnlineDeviceProviderModComOptSheet()
        {
            this.InitializeComponent();
        }
    }
}
