namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
partial class CommandsEditorControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.MemoEdit commandsEdit;
    private DevExpress.XtraEditors.SimpleButton settingCommandButton;

    private void InitializeComponent()
    {            
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsEditorControl));
        this.settingCommandButton = new DevExpress.XtraEditors.SimpleButton();
        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
        this.commandsEdit = new DevExpress.XtraEditors.MemoEdit();
        ((System.ComponentModel.ISupportInitialize)(this.commandsEdit.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // settingCommandButton
        // 
        this.settingCommandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.settingCommandButton.AutoSize = true;
        this.settingCommandButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingCommandButton.ImageOptions.Image")));
        this.settingCommandButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
        this.settingCommandButton.Location = new System.Drawing.Point(0, 145);
        this.settingCommandButton.Name = "settingCommandButton";
        this.settingCommandButton.Size = new System.Drawing.Size(105, 22);
        this.settingCommandButton.TabIndex = 2;
        this.settingCommandButton.Text = "指令配置助手";
        this.settingCommandButton.Click += new System.EventHandler(this.OnSettingButtonClick);
        // 
        // labelControl1
        // 
        this.labelControl1.Location = new System.Drawing.Point(0, 0);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Size = new System.Drawing.Size(100, 13);
        this.labelControl1.TabIndex = 0;
        this.labelControl1.Text = "指令数据（16进制）：";
        // 
        // commandsEdit
        // 
        this.commandsEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.commandsEdit.Location = new System.Drawing.Point(0, 19);
        this.commandsEdit.Name = "commandsEdit";
        this.commandsEdit.Properties.EditValueChangedDelay = 300;
        this.commandsEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
        this.commandsEdit.Size = new System.Drawing.Size(320, 120);
        this.commandsEdit.TabIndex = 1;
        this.commandsEdit.EditValueChanged += new System.EventHandler(this.OnCommandTextChanged);
        // 
        // CommandsEditorControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.settingCommandButton);
        this.Controls.Add(this.commandsEdit);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.MinimumSize = new System.Drawing.Size(150, 90);
        this.Name = "CommandsEditorControl";
        this.Size = new System.Drawing.Size(320, 167);
        ((System.ComponentModel.ISupportInitialize)(this.commandsEdit.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
    protected override void Dispose( bool disposing )
    {
        if( disposing && (components != null) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
}
}
