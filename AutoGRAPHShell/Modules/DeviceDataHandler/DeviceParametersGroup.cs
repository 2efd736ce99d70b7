using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A group of the parameters computed from a device's data (DeviceParameter derives from it for
    /// the parameters themselves): its name, by which parameters refer to it, and its caption.
    /// </summary>
    [Serializable]
    public class DeviceParametersGroup
    {
        public string name { get; set; }

        public string caption { get; set; }

        /// <summary>The description (a stored multi-caption).</summary>
        public AGInterfaces.StoreMultiCaption description { get; set; }

        /// <summary>The colour (ARGB) the group's graphs are drawn in.</summary>
        public int graphColor { get; set; }

        /// <summary>The name (as lists bound by property name read it).</summary>
        public string Name => name;

        /// <summary>Whether the name can be used in expressions: a letter or '_' first, then letters, digits or '_'.</summary>
        public static bool checkParameterName(string name)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
                return false;
            foreach (char c in name)
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            return true;
        }
    }
}
