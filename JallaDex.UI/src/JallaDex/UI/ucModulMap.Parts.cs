using DevExpress.XtraBars;

namespace JallaDex.UI
{
    // Handlers the panel's designer hooks and no file holds, written from the settings they stand for.
    public partial class ucModulMap
    {
        /// <summary>The track statuses are drawn (or not) along the tracks.</summary>
        private void OnDrawTrackStatusClick(object sender, ItemClickEventArgs e)
        {
            mapViewer.SelectionState.IncludeHidden = drawTrackStatusCheck.Checked;
            mapViewer.SelectionState.InvalidateTrackPicture();
            mapViewer.RebuildMap();
            mapViewer.Invalidate();
        }

        /// <summary>The track layer is drawn with its own opacity (or opaque).</summary>
        private void OnShowTooltipsClick(object sender, ItemClickEventArgs e)
        {
            mapViewer.SelectionState.UseCustomOpacity = showTooltipsItem.Checked;
            mapViewer.SelectionState.InvalidateTrackPicture();
            mapViewer.RebuildMap();
            mapViewer.Invalidate();
        }
    }
}
