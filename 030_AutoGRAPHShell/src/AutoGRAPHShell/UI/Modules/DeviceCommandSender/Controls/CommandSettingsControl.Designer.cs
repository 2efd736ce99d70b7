namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls {
partial class CommandSettingsControl {
	/// <summary> 
	///  Required designer variable.
	/// </summary>
	System.ComponentModel.IContainer components = null;

	#region Component Designer generated code

	DevExpress.XtraLayout.LayoutControl layoutControl;
	DevExpress.XtraEditors.TextEdit captionEdit;
	DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
	DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
	DevExpress.XtraEditors.TextEdit descriptionEdit;
	DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
	DevExpress.XtraEditors.CheckEdit groupCheck;
	DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
	CommandsEditorControl commandsEditor;
	DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	void InitializeComponent() {
		components = new System.ComponentModel.Container();
		layoutControl = new DevExpress.XtraLayout.LayoutControl();
		commandsEditor = new CommandsEditorControl();
		groupCheck = new DevExpress.XtraEditors.CheckEdit();
		captionEdit = new DevExpress.XtraEditors.TextEdit();
		descriptionEdit = new DevExpress.XtraEditors.TextEdit();
		layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
		layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
		layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
		((System.ComponentModel.ISupportInitialize)(layoutControl)).BeginInit();
		layoutControl.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(groupCheck.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(captionEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(descriptionEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
		SuspendLayout();
		// 
		// layoutControl
		// 
		layoutControl.AllowCustomization = false;
		layoutControl.Controls.Add(commandsEditor);
		layoutControl.Controls.Add(groupCheck);
		layoutControl.Controls.Add(captionEdit);
		layoutControl.Controls.Add(descriptionEdit);
		layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
		layoutControl.Location = new System.Drawing.Point(0, 0);
		layoutControl.Name = "layoutControl";
		layoutControl.Root = layoutControlGroup1;
		layoutControl.Size = new System.Drawing.Size(396, 731);
		layoutControl.TabIndex = 7;
		layoutControl.Text = "layoutControl1";
		// 
		// commandsEditor
		// 
		commandsEditor.Commands = null;
		commandsEditor.Location = new System.Drawing.Point(12, 155);
		commandsEditor.Margin = new System.Windows.Forms.Padding(0);
		commandsEditor.MinimumSize = new System.Drawing.Size(150, 90);
		commandsEditor.Name = "commandsEditor";
		commandsEditor.Size = new System.Drawing.Size(372, 564);
		commandsEditor.TabIndex = 9;
		commandsEditor.CommandsChanged += OnCommandsChanged;
		// 
		// groupCheck
		// 
		groupCheck.Location = new System.Drawing.Point(12, 131);
		groupCheck.Name = "groupCheck";
		groupCheck.Properties.Caption = "分组开始";
		groupCheck.Size = new System.Drawing.Size(372, 19);
		groupCheck.StyleController = layoutControl;
		groupCheck.TabIndex = 8;
		groupCheck.CheckedChanged += OnGroupBeginChanged;
		// 
		// captionEdit
		// 
		captionEdit.Location = new System.Drawing.Point(63, 12);
		captionEdit.Name = "captionEdit";
		captionEdit.Size = new System.Drawing.Size(321, 20);
		captionEdit.StyleController = layoutControl;
		captionEdit.TabIndex = 7;
		captionEdit.EditValueChanged += OnCaptionTextChanged;
		// 
		// descriptionEdit
		// 
		descriptionEdit.Location = new System.Drawing.Point(63, 36);
		descriptionEdit.Name = "descriptionEdit";
		descriptionEdit.Size = new System.Drawing.Size(321, 83);
		descriptionEdit.StyleController = layoutControl;
		descriptionEdit.TabIndex = 8;
		descriptionEdit.EditValueChanged += OnDescriptionTextChanged;
		// 
		// layoutControlGroup1
		// 
		layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		layoutControlGroup1.GroupBordersVisible = false;
		layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, emptySpaceItem1 });
		layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
		layoutControlGroup1.Name = "layoutControlGroup1";
		layoutControlGroup1.Size = new System.Drawing.Size(396, 731);
		layoutControlGroup1.Text = "layoutControlGroup1";
		// 
		// layoutControlItem1
		// 
		layoutControlItem1.Control = captionEdit;
		layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
		layoutControlItem1.Location = new System.Drawing.Point(0, 0);
		layoutControlItem1.Name = "layoutControlItem1";
		layoutControlItem1.Size = new System.Drawing.Size(384, 24);
		layoutControlItem1.Text = "指令标识：";
		// 
		// layoutControlItem2
		// 
		layoutControlItem2.Control = descriptionEdit;
		layoutControlItem2.Location = new System.Drawing.Point(0, 24);
		layoutControlItem2.Name = "layoutControlItem2";
		layoutControlItem2.Size = new System.Drawing.Size(384, 95);
		layoutControlItem2.Text = "指令描述：";
		// 
		// layoutControlItem3
		// 
		layoutControlItem3.Control = groupCheck;
		layoutControlItem3.Location = new System.Drawing.Point(0, 119);
		layoutControlItem3.Name = "layoutControlItem3";
		layoutControlItem3.Size = new System.Drawing.Size(384, 24);
		layoutControlItem3.Text = "layoutControlItem3";
		layoutControlItem3.TextVisible = false;
		// 
		// layoutControlItem4
		// 
		layoutControlItem4.Control = commandsEditor;
		layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
		layoutControlItem4.Location = new System.Drawing.Point(0, 143);
		layoutControlItem4.Name = "layoutControlItem4";
		layoutControlItem4.Size = new System.Drawing.Size(384, 568);
		layoutControlItem4.Text = "指令配置：";
		// 
		// emptySpaceItem1
		// 
		emptySpaceItem1.AllowHotTrack = false;
		emptySpaceItem1.Location = new System.Drawing.Point(0, 711);
		emptySpaceItem1.Name = "emptySpaceItem1";
		emptySpaceItem1.Size = new System.Drawing.Size(384, 0);
		emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
		// 
		// CommandSettingsControl
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(layoutControl);
		Name = "CommandSettingsControl";
		Size = new System.Drawing.Size(396, 731);
		((System.ComponentModel.ISupportInitialize)(layoutControl)).EndInit();
		layoutControl.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(groupCheck.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(captionEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(descriptionEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
		((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
		ResumeLayout(false);
	}

	#endregion

	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
}
