// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Draws a progress bar: the border, the filled part and (DrawString) the text.</summary>
    public class ProgressBarPainter : BaseEditPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            var viewInfo = (ProgressBarBaseViewInfo)info.ViewInfo;
            var area = viewInfo.ProgressBounds;
            info.Graphics.FillRectangle(SystemBrushes.Highlight, area.X, area.Y, area.Width * viewInfo.ProgressInfo.Percent, area.Height);
            DrawString(info, TextOrientation.Horizontal);
        }

        /// <summary>Writes the editor's text in the middle of the bar.</summary>
        protected void DrawString(ControlGraphicsInfoArgs info, TextOrientation orientation)
        {
            var viewInfo = info.ViewInfo;
            if (string.IsNullOrEmpty(viewInfo.DisplayText))
                return;
            TextRenderer.DrawText(info.Graphics, viewInfo.DisplayText, viewInfo.Font, viewInfo.Bounds, viewInfo.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
