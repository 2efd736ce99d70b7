using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation;

namespace AutoGRAPHShell.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// The shell's built-in module that keeps the working units of each implement (GrpComSettings,
    /// the group-common settings of implements) and writes the binding (.map) file that lays a
    /// processed-area image over a map. AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule
    /// adds the windows' part.
    /// </summary>
    [ModuleInfo("Processed area calculation", "", "", "ProcessedAreaCalculation", true)]
    public class ProcessedAreaCalculationModule : AGInterfaces.IAutoGRAPHModule, IProcessedAreaCalculation
    {
        private const int MaxBindingPoints = 30;

        protected AGInterfaces.IAutoGRAPHShell shellProvider;

        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            this.shellProvider = shellProvider;
        }

        public void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>An implement (or a group of them) gets a new GrpComSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.GroupCommon && element == ElementType.Implement)
                return new IAutoGRAPHSettings[] { new GrpComSettings() };
            return null;
        }

        public void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return null;
        }

        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }

        /// <summary>The units of an implement (taken from its groups when it has none); null when none are set.</summary>
        public Unit[] GetUnits(Guid id)
        {
            IAutoGRAPHSettings[] settings = shellProvider?.GetMySettings(SettingsType.GroupCommon, ElementType.Implement, id, InheritType.Default);
            return settings != null && settings.Length != 0 ? (settings[0] as GrpComSettings)?.Units : null;
        }

        /// <summary>Stores the units of an implement; null clears them.</summary>
        public void SetUnits(Guid id, Unit[] units)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.GroupCommon, ElementType.Implement, id, InheritType.None);
            GrpComSettings grpComSettings = (settings != null && settings.Length != 0 ? settings[0] as GrpComSettings : null) ?? new GrpComSettings();
            grpComSettings.Units = units;
            shellProvider.SetMySettings(new IAutoGRAPHSettings[] { grpComSettings }, SettingsType.GroupCommon, ElementType.Implement, id);
        }

        /// <summary>
        /// The OziExplorer map file (version 2.2) that binds the image to the map: the image
        /// corners or frame points given in pixels and in WGS 84 degrees.
        /// </summary>
        public string CreateBindingFileText(BindingPoint[] bindingPoints, string fileName, Size imageSize, string imageFileName)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            BindingPoint[] points = bindingPoints ?? new BindingPoint[0];
            StringBuilder text = new StringBuilder();
            text.Append("OziExplorer Map Data File Version 2.2\r\n");
            text.Append(fileName).Append("\r\n");
            text.Append(imageFileName).Append("\r\n");
            text.Append("1 ,Map Code,\r\n");
            text.Append("WGS 84,WGS 84,   0.0000,   0.0000,WGS 84\r\n");
            text.Append("Reserved 1\r\nReserved 2\r\n");
            text.Append("Magnetic Variation,,,E\r\n");
            text.Append("Map Projection,Latitude/Longitude,PolyCal,No,AutoCalOnly,No,BSBUseWPX,No\r\n");
            for (int i = 0; i < MaxBindingPoints; i++)
            {
                string name = "Point" + (i + 1).ToString("00", c);
                if (i < points.Length)
                {
                    BindingPoint p = points[i];
                    double lat = Math.Abs(p.Lat), lng = Math.Abs(p.Lng);
                    text.Append(string.Format(c, "{0},xy,{1,5},{2,5},in, deg,{3,4},{4,8:0.0000},{5},{6,4},{7,8:0.0000},{8}, grid,   ,           ,           ,N\r\n",
                        name, p.X, p.Y, (int)lat, (lat - (int)lat) * 60.0, p.LatType, (int)lng, (lng - (int)lng) * 60.0, p.LngType));
                }
                else
                    text.Append(name).Append(",xy,     ,     ,in, deg,    ,        ,N,    ,        ,E, grid,   ,           ,           ,N\r\n");
            }
            text.Append("Projection Setup,,,,,,,,,,\r\n");
            text.Append("Map Feature = MF ; Map Comment = MC     These follow if they exist\r\n");
            text.Append("Track File = TF      These follow if they exist\r\n");
            text.Append("Moving Map Parameters = MM?    These follow if they exist\r\n");
            text.Append("MM0,Yes\r\n");
            text.Append("MMPNUM,").Append(points.Length.ToString(c)).Append("\r\n");
            for (int i = 0; i < points.Length; i++)
                text.Append(string.Format(c, "MMPXY,{0},{1},{2}\r\n", i + 1, points[i].X, points[i].Y));
            for (int i = 0; i < points.Length; i++)
                text.Append(string.Format(c, "MMPLL,{0},{1,11:0.000000},{2,11:0.000000}\r\n", i + 1, points[i].Lng, points[i].Lat));
            text.Append(string.Format(c, "IWH,Map Image Width/Height,{0},{1}\r\n", imageSize.Width, imageSize.Height));
            return text.ToString();
        }
    }
}
