// Stand-in for DevExpress.Utils.Paint.XPaint: drawing helpers (a focus rectangle as Windows Forms draws it).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        public void DrawFocusRectangle(Graphics graphics, Rectangle bounds, Color foreColor, Color backColor)
        {
            ControlPaint.DrawFocusRectangle(graphics, bounds, foreColor, backColor);
        }
    }
}
