using System;
using System.Collections.Generic;

namespace AutoGRAPHShell
{
    /// <summary>
    /// Orders installed modules as the settings windows list them: by module name, then caption, then instance
    /// name (all ignoring case), so that modules of one kind stand together.
    /// </summary>
    public class InstalledModuleComparer : IComparer<InstalledModule>
    {
        public int Compare(InstalledModule x, InstalledModule y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;
            int result = string.Compare(x.ModuleInfo.ModuleName, y.ModuleInfo.ModuleName, StringComparison.CurrentCultureIgnoreCase);
            if (result == 0)
                result = string.Compare(x.Caption, y.Caption, StringComparison.CurrentCultureIgnoreCase);
            if (result == 0)
                result = string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            return result;
        }
    }
}
