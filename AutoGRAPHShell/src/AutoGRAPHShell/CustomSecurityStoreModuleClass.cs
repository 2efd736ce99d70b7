using System.Collections.Generic;
using AGInterfaces.Classes;

namespace AutoGRAPHShell
{
    /// <summary>The stored security levels of a module class, by settings sheet: the file and type that name the class.</summary>
    public class CustomSecurityStoreModuleClass
    {
        public string FileName { get; set; }

        public string ClassName { get; set; }

        public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels { get; set; }
    }
}
