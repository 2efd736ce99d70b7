// Stand-in for DevExpress (BarEditItem): a bar item hosting an editor made from its repository item. A change in
// the editor becomes EditValue (raising EditValueChanged), and the repository item is told as well.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private object editValue;
        private Control editor;

        public RepositoryItem Edit { get; set; }
        public bool AutoFillWidth { get; set; }
        public int EditWidth { get; set; } = 100;
        /// <summary>The width of the item: the width of its editor.</summary>
        public int Width { get => EditWidth; set => EditWidth = value; }

        /// <summary>The font the item's editor shows its text in.</summary>
        public System.Drawing.Font Font { get; set; } = Control.DefaultFont;

        /// <summary>The editor the item shows now; null until it is shown.</summary>
        internal Control ActiveEditor => editor;
        public BarItemPaintStyle PaintStyle { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                var baseEdit = editor as BaseEdit;
                if (baseEdit != null && !Equals(baseEdit.EditValue, value))
                    baseEdit.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Takes the value shown by the editor.</summary>
        internal void PostEditor()
        {
            var baseEdit = editor as BaseEdit;
            if (baseEdit != null)
                EditValue = baseEdit.EditValue;
        }

        /// <summary>The caption is not put into the hosted editor (that would change its value).</summary>
        protected override void UpdateStripItem(ToolStripItem stripItem)
        {
            stripItem.Enabled = Enabled;
            stripItem.Visible = IsShown;
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            editor = Edit != null ? Edit.CreateEditorControl() : new TextEdit();
            editor.Width = EditWidth;
            var baseEdit = editor as BaseEdit;
            if (baseEdit != null)
            {
                baseEdit.EditValue = editValue;
                baseEdit.EditValueChanged += delegate
                {
                    if (Manager != null)
                        Manager.ActiveEditItemLink = new BarEditItemLink(this);
                    Edit?.RaiseEditValueChanged(baseEdit);
                    PostEditor();
                };
            }
            // a drop-down menu that closes with the editor holding the focus gives it back to the bars' window
            var edit = editor;
            edit.ParentChanged += delegate
            {
                if (edit.Parent != null)
                    edit.Parent.VisibleChanged += delegate { if (edit.Parent != null && !edit.Parent.Visible && edit.ContainsFocus) (Manager?.Form as DevExpress.XtraEditors.XtraForm)?.TakeFocus(); };
            };
            return new ToolStripControlHost(editor) { AutoSize = !AutoFillWidth };
        }

        /// <summary>Where the item's caption stands beside its editor.</summary>
        public DevExpress.Utils.HorzAlignment CaptionAlignment { get; set; }
    }
}
