using System.ComponentModel;

namespace JallaDex.UI
{
	// Members the form's own code calls and no file holds, written from their calls.
	public partial class ConvertVectorMapForm
	{
		/// <summary>The culture the panel hands as the map's title (the addresses' culture).</summary>
		internal string mapTitle { get => cultureName; set => cultureName = value; }

		/// <summary>The black and white run ended: its controls are given back (as the start took them).</summary>
		private void OnBlackWhiteCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			blackWhiteWorker = null;
			lueCulture.Enabled = true;
			beBlackWhiteFile.Enabled = true;
			btnConvertBlackWhite.Enabled = true;
			progressPanelBlackWhite.Visible = false;

			if (e.Error != null)
			{
				lbLogBlackWhite.Items.Add(e.Error.Message);
				shell.Logger.LogError(e.Error.Message);
			}
		}
	}
}
