using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter computed from a device's data: the group it lies in (null at the top), the list it
    /// belongs to and the type of its values.
    /// </summary>
    [Serializable]
    public class DeviceParameter : DeviceParametersGroup
    {
        public string groupName { get; set; }

        /// <summary>The id of the parameter (DeviceParameterUInt32) this one is shown under; 0 for none.</summary>
        public uint parentId { get; set; }

        /// <summary>The errors computing found in the parameter: the kind of error (a key of the handler's error texts) and what was wrong.</summary>
        [NonSerialized]
        private System.Collections.Generic.Dictionary<string, string> _exceptions;

        public System.Collections.Generic.Dictionary<string, string> exceptions => _exceptions ?? (_exceptions = new System.Collections.Generic.Dictionary<string, string>());

        public DevPrmsType list { get; set; }

        public ReturnType returnType { get; set; }

        /// <summary>Whether statuses (on/off states with captions and images) are defined for the parameter.</summary>
        public bool hasStatuses { get; set; }

        /// <summary>Whether the parameter designer made the parameter.</summary>
        public bool byDesigner { get; set; }

        /// <summary>The parameter's alias (a short name expressions may use).</summary>
        public string alias { get; set; }

        public DeviceParameterType type { get; set; }

        public DeviceParameterKind kind { get; set; }

        /// <summary>The unit and the ordinate caption (stored multi-captions).</summary>
        public StoreMultiCaption unit { get; set; }

        public StoreMultiCaption ordinate { get; set; }

        /// <summary>The unit caption in the language the program shows (empty when the parameter has none).</summary>
        public string _unit => unit == null ? string.Empty : unit.get(string.Empty, System.Globalization.CultureInfo.CurrentUICulture.Name);

        /// <summary>How the parameter is shown in tables: format, column width, alignment, line thickness, total kind and row.</summary>
        public string format { get; set; }

        public int columnWidth { get; set; }

        public HAlignment hAlignment { get; set; }

        public int lineThickness { get; set; } = 1;

        public TotalValueType totalValueType { get; set; }

        public ValueRow row { get; set; }

        public PackageUpdate packageUpdate { get; set; }

        /// <summary>The parameter's own settings (their class tells the kind: switch, modifiable, ...).</summary>
        public TotalSettings settings { get; set; }

        /// <summary>The expression the parameter is computed by (its script).</summary>
        public string expression { get; set; }

        /// <summary>Makes sure the parameter has its settings object (plain total settings when none was set).</summary>
        public void validateSettings()
        {
            if (settings == null)
                settings = new TotalSettings();
        }

        /// <summary>Whether changing the parameter's type from one to the other changes its settings (the user is asked first).</summary>
        public static bool checkSettings(DeviceParameterType oldType, DeviceParameterType newType)
        {
            return oldType != newType;
        }

        /// <summary>Replaces in the expression each match of the pattern with the replacement (a renamed group or parameter).</summary>
        public void replaceExpressions(System.Text.RegularExpressions.Regex pattern, string replacement)
        {
            if (!string.IsNullOrEmpty(expression))
                expression = pattern.Replace(expression, replacement);
        }

        /// <summary>The group the parameter lies in (null at the top).</summary>
        public DeviceParametersGroup grp { get; set; }
    }
}
