// Stand-in for the maker's Maler library (vector maps): how a vector map is drawn and read: the view's offset, zoom and level of detail, labels, language, the POI database and the stop check.
using GeoClasses;
using Maler.SQLite;

namespace Maler
{
    public class SettingsVectorMaps
    {
        public int DeltaMouseX;
        public int DeltaMouseY;
        public double MeterPerCentimeter = 1;
        public double Zoom = 1;
        public int levelOfDetail = -1;
        public bool EnableDisableMalerPoi = true;
        public MapLanguage mapLanguage = MapLanguage.ru;
        public LoaderSQLite MapExternalDb;
        public object abortDrawEvent;
        public AbortDelegate ExternalAbortDelegate;
        public int AlphaMap = 255;
        public int AlphaMapText = 255;
        public double CommonMultiplierMap = 1;
        private SettingsSelect settingsSelect = new SettingsSelect();

        public void SetSettingsSelect(SettingsSelect select)
        {
            settingsSelect = select ?? new SettingsSelect();
        }

        public SettingsSelect GetSettingsSelect()
        {
            return settingsSelect;
        }
    }
}
