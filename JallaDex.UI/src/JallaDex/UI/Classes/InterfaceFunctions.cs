/*
 * Shortens a path for display by dropping leading directories until its text, measured with the
 * given Graphics and Font, fits width, prefixing the root and a resource string.
 */
using System;
using System.Drawing;
using System.IO;

namespace JallaDex.UI.Classes
{
    public class InterfaceFunctions
    {
        public static string MinimizingPath(string newStr, Graphics grph, Font font, int width)
        {
            string root = Path.GetPathRoot(newStr);
            if (!string.IsNullOrEmpty(root))
                root = root + ResourceStringTable.GetString(14392);

            string result = newStr;
            SizeF size = grph.MeasureString(result, font);
            while (size.Width > width)
            {
                int index = newStr.IndexOf(Path.DirectorySeparatorChar);
                // With no separator left the loop ends, so the returned text can still exceed
                // width.
                if (index < 0)
                    break;
                newStr = newStr.Remove(0, index + 1);
                result = root + newStr;
                size = grph.MeasureString(result, font);
            }
            return result;
        }
    }
}
