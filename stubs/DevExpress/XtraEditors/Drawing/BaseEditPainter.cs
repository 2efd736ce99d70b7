// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Draws an editor from its view info.</summary>
    public class BaseEditPainter
    {
        public void Draw(DevExpress.Utils.Drawing.ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
        }

        protected virtual void DrawContent(DevExpress.Utils.Drawing.ControlGraphicsInfoArgs info)
        {
        }
    }
}
