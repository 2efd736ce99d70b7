using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI
{
    // The language packs the translator offers as the original language: the same files the language menu lists
    // (AutoGRAPHShell.<code>.info.xml in the languages folder).
    public partial class MainForm
    {
        /// <summary>One entry per language pack, "CODE - name", ordered by code.</summary>
        internal List<string> GetTranslationLanguages()
        {
            var languages = new List<string>();
            var languagesFolder = new DirectoryInfo(AutoGRAPHShell.Classes.GlobalSettings.intLanguagesFolder);
            if (!languagesFolder.Exists) return languages;
            foreach (var file in languagesFolder.GetFiles("*.info.xml").OrderBy(f => f.Name))
            {
                if (file.Name.Length < 17) continue;
                var code = file.Name.Substring(15, 2).ToUpper();
                if (StringExtenders.getCultureInfoByTwoLetter(code) == null) continue;
                string displayName = null;
                try
                {
                    var document = new XmlDocument { XmlResolver = null };
                    document.Load(file.FullName);
                    displayName = (document.SelectSingleNode("autographLanguage") as XmlElement)?.GetAttribute("Name");
                }
                catch (XmlException)
                {
                }
                languages.Add(string.IsNullOrWhiteSpace(displayName) ? code : code + " - " + displayName);
            }
            return languages;
        }

        /// <summary>
        /// Code of the language at index of the translator's list of original languages, whose first entry (0) is
        /// "none" and the others GetTranslationLanguages in order.
        /// </summary>
        internal string GetLanguageCode(int index)
        {
            return GetTranslationLanguages()[index - 1].Substring(0, 2);
        }
    }
}
