// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>A button of a button editor and where it is drawn (in the editor's coordinates).</summary>
    public class EditorButtonObjectInfo
    {
        public EditorButtonObjectInfo(EditorButton button, Rectangle bounds)
        {
            Button = button;
            Bounds = bounds;
        }

        public EditorButton Button { get; }
        public Rectangle Bounds { get; }
    }
}
