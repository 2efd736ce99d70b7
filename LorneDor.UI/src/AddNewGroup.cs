/*
 * A dialog that asks for a group name, either to add a new group or to rename an existing
 * ReportItem. Load sets the captions by mode: add mode when no item was passed, edit mode
 * otherwise. The confirm button rejects an empty name; in edit mode it also asks ReportsList
 * whether the name is taken before updating the item. IsOK marks a confirmed close, and _Name
 * exposes the entered text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;

namespace LorneDor.UI
{
	/// <summary>
	/// Summary description for AddNewGroup.
	/// </summary>
	public class AddNewGroup : XtraForm
	{
		/// <summary>
		/// Read live from the text box, not stored separately.
		/// </summary>
		public string _Name => (textEdit1.Text);

        [Translatable]
        public string str_EditGroupParam = "Edit group param.";

        [Translatable]
        public string str_AddGroup = "Add new group param.";

        [Translatable]
        public string str_Add = "Add";

        [Translatable]
        public string str_Save = "Save";

        [Translatable]
        public string str_Cancel = "Cancel";

        [Translatable]
        public string str_NameCannotBeEmpty = "Name cannot be empty";

        [Translatable]
        public string str_GroupAlreadyExists = "Group with such name already exists!";

        private readonly ReportItem reportItem;

        /// <summary>
        /// Set true only after the confirm checks pass, so it stays false on Cancel or on a
        /// rejected name.
        /// </summary>
        public bool IsOK;

        private IContainer components = null;

        private SimpleButton simpleButton1;

        private SimpleButton button_AddNewParam;

        private TextEdit textEdit1;

        private LabelControl labelControl1;

        public AddNewGroup()
		{
			InitializeComponent();
		}

		public AddNewGroup(ReportItem reportItem)
		{
            InitializeComponent();
            // A null item leaves reportItem null, which later puts the form in add mode.
            if (reportItem != null)
            {
                this.reportItem = reportItem;
            }
		}

		private void AddNewGroup_Load(object sender, EventArgs e)
		{
			if (reportItem == null)
			{
				Text = str_AddGroup;
				simpleButton1.Text = str_Cancel;
				button_AddNewParam.Text = str_Add;
				return;   
			}
			Text = str_EditGroupParam + ":" + reportItem.ReportName;
			textEdit1.Text = reportItem.ReportName;
			button_AddNewParam.Text = str_Save;
		}

		private void button_AddNewParam_Click(object sender, EventArgs e)
		{
            if (string.IsNullOrEmpty(textEdit1.Text))
            {
                XtraMessageBox.Show(str_NameCannotBeEmpty);
                return;
            }
			// In add mode no duplicate check or update runs here; the form only reports the name
			// through IsOK.
			if (reportItem != null)
			{
                if (ReportsList.IsGroupAlreadyExists(_Name, reportItem))
                {
                    XtraMessageBox.Show(str_GroupAlreadyExists);
                    return;
                }
                ReportsList.UpdateGroup(reportItem, _Name);
			}
            IsOK = true;
			Close();
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
            Close();
		}

		private void AddNewGroup_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace is let through first, since it is a control character that the
			// invalid-name check below could otherwise swallow.
			if (e.KeyChar == '\b')
			{
                e.Handled = false;
                return;
            }
			// Only typed keys are filtered, so pasted text bypasses this handler.
			if (Path.GetInvalidFileNameChars().Any<char>(x => x == e.KeyChar))
			{
                e.Handled = true;
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			simpleButton1 = new SimpleButton();
			button_AddNewParam = new SimpleButton();
			textEdit1 = new TextEdit();
			labelControl1 = new LabelControl();
			((ISupportInitialize)textEdit1.Properties).BeginInit();
			SuspendLayout();
			// 
			// simpleButton1
			// 
			simpleButton1.DialogResult = DialogResult.Cancel;
			simpleButton1.Location = new Point(196, 42);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new Size(75, 23);
			simpleButton1.TabIndex = 21;
			simpleButton1.Text = "Cancel";
			simpleButton1.Click += new EventHandler(simpleButton1_Click);
			// 
			// button_AddNewParam
			// 
			button_AddNewParam.Location = new Point(93, 42);
			button_AddNewParam.Name = "button_AddNewParam";
			button_AddNewParam.Size = new Size(75, 23);
			button_AddNewParam.TabIndex = 20;
			button_AddNewParam.Text = "Add";
			button_AddNewParam.Click += new EventHandler(button_AddNewParam_Click);
			// 
			// textEdit1
			// 
			textEdit1.Location = new Point(113, 10);
			textEdit1.Name = "textEdit1";
			textEdit1.Size = new Size(247, 20);
			textEdit1.TabIndex = 18;
			textEdit1.KeyPress += new KeyPressEventHandler(AddNewGroup_KeyPress);
			// 
			// labelControl1
			// 
			labelControl1.Location = new Point(12, 13);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new Size(63, 13);
			labelControl1.TabIndex = 16;
			labelControl1.Text = "Group name:";
			// 
			// AddNewGroup
			// 
			AcceptButton = button_AddNewParam;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = simpleButton1;
			ClientSize = new Size(373, 77);
			ControlBox = false;
			Controls.Add(simpleButton1);
			Controls.Add(button_AddNewParam);
			Controls.Add(textEdit1);
			Controls.Add(labelControl1);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "AddNewGroup";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "AddNewGroup";
			Load += new EventHandler(AddNewGroup_Load);
			((ISupportInitialize)textEdit1.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
