// Stand-in for DevExpress (CheckEditPainter): draws a check box from its CheckEditViewInfo.
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class CheckEditPainter : BaseEditPainter
    {
        protected override void DrawContent(DevExpress.Utils.Drawing.ControlGraphicsInfoArgs info)
        {
            var viewInfo = info.ViewInfo as CheckEditViewInfo;
            if (viewInfo == null || info.Graphics == null || viewInfo.ContentRect.Width <= 0)
                return;
            bool isChecked = viewInfo.EditValue is bool b && b;
            ControlPaint.DrawCheckBox(info.Graphics, viewInfo.ContentRect, isChecked ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}
