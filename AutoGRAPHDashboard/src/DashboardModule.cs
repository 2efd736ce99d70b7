/*
 * Implements the host-facing module interfaces for a dashboard viewer and defines the settings
 * types that it hands out. The host calls RecommendedClassName with a selector interface type to
 * get the viewer class name for that context. It calls GetSettingsObject to get the module-wide
 * ModIndSettings. ModIndSettings holds a colour, a pattern index, a layout string and an array of
 * GaugeSettings, and each GaugeSettings points at a GaugeTag. Initialize, Close, ImportSettings,
 * FireChanges and InvalidSources have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AGInterfaces;

namespace AutoGRAPHDashboard
{
    [ModuleInfo("Dashboard", "Basic", "Customizable dashboard of indicators", "DashboardModule",false)]
    public class DashboardModule : IViewer
    {

        #region interface methods
        /// <summary>
        /// Matches by exact Type equality, so a type that derives from or implements one of these
        /// interfaces falls through to null. Device, geofence and player selectors share one viewer
        /// name, and trips selectors get another. The first tuple item is always an empty string.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type ideviceselectortype)
        {
            if(ideviceselectortype == typeof(IDeviceSelector))
            {
                return new Tuple<string, string>(string.Empty, "DashboardVeiwer");
            }

             if (ideviceselectortype == typeof(IGeoFenceSelector))
            {
                return new Tuple<string, string>(string.Empty, "DashboardVeiwer");
            }

            if(ideviceselectortype == typeof(ITripsSelector))
            {
                return new Tuple<string, string>(string.Empty, "TripsDashboardVeiwer");
            }

            if (ideviceselectortype == typeof(IViewersPlayer))
            {
                return new Tuple<string, string>(string.Empty, "DashboardVeiwer");
            }

            return null;
        }

        /// <summary>
        /// Builds a new ModIndSettings on each call, and only for the SoftwareGlobal plus Module
        /// pair. Every other combination returns null, not an empty array.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.SoftwareGlobal && element == ElementType.Module)
            {
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            }

            return null;
        }

        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            
        }

        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            
        }

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
            
        }

        /// <summary>
        /// Returns false together with the incoming object unchanged, no matter which properties
        /// are listed.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object setObj, List<string> properties, Guid SenderGuid)
        {
            return new SettingsValidateResult(false, setObj);
        }

        void IAutoGRAPHModule.ImportSettings(ElementType type, string version, Dictionary<string, string> oldSettingsMap, object moduleSettings, object modulePlayerSettings, ref object devSettings, ref object groupSettings, ref object reportSettings, ref object viewSettings, int LoadFlag)
        {
            
        }

        void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// As an iterator that only yields break, this hands callers an empty sequence rather than
        /// null.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid SenderGuid)
        {
            yield break;
        }

        #endregion
    }

    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                return null;
            }
        }


        public int BackColor
        {
            get;
            set;
        }

        public int PatternIndex
        {
            get;
            set;
        }

        public string DashboardLayoutString
        {
            get;
            set;
        }

        /// <summary>
        /// A newly allocated array holds default GaugeSettings values, whose strings and Tag are
        /// null until they are assigned.
        /// </summary>
        public GaugeSettings[] GaugeSettingsList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This is a struct that holds a GaugeTag class reference, so copying it copies only the
    /// reference. Editing Tag's members through a copy therefore changes the tag that the original
    /// sees as well.
    /// </summary>
    public struct GaugeSettings
    {
        string name;
        public string Name { get => name; set => name = value; }

        string layoutStr;
        public string LayoutString { get =>layoutStr; set => layoutStr=value; }

        string styleStr;
        public string StyleString { get => styleStr; set => styleStr=value; }

        GaugeTag tag;
        public GaugeTag  Tag { get => tag; set => tag = value; }
    }

    public class GaugeTag
    {
        string parameter;
        public string Parameter { get => parameter; set => parameter = value; }

        private bool setMinMax;
        public bool SetMinMaxFromParameter { get => setMinMax; set => setMinMax = value; }

        /// <summary>
        /// MinValue and MaxValue are stored as given, with no check that the minimum is below the
        /// maximum.
        /// </summary>
        float minValue;
        public float MinValue { get => minValue; set => minValue = value; }

        float maxValue;
        public float MaxValue { get => maxValue; set => maxValue = value; }

        int devider;
        public int Devider { get=> devider; set => devider=value; }

        string text;
        public string Text { get =>text; set=> text=value; }
    }
}
