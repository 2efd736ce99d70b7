using System;
using System.Collections.Generic;

namespace AutoGRAPHShell
{
    /// <summary>Orders schemes for the shell's menus by the caption the user sees, case ignored.</summary>
    public class AGSchemeComparer : IComparer<AGScheme>
    {
        public int Compare(AGScheme x, AGScheme y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;
            return string.Compare(x.Caption, y.Caption, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
