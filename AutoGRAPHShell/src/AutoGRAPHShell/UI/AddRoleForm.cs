/*
 * Dialog that asks for a new role name and keeps OK disabled until the name passes checkRoleName.
 * KeyPress drops unwanted characters as they are typed, and EditValueChanged re-validates the
 * whole text after every change.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
  public class AddRoleForm : XtraForm
  {
    private System.ComponentModel.IContainer components;
    private LabelControl label1;
    private SimpleButton btOk;
    private SimpleButton btCancel;
    internal TextEdit RoleNameEdit;

    public AddRoleForm()
    {
      InitializeComponent();
    }

    private void tbName_EditValueChanged(object sender, EventArgs e)
    {
      btOk.Enabled = checkRoleName(RoleNameEdit.Text);
    }

    private void tbName_KeyPress(object sender, KeyPressEventArgs keyPressEventArgs)
    {
      // Setting Handled to true discards the key; control keys such as Backspace still pass.
      keyPressEventArgs.Handled =
        char.IsControl(keyPressEventArgs.KeyChar) == false &&
        char.IsLetterOrDigit(keyPressEventArgs.KeyChar) == false &&
        keyPressEventArgs.KeyChar != '_';
    }

    public static bool checkRoleName(string name)
    {
      // https://stackoverflow.com/questions/19449077/what-special-characters-are-allowed-in-table-column-names-other-than-0-9a-z

      if (string.IsNullOrWhiteSpace(name))
        return false;

      int i = 0;
      // The first character must be a letter or underscore, so "1abc" fails while "_1abc" passes.
      if (!char.IsLetter(name[i]) && name[i] != '_')
        return false;

      // Each later character must be a letter, digit or underscore, so "my role" fails at the
      // space.
      for (i = 1; i < name.Length; i++)
      {
        if (char.IsLetterOrDigit(name[i]) == false)
        {
          if (name[i] != '_')
            return false;
        }
      }
      return true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing == true && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      label1 = new LabelControl();
      RoleNameEdit = new TextEdit();
      btOk = new SimpleButton();
      btCancel = new SimpleButton();
      ((System.ComponentModel.ISupportInitialize)RoleNameEdit.Properties).BeginInit();
      SuspendLayout();
      //
      // label1
      //
      label1.AutoSizeMode = LabelAutoSizeMode.None;
      label1.Location = new System.Drawing.Point(9, 9);
      label1.Margin = new Padding(0);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(215, 21);
      label1.TabIndex = 0;
      label1.Text = "New role name";
      //
      // RoleNameEdit
      //
      RoleNameEdit.Location = new System.Drawing.Point(9, 30);
      RoleNameEdit.Margin = new Padding(0, 0, 0, 9);
      RoleNameEdit.Name = "tbName";
      RoleNameEdit.Size = new System.Drawing.Size(215, 20);
      RoleNameEdit.TabIndex = 1;
      RoleNameEdit.KeyPress += tbName_KeyPress;
      RoleNameEdit.EditValueChanged += tbName_EditValueChanged;
      //
      // btOk
      //
      btOk.DialogResult = DialogResult.OK;
      btOk.Enabled = false;
      btOk.Location = new System.Drawing.Point(60, 59);
      btOk.Margin = new Padding(0, 0, 4, 0);
      btOk.Name = "btOk";
      btOk.Size = new System.Drawing.Size(80, 23);
      btOk.TabIndex = 2;
      btOk.Text = "OK";
      //
      // btCancel
      //
      btCancel.DialogResult = DialogResult.Cancel;
      btCancel.Location = new System.Drawing.Point(144, 59);
      btCancel.Margin = new Padding(0);
      btCancel.Name = "btCancel";
      btCancel.Size = new System.Drawing.Size(80, 23);
      btCancel.TabIndex = 3;
      btCancel.Text = "Cancel";
      //
      // AddRoleForm
      //
      AcceptButton = btOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btCancel;
      ClientSize = new System.Drawing.Size(233, 91);
      Controls.Add(btCancel);
      Controls.Add(btOk);
      Controls.Add(RoleNameEdit);
      Controls.Add(label1);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AddRoleForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Create New Role";
      ((System.ComponentModel.ISupportInitialize)RoleNameEdit.Properties).EndInit();
      ResumeLayout(false);
    }
  }
}
