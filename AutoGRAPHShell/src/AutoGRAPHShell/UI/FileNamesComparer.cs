/*
 * Orders paths case-insensitively by file name without extension, then by extension, ignoring the
 * directory part.
 */
using System.Collections.Generic;
using System.IO;

namespace AutoGRAPHShell.UI
{
    public sealed class FileNamesComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int res = string.Compare(
                Path.GetFileNameWithoutExtension(x),
                Path.GetFileNameWithoutExtension(y), true);
            // Names differ, so the extension is never consulted; "a.zip" sorts before "b.txt".
            if (0 != res) return res;

            return string.Compare(
                Path.GetExtension(x),
                Path.GetExtension(y), true);
        }
    }
}
