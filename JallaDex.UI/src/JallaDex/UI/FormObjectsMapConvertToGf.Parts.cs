using System;

namespace JallaDex.UI
{
	// Members the form's designer hooks and no file holds, written from their calls.
	public partial class FormObjectsMapConvertToGf
	{
		/// <summary>The level spin and its label apply to the automatic tab only (as at load).</summary>
		private void TabControlSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			bool enabled = tabControl.SelectedTabPage == tabPageAuto;
			spinEditLevel.Enabled = enabled;
			labelLevel.Enabled = enabled;
		}
	}
}
