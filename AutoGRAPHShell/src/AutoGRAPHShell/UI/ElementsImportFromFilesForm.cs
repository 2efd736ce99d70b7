/*
 * Shows progress while the owning ElementsForm imports a set of files under a tree node. Once the
 * form is displayed, the shown handler passes itself, the file names and the parent node to the
 * owner's Import in FromFiles mode, and progress comes back through SetProgress.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
namespace AutoGRAPHShell.UI {
    public partial class ElementsImportFromFilesForm : CustomImportForm {
        private readonly string[] _fileNames;

        [Obsolete("Use constructor with parameters", true)]
        public ElementsImportFromFilesForm() => InitializeComponent();

        public ElementsImportFromFilesForm(
            TreeListNode parentNode,
            string[] fileNames) {
            InitializeComponent();
            _fileNames = fileNames;
            ParentNode = parentNode;
        }

        private void Form_FormClosing(object
            sender,
            FormClosingEventArgs e) {
            // Closing is refused while ThreadWorking is set, yet the owner is asked to cancel on
            // every close attempt, and the cast assumes the owner is an ElementsForm.
            e.Cancel = ThreadWorking;
            ((ElementsForm)Owner).CancelImport();
        }

        internal override void SetProgress(int value) {
            progressBar.Position = value;
            progressBar.Update();
        }

        private void Form_Shown(object sender, EventArgs e) {
            ((ElementsForm)Owner).Import(this,
                ImportMode.FromFiles,
                null,
                _fileNames,
                ParentNode,
                true,
                true);
        }
    }
}
