/*
 * Edits the caption, description, group-start flag and, for buttons, the command text of one
 * context-bar item, writing each change straight back to that item. Assigning CurrentItem fills
 * the editors from the item, and the edit events then push user changes back through the handlers.
 * A null item leaves the control blank and disabled.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    /// <summary>
    /// Очень кондовый и неудобный UI - только чтобы можно было что-то отправлять.
    /// </summary>
    public class CommandSettingsControl : UserControl
    {
        /// <summary>
        /// The item being edited; null when nothing is selected and also while SetItem fills the
        /// editors, and the change handlers check it before writing.
        /// </summary>
        private IContextBarItem item;
        private IContainer components;
        private LayoutControl layoutControl1;
        private TextEdit EdCaption;
        private LayoutControlGroup Root;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlItem lccCaption;
        private TextEdit EdDescription;
        private LayoutControlItem lccDescription;
        private CheckEdit ChkBeginGroup;
        private LayoutControlItem lccBeginGroup;
        private CommandsEditorControl CommandsEditorControl;
        private LayoutControlItem lccCmdsEditor;        

        public CommandSettingsControl()
        {
            this.InitializeComponent();
            this.CurrentItem = null;
        }

        internal IContextBarItem CurrentItem
        {
            get
            {
                return item;
            }

            set
            {
                // Clearing the field first makes the handlers ignore the change events raised by
                // SetItem's own assignments, so neither ClearEditors' blanks nor the loaded values
                // are written back into any item; the field is set only once the editors hold the
                // new values.
                item = null;
                SetItem(value);
                item = value;
            }
        }

        public void FocusStart()
        {
            EdCaption.Focus();
        }

        private void SetItem(IContextBarItem item)
        {
            ClearEditors();

            // With a null item, as in the constructor, the editors stay blank and the whole
            // control is disabled.
            this.Enabled = item != null;

            if (item == null)
            {
                return;
            }

            EdCaption.Text = item.Caption;
            EdDescription.Text = item.Description;
            ChkBeginGroup.Checked = item.BeginGroup;

            IContextBarButton button = item as IContextBarButton;
            bool isButton = button != null;

            // Buttons show the commands editor; other items hide it and show the empty space item
            // so the layout still has a filler.
            this.lccCmdsEditor.Visibility = isButton ? LayoutVisibility.Always : LayoutVisibility.Never;            
            this.emptySpaceItem2.Visibility = isButton ? LayoutVisibility.Never : LayoutVisibility.Always;

            // Non-button items carry no commands, so the editor is given null.
            this.CommandsEditorControl.Commands = isButton ? button.Commands : null;
        }

        private void ClearEditors()
        {
            EdCaption.Text = string.Empty;
            EdDescription.Text = string.Empty;
            ChkBeginGroup.Checked = false;
            // The editors are reset before each load so values from the previous item never show
            // on the next one.
            CommandsEditorControl.Commands = string.Empty;
        }

        private void Edit_EditValueChanged(object sender, EventArgs e)
        {
            if (item == null)
            {
                return;
            }

            // EdCaption raises this event in buffered mode after a 200 ms delay, so a quick run of
            // keystrokes ends in one write.
            item.Caption = (string)EdCaption.EditValue;
        }

        private void EdDescription_EditValueChanged(object sender, EventArgs e)
        {
            if (item == null)
            {
                return;
            }

            item.Description = (string)EdDescription.EditValue;
        }

        private void ChkBeginGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (item == null)
            {
                return;
            }

            item.BeginGroup = ChkBeginGroup.Checked;
        }

        private void CommandsEditorControl_CommandsChanged(object sender, EventArgs e)
        {
            // The as-cast also gives null when no item is set, so it works as the null check here.
            ContextBarButton button = item as ContextBarButton;

            if (button == null)
            {
                return;
            }

            button.Commands = CommandsEditorControl.Commands;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.CommandsEditorControl = new CommandsEditorControl();
            this.ChkBeginGroup = new CheckEdit();
            this.EdCaption = new TextEdit();
            this.EdDescription = new TextEdit();
            this.Root = new LayoutControlGroup();
            this.lccCaption = new LayoutControlItem();
            this.lccDescription = new LayoutControlItem();
            this.lccBeginGroup = new LayoutControlItem();
            this.lccCmdsEditor = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkBeginGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EdCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EdDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccBeginGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccCmdsEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.CommandsEditorControl);
            this.layoutControl1.Controls.Add(this.ChkBeginGroup);
            this.layoutControl1.Controls.Add(this.EdCaption);
            this.layoutControl1.Controls.Add(this.EdDescription);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(397, 417);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // CommandsEditorControl
            // 
            this.CommandsEditorControl.Commands = "";
            this.CommandsEditorControl.Location = new System.Drawing.Point(2, 73);
            this.CommandsEditorControl.Margin = new System.Windows.Forms.Padding(0);
            this.CommandsEditorControl.MinimumSize = new System.Drawing.Size(150, 90);
            this.CommandsEditorControl.Name = "CommandsEditorControl";
            this.CommandsEditorControl.Size = new System.Drawing.Size(393, 288);
            this.CommandsEditorControl.TabIndex = 6;
            this.CommandsEditorControl.CommandsChanged += new System.EventHandler(this.CommandsEditorControl_CommandsChanged);
            // 
            // ChkBeginGroup
            // 
            this.ChkBeginGroup.Location = new System.Drawing.Point(2, 50);
            this.ChkBeginGroup.Name = "ChkBeginGroup";
            this.ChkBeginGroup.Properties.Caption = "Пункт открывает группу";
            this.ChkBeginGroup.Size = new System.Drawing.Size(393, 19);
            this.ChkBeginGroup.StyleController = this.layoutControl1;
            this.ChkBeginGroup.TabIndex = 5;
            this.ChkBeginGroup.EditValueChanged += new System.EventHandler(this.ChkBeginGroup_CheckedChanged);
            // 
            // EdCaption
            // 
            this.EdCaption.Location = new System.Drawing.Point(62, 2);
            this.EdCaption.Name = "EdCaption";
            this.EdCaption.Properties.EditValueChangedDelay = 200;
            this.EdCaption.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.EdCaption.Size = new System.Drawing.Size(333, 20);
            this.EdCaption.StyleController = this.layoutControl1;
            this.EdCaption.TabIndex = 4;
            this.EdCaption.EditValueChanged += new System.EventHandler(this.Edit_EditValueChanged);
            // 
            // EdDescription
            // 
            this.EdDescription.Location = new System.Drawing.Point(62, 26);
            this.EdDescription.Name = "EdDescription";
            this.EdDescription.Properties.EditValueChangedDelay = 200;
            this.EdDescription.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.EdDescription.Size = new System.Drawing.Size(333, 20);
            this.EdDescription.StyleController = this.layoutControl1;
            this.EdDescription.TabIndex = 4;
            this.EdDescription.EditValueChanged += new System.EventHandler(this.EdDescription_EditValueChanged);
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] {
            this.lccCaption,
            this.lccDescription,
            this.lccBeginGroup,
            this.lccCmdsEditor,
            this.emptySpaceItem2});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(397, 417);
            this.Root.Text = "Root";
            this.Root.TextVisible = false;
            // 
            // lccCaption
            // 
            this.lccCaption.Control = this.EdCaption;
            this.lccCaption.Location = new System.Drawing.Point(0, 0);
            this.lccCaption.Name = "lccCaption";
            this.lccCaption.Size = new System.Drawing.Size(397, 24);
            this.lccCaption.Text = "Имя";
            this.lccCaption.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lccDescription
            // 
            this.lccDescription.Control = this.EdDescription;
            this.lccDescription.CustomizationFormText = "Имя";
            this.lccDescription.Location = new System.Drawing.Point(0, 24);
            this.lccDescription.Name = "lccDescription";
            this.lccDescription.Size = new System.Drawing.Size(397, 24);
            this.lccDescription.Text = "Описание";
            this.lccDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lccBeginGroup
            // 
            this.lccBeginGroup.Control = this.ChkBeginGroup;
            this.lccBeginGroup.Location = new System.Drawing.Point(0, 48);
            this.lccBeginGroup.Name = "lccBeginGroup";
            this.lccBeginGroup.Size = new System.Drawing.Size(397, 23);
            this.lccBeginGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lccBeginGroup.TextVisible = false;
            // 
            // lccCmdsEditor
            // 
            this.lccCmdsEditor.Control = this.CommandsEditorControl;
            this.lccCmdsEditor.CustomizationFormText = "Команды";
            this.lccCmdsEditor.Location = new System.Drawing.Point(0, 71);
            this.lccCmdsEditor.Name = "lccCmdsEditor";
            this.lccCmdsEditor.Size = new System.Drawing.Size(397, 292);
            this.lccCmdsEditor.Text = "Команды";
            this.lccCmdsEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lccCmdsEditor.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 363);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(397, 54);
            this.emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CommandSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "CommandSettingsControl";
            this.Size = new System.Drawing.Size(397, 417);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChkBeginGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EdCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EdDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccBeginGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lccCmdsEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
