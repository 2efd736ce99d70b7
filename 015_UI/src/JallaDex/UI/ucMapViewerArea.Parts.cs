namespace JallaDex.UI
{
    // Members the panel and the viewer's own parts call and no file holds, written from their calls.
    public partial class ucMapViewerArea
    {
        // The viewer's parts and the panel name some fields otherwise (short generated names among them).
        private ClassWithGeneralInformationMap css => generalInfoMap;
        private RasterMapLayer csv => rasterLayer;
        private bool crv { get => IsInteractive; set => IsInteractive = value; }
        internal RasterMapLayer RasterMapLayer => rasterLayer;
        internal RasterMapLayer RasterLayer => rasterLayer;

        /// <summary>
        /// The map picture is drawn again at the next paint (the kept picture no longer stands for
        /// the layers' state).
        /// </summary>
        internal void RebuildMap()
        {
            isImageCached = false;
        }

        internal void cza() => RebuildMap();

        /// <summary>Tells the user a message under a caption.</summary>
        internal void ShowMessage(string message, string caption)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(this, message, caption);
        }

        private void cyz(string message, string caption) => ShowMessage(message, caption);

        /// <summary>
        /// Zooms one step in (positive) or out (negative) about the chosen car when it is in view,
        /// about the view's centre otherwise, and draws the map again when the scale changed.
        /// </summary>
        internal void cyt(double step)
        {
            if (MapViewport.IsCarInRange(step, Context.SelectedCar))
            {
                RebuildMap();
                Invalidate();
            }
        }
    }
}
