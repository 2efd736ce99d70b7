// Stand-in for FastColoredTextBox: text styles (kept; the plain TextBox draws in one colour).
using System.Drawing;

namespace FastColoredTextBoxNS
{
    public abstract class Style
    {
    }

    public class TextStyle : Style
    {
        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }

        public Brush ForeBrush { get; set; }

        public Brush BackgroundBrush { get; set; }

        public FontStyle FontStyle { get; set; }
    }
}
