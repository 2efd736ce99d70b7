using System;
using AGInterfaces;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GeoClasses;

namespace JallaDex.UI
{
    // The handlers the viewer's designer and its parts hook and no file holds, written from their
    // names, the items they hang on and what the viewer's parts put into those items.
    public partial class ucMapViewerArea
    {
        /// <summary>The map place the context menu was opened on (the copy items take it).</summary>
        private PointDouble contextPoint;

        // The route layer's menu: the item its state enables besides the others is the layer button.
        private BarButtonItem objectsItem => layerButton;

        /// <summary>One item for each way of routing the route layer offers; the one in use is ticked.</summary>
        private void FillObjectMenu(int[] slots, int current)
        {
            foreach (int slot in slots)
            {
                BarCheckItem item = new BarCheckItem { Caption = ((RouteMode)slot).ToString(), Tag = slot, Checked = slot == current };
                item.ItemClick += OnRouteModeClick;
                BarManagerMain.Items.Add(item);
                ObjectMenu.LinksPersistInfo.Add(new LinkPersistInfo(item));
            }
        }

        /// <summary>The span of the chosen vehicle's route the other modules were last asked for objects over.</summary>
        private AGInterfaces.ReportTimeSpan period;

        /// <summary>Run with the shell of a module asked for its objects: what it gathered for the span is drawn with the map.</summary>
        private object LoadModuleObjects(AGInterfaces.IAutoGRAPHShell shell)
        {
            SetExtraMapObjects(shell.FuncRequestCollectionObjects(period) as object[]);
            RedrawMap();
            return null;
        }

        /// <summary>The route is worked out the chosen way.</summary>
        private void OnRouteModeClick(object sender, ItemClickEventArgs e)
        {
            if (mapSettings.SetRouteMode((RouteMode)(int)e.Item.Tag, MapViewport))
                RedrawMap();
        }

        // The three editors the geofence layer's state fills (UpdateBarItemStates): the selected
        // circle's radius, the selected line's width and the edited point's place.
        private void ZoomItem_EditValueChanged(object sender, EventArgs e)
        {
            chpView.SetCircleRadius(Convert.ToInt32(zoomItem.EditValue));
        }

        private void MapTypeItem_EditValueChanged(object sender, EventArgs e)
        {
            chpView.SetPolylineExterior(Convert.ToInt32(mapTypeItem.EditValue));
        }

        /// <summary>Degrees, or degrees and minutes when the minutes fields show.</summary>
        private void CoordinateItem_EditValueChanged(object sender, EventArgs e)
        {
            bool minutes = tileOffsetItem.Visibility == BarItemVisibility.Always;
            double latitude = Convert.ToDouble(tileSizeItem.EditValue) + (minutes ? Convert.ToDouble(tileOffsetItem.EditValue) / 60.0 : 0.0);
            double longitude = Convert.ToDouble(lineWidthItem.EditValue) + (minutes ? Convert.ToDouble(lineColorItem.EditValue) / 60.0 : 0.0);
            chpView.MoveReferencePoint(new PointDouble { Latitude = latitude, Longitude = longitude });
        }

        // The circle-to-polygon pair of the geofence menu (SetEditValues fills it with CountVertex).
        private void MeasureDistanceItemChanged(object sender, EventArgs e)
        {
            chpView.CountVertex = Convert.ToInt32(measureDistanceItem.EditValue);
        }

        private void MeasureAreaButtonClick(object sender, ItemClickEventArgs e) => chpView.Rebuild();

        /// <summary>The route's width (SetEditValues fills it with the route layer's).</summary>
        private void RouteWidthItemChanged(object sender, EventArgs e)
        {
            mapSettings.RouteWidth = Convert.ToSingle(routeWidthItem.EditValue);
            RedrawMap();
        }

        /// <summary>The measured points go.</summary>
        private void MeasureClearButtonClick(object sender, ItemClickEventArgs e)
        {
            if (frameSettings.HasChanges())
                RedrawMap();
        }

