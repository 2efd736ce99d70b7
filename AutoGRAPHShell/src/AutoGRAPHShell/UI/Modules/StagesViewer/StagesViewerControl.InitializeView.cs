/*
 * Prepares the view for a host by applying its look and feel to the grid, clearing groupRowFailed,
 * then refreshing columns from deviceParameterGroups.
 */
using AGInterfaces;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
		internal void InitializeView(IAutoGRAPHShell host)
		{
			this.ApplyLookAndFeel(this.gridControl.LookAndFeel, host);
			this.groupRowFailed = false;
			this.RefreshColumns(this.deviceParameterGroups, true, PositionType.RestoreRelativePosition, true);
		}
    }
}
