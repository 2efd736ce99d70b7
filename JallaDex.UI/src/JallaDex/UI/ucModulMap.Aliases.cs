using System.Windows.Forms;
using DevExpress.XtraBars;

namespace JallaDex.UI
{
    // The panel's handlers name the designer's fields by short generated names; they are these fields.
    public partial class ucModulMap
    {
        private EditChpForm bym { get => chpEditForm; set => chpEditForm = value; }
        private BarCheckItem[] byy => MapTypeItems;
        private BarCheckItem[] cah => GeoFenceItems;
        private MapDisplayOption cap => MapOpened;
        private Bar caz => bottomBar;
        private BarCheckItem cbz => routeCheckItem;
        private BarCheckItem ccd => drawTrackStatusCheck;
        private Timer ccf => refreshTimer;
        private Timer ccg => progressTimer;
        private Bar cch => infoBar;
        private BarCheckItem cci => infoMapCheck;
        private ucMapViewerArea ccy => mapViewer;
        private BarStaticItem cda => infoStatus;
        private BarCheckItem cdb => resetCheckItem;
        private BarSubItem cdx => geofenceSubItem;
        private BarCheckItem cdy => drawPolygonItem;
        private BarCheckItem cfj => showHistoryItem;
        private DevExpress.Utils.FlyoutPanel cfk => infoFlyoutPanel;
        private DevExpress.XtraEditors.LabelControl cfm => infoLabel;

        // The module sets the callbacks under the names it knows them by; the panel raises them under these.
        internal MapDisplayOption RefreshCarsRequested;
        private MapDisplayOption VehicleViewChanged => RefreshCarsRequested;
        internal GeoFenceCallback GeoFenceModeSelected { get => GeoFenceSelected; set => GeoFenceSelected = value; }
    }
}
