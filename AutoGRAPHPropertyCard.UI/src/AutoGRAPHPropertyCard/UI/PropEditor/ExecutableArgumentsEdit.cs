using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHPropertyCard.UI.PropEditor
{
    /// <summary>
    /// Dialog that shows the program an Executable property starts and lets the user edit the
    /// command-line arguments it is started with. The arguments may name card values (%ID%, %NAME%,
    /// %PARENTID%, %PARENTNAME%, %PARAM:...%, %property%), replaced when the program is started.
    /// </summary>
    public class ExecutableArgumentsEdit : XtraForm
    {
        internal TextEdit ExecutablePathEdit;
        internal TextEdit ArgumentsEdit;
        private LabelControl pathLabel;
        private LabelControl argumentsLabel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public ExecutableArgumentsEdit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pathLabel = new LabelControl();
            this.ExecutablePathEdit = new TextEdit();
            this.argumentsLabel = new LabelControl();
            this.ArgumentsEdit = new TextEdit();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // pathLabel
            // 
            this.pathLabel.Location = new System.Drawing.Point(9, 9);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Executable";
            // 
            // ExecutablePathEdit
            // 
            this.ExecutablePathEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ExecutablePathEdit.Location = new System.Drawing.Point(9, 28);
            this.ExecutablePathEdit.Name = "ExecutablePathEdit";
            this.ExecutablePathEdit.Properties.ReadOnly = true;
            this.ExecutablePathEdit.Size = new System.Drawing.Size(376, 20);
            this.ExecutablePathEdit.TabIndex = 1;
            // 
            // argumentsLabel
            // 
            this.argumentsLabel.Location = new System.Drawing.Point(9, 57);
            this.argumentsLabel.Name = "argumentsLabel";
            this.argumentsLabel.Text = "Arguments";
            // 
            // ArgumentsEdit
            // 
            this.ArgumentsEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ArgumentsEdit.Location = new System.Drawing.Point(9, 76);
            this.ArgumentsEdit.Name = "ArgumentsEdit";
            this.ArgumentsEdit.Size = new System.Drawing.Size(376, 20);
            this.ArgumentsEdit.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(219, 110);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 110);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // ExecutableArgumentsEdit
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 142);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.ExecutablePathEdit);
            this.Controls.Add(this.argumentsLabel);
            this.Controls.Add(this.ArgumentsEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExecutableArgumentsEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Arguments";
            this.ResumeLayout(false);
        }
    }
}
