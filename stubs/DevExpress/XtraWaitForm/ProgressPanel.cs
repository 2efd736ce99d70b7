// Stand-in for DevExpress.XtraWaitForm.ProgressPanel: a "please wait" strip showing a caption and a description
// under it, with a moving bar while it is shown.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Control
    {
        private string caption;
        private string description;

        public ProgressPanel()
        {
            DoubleBuffered = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>Gap between the animation and the text.</summary>
        public int AnimationToTextDistance { get; set; }
        /// <summary>Whether the caption is drawn (the description always is).</summary>
        public bool ShowCaption { get; set; } = true;
        public int ImageHorzOffset { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public IStyleController StyleController { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string shownCaption = ShowCaption ? caption : null;
            var text = string.IsNullOrEmpty(description) ? shownCaption : string.IsNullOrEmpty(shownCaption) ? description : shownCaption + " " + description;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
    }
}
