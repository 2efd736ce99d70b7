namespace RennoNo.UI.Module.Form
{
    partial class SetupServerForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tbx_Name = new DevExpress.XtraEditors.TextEdit();
            this.layout = new DevExpress.XtraLayout.LayoutControl();
            this.chk_IsActive = new DevExpress.XtraEditors.CheckEdit();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Directory = new DevExpress.XtraEditors.ButtonEdit();
            this.spe_UdpPort = new DevExpress.XtraEditors.SpinEdit();
            this.lke_ServerType = new DevExpress.XtraEditors.LookUpEdit();
            this.tbx_NetHost = new DevExpress.XtraEditors.TextEdit();
            this.tbx_Error = new DevExpress.XtraEditors.ButtonEdit();
            this.lci_LayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Name = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_NetGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_Error = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Host = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Port = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Directory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_ServerType = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_IsActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Ok = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Cancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).BeginInit();
            this.layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_IsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Directory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spe_UdpPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lke_ServerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_NetHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_Error.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_LayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_NetGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Host)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Directory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ServerType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_IsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // tbx_Name
            // 
            this.tbx_Name.EditValue = "";
            this.DxErrorProvider.SetIconAlignment(this.tbx_Name, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbx_Name.Location = new System.Drawing.Point(37, 3);
            this.tbx_Name.Name = "tbx_Name";
            this.tbx_Name.Size = new System.Drawing.Size(205, 20);
            this.tbx_Name.StyleController = this.layout;
            this.tbx_Name.TabIndex = 0;
            // 
            // layout
            // 
            this.layout.AllowCustomization = false;
            this.layout.Controls.Add(this.chk_IsActive);
            this.layout.Controls.Add(this.btn_Cancel);
            this.layout.Controls.Add(this.btn_Ok);
            this.layout.Controls.Add(this.btn_Directory);
            this.layout.Controls.Add(this.tbx_Name);
            this.layout.Controls.Add(this.spe_UdpPort);
            this.layout.Controls.Add(this.lke_ServerType);
            this.layout.Controls.Add(this.tbx_NetHost);
            this.layout.Controls.Add(this.tbx_Error);
            this.layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layout.Location = new System.Drawing.Point(5, 5);
            this.layout.Name = "layout";
            this.layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-668, 133, 463, 434);
            this.layout.Root = this.lci_LayoutGroup;
            this.layout.Size = new System.Drawing.Size(262, 189);
            this.layout.TabIndex = 0;
            // 
            // chk_IsActive
            // 
            this.chk_IsActive.EditValue = true;
            this.chk_IsActive.Location = new System.Drawing.Point(3, 151);
            this.chk_IsActive.Name = "chk_IsActive";
            this.chk_IsActive.Properties.Caption = "Активен";
            this.chk_IsActive.Size = new System.Drawing.Size(239, 19);
            this.chk_IsActive.StyleController = this.layout;
            this.chk_IsActive.TabIndex = 10;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.AutoWidthInLayoutControl = true;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(187, 175);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btn_Cancel.Size = new System.Drawing.Size(55, 22);
            this.btn_Cancel.StyleController = this.layout;
            this.btn_Cancel.TabIndex = 101;
            this.btn_Cancel.Text = "Отмена";
            // 
            // btn_Ok
            // 
            this.btn_Ok.AutoWidthInLayoutControl = true;
            this.btn_Ok.Location = new System.Drawing.Point(141, 175);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.btn_Ok.Size = new System.Drawing.Size(42, 22);
            this.btn_Ok.StyleController = this.layout;
            this.btn_Ok.TabIndex = 100;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Directory
            // 
            this.btn_Directory.Location = new System.Drawing.Point(62, 121);
            this.btn_Directory.Name = "btn_Directory";
            this.btn_Directory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), serializableAppearanceObject1, "", null, null, true)});
            this.btn_Directory.Size = new System.Drawing.Size(174, 20);
            this.btn_Directory.StyleController = this.layout;
            this.btn_Directory.TabIndex = 5;
            this.btn_Directory.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Btn_Directory_ButtonClick);
            // 
            // spe_UdpPort
            // 
            this.spe_UdpPort.EditValue = new decimal(new int[] {
            2230,
            0,
            0,
            0});
            this.spe_UdpPort.Location = new System.Drawing.Point(176, 97);
            this.spe_UdpPort.MaximumSize = new System.Drawing.Size(60, 0);
            this.spe_UdpPort.MinimumSize = new System.Drawing.Size(60, 0);
            this.spe_UdpPort.Name = "spe_UdpPort";
            this.spe_UdpPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spe_UdpPort.Properties.IsFloatValue = false;
            this.spe_UdpPort.Properties.Mask.EditMask = "d";
            this.spe_UdpPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spe_UdpPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.spe_UdpPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spe_UdpPort.Size = new System.Drawing.Size(60, 20);
            this.spe_UdpPort.StyleController = this.layout;
            this.spe_UdpPort.TabIndex = 4;
            // 
            // lke_ServerType
            // 
            this.lke_ServerType.Location = new System.Drawing.Point(37, 27);
            this.lke_ServerType.Name = "lke_ServerType";
            this.lke_ServerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lke_ServerType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.lke_ServerType.Properties.DisplayMember = "Text";
            this.lke_ServerType.Properties.ShowFooter = false;
            this.lke_ServerType.Properties.ShowHeader = false;
            this.lke_ServerType.Properties.ShowLines = false;
            this.lke_ServerType.Properties.ValueMember = "Value";
            this.lke_ServerType.Size = new System.Drawing.Size(205, 20);
            this.lke_ServerType.StyleController = this.layout;
            this.lke_ServerType.TabIndex = 1;
            this.lke_ServerType.EditValueChanged += new System.EventHandler(this.Lke_ServerType_EditValueChanged);
            // 
            // tbx_NetHost
            // 
            this.tbx_NetHost.Location = new System.Drawing.Point(51, 97);
            this.tbx_NetHost.Name = "tbx_NetHost";
            this.tbx_NetHost.Properties.Appearance.Options.UseTextOptions = true;
            this.tbx_NetHost.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tbx_NetHost.Properties.EditValueChangedDelay = 400;
            this.tbx_NetHost.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.tbx_NetHost.Properties.Mask.BeepOnError = true;
            this.tbx_NetHost.Properties.Mask.EditMask = "[0-9a-zA-Z.-]+";
            this.tbx_NetHost.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tbx_NetHost.Size = new System.Drawing.Size(92, 20);
            this.tbx_NetHost.StyleController = this.layout;
            this.tbx_NetHost.TabIndex = 3;
            // 
            // tbx_Error
            // 
            this.tbx_Error.Location = new System.Drawing.Point(9, 75);
            this.tbx_Error.Name = "tbx_Error";
            this.tbx_Error.Properties.AllowFocused = false;
            this.tbx_Error.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tbx_Error.Properties.Appearance.Options.UseBackColor = true;
            this.tbx_Error.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbx_Error.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.tbx_Error.Size = new System.Drawing.Size(227, 18);
            this.tbx_Error.StyleController = this.layout;
            this.tbx_Error.TabIndex = 2;
            this.tbx_Error.TabStop = false;
            this.tbx_Error.TextChanged += new System.EventHandler(this.tbx_Error_TextChanged);
            // 
            // lci_LayoutGroup
            // 
            this.lci_LayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Name,
            this.lci_NetGroup,
            this.lci_ServerType,
            this.lci_IsActive,
            this.lci_Ok,
            this.lci_Cancel,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.lci_LayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.lci_LayoutGroup.Name = "Root";
            this.lci_LayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.lci_LayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lci_LayoutGroup.Size = new System.Drawing.Size(245, 200);
            this.lci_LayoutGroup.Text = "Root";
            this.lci_LayoutGroup.TextVisible = false;
            // 
            // lci_Name
            // 
            this.lci_Name.Control = this.tbx_Name;
            this.lci_Name.Location = new System.Drawing.Point(0, 0);
            this.lci_Name.Name = "lci_Name";
            this.lci_Name.Size = new System.Drawing.Size(243, 24);
            this.lci_Name.Text = "Имя:";
            this.lci_Name.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lci_NetGroup
            // 
            this.lci_NetGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_Error,
            this.lci_Host,
            this.lci_Port,
            this.lci_Directory});
            this.lci_NetGroup.Location = new System.Drawing.Point(0, 48);
            this.lci_NetGroup.Name = "lci_NetGroup";
            this.lci_NetGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lci_NetGroup.Size = new System.Drawing.Size(243, 100);
            this.lci_NetGroup.Text = "Подключение";
            // 
            // lci_Error
            // 
            this.lci_Error.Control = this.tbx_Error;
            this.lci_Error.Location = new System.Drawing.Point(0, 0);
            this.lci_Error.Name = "lci_Error";
            this.lci_Error.Size = new System.Drawing.Size(231, 22);
            this.lci_Error.Text = "lci_Error";
            this.lci_Error.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Error.TextVisible = false;
            // 
            // lci_Host
            // 
            this.lci_Host.Control = this.tbx_NetHost;
            this.lci_Host.Location = new System.Drawing.Point(0, 22);
            this.lci_Host.Name = "lci_Host";
            this.lci_Host.Size = new System.Drawing.Size(138, 24);
            this.lci_Host.Text = "Адрес:";
            this.lci_Host.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lci_Host.TextSize = new System.Drawing.Size(37, 13);
            this.lci_Host.TextToControlDistance = 5;
            // 
            // lci_Port
            // 
            this.lci_Port.Control = this.spe_UdpPort;
            this.lci_Port.Location = new System.Drawing.Point(138, 22);
            this.lci_Port.Name = "lci_Port";
            this.lci_Port.Size = new System.Drawing.Size(93, 24);
            this.lci_Port.Text = "Порт:";
            this.lci_Port.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lci_Port.TextSize = new System.Drawing.Size(24, 13);
            this.lci_Port.TextToControlDistance = 5;
            // 
            // lci_Directory
            // 
            this.lci_Directory.Control = this.btn_Directory;
            this.lci_Directory.Location = new System.Drawing.Point(0, 46);
            this.lci_Directory.Name = "lci_Directory";
            this.lci_Directory.Size = new System.Drawing.Size(231, 24);
            this.lci_Directory.Text = "Каталог:";
            this.lci_Directory.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lci_Directory.TextSize = new System.Drawing.Size(48, 13);
            this.lci_Directory.TextToControlDistance = 5;
            // 
            // lci_ServerType
            // 
            this.lci_ServerType.Control = this.lke_ServerType;
            this.lci_ServerType.Location = new System.Drawing.Point(0, 24);
            this.lci_ServerType.Name = "lci_ServerType";
            this.lci_ServerType.Size = new System.Drawing.Size(243, 24);
            this.lci_ServerType.Text = "Тип:";
            this.lci_ServerType.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lci_IsActive
            // 
            this.lci_IsActive.Control = this.chk_IsActive;
            this.lci_IsActive.Location = new System.Drawing.Point(0, 148);
            this.lci_IsActive.Name = "lci_IsActive";
            this.lci_IsActive.Size = new System.Drawing.Size(243, 23);
            this.lci_IsActive.Text = "lci_IsActive";
            this.lci_IsActive.TextSize = new System.Drawing.Size(0, 0);
            this.lci_IsActive.TextVisible = false;
            // 
            // lci_Ok
            // 
            this.lci_Ok.Control = this.btn_Ok;
            this.lci_Ok.Location = new System.Drawing.Point(138, 172);
            this.lci_Ok.Name = "lci_Ok";
            this.lci_Ok.Size = new System.Drawing.Size(46, 26);
            this.lci_Ok.Text = "lci_Ok";
            this.lci_Ok.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Ok.TextVisible = false;
            // 
            // lci_Cancel
            // 
            this.lci_Cancel.Control = this.btn_Cancel;
            this.lci_Cancel.Location = new System.Drawing.Point(184, 172);
            this.lci_Cancel.Name = "lci_Cancel";
            this.lci_Cancel.Size = new System.Drawing.Size(59, 26);
            this.lci_Cancel.Text = "lci_Cancel";
            this.lci_Cancel.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Cancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 172);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(138, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 171);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(243, 1);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.tbx_Error;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "lci_Error";
            this.layoutControlItem4.Size = new System.Drawing.Size(335, 22);
            this.layoutControlItem4.Text = "lci_Error";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // SetupServerForm
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(272, 199);
            this.Controls.Add(this.layout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(288, 238);
            this.Name = "SetupServerForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки сервера";
            this.Load += new System.EventHandler(this.SetupServerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout)).EndInit();
            this.layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chk_IsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Directory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spe_UdpPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lke_ServerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_NetHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbx_Error.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_LayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_NetGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Host)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Directory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_ServerType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_IsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit lke_ServerType;
        private DevExpress.XtraEditors.TextEdit tbx_Name;
        private DevExpress.XtraLayout.LayoutControl layout;
        private DevExpress.XtraLayout.LayoutControlGroup lci_LayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem lci_Name;
        private DevExpress.XtraLayout.LayoutControlItem lci_ServerType;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private DevExpress.XtraEditors.SimpleButton btn_Ok;
        private DevExpress.XtraEditors.ButtonEdit btn_Directory;
        private DevExpress.XtraEditors.SpinEdit spe_UdpPort;
        private DevExpress.XtraEditors.TextEdit tbx_NetHost;
        private DevExpress.XtraLayout.LayoutControlGroup lci_NetGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem lci_Port;
        private DevExpress.XtraLayout.LayoutControlItem lci_Host;
        private DevExpress.XtraEditors.CheckEdit chk_IsActive;
        private DevExpress.XtraLayout.LayoutControlItem lci_IsActive;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lci_Directory;
        private DevExpress.XtraEditors.ButtonEdit tbx_Error;
        private DevExpress.XtraLayout.LayoutControlItem lci_Ok;
        private DevExpress.XtraLayout.LayoutControlItem lci_Cancel;
        private DevExpress.XtraLayout.LayoutControlItem lci_Error;
    }
}
