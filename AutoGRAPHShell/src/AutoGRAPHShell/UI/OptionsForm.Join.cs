using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI {
	public partial class OptionsForm {
		/// <summary>
		/// Shows the pages of the focused option: notes the option, shows the progress panel and builds the pages when
		/// the focus has rested (searchDebouncing_Tick), so moving through the tree doesn't build every option's pages.
		/// </summary>
		private void buildTabPage() {
			TreeListNode focused = treeList.FocusedNode;
			selectedBeforeApply = focused != null && focused.Visible ? (OptionsTreeViewNode) treeList.GetDataRecordByNode(focused) : null;
			progressPanel.Visible = true;
			progressPanel.BringToFront();
			startDebouncing();
		}

		/// <summary>Ctrl+C and Ctrl+V in the tree copy and paste the focused option's settings, as the tree's menu does.</summary>
		private void treeList_KeyDown(object sender, KeyEventArgs e) {
			if (!e.Control || (e.KeyCode != Keys.C && e.KeyCode != Keys.V)) {
				return;
			}

			popupMenu_BeforePopup(popupMenu, new CancelEventArgs());
			if (e.KeyCode == Keys.C && biCopy.Enabled) {
				biCopy.PerformClick();
			}
			else if (e.KeyCode == Keys.V && biPaste.Enabled) {
				biPaste.PerformClick();
			}

			e.Handled = true;
		}
	}
}
