// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Plain appearance settings (font, colours, text options).</summary>
    public class AppearanceObject
    {
        private Font font;

        /// <summary>Never null: the default control font until one is set.</summary>
        public Font Font
        {
            get => font ?? System.Windows.Forms.Control.DefaultFont;
            set => font = value;
        }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}
