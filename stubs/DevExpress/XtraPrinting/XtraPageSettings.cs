// Stand-in for DevExpress.XtraPrinting.XtraPageSettings: the page settings of a printing system, kept and saved as text.
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public class XtraPageSettings
    {
        public bool Landscape { get; set; }

        public PaperKind PaperKind { get; set; } = PaperKind.A4;

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        /// <summary>Writes the settings as one line: landscape;paper kind;left;right;top;bottom.</summary>
        public void SaveToStream(Stream stream)
        {
            string line = string.Join(";", Landscape, (int)PaperKind, Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
            byte[] bytes = Encoding.UTF8.GetBytes(line);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads settings written by SaveToStream; other content leaves the settings as they are.</summary>
        public void RestoreFromStream(Stream stream)
        {
            string line;
            using (var reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
                line = reader.ReadToEnd();
            string[] parts = line.Split(';');
            if (parts.Length != 6 || !bool.TryParse(parts[0], out bool landscape))
                return;
            var numbers = new int[5];
            for (int i = 0; i < 5; i++)
                if (!int.TryParse(parts[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out numbers[i]))
                    return;
            Landscape = landscape;
            PaperKind = (PaperKind)numbers[0];
            Margins = new Margins(numbers[1], numbers[2], numbers[3], numbers[4]);
        }
    }
}
