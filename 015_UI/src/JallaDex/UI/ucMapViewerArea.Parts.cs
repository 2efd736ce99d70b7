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

        /// <summary>A layer took the mouse or a key: the map is drawn again with what it changed.</summary>
        private void ApplyLayerAction()
        {
            RebuildMap();
        }

        /// <summary>
        /// Moving the mouse pans the view while the left button is held (the view first), then the
        /// layers see the move, the one added last first; the walk stops at a layer that takes it or
        /// is in use.
        /// </summary>
        private void HandleMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MapViewport.OnMouseMove(sender, e))
            {
                MapViewport.RecenterContent();
                RebuildMap();
                Invalidate();
                return;
            }
            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];
                if (layer.OnMouseMove(e, MapViewport))
                {
                    ApplyLayerAction();
                    Invalidate();
                    return;
                }
                if (layer.IsActive)
                    return;
            }
        }

        /// <summary>A double click finishes what the layer in use is drawing.</summary>
        private void HandleMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];
                if (layer.OnMouseClick(e, MapViewport))
                {
                    ApplyLayerAction();
                    Invalidate();
                    return;
                }
                if (layer.IsActive)
                    return;
            }
        }

        /// <summary>Keys go to the layers the same way as the mouse.</summary>
        private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];
                if (layer.OnKeyDown(e, MapViewport))
                {
                    e.Handled = true;
                    ApplyLayerAction();
                    Invalidate();
                    return;
                }
                if (layer.IsActive)
                    return;
            }
        }

        private void ZoomInButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            cyt(1d);
        }

        /// <summary>Writes the map picture as shown to the file the user picks.</summary>
        private void ExportImageButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SaveImageDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                SaveImage(SaveImageDialog.FileName);
        }

        /// <summary>Puts the map picture as shown on the clipboard.</summary>
        private void CopyItemButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyImageToClipboard();
        }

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