        /// <summary>The measuring and route tools let go of the mouse, so dragging pans the map.</summary>
        private void PanButtonClick(object sender, ItemClickEventArgs e)
        {
            frameSettings.IsActive = mapSettings.IsActive = false;
        }

        /// <summary>Clicks go to the geofence layer, which selects what they hit.</summary>
        private void SelectButtonClick(object sender, ItemClickEventArgs e)
        {
            PanButtonClick(sender, e);
            chpView.IsActive = true;
        }

        /// <summary>The route layer is shown and takes the clicks (its points).</summary>
        private void RouteButtonClick(object sender, ItemClickEventArgs e)
        {
            mapSettings.IsVisible = mapSettings.IsActive = true;
            RedrawMap();
        }

        /// <summary>The route layer's points and route go.</summary>
        private void LayerButtonClick(object sender, ItemClickEventArgs e)
        {
            if (mapSettings.HasChanges())
                RedrawMap();
        }

        /// <summary>The grid over the map is switched (the panel keeps it as IsReadOnly).</summary>
        private void GridButtonClick(object sender, ItemClickEventArgs e)
        {
            IsReadOnly = !IsReadOnly;
            RedrawMap();
        }

        private void GridSettingsButtonClick(object sender, ItemClickEventArgs e) => GridButtonClick(sender, e);

        private void PrintButtonClick(object sender, ItemClickEventArgs e) => PrintMap();

        private void PrintPreviewButtonClick(object sender, ItemClickEventArgs e) => PrintMap(true);

        /// <summary>The selected geofence is written to the file the user picks.</summary>
        private void SaveButtonClick(object sender, ItemClickEventArgs e)
        {
            if (SaveDataDialog.ShowDialog(this) == DialogResult.OK)
                chpView.SaveObjects(SaveDataDialog.FileName);
        }

        /// <summary>The object of a KML file the user picks comes into the geofence layer.</summary>
        private void OpenFileButtonClick(object sender, ItemClickEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                KMLGeoObjectKMLStyle loaded = dialog.ShowDialog(this) == DialogResult.OK ? chpView.LoadGeoObjectFromFile(dialog.FileName) : null;
                if (loaded != null)
                    chpView.CreateObject(loaded.GeoObject, null, loaded.Style);
            }
        }

        /// <summary>Editing the geofences ends.</summary>
        private void CloseButtonClick(object sender, ItemClickEventArgs e) => chpView.SetEditMode(ChpEditMode.No);

        private void RotateLeftButtonClick(object sender, ItemClickEventArgs e) => chpView.RotateSelected(MapViewport, -90.0);

        private void RotateRightButtonClick(object sender, ItemClickEventArgs e) => chpView.RotateSelected(MapViewport, 90.0);

        /// <summary>The chosen vehicle comes to the middle of the view.</summary>
        private void CenterButtonClick(object sender, ItemClickEventArgs e)
        {
            MapPosition position = Context.SelectedCar?.Position;
            if (position != null && MapViewport.SetCenter(position.Coordinates.Latitude, position.Coordinates.Longitude))
                RedrawMap();
        }

        /// <summary>The map's content is put back in the middle of the view.</summary>
        private void FitButtonClick(object sender, ItemClickEventArgs e)
        {
            MapViewport.RecenterContent();
            RedrawMap();
        }

        /// <summary>The kept pictures go and the map is drawn anew.</summary>
        private void ResetButtonClick(object sender, ItemClickEventArgs e) => ReloadMap();

        private void BackColorItemChanged(object sender, EventArgs e)
        {
            SetBackColor((Color)backColorItem.EditValue);
            RedrawMap();
        }

