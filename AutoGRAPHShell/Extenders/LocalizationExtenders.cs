using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml;

using AGInterfaces;

namespace AutoGRAPHShell.UI.Extenders
{
    // Reading of the language file parts that LocalizationStorage.LoadProgramDictionary applies: the translated titles
    // of the expression members and the fonts. The layout is the one TranslatorForm writes: under the group element
    // one element per member, named after its MemberTypes, <Method Name=".." Title=".." Description=".."> with a
    // <Prm Name=".." Title=".."> per method parameter; a font is an element with a Font attribute (FontConverter text).
    internal static class LocalizationExtenders
    {
        /// <summary>
        /// Puts the translated titles and descriptions of the group groupName of element into the members' [AGInfo]
        /// (and their parameters' [AGPrmInfo]); members the file doesn't translate keep their own texts.
        /// </summary>
        internal static void translateMembers(this XmlElement element, List<MemberClassInfo> members, string groupName)
        {
            XmlElement group = element.SelectSingleNode(groupName) as XmlElement;
            if (group == null) return;
            foreach (MemberClassInfo member in members)
            {
                XmlElement memberElement = member.memberType.HasFlag(MemberTypes.Method)
                    ? group.findRightParametersMethod(member)
                    : group.SelectSingleNode(member.memberType + "[@Name='" + member.Name + "']") as XmlElement;
                if (memberElement == null) continue;
                string title = memberElement.GetAttribute("Title");
                if (!string.IsNullOrWhiteSpace(title)) member.attribute.Title = title;
                string description = memberElement.GetAttribute("Description");
                if (!string.IsNullOrWhiteSpace(description)) member.attribute.Description = description;
                foreach (MemberClassPrmInfo prm in member.prms)
                {
                    XmlElement prmElement = memberElement.SelectSingleNode("Prm[@Name='" + prm.Name + "']") as XmlElement;
                    string prmTitle = prmElement?.GetAttribute("Title");
                    if (!string.IsNullOrWhiteSpace(prmTitle)) prm.Attribute.Title = prmTitle;
                }
            }
        }

        /// <summary>
        /// The element of the method member among group's elements: same name and the same parameter names in the
        /// same order (methods can be overloaded); null when there is none.
        /// </summary>
        internal static XmlElement findRightParametersMethod(this XmlElement group, MemberClassInfo member)
        {
            string[] prmNames = member.prms.Select(prm => prm.Name).ToArray();
            foreach (XmlElement candidate in group.SelectNodes(member.memberType + "[@Name='" + member.Name + "']"))
            {
                string[] names = candidate.SelectNodes("Prm").Cast<XmlElement>().Select(e => e.GetAttribute("Name")).ToArray();
                if (names.SequenceEqual(prmNames)) return candidate;
            }
            return null;
        }

        /// <summary>
        /// The font the element name of fonts gives (its Font attribute, as FontConverter writes it); current when
        /// the file gives none, or baseFont when there is no current font either.
        /// </summary>
        internal static Font TranslateFont(this XmlElement fonts, Font baseFont, Font current, string name)
        {
            XmlElement fontElement = fonts.SelectSingleNode(name) as XmlElement;
            string text = fontElement?.GetAttribute("Font");
            if (string.IsNullOrWhiteSpace(text)) return current ?? baseFont;
            return (Font)new FontConverter().ConvertFromInvariantString(text) ?? current ?? baseFont;
        }
    }
}
