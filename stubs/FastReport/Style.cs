// Stand-in for FastReport (reporting engine): a named style (font, colours, fill) objects take by name.
using System.Drawing;

namespace FastReport
{
    public class Style
    {
        public string Name { get; set; } = string.Empty;
        public FillBase Fill { get; set; } = new SolidFill();
        public Font Font { get; set; } = new Font("Arial", 10f);
        public FillBase TextFill { get; set; } = new SolidFill(Color.Black);
        public Border Border { get; set; } = new Border();
        public bool ApplyFill { get; set; } = true;
        public bool ApplyFont { get; set; } = true;
        public bool ApplyTextFill { get; set; } = true;

        public Style Clone()
        {
            return new Style { Name = Name, Fill = Fill?.Clone(), Font = (Font)Font?.Clone(), TextFill = TextFill?.Clone(), Border = new Border { Lines = Border.Lines, Color = Border.Color, Width = Border.Width },
                ApplyFill = ApplyFill, ApplyFont = ApplyFont, ApplyTextFill = ApplyTextFill };
        }
    }
}