        private void ColorSettingsButtonClick(object sender, ItemClickEventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = backgroundColor })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetBackColor(dialog.Color);
                    RedrawMap();
                }
        }

        /// <summary>The size of the font the geofence names are written in.</summary>
        private void FontSettingsButtonClick(object sender, ItemClickEventArgs e)
        {
            using (FontDialog dialog = new FontDialog { Font = new Font(Font.FontFamily, chpView.NameFontSize) })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    chpView.NameFontSize = (int)Math.Round(dialog.Font.Size);
                    RedrawMap();
                }
        }

        /// <summary>The geofences' names are shown or not.</summary>
        private void LabelSettingsButtonClick(object sender, ItemClickEventArgs e) => chpView.SetShowLegend(!chpView.IsHighlighted);

        /// <summary>The geofences' labels (segment lengths) follow the check item.</summary>
        private void ShowLabelsItemClick(object sender, ItemClickEventArgs e) => chpView.SetShowLabels(showLabelsItem.Checked);

        /// <summary>The menu keeps the map place it was opened on (none while no map is shown).</summary>
        private void ContextPopupMenuPopup(object sender, EventArgs e)
        {
            Point at = PointToClient(MousePosition);
            contextPoint = MapViewport.HasPendingChanges() ? new PointDouble() : null;
            if (contextPoint != null)
                MapViewport.DrawRoutePoint(at.X, at.Y, contextPoint, MapViewport.GetLayerData());
        }

        /// <summary>The address item needs an address shown (the last hint), the details one a chosen vehicle.</summary>
        private void CopyMenuItemPopup(object sender, EventArgs e)
        {
            copyAddressButton.Enabled = !string.IsNullOrEmpty(toolTipShowArgs.ToolTip);
            copyDetailsButton.Enabled = Context.SelectedCar != null;
        }

        private static void CopyText(string text)
        {
            if (!string.IsNullOrEmpty(text))
                Clipboard.SetText(text);
        }

        private string ContextPointText(string separator) => contextPoint == null ? null
            : contextPoint.Latitude.ToString("0.######", CultureInfo.InvariantCulture) + separator + contextPoint.Longitude.ToString("0.######", CultureInfo.InvariantCulture);

        private void CopyCoordinatesButtonClick(object sender, ItemClickEventArgs e) => CopyText(ContextPointText(", "));

        /// <summary>The place as a geo URI (RFC 5870).</summary>
        private void CopyLinkButtonClick(object sender, ItemClickEventArgs e) => CopyText(contextPoint == null ? null : "geo:" + ContextPointText(","));

        private void CopyAddressButtonClick(object sender, ItemClickEventArgs e) => CopyText(toolTipShowArgs.ToolTip);

        /// <summary>The chosen vehicle's name.</summary>
        private void CopyDetailsClick(object sender, ItemClickEventArgs e) => CopyText(Context.SelectedCar?.BuildLabel(false));

        /// <summary>The details of the map object the tile map told (UpdateCopyButton keeps them in the item).</summary>
        private void CopyDetailsButtonClick(object sender, ItemClickEventArgs e) => CopyText((CopyDetailsButton.Tag as ImportState)?.Label);

        /// <summary>
        /// The geofence menu's check (its state enables it when polygons or lines, what the check reads, are selected): the
        /// errors found go to the check window (InfoTool; none closes it), a clean check is told under the item's caption.
        /// </summary>
        private void HelpButtonClick(object sender, ItemClickEventArgs e)
        {
            ItemGroup result = chpView.CheckSelected();
            if (result == null)
                return;
            InfoTool?.Invoke(result.Items);
            if (result.IsComplete)
                ShowMessage(helpButton.Caption, helpButton.Caption);
        }

        /// <summary>About has a hidden-string caption only: it shows what it can say plainly.</summary>

        private void AboutButtonClick(object sender, ItemClickEventArgs e) => ShowMessage(GetType().Assembly.GetName().ToString(), aboutButton.Caption);

        /// <summary>The view settles after a drag or a click (the timer fires once): the map is drawn anew.</summary>
        private void ScrollTimerTick(object sender, EventArgs e)
        {
            scrollTimer.Enabled = false;
            RedrawMap();
        }

        private void AutoScrollTimerTick(object sender, EventArgs e)
        {
            autoScrollTimer.Enabled = false;
            RedrawMap();
        }
    }
}
