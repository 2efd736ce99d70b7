/*
 * Module sheet that edits the engine-off voltage and settling-time thresholds through bs.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpIndOptGeoFencesSheet : ModuleControl
	{
		public DeviceDataHandlerGrpIndOptGeoFencesSheet()
		{
			// Creates both spin editors and binds them to bs.
			InitializeComponent();
		}
	}
}
