// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    /// <summary>A button shown in a group's caption: its caption, image and whether the caption is shown.</summary>
    public class ButtonControl
    {
        public string Caption { get; set; }

        public bool UseCaption { get; set; } = true;

        public bool Visible { get; set; } = true;

        public DevExpress.XtraEditors.Controls.EditorButtonImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
    }
}
