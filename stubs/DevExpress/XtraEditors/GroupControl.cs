// Stand-in for DevExpress.XtraEditors.GroupControl: a panel with its caption (Text) drawn along the top (a GroupBox).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>The picture shown before the caption, moved by the padding.</summary>
        public System.Drawing.Image CaptionImage { get; set; }
        public System.Windows.Forms.Padding CaptionImagePadding { get; set; }
        /// <summary>The caption picture's options (its padding is CaptionImagePadding).</summary>
        public GroupCaptionImageOptions CaptionImageOptions => new GroupCaptionImageOptions(this);

        private bool showCaption = true;
        private string caption = string.Empty;

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The controller that shows the group's tips (kept; its tips come from its own events).</summary>
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        /// <summary>False hides the caption (Text keeps its value).</summary>
        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                base.Text = value ? caption : string.Empty;
            }
        }

        public override string Text
        {
            get { return caption; }
            set
            {
                caption = value ?? string.Empty;
                base.Text = showCaption ? caption : string.Empty;
            }
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
