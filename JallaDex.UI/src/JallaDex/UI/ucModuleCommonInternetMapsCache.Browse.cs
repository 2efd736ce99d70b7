using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class ucModuleCommonInternetMapsCache
	{
		/// <summary>The folder button: the tile cache folder is chosen in the folder dialog, starting at the one shown.</summary>
		private void cacheFolderEdit_Properties_ButtonClick (object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			cacheFolderBrowser.SelectedPath = cacheFolderEdit.Text;
			if (cacheFolderBrowser.ShowDialog (this) == DialogResult.OK)
				cacheFolderEdit.Text = cacheFolderBrowser.SelectedPath;
		}
	}
}
