using System.Collections.Generic;
using System.Drawing;

namespace AGInterfaces.Operation.FileLoaders.Binary
{
    /// <summary>
    /// The marks file lists draw beside a device file: a dot of the file kind's colour.
    /// </summary>
    public static class DevUIUtils
    {
        private static readonly Dictionary<string, Image> Marks = new Dictionary<string, Image>();

        /// <summary>
        /// The mark kept under the key: the picture given, or else a dot of the colour (transparent for Undefined) the size
        /// of the images it is drawn with (16 by 16), made once.
        /// </summary>
        public static Image GetImage(string key, LogFileColor color, Image image, object images)
        {
            lock (Marks)
            {
                if (Marks.TryGetValue(key ?? string.Empty, out var mark))
                    return mark;
                mark = image ?? Dot(color);
                Marks[key ?? string.Empty] = mark;
                return mark;
            }
        }

        private static Image Dot(LogFileColor color)
        {
            var bitmap = new Bitmap(16, 16);
            if (color == LogFileColor.Undefined)
                return bitmap;
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(Color.FromName(color.ToString())))
                graphics.FillEllipse(brush, 10, 10, 5, 5);
            return bitmap;
        }
    }
}
