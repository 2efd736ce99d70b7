// Stand-in for DevExpress (BrickStringFormat): the horizontal alignment of text in a brick.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class BrickStringFormat
    {
        public StringAlignment Alignment { get; }

        public BrickStringFormat(StringAlignment alignment)
        {
            Alignment = alignment;
        }
    }
}
