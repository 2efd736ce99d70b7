using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using AGInterfaces.Localization;

namespace AGInterfaces
{
    /// <summary>
    /// The loaded language dictionary of the shell (ILocale.LocalizationStorage): the shared texts and, per form or
    /// user control type (full name), the dictionary element that translates it.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ILocalizationStorage
    {
        /// <summary>
        /// Name of the loaded language.
        /// </summary>
        string Lang { get; }

        /// <summary>
        /// Texts shared between the shell's windows, already translated.
        /// </summary>
        CommonFields CommonFields { get; }

        /// <summary>
        /// Dictionary elements of the forms, by the form type's full name (null until a dictionary is loaded).
        /// </summary>
        Dictionary<string, XmlElement> FormXmlElements { get; }

        /// <summary>
        /// Dictionary elements of the user controls, by the control type's full name (null until a dictionary is loaded).
        /// </summary>
        Dictionary<string, XmlElement> UserControlXmlElements { get; }
    }
}
