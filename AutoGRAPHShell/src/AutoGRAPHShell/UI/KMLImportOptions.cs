/*
 * Carries settings for a KML import: flags for default properties and colors, the fields that
 * supply name and address, and line and fill styling; a second type pairs an AG property name with
 * a KML one.
 */
using System.Drawing;

namespace AutoGRAPHShell.UI
{
    public class KMLImportOptions
    {
        public bool UseDefaultProps { get; set; } = true;
        public bool UseDefaultColors { get; set; } = true;
        public string FieldName { get; set; } = ""; //Поле для имени
        public string FieldAddress { get; set; } = null; //Поле для адреса
        public Color LineColor { get; set; } = Color.Black; //Цвет линии
        public Color FillColor { get; set; } = Color.Pink; //Цвет заливки
        /// <summary>
        /// The default 127 is about half of 255.
        /// </summary>
        public int FillAlfa { get; set; } = 127; //Прозрачность заливки (0..255)
        public int LineWidth { get; set; } = 1;
    }

    public class KMLImportOptionsItem
    {
        public string PropAG { get; set; } = null;
        public string PropKML { get; set; } = null;

        public KMLImportOptionsItem(string AG, string KML)
        {
            PropAG = AG;
            PropKML = KML;
        }
    }
}
