namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCANCEL = new DevExpress.XtraEditors.SimpleButton();
            this.lcMAIN = new DevExpress.XtraLayout.LayoutControl();
            this.txPASS = new DevExpress.XtraEditors.TextEdit();
            this.txLOGIN = new DevExpress.XtraEditors.TextEdit();
            this.lbMSG = new DevExpress.XtraEditors.LabelControl();
            this.ceSAVEME = new DevExpress.XtraEditors.CheckEdit();
            this.txSERVER = new DevExpress.XtraEditors.TextEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.liSERVER = new DevExpress.XtraLayout.LayoutControlItem();
            this.liPASS = new DevExpress.XtraLayout.LayoutControlItem();
            this.liLOGIN = new DevExpress.XtraLayout.LayoutControlItem();
            this.liSAVEME = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBUTTONOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBUTTONCANCEL = new DevExpress.XtraLayout.LayoutControlItem();
            this.liMESSAGE = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMAIN)).BeginInit();
            this.lcMAIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txPASS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txLOGIN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txSERVER.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSERVER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPASS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLOGIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSAVEME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBUTTONOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBUTTONCANCEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMESSAGE)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(133, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 22);
            this.btnOK.StyleController = this.lcMAIN;
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCANCEL.Location = new System.Drawing.Point(205, 84);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(68, 22);
            this.btnCANCEL.StyleController = this.lcMAIN;
            this.btnCANCEL.TabIndex = 1;
            this.btnCANCEL.Text = "Cancel";
            // 
            // lcMAIN
            // 
            this.lcMAIN.Controls.Add(this.txPASS);
            this.lcMAIN.Controls.Add(this.txLOGIN);
            this.lcMAIN.Controls.Add(this.lbMSG);
            this.lcMAIN.Controls.Add(this.btnOK);
            this.lcMAIN.Controls.Add(this.btnCANCEL);
            this.lcMAIN.Controls.Add(this.ceSAVEME);
            this.lcMAIN.Controls.Add(this.txSERVER);
            this.lcMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMAIN.Location = new System.Drawing.Point(0, 0);
            this.lcMAIN.Name = "lcMAIN";
            this.lcMAIN.Root = this.Root;
            this.lcMAIN.Size = new System.Drawing.Size(285, 149);
            this.lcMAIN.TabIndex = 0;
            // 
            // txPASS
            // 
            this.txPASS.Location = new System.Drawing.Point(133, 60);
            this.txPASS.Name = "txPASS";
            this.txPASS.Properties.MaxLength = 80;
            this.txPASS.Properties.PasswordChar = '*';
            this.txPASS.Size = new System.Drawing.Size(140, 20);
            this.txPASS.StyleController = this.lcMAIN;
            this.txPASS.TabIndex = 2;
            // 
            // txLOGIN
            // 
            this.txLOGIN.Location = new System.Drawing.Point(133, 36);
            this.txLOGIN.Name = "txLOGIN";
            this.txLOGIN.Properties.MaxLength = 80;
            this.txLOGIN.Size = new System.Drawing.Size(140, 20);
            this.txLOGIN.StyleController = this.lcMAIN;
            this.txLOGIN.TabIndex = 1;
            // 
            // lbMSG
            // 
            this.lbMSG.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbMSG.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lbMSG.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbMSG.Location = new System.Drawing.Point(12, 110);
            this.lbMSG.Name = "lbMSG";
            this.lbMSG.Size = new System.Drawing.Size(261, 27);
            this.lbMSG.StyleController = this.lcMAIN;
            this.lbMSG.TabIndex = 1;
            // 
            // ceSAVEME
            // 
            this.ceSAVEME.Location = new System.Drawing.Point(12, 84);
            this.ceSAVEME.Name = "ceSAVEME";
            this.ceSAVEME.Properties.Caption = "Брати дані з вікна \"Параметри\"";
            this.ceSAVEME.Size = new System.Drawing.Size(117, 19);
            this.ceSAVEME.StyleController = this.lcMAIN;
            this.ceSAVEME.TabIndex = 3;
            // 
            // txSERVER
            // 
            this.txSERVER.Location = new System.Drawing.Point(133, 12);
            this.txSERVER.Name = "txSERVER";
            this.txSERVER.Properties.ReadOnly = true;
            this.txSERVER.Size = new System.Drawing.Size(140, 20);
            this.txSERVER.StyleController = this.lcMAIN;
            this.txSERVER.TabIndex = 0;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liLOGIN,
            this.liPASS,
            this.liSERVER,
            this.liSAVEME,
            this.emptySpaceItem1,
            this.liBUTTONOK,
            this.liBUTTONCANCEL,
            this.liMESSAGE});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(285, 149);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmb;
            this.emptySpaceItem1.ImageOptions.SvgImageSize = new System.Drawing.Size(64, 64);
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(68, 0);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(68, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(68, 72);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "liButtonOK";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(50, 0);
            this.emptySpaceItem1.TextVisible = true;
            // 
            // liSERVER
            // 
            this.liSERVER.Control = this.txSERVER;
            this.liSERVER.CustomizationFormText = "Сервер:";
            this.liSERVER.Location = new System.Drawing.Point(68, 0);
            this.liSERVER.Name = "liSERVER";
            this.liSERVER.Size = new System.Drawing.Size(197, 24);
            this.liSERVER.Text = "Сервер:";
            this.liSERVER.TextSize = new System.Drawing.Size(50, 13);
            // 
            // liPASS
            // 
            this.liPASS.Control = this.txPASS;
            this.liPASS.CustomizationFormText = "Пароль:";
            this.liPASS.Location = new System.Drawing.Point(68, 48);
            this.liPASS.Name = "liPASS";
            this.liPASS.Size = new System.Drawing.Size(197, 24);
            this.liPASS.Text = "Пароль:";
            this.liPASS.TextSize = new System.Drawing.Size(50, 13);
            // 
            // liLOGIN
            // 
            this.liLOGIN.Control = this.txLOGIN;
            this.liLOGIN.CustomizationFormText = "Пользователь:";
            this.liLOGIN.Location = new System.Drawing.Point(68, 24);
            this.liLOGIN.Name = "liLOGIN";
            this.liLOGIN.Size = new System.Drawing.Size(197, 24);
            this.liLOGIN.Text = "Оператор:";
            this.liLOGIN.TextSize = new System.Drawing.Size(50, 13);
            // 
            // liSAVEME
            // 
            this.liSAVEME.Control = this.ceSAVEME;
            this.liSAVEME.CustomizationFormText = "liSAVEME";
            this.liSAVEME.Location = new System.Drawing.Point(0, 72);
            this.liSAVEME.Name = "liSAVEME";
            this.liSAVEME.Size = new System.Drawing.Size(121, 26);
            this.liSAVEME.TextSize = new System.Drawing.Size(0, 0);
            this.liSAVEME.TextVisible = false;
            // 
            // liBUTTONOK
            // 
            this.liBUTTONOK.Control = this.btnOK;
            this.liBUTTONOK.CustomizationFormText = "liBUTTONOK";
            this.liBUTTONOK.Location = new System.Drawing.Point(121, 72);
            this.liBUTTONOK.Name = "liBUTTONOK";
            this.liBUTTONOK.Size = new System.Drawing.Size(72, 26);
            this.liBUTTONOK.TextSize = new System.Drawing.Size(0, 0);
            this.liBUTTONOK.TextVisible = false;
            // 
            // liBUTTONCANCEL
            // 
            this.liBUTTONCANCEL.Control = this.btnCANCEL;
            this.liBUTTONCANCEL.CustomizationFormText = "liBUTTONCANCEL";
            this.liBUTTONCANCEL.Location = new System.Drawing.Point(193, 72);
            this.liBUTTONCANCEL.Name = "liBUTTONCANCEL";
            this.liBUTTONCANCEL.Size = new System.Drawing.Size(72, 26);
            this.liBUTTONCANCEL.TextSize = new System.Drawing.Size(0, 0);
            this.liBUTTONCANCEL.TextVisible = false;
            // 
            // liMESSAGE
            // 
            this.liMESSAGE.Control = this.lbMSG;
            this.liMESSAGE.Location = new System.Drawing.Point(0, 98);
            this.liMESSAGE.MinSize = new System.Drawing.Size(14, 17);
            this.liMESSAGE.Name = "liMESSAGE";
            this.liMESSAGE.Size = new System.Drawing.Size(265, 31);
            this.liMESSAGE.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.liMESSAGE.TextSize = new System.Drawing.Size(0, 0);
            this.liMESSAGE.TextVisible = false;
            // 
            // FormLogIn
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCANCEL;
            this.ClientSize = new System.Drawing.Size(285, 149);
            this.ControlBox = false;
            this.Controls.Add(this.lcMAIN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogIn";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.Shown += (sender, e) => { txLOGIN.Focus(); };
            ((System.ComponentModel.ISupportInitialize)(this.lcMAIN)).EndInit();
            this.lcMAIN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txPASS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txLOGIN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txSERVER.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSERVER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPASS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLOGIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSAVEME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBUTTONOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBUTTONCANCEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMESSAGE)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCANCEL;
        private DevExpress.XtraLayout.LayoutControl lcMAIN;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem liLOGIN;
        private DevExpress.XtraLayout.LayoutControlItem liPASS;
        private DevExpress.XtraLayout.LayoutControlItem liSERVER;
        public DevExpress.XtraEditors.TextEdit txSERVER;
        public DevExpress.XtraEditors.TextEdit txPASS;
        public DevExpress.XtraEditors.TextEdit txLOGIN;
        public DevExpress.XtraEditors.CheckEdit ceSAVEME;
        private DevExpress.XtraLayout.LayoutControlItem liSAVEME;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem liBUTTONCANCEL;
        private DevExpress.XtraLayout.LayoutControlItem liBUTTONOK;
        private DevExpress.XtraEditors.LabelControl lbMSG;
        private DevExpress.XtraLayout.LayoutControlItem liMESSAGE;
    }
}
