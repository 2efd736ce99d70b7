/*
 * A dialog for entering a scheme name, prefilled by the constructor and read back through Caption.
 * The load handler sets the cancel button text and, for the SaveAs form type, the window title
 * from the translatable string fields. The save handler rejects an empty name with a message box;
 * otherwise save and cancel each set DialogResult and close, so callers should check for OK before
 * reading Caption.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using AGInterfaces;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AutoGRAPHShell.UI
{
    public partial class SchemeRenameForm : XtraForm
    {
        private readonly SchemeRenameFormTypeEnum _formType;

        private System.ComponentModel.IContainer components;
        private SimpleButton cancelBtn;
        private SimpleButton saveBtn;
        private TextEdit textEdit1;
        private PanelControl panelControl1;

        /// <summary>
        /// Returns the editor's current text as typed, without trimming.
        /// </summary>
        public string Caption
        {
            get
            {
                return textEdit1.Text;
            }
        }

        [Translatable]
        public string str_SaveAs = "Save As";

        [Translatable]
        public string str_NewName = "New Name";

        [Translatable]
        public string str_Cancel = "Cancel";

        [Translatable]
        public string str_NameCannotBeEmpty = "Name cannot be empty.";

        public SchemeRenameForm()
        {
            InitializeComponent();
        }

        public SchemeRenameForm(string schemeName, SchemeRenameFormTypeEnum formType)
        {
            str_SaveAs = "Save As";
            str_NewName = "New Name";
            str_Cancel = "Cancel";
            str_NameCannotBeEmpty = "Name cannot be empty.";

            InitializeComponent();

            _formType = formType;
            // Assigned after InitializeComponent so designer defaults cannot overwrite the passed
            // name.
            textEdit1.Text = schemeName;
        }

        private void SchemeRenameForm1_Load(object sender, EventArgs e)
        {
            cancelBtn.Text = str_Cancel;
            // Only SaveAs changes the title; any other value leaves it as it was.
            switch (_formType)
            {
                case SchemeRenameFormTypeEnum.SaveAs:
                    this.Text = str_SaveAs;
                    break;
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // A name of only spaces is not empty here and is accepted.
            if (String.IsNullOrEmpty(textEdit1.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }

            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void NameEdit_KeyPressed(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Backspace is let through explicitly because Path.GetInvalidFileNameChars
                // includes control characters on Windows, so it would otherwise be blocked.
                case (char)8: // backspace
                    e.Handled = false;
                    break;
                default:
                    // Setting Handled discards the keystroke, so the character never reaches the
                    // editor.
                    if (Path.GetInvalidFileNameChars().Any(i => e.KeyChar == i))
                        e.Handled = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
