using System;
using System.Xml;
using AGInterfaces;
using Maler;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class ModuleClassInfo
    {
        /// <summary>
        /// The translated descriptions of the class's settings groups of the kind (the "Description" the translator
        /// writes for the settings, one line per group) from the module's part of the loaded translation; null when
        /// the translation holds none, so the settings' own descriptions stand.
        /// </summary>
        public string[] getSettingsDescriptions(ElementType elementType, SettingsType settingsType)
        {
            XmlElement settingsElement = xmlElement?.SelectSingleNode(elementType.ToString() + settingsType.ToString()) as XmlElement;
            string description = settingsElement?.GetAttribute("Description");
            if (string.IsNullOrWhiteSpace(description))
                return null;
            return description.Split(new[] { ODN.END }, StringSplitOptions.None);
        }
    }
}
