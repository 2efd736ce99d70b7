using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// A trip sharer of a splitter set: what it splits by, its settings (rows of the kind its type takes), and how the
    /// trips grid shows the trips it split (column width, colour, shown).
    /// </summary>
    [Serializable]
    public class TripSharer : CustomTripSharer
    {
        public int width { get; set; } = 50;
        public int color { get; set; }
        public bool visible { get; set; } = true;
        public List<TripSharerItem> settings { get; set; } = new List<TripSharerItem>();

        public int settingsCount => settings?.Count ?? 0;

        /// <summary>The kind of settings rows a sharer of the type takes (null: it takes none).</summary>
        public static Type getSettingsType(TripSharerType type)
        {
            switch (type)
            {
                case TripSharerType.DateTime: return typeof(TripSharerByDateTime);
                case TripSharerType.DayOfYear: return typeof(TripSharerByDayOfYear);
                case TripSharerType.DayOfMonth: return typeof(TripSharerByDayOfMonth);
                case TripSharerType.DayOfWeek: return typeof(TripSharerByDayOfWeek);
                case TripSharerType.TimeOfDay: return typeof(TripSharerByTimeOfDay);
                case TripSharerType.Sensor:
                case TripSharerType.Counter:
                case TripSharerType.Event:
                case TripSharerType.Status: return typeof(TripSharerByCondition);
                case TripSharerType.GeoFence: return typeof(TripSharerByGeoFence);
                case TripSharerType.Areas: return typeof(TripSharerByAreas);
            }
            return null;
        }

        /// <summary>Whether changing a sharer from one type to the other drops its settings (they take other rows).</summary>
        public static bool checkSettings(TripSharerType oldType, TripSharerType newType)
        {
            return getSettingsType(oldType) != getSettingsType(newType);
        }

        /// <summary>Drops the settings rows that are not of the kind the sharer's type takes.</summary>
        public void validateSettings()
        {
            Type settingsType = getSettingsType(type);
            if (settings == null)
                settings = new List<TripSharerItem>();
            settings.RemoveAll(item => item == null || item.GetType() != settingsType);
        }

        /// <summary>The settings a new sharer of the type starts with: one row of its kind (on the geofence gfGuid).</summary>
        public static List<TripSharerItem> getDefaultSettings(TripSharerType type, Guid gfGuid)
        {
            Type settingsType = getSettingsType(type);
            var settings = new List<TripSharerItem>();
            if (settingsType == null)
                return settings;
            var item = (TripSharerItem)Activator.CreateInstance(settingsType);
            if (item is TripSharerByGeoFence geoFence)
                geoFence.gfNode = gfGuid;
            settings.Add(item);
            return settings;
        }
    }
}
