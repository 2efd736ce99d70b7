using System;

namespace JallaDex.UI
{
    // Members the panel and the viewer's own parts call and no file holds, written from their calls.
    public partial class ucMapViewerArea
    {
        // The viewer's parts and the panel name some fields otherwise.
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
            DispatchToLayers(layer => layer.OnMouseMove(e, MapViewport));
        }

        /// <summary>
        /// Hands an input to the layers, the one added last first; the walk stops at a layer that
        /// takes it (the map is then drawn again) or that is in use. True when a layer took it.
        /// </summary>
        private bool DispatchToLayers(System.Func<global::ShellHost, bool> handle)
        {
            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];
                if (handle(layer))
                {
                    ApplyLayerAction();
                    Invalidate();
                    return true;
                }
                if (layer.IsActive)
                    return false;
            }
            return false;
        }

        /// <summary>A double click finishes what the layer in use is drawing.</summary>
        private void HandleMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DispatchToLayers(layer => layer.OnMouseClick(e, MapViewport));
        }

        /// <summary>Keys go to the layers the same way as the mouse.</summary>
        private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            e.Handled = DispatchToLayers(layer => layer.OnKeyDown(e, MapViewport));
        }

        private void ZoomInButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Zoom(1d);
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

        /// <summary>The tile layer, a geofence or the settings changed: the map is drawn again.</summary>
        internal void RedrawMap()
        {
            RebuildMap();
            Invalidate();
        }

        private void OnChpViewChanged() => RedrawMap();

        private void OnMapSettingsChanged() => RedrawMap();

        /// <summary>The route layer's text (the route's length) in the viewer's status item.</summary>
        private void OnMapSettingsTextChanged(string text)
        {
            coordinatesStatic.Caption = text;
        }

        /// <summary>The shell the viewer and its layers work for.</summary>
        internal void SetShell(IAutoGRAPHShell shell)
        {
            Shell = shell;
            MapViewport.Shell = shell;
            OverviewMap.Shell = shell;
            MapPainter.Shell = shell;
            rasterLayer.Shell = shell;
            foreach (global::ShellHost layer in mapLayers)
                layer.Shell = shell;
        }

        /// <summary>
        /// Shows a map of the kind in the view: the layer of its kind (vector, raster or internet
        /// tiles) takes the map and the view's size and becomes the view; no kind leaves an empty view.
        /// </summary>
        internal void ShowMap(AGMapType type, object map, ClassWithGeneralInformationMap info)
        {
            MapViewport layer;
            switch (type)
            {
                case AGMapType.VectorMap:
                case AGMapType.SQLiteVectorMap:
                case AGMapType.AGVectorMap:
                case AGMapType.AGVectorMapFile:
                case AGMapType.Map3Vector:
                    layer = OverviewMap;
                    break;
                case AGMapType.RasterMap:
                case AGMapType.SQLiteRasterMap:
                case AGMapType.AGRasterMap:
                    layer = rasterLayer;
                    break;
                case AGMapType.None:
                    layer = new MapViewport(Width, Height) { Shell = Shell };
                    break;
                default:
                    layer = MapPainter;
                    break;
            }
            if (map != null)
                layer.ApplyModification(map);
            layer.ViewWidth = Width;
            layer.ViewHeight = Height;
            generalInfoMap = info;
            MapViewport = layer;
            DisposeBitmaps();
            RebuildMap();
        }

        /// <summary>Exporting the map is possible: a map is shown.</summary>
        internal bool CanExportMap() => MapViewport.HasPendingChanges();

        /// <summary>Exporting the map's objects is possible: the view holds a map with objects of its own.</summary>
        internal bool CanExportObjects() => MapViewport.HasStyles();

        /// <summary>The report settings asked last are forgotten, so the next report is asked again.</summary>
        internal void ResetReportSettings() => InteractionState.ResetTimeZone();

        /// <summary>
        /// The report panels get the report's time span when it differs from the one handed last
        /// (the time span selector modules of the shell take it).
        /// </summary>
        internal void SendReportTimeSpan(AGInterfaces.ReportTimeSpanType type, AGInterfaces.ReportTimeSpan span, TimeZoneInfo zone, TrackPointInfo point)
        {
            if (InteractionState.IsReportSettingChanged(type, span, zone, point))
                return;
            if (ModuleFilters.TimeSpanModuleFilter == null)
                ModuleFilters.TimeSpanModuleFilter = ModuleFilters.Instance.IsTimeSpanSelectorModule;
            ReportData report = new ReportData { TimeSpan = span };
            report.ApplyAction = report.ApplyTimeSpan;
            foreach (Guid module in Shell.GetModulesGuidArray(ModuleFilters.TimeSpanModuleFilter))
                Shell.ExecuteByAnotherProvider(report.ApplyAction, module);
        }

        /// <summary>Another map came into the view: the kept pictures go and the map is drawn again.</summary>
        internal void ReloadMap()
        {
            DisposeBitmaps();
            RebuildMap();
        }

        /// <summary>Tells the user a message under a caption.</summary>
        internal void ShowMessage(string message, string caption)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(this, message, caption);
        }

        /// <summary>
        /// Zooms one step in (positive) or out (negative) about the chosen car when it is in view,
        /// about the view's centre otherwise, and draws the map again when the scale changed.
        /// </summary>
        internal void Zoom(double step)
        {
            if (MapViewport.IsCarInRange(step, Context.SelectedCar))
            {
                RebuildMap();
                Invalidate();
            }
        }
    }
}
