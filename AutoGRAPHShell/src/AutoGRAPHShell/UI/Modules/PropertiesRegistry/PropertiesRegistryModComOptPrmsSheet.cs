/*
 * Module sheet whose constructor only lays out and binds its delay and timeout editors.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryModComOptPrmsSheet : ModuleControl
	{
		public PropertiesRegistryModComOptPrmsSheet()
		{
			InitializeComponent();
		}
	}
}
