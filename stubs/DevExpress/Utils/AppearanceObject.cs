// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Plain appearance settings (font, colours, text options).</summary>
    public class AppearanceObject
    {
        /// <summary>Colour of the border (in force where Options.UseBorderColor is set).</summary>
        public Color BorderColor { get; set; }

        private Font font;

        /// <summary>Never null: the default control font until one is set.</summary>
        public Font Font
        {
            get => font ?? System.Windows.Forms.Control.DefaultFont;
            set => font = value;
        }
        public Color ForeColor { get; set; }

        /// <summary>A pen of the fore colour (the control text colour when none is set).</summary>
        public Pen GetForePen(DevExpress.Utils.Drawing.GraphicsCache cache)
        {
            return cache.GetPen(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor);
        }
        /// <summary>Styles added to the font where the text is drawn (bold, italic, ...).</summary>
        public FontStyle FontStyleDelta { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        /// <summary>The text colour, or the window text colour when none is set.</summary>
        public Color GetBackColor()
        {
            return BackColor.IsEmpty ? SystemColors.Window : BackColor;
        }

        public Color GetForeColor()
        {
            return ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor;
        }

        /// <summary>Draws the text in the appearance's font and colour.</summary>
        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache, text, bounds, StringFormat.GenericDefault);
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            cache.DrawString(text, Font, GetForeBrush(cache), bounds, format);
        }

        public Brush GetForeBrush(DevExpress.Utils.Drawing.GraphicsCache cache)
        {
            return new SolidBrush(GetForeColor());
        }

        /// <summary>The back colour's brush (a gradient to BackColor2 when that is set), window colour when none is set.</summary>
        public Brush GetBackBrush(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            Color back = BackColor.IsEmpty ? SystemColors.Window : BackColor;
            if (BackColor2.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
                return new SolidBrush(back);
            return new System.Drawing.Drawing2D.LinearGradientBrush(bounds, back, BackColor2, GradientMode);
        }

        /// <summary>Fills the bounds with the background (BackColor, or its gradient to BackColor2).</summary>
        public void DrawBackground(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            using (Brush brush = GetBackBrush(cache, bounds))
                cache.FillRectangle(brush, bounds);
        }

        /// <summary>The string format of the text options' alignment.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: format.Alignment = StringAlignment.Center; break;
                case HorzAlignment.Far: format.Alignment = StringAlignment.Far; break;
                default: format.Alignment = StringAlignment.Near; break;
            }
            switch (TextOptions.VAlignment)
            {
                case VertAlignment.Top: format.LineAlignment = StringAlignment.Near; break;
                case VertAlignment.Bottom: format.LineAlignment = StringAlignment.Far; break;
                default: format.LineAlignment = StringAlignment.Center; break;
            }
            return format;
        }

        /// <summary>A shared appearance with nothing set.</summary>
        public static AppearanceObject EmptyAppearance { get; } = new AppearanceObject();
    }
}
