using System;

namespace AutoGRAPHShell.UI
{
    public partial class KMLImportOptionsForm
    {
        /// <summary>The fill transparency chosen on the track bar (0-255) is shown as a percentage.</summary>
        private void OnTrackBarChaged(object sender, EventArgs e)
        {
            spnAlfaPrecent.Value = (trackBarControl1.Value * 100) / 255;
        }
    }
}
