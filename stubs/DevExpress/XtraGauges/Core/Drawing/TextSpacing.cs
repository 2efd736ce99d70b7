// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGauges.Core.Drawing
{
    /// <summary>Space around a drawn text.</summary>
    public struct TextSpacing
    {
        public TextSpacing(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }
}
