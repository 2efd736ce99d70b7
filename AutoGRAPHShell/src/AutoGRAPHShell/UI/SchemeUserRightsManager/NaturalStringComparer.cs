using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// Compares names as people read them: runs of digits by their number ("User 2" before "User 10"),
    /// the rest of the text ignoring case.
    /// </summary>
    public class NaturalStringComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    var dx = x.Substring(si, i - si).TrimStart('0');
                    var dy = y.Substring(sj, j - sj).TrimStart('0');
                    if (dx.Length != dy.Length) return dx.Length.CompareTo(dy.Length);
                    var digits = string.CompareOrdinal(dx, dy);
                    if (digits != 0) return digits;
                    continue;
                }

                var c = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                if (c != 0) return c;
                i++;
                j++;
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
