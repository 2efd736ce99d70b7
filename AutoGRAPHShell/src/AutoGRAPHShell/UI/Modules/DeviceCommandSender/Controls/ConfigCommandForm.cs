/*
 * Builds a device command in a dialog. Picking an entry in the lookup editor passes the selected
 * Command to the builder control, whose CommandTextChanged event refreshes the form. Each refresh
 * enables OK only while the builder reports a correct command and copies its text into the
 * read-only box. The caller reads the result through GetCommandText.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public partial class ConfigCommandForm : XtraForm
    {
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit txtCmd;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem ctrlitm_btnOK;
        private LayoutControlItem ctrlitm_ctrlCommand;
        private EmptySpaceItem ctrlitm_btnOK_Left_Space;
        private CommandControl ctrlCommand;
        private LayoutControlItem ctrlitm_ctrlSelectCommand;
        private LookUpEdit ctrledtCommands;
        private LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutLGroup_Command;
        private EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private LayoutControlItem ctrlitm_btnCancel;
        private System.ComponentModel.IContainer components;

        public ConfigCommandForm()
        {
            InitializeComponent();
        }

        private void CtrledtCommands_EditValueChanged(object sender, EventArgs e)
        {
            // The as-cast gives null when the edit value is not a Command, so the builder control
            // then receives null.
            var command = ctrledtCommands.EditValue as Command;
            ctrlCommand.Command = command;
        }

        /// <summary>
        /// Runs on every CommandTextChanged from the builder, so the button state and preview
        /// follow each edit.
        /// </summary>
        private void UpdateForm()
        {
            btnOK.Enabled = ctrlCommand.IsCorrect;
            txtCmd.Text = GetCommandText();
        }

        /// <summary>
        /// Reads straight from the builder control, so it returns whatever text the builder holds,
        /// whichever button closed the dialog.
        /// </summary>
        public string GetCommandText()
        {
            return ctrlCommand.GetCommandText();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ctrledtCommands = new DevExpress.XtraEditors.LookUpEdit();
            ctrlCommand = new AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.CommandControl();
            txtCmd = new DevExpress.XtraEditors.TextEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            ctrlitm_btnOK = new DevExpress.XtraLayout.LayoutControlItem();
            ctrlitm_btnOK_Left_Space = new DevExpress.XtraLayout.EmptySpaceItem();
            ctrlitm_ctrlSelectCommand = new DevExpress.XtraLayout.LayoutControlItem();
            layoutLGroup_Command = new DevExpress.XtraLayout.LayoutControlGroup();
            ctrlitm_ctrlCommand = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ctrlitm_btnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ctrledtCommands.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCmd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnOK_Left_Space)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_ctrlSelectCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutLGroup_Command)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_ctrlCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnCancel)).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.AutoWidthInLayoutControl = true;
            btnOK.Location = new System.Drawing.Point(445, 468);
            btnOK.Name = "btnOK";
            btnOK.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            btnOK.Size = new System.Drawing.Size(43, 22);
            btnOK.StyleController = layoutControl1;
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.Click += (_, __) => DialogResult = DialogResult.OK;
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(btnCancel);
            layoutControl1.Controls.Add(ctrledtCommands);
            layoutControl1.Controls.Add(ctrlCommand);
            layoutControl1.Controls.Add(txtCmd);
            layoutControl1.Controls.Add(btnOK);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1086, 394, 650, 400);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(558, 495);
            layoutControl1.TabIndex = 3;
            layoutControl1.Text = "layoutControl1";
            // 
            // btnCancel
            // 
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(492, 468);
            btnCancel.Name = "btnCancel";
            btnCancel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            btnCancel.Size = new System.Drawing.Size(61, 22);
            btnCancel.StyleController = layoutControl1;
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            // 
            // ctrledtCommands
            // 
            ctrledtCommands.Location = new System.Drawing.Point(89, 5);
            ctrledtCommands.Name = "ctrledtCommands";
            ctrledtCommands.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ctrledtCommands.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ctrledtCommands.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Commands") });
            ctrledtCommands.Properties.DisplayMember = "Name";
            ctrledtCommands.Properties.PopupSizeable = false;
            ctrledtCommands.Properties.ShowFooter = false;
            ctrledtCommands.Properties.ShowHeader = false;
            ctrledtCommands.Properties.ShowLines = false;
            ctrledtCommands.Properties.ValueMember = "DisplayNameValue";
            ctrledtCommands.Size = new System.Drawing.Size(464, 20);
            ctrledtCommands.StyleController = layoutControl1;
            ctrledtCommands.TabIndex = 4;
            ctrledtCommands.EditValueChanged += CtrledtCommands_EditValueChanged;
            // 
            // ctrlCommand
            // 
            ctrlCommand.Command = null;
            ctrlCommand.Location = new System.Drawing.Point(11, 53);
            ctrlCommand.Margin = new System.Windows.Forms.Padding(0);
            ctrlCommand.Name = "ctrlCommand";
            ctrlCommand.Size = new System.Drawing.Size(536, 50);
            ctrlCommand.TabIndex = 4;
            ctrlCommand.CommandTextChanged += (_, __) => UpdateForm();
            // 
            // txtCmd
            // 
            txtCmd.Location = new System.Drawing.Point(52, 444);
            txtCmd.Name = "txtCmd";
            txtCmd.Properties.ReadOnly = true;
            txtCmd.Size = new System.Drawing.Size(501, 20);
            txtCmd.StyleController = layoutControl1;
            txtCmd.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { ctrlitm_btnOK, ctrlitm_btnOK_Left_Space, ctrlitm_ctrlSelectCommand, layoutLGroup_Command, emptySpaceItem1, layoutControlItem1, ctrlitm_btnCancel });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutControlGroup1.Size = new System.Drawing.Size(558, 495);
            layoutControlGroup1.TextVisible = false;
            // 
            // ctrlitm_btnOK
            // 
            ctrlitm_btnOK.Control = btnOK;
            ctrlitm_btnOK.Location = new System.Drawing.Point(440, 463);
            ctrlitm_btnOK.Name = "ctrlitm_btnOK";
            ctrlitm_btnOK.Size = new System.Drawing.Size(47, 26);
            ctrlitm_btnOK.TextSize = new System.Drawing.Size(0, 0);
            ctrlitm_btnOK.TextVisible = false;
            // 
            // ctrlitm_btnOK_Left_Space
            // 
            ctrlitm_btnOK_Left_Space.AllowHotTrack = false;
            ctrlitm_btnOK_Left_Space.CustomizationFormText = "ctrlitm_btnOK_Left_Space";
            ctrlitm_btnOK_Left_Space.Location = new System.Drawing.Point(0, 463);
            ctrlitm_btnOK_Left_Space.Name = "ctrlitm_btnOK_Left_Space";
            ctrlitm_btnOK_Left_Space.Size = new System.Drawing.Size(440, 26);
            ctrlitm_btnOK_Left_Space.Text = "ctrlitm_btnOK_Left_Space";
            ctrlitm_btnOK_Left_Space.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ctrlitm_ctrlSelectCommand
            // 
            ctrlitm_ctrlSelectCommand.Control = ctrledtCommands;
            ctrlitm_ctrlSelectCommand.Location = new System.Drawing.Point(0, 0);
            ctrlitm_ctrlSelectCommand.Name = "ctrlitm_ctrlSelectCommand";
            ctrlitm_ctrlSelectCommand.Size = new System.Drawing.Size(552, 24);
            ctrlitm_ctrlSelectCommand.Text = "Наименование команды";
            ctrlitm_ctrlSelectCommand.TextSize = new System.Drawing.Size(81, 13);
            // 
            // layoutLGroup_Command
            // 
            layoutLGroup_Command.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { ctrlitm_ctrlCommand });
            layoutLGroup_Command.Location = new System.Drawing.Point(0, 24);
            layoutLGroup_Command.Name = "layoutLGroup_Command";
            layoutLGroup_Command.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            layoutLGroup_Command.Size = new System.Drawing.Size(552, 84);
            layoutLGroup_Command.Text = "Сборка команды";
            // 
            // ctrlitm_ctrlCommand
            // 
            ctrlitm_ctrlCommand.Control = ctrlCommand;
            ctrlitm_ctrlCommand.CustomizationFormText = "ctrlitm_ctrlCommand";
            ctrlitm_ctrlCommand.Location = new System.Drawing.Point(0, 0);
            ctrlitm_ctrlCommand.Name = "ctrlitm_ctrlCommand";
            ctrlitm_ctrlCommand.Size = new System.Drawing.Size(540, 54);
            ctrlitm_ctrlCommand.Text = "ctrlitm_ctrlCommand";
            ctrlitm_ctrlCommand.TextSize = new System.Drawing.Size(0, 0);
            ctrlitm_ctrlCommand.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 108);
            emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(552, 331);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = txtCmd;
            layoutControlItem1.Location = new System.Drawing.Point(0, 439);
            layoutControlItem1.Name = "ctrlitm_txtCommand";
            layoutControlItem1.Size = new System.Drawing.Size(552, 24);
            layoutControlItem1.Text = "Команда";
            layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            layoutControlItem1.TextSize = new System.Drawing.Size(42, 13);
            layoutControlItem1.TextToControlDistance = 5;
            // 
            // ctrlitm_btnCancel
            // 
            ctrlitm_btnCancel.Control = btnCancel;
            ctrlitm_btnCancel.CustomizationFormText = "ctrlitm_btnCancel";
            ctrlitm_btnCancel.Location = new System.Drawing.Point(487, 463);
            ctrlitm_btnCancel.Name = "ctrlitm_btnCancel";
            ctrlitm_btnCancel.Size = new System.Drawing.Size(65, 26);
            ctrlitm_btnCancel.Text = "ctrlitm_btnCancel";
            ctrlitm_btnCancel.TextSize = new System.Drawing.Size(0, 0);
            ctrlitm_btnCancel.TextVisible = false;
            // 
            // ConfigCommandForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(558, 495);
            Controls.Add(layoutControl1);
            Name = "ConfigCommandForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Конфигуратор команд";
            Load += ConfigCommandForm_Load;
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ctrledtCommands.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCmd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnOK_Left_Space)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_ctrlSelectCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutLGroup_Command)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_ctrlCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ctrlitm_btnCancel)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
