using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

using AGInterfaces;
using AGInterfaces.UI;
using GeoClasses;
using BrariNo;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        private void ApplySettings2(object sender, ControlSettingsEventArgs e)
        {
            setModulMap settings = e.SettingsObject as setModulMap;
            if (settings == null)
            {
                return;
            }

            settings.IsShowTaskGroupVehicle = labelToggleItem.Checked;
            settings.xConvertVectorMapForm = convertFormLocation.X;
            settings.yConvertVectorMapForm = convertFormLocation.Y;
            settings.xDownloadMapForm = downloadFormLocation.X;
            settings.yDownloadMapForm = downloadFormLocation.Y;
            settings.WidthDownloadMapForm = downloadFormWidth;
            settings.HeightDownloadMapForm = downloadFormHeight;
            settings.LastTabPageIdxDownload = lastDownloadTabIndex;
            settings.LastMapFileName = (string)fileNameEditItem.EditValue;
            settings.SetGrid = setGridCheck.Checked;
            settings.bInfoMap = infoMapCheck.Checked;
            settings.EnableDiseble3D = disable3DCheck.Checked;

            for (int typeIndex = 0; typeIndex < Type3DItems.Length; typeIndex++)
            {
                if (Type3DItems[typeIndex].Checked)
                {
                    settings.array3dtypeIndex = typeIndex;
                    break;
                }
            }

            for (int levelIndex = 0; levelIndex < barCheckItems.Length; levelIndex++)
            {
                if (barCheckItems[levelIndex].Checked)
                {
                    settings.arraylevelIndex = levelIndex;
                    break;
                }
            }

            settings.hideVmPOI = hideVmPoiCheck.Checked;
            settings.settingsVectorMapLayer = mapViewer.OverviewMap.GetSettings();
            settings.settingsInternetMapLayer = mapViewer.MapPainter.GetSettings();
            settings.settingsRasterMapLayer = mapViewer.RasterMapLayer.GetSettings();
            settings.AgMapType = mapViewer.MapViewport.MapType;
            settings.showTrackPoint = showTrackPointCheck.Checked;
            settings.showTrackDirection = showDirectionCheck.Checked;
            settings.showTrackStopRadius = showTrackStopRadiusItem.Checked;
            settings.bHideTrack = hideTrackCheck.Checked;
            settings.bDrawRuler = drawRulerCheck.Checked;
            settings.arrayPointsTrackInfo = visibilityStore.GetVisibilitySettingStore();
            settings.enableDrawTrackStatuses = drawTrackStatusCheck.Checked;
            settings.levelOfDetailsMap = (int)levelOfDetailEdit.EditValue;
            settings.OnOffSelectionMaps = onOffSelectionCheck.Checked;
            settings.arrayUseTypeMaps = mapViewer.availableMapTypes.ToArray();
            settings.settingsChpLayer = mapViewer.chpView.GetSettings();
            settings.settingsRouteLayer = mapViewer.mapSettings.GetSettings();
            settings.visibleChp = mapViewer.chpView.Visible;
            settings.IsEnabledImageChp = mapViewer.chpView.IsEnabledImage;
            settings.routeMode = mapViewer.mapSettings.RouteMode;
            settings.IsVehicleAlwaysCenter = vehicleCenterCheck.Checked;
            settings.modeViewVehicle = mapViewer.Context.ModeViewVehicle;
            settings.modeViewGeoFence = mapViewer.chpView.ModeViewGeoFence;
            settings.addressMode = addressSource.Mode;
            settings.IsHideVehicleCaption = !mapViewer.Context.ShowVehicleCaption;
            settings.alphaExternalVectorMap = mapViewer.alphaLevel;
            settings.IsColorMultiTrack = mapViewer.SelectionState.IsColorMultiTrack;
            settings.IsDrawPhotoInfo = mapViewer.SelectionState.IsDrawPhotoInfo;
            settings.UseSystemTrackColor = mapViewer.SelectionState.UseSystemTrackColor;
            settings.ValueExtTrackColor = mapViewer.SelectionState.ExtTrackColor.ToArgb();
            settings.IsTrackLayerTransparency = mapViewer.SelectionState.IsTrackLayerTransparency;
            settings.TrackLayerOpacity = mapViewer.SelectionState.TrackLayerOpacity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
