using System.Windows.Forms;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
    public partial class ClassicControl
    {
        /// <summary>
        /// The panel of the classic desktop a module's control goes in, chosen by the kind of module:
        /// the device selector in the groups list, the time span selector, the trips selector in the
        /// trips list, the viewers player under the map and the map module in the map. A module of
        /// another kind has no fixed place here (null).
        /// </summary>
        internal Control GetModuleContainer(AutoGRAPHShell.InstalledModule module)
        {
            var instance = module?.Module;
            if (instance is IDeviceSelector)
                return groupsListContentPanel;
            if (instance is ITimeSpanSelector)
                return timeSpanSelectorPanel;
            if (instance is ITripsSelector)
                return tripsListPanel;
            if (instance is IViewersPlayer)
                return MapControl.playerPanel;
            if (instance is ISignalModuleMap)
                return MapControl.mPanel;
            return null;
        }
    }
}
