// Stand-in for DevExpress (ObjectPainter): draws a header-like object as a flat button with its caption.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs info)
        {
            if (info?.Graphics == null || info.Bounds.Width <= 0 || info.Bounds.Height <= 0)
                return;
            ControlPaint.DrawButton(info.Graphics, info.Bounds, ButtonState.Flat);
            if (!string.IsNullOrEmpty(info.Caption))
                TextRenderer.DrawText(info.Graphics, info.Caption, SystemFonts.DefaultFont, info.Bounds, SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
