// Stand-in for DevExpress XtraCharts (RectangleIndents): margins of a diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class RectangleIndents
    {
        public int Left { get; set; } = 5;
        public int Top { get; set; } = 5;
        public int Right { get; set; } = 5;
        public int Bottom { get; set; } = 5;

        /// <summary>The common margin, or -1 when the sides differ.</summary>
        public int All
        {
            get { return Left == Top && Top == Right && Right == Bottom ? Left : -1; }
            set { Left = Top = Right = Bottom = value; }
        }
    }
}
