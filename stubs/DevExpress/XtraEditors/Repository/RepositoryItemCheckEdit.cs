// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        /// <summary>Told when the caption changes, so the check box shows it.</summary>
        internal System.Action<string> CaptionChanged;

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                CaptionChanged?.Invoke(value);
            }
        }
        public HorzAlignment GlyphAlignment { get; set; }

        /// <summary>A view info for painting a check box of this kind outside an editor.</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo() => new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this);

        /// <summary>The painter that draws such a view info.</summary>
        public DevExpress.XtraEditors.Drawing.BaseEditPainter CreatePainter() => new DevExpress.XtraEditors.Drawing.CheckEditPainter();

        /// <summary>The check box sizes itself to its caption.</summary>
        public bool AutoWidth { get; set; }

        /// <summary>Check editors of one parent with the same index (0 or more) act as radio buttons:
        /// checking one unchecks the others. -1: no group.</summary>
        public int RadioGroupIndex { get; set; } = -1;

        private bool allowGrayed;

        /// <summary>Lets the editor hold a third, undefined (null) state.</summary>
        public bool AllowGrayed
        {
            get { return allowGrayed; }
            set { allowGrayed = value; OnPropertiesChanged(); }
        }
        public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }
        public DevExpress.XtraEditors.Controls.StyleIndeterminate NullStyle { get; set; }
        /// <summary>Pictures of the checked, indeterminate and unchecked states (CheckStyle UserDefined).</summary>
        public System.Drawing.Image PictureChecked { get; set; }
        public System.Drawing.Image PictureGrayed { get; set; }
        public System.Drawing.Image PictureUnchecked { get; set; }
        public DevExpress.XtraEditors.Controls.CheckEditImageOptions ImageOptions { get; } = new DevExpress.XtraEditors.Controls.CheckEditImageOptions();

        public event System.EventHandler CheckedChanged;

        /// <summary>Tells the handlers that an editor made from this item changed its check.</summary>
        internal void RaiseCheckedChanged(object editor)
        {
            CheckedChanged?.Invoke(editor, System.EventArgs.Empty);
        }
    }
}
