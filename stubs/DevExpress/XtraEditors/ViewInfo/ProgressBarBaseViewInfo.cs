// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>View info of a progress bar: the filled share of its value and the area inside the border.</summary>
    public class ProgressBarBaseViewInfo : BaseEditViewInfo
    {
        public ProgressBarBaseViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public ProgressInfo ProgressInfo { get; } = new ProgressInfo();

        public Rectangle ProgressBounds { get; set; }

        /// <summary>Works out the bounds and the filled share for a value within minimum and maximum.</summary>
        public void Calculate(Rectangle bounds, int minimum, int maximum, int? position)
        {
            Bounds = bounds;
            ProgressBounds = new Rectangle(bounds.X + 1, bounds.Y + 1, Math.Max(0, bounds.Width - 2), Math.Max(0, bounds.Height - 2));
            int range = maximum - minimum;
            ProgressInfo.Percent = position == null || range <= 0 ? 0f : Math.Max(0f, Math.Min(1f, (float)(position.Value - minimum) / range));
        }
    }
}
