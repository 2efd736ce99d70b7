using System;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    // The form's Load (wired by its designer): the title and button for adding or editing, the caption shown,
    // the alignment choices and the alignment set before the list had them.
    public partial class ESAddNewColumn
    {
        private void ESAddNewColumn_Load(object sender, EventArgs e)
        {
            DialogMode = formType;
            btnEditCaption.Text = Caption;
            chkImageKind_CheckedChanged(null, EventArgs.Empty);
            cmbAlignment.Properties.Items.AddRange(arr_AlignmentType);
            cmbAlignment.Properties.DropDownRows = arr_AlignmentType.Length;
            cmbAlignment.SelectedIndex = 0;
            AlignmentType = alignmentType;
        }
    }
}
