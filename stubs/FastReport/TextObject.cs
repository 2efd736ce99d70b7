// Stand-in for FastReport (reporting engine): a text (with bracketed data expressions the engine would fill; the stand-in keeps the text).
using System.Drawing;

namespace FastReport
{
    public class TextObject : ReportComponentBase
    {
        public string Text { get; set; } = string.Empty;
        public HorzAlign HorzAlign { get; set; }
        public VertAlign VertAlign { get; set; }
        public Font Font { get; set; } = new Font("Arial", 10f);
        public Color TextColor { get; set; } = Color.Black;
        public bool AutoWidth { get; set; }
        public string NullValue { get; set; } = string.Empty;
        public Format.FormatCollection Formats { get; } = new Format.FormatCollection();

        public override void ApplyStyle(Style style)
        {
            base.ApplyStyle(style);
            if (style == null)
                return;
            if (style.ApplyFont && style.Font != null)
                Font = style.Font;
            if (style.ApplyTextFill && style.TextFill is SolidFill textFill)
                TextColor = textFill.Color;
        }
    }
}
