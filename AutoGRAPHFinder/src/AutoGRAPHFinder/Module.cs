/*
 * Plugs a search module into the host shell through three interfaces, most of whose members are
 * empty. The shell asks RecommendedClassName for display text for three selector kinds and
 * GetSettingsObject for module settings. Only the module-settings path yields an object: a fresh
 * setModulFinder holding a date range, a time-span mode and a splitter position. IsSupportSettings
 * answers true for exactly the settings type that GetSettingsObject serves, so the two must change
 * together.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using System.Drawing;

namespace AutoGRAPHFinder {
    [ModuleInfo("Finder", "Basic", "Search for monitoring objects by specified criteria", "Finder", false)]
    public class Finder : IViewer, IAutoGRAPHModule, IWebProvider {
        void IViewer.InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid ModuleId) { }

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider) { }

        /// <summary>
        /// Each match pairs an empty first item with text from StringResources.GetString; any other
        /// interface, including null, yields null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type elementInteface) {
            if (elementInteface == typeof(IDeviceSelector)) {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(15573));
            } else if (elementInteface == typeof(IGeoFenceSelector)) {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(15556));
            } else if (elementInteface == typeof(ITripsSelector)) {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(15413));
            } else {
                return null;
            }
        }

        /// <summary>
        /// The shell and element type are ignored. Every call builds a new one-element array, so
        /// callers never share a settings instance.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType settingsType, ElementType elementType) {
            if (settingsType == SettingsType.ModuleSettings) {
                return new IAutoGRAPHSettings[1] { new setModulFinder() };
            } else {
                return null;
            }
        }

        bool IWebProvider.IsSupportSettings(SettingsType settingsType, ElementType elementType) {
            return settingsType == SettingsType.ModuleSettings;
        }

        /// <summary>
        /// Reports false and hands back the same object it was given, unchanged; the shell,
        /// previous queries and module id are not consulted.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object currentSettingsObject, List<string> previousQueryes, Guid ModuleId) {
            return new SettingsValidateResult(false, currentSettingsObject);
        }

        void IAutoGRAPHModule.FireChanges(IAutoGRAPHShell shellProvider, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates prevSettingsDelegate, Guid ModuleId) { }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string moduleType, Dictionary<String, string> importData, object moduleSettings, object chartSettings, ref object widgetOptions, ref object widgetLayout, ref object mapSettings, ref object getDataExternalSettings, int version) { }

        public virtual void Close(IAutoGRAPHShell shellProvider) { }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid ModuleId) {
            return null;
        }
    }

    /// <summary>
    /// Holds the finder's settings. Descriptions and Image always return null.
    /// </summary>
    public class setModulFinder : IAutoGRAPHSettings {
        public string[] Descriptions { get => null; }

        public Image Image { get => null; }

        /// <summary>
        /// These defaults differ from the field defaults. The mode starts as SinceWeekStarting and
        /// the splitter position as -1 rather than 0, while both dates stay at DateTime.MinValue
        /// until assigned.
        /// </summary>
        public setModulFinder() {
            timeSpanModeFinder = TimeSpanModeFinder.SinceWeekStarting;
            SplitterPosition = -1;
        }

        private DateTime d_startDateTime;
        public DateTime startDateTime {
            get => d_startDateTime;
            set => d_startDateTime = value;
        }

        private DateTime d_endDateTime;
        public DateTime endDateTime {
            get => d_endDateTime;
            set => d_endDateTime = value;
        }

        private TimeSpanModeFinder d_timeSpanModeFinder;
        public TimeSpanModeFinder timeSpanModeFinder {
            get => d_timeSpanModeFinder;
            set => d_timeSpanModeFinder = value;
        }

        private int d_SplitterPosition;
        public int SplitterPosition {
            get => d_SplitterPosition;
            set => d_SplitterPosition = value;
        }
    }
}
