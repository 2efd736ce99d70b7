// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>What a painter needs to know about an editor: its settings, value, text and bounds.</summary>
    public class BaseEditViewInfo
    {
        private int paintLevel;

        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }

        public object EditValue { get; set; }

        public string DisplayText { get; set; }

        public Font Font { get; set; } = System.Windows.Forms.Control.DefaultFont;

        public Color ForeColor { get; set; } = SystemColors.ControlText;

        public Rectangle Bounds { get; set; }

        /// <summary>Where the editor draws its content inside Bounds.</summary>
        public Rectangle ContentRect { get; set; }

        /// <summary>Where the text is drawn, relative to Bounds.</summary>
        public Rectangle GetTextBounds()
        {
            return new Rectangle(ContentRect.X - Bounds.X, ContentRect.Y - Bounds.Y, ContentRect.Width, ContentRect.Height);
        }

        /// <summary>Whether a painting is going on (between BeginPaint and EndPaint).</summary>
        public bool IsPainting => paintLevel > 0;

        public void BeginPaint()
        {
            paintLevel++;
        }

        public void EndPaint()
        {
            if (paintLevel > 0)
                paintLevel--;
        }
    }
}
