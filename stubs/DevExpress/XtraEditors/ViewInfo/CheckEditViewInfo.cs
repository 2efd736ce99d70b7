// Stand-in for DevExpress (CheckEditViewInfo): what a check box painter needs: the checked state, bounds and colours.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        /// <summary>Colours the box is painted with.</summary>
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();

        /// <summary>Places the glyph: a square box centred in Bounds.</summary>
        public void CalcViewInfo(Graphics g)
        {
            int size = System.Math.Max(0, System.Math.Min(13, System.Math.Min(Bounds.Width, Bounds.Height)));
            ContentRect = new Rectangle(Bounds.X + (Bounds.Width - size) / 2, Bounds.Y + (Bounds.Height - size) / 2, size, size);
            if (!PaintAppearance.ForeColor.IsEmpty)
                ForeColor = PaintAppearance.ForeColor;
        }
    }
}
