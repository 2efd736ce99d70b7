using System.Collections.Generic;
using AGInterfaces.Classes;

namespace AutoGRAPHShell
{
    public partial class InstalledModule
    {
        private SortedDictionary<SettingsSheetInfo, SecurityLevel> securityLevels;

        /// <summary>The security levels set for this module, by settings sheet; those the scheme stored unless set since.</summary>
        public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels
        {
            get => securityLevels ?? SecurityStore?.SecurityLevels;
            set => securityLevels = value;
        }
    }
}
