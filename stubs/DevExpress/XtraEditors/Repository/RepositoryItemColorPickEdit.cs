// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Colour picker settings; editors made from it report colour changes here with themselves as sender.</summary>
    public class RepositoryItemColorPickEdit : RepositoryItemColorEdit
    {
        public Color AutomaticColor { get; set; }

        public event EventHandler ColorChanged;

        internal void RaiseColorChanged(object editor)
        {
            ColorChanged?.Invoke(editor, EventArgs.Empty);
        }

        public override Control CreateEditorControl()
        {
            var edit = new ColorPickEdit();
            edit.ColorChanged += (s, e) => RaiseColorChanged(s);
            return edit;
        }
    }
}
