namespace AutoGRAPHShell.UI
{
	partial class TrustCertificateForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
		private DevExpress.XtraEditors.LabelControl labelControlStatus;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatus;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
		private DevExpress.XtraEditors.SimpleButton buttonReject;
		private DevExpress.XtraEditors.SimpleButton buttonTempTrust;
		private DevExpress.XtraEditors.SimpleButton buttonTrust;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTrust;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTempTrust;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReject;

		private void InitializeComponent()
		{
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
			this.layoutControlItemStatus = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			this.buttonTrust = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlItemTrust = new DevExpress.XtraLayout.LayoutControlItem();
			this.buttonTempTrust = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlItemTempTrust = new DevExpress.XtraLayout.LayoutControlItem();
			this.buttonReject = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlItemReject = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTrust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTempTrust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReject)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.Controls.Add(this.buttonReject);
			this.layoutControl.Controls.Add(this.buttonTempTrust);
			this.layoutControl.Controls.Add(this.buttonTrust);
			this.layoutControl.Controls.Add(this.labelControlStatus);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = StringDecoder.DecodeString("", 58082);
			this.layoutControl.Root = this.layoutControlGroup;
			this.layoutControl.Size = new System.Drawing.Size(365, 272);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = StringDecoder.DecodeString("", 61714);
			// 
			// layoutControlGroup
			// 
			this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.layoutControlItemStatus,
				this.emptySpaceItem,
				this.layoutControlItemTrust,
				this.layoutControlItemTempTrust,
				this.layoutControlItemReject});
			this.layoutControlGroup.Name = StringDecoder.DecodeString("", 61193);
			this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.layoutControlGroup.Size = new System.Drawing.Size(365, 272);
			this.layoutControlGroup.TextVisible = false;
			// 
			// labelControlStatus
			// 
			this.labelControlStatus.Location = new System.Drawing.Point(71, 5);
			this.labelControlStatus.Name = StringDecoder.DecodeString("", 63125);
			this.labelControlStatus.Size = new System.Drawing.Size(59, 13);
			this.labelControlStatus.StyleController = this.layoutControl;
			this.labelControlStatus.TabIndex = 4;
			this.labelControlStatus.Text = StringDecoder.DecodeString("", 59460);
			// 
			// layoutControlItemStatus
			// 
			this.layoutControlItemStatus.Control = this.labelControlStatus;
			this.layoutControlItemStatus.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemStatus.Name = StringDecoder.DecodeString("", 62280);
			this.layoutControlItemStatus.Size = new System.Drawing.Size(359, 17);
			this.layoutControlItemStatus.Text = StringDecoder.DecodeString("", 59790);
			this.layoutControlItemStatus.TextSize = new System.Drawing.Size(63, 13);
			// 
			// emptySpaceItem
			// 
			this.emptySpaceItem.AllowHotTrack = false;
			this.emptySpaceItem.Location = new System.Drawing.Point(0, 17);
			this.emptySpaceItem.Name = StringDecoder.DecodeString("", 62452);
			this.emptySpaceItem.Size = new System.Drawing.Size(794, 401);
			this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// buttonTrust
			// 
			this.buttonTrust.Location = new System.Drawing.Point(5, 245);
			this.buttonTrust.Name = StringDecoder.DecodeString("", 61219);
			this.buttonTrust.Size = new System.Drawing.Size(164, 22);
			this.buttonTrust.StyleController = this.layoutControl;
			this.buttonTrust.TabIndex = 6;
			this.buttonTrust.Text = StringDecoder.DecodeString("", 61775);
			this.buttonTrust.Click += new System.EventHandler(this.buttonTrust_Click);
			// 
			// layoutControlItemTrust
			// 
			this.layoutControlItemTrust.Control = this.buttonTrust;
			this.layoutControlItemTrust.Location = new System.Drawing.Point(0, 240);
			this.layoutControlItemTrust.Name = StringDecoder.DecodeString("", 60550);
			this.layoutControlItemTrust.Size = new System.Drawing.Size(168, 26);
			this.layoutControlItemTrust.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemTrust.TextVisible = false;
			// 
			// buttonTempTrust
			// 
			this.buttonTempTrust.Location = new System.Drawing.Point(173, 245);
			this.buttonTempTrust.Name = StringDecoder.DecodeString("", 60662);
			this.buttonTempTrust.Size = new System.Drawing.Size(143, 22);
			this.buttonTempTrust.StyleController = this.layoutControl;
			this.buttonTempTrust.TabIndex = 7;
			this.buttonTempTrust.Text = StringDecoder.DecodeString("", 59321);
			this.buttonTempTrust.Click += new System.EventHandler(this.buttonTempTrust_Click);
			// 
			// layoutControlItemTempTrust
			// 
			this.layoutControlItemTempTrust.Control = this.buttonTempTrust;
			this.layoutControlItemTempTrust.Location = new System.Drawing.Point(168, 240);
			this.layoutControlItemTempTrust.Name = StringDecoder.DecodeString("", 57964);
			this.layoutControlItemTempTrust.Size = new System.Drawing.Size(147, 26);
			this.layoutControlItemTempTrust.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemTempTrust.TextVisible = false;
			// 
			// buttonReject
			// 
			this.buttonReject.Location = new System.Drawing.Point(320, 245);
			this.buttonReject.Name = StringDecoder.DecodeString("", 59975);
			this.buttonReject.Size = new System.Drawing.Size(40, 22);
			this.buttonReject.StyleController = this.layoutControl;
			this.buttonReject.TabIndex = 8;
			this.buttonReject.Text = StringDecoder.DecodeString("", 59359);
			this.buttonReject.Click += new System.EventHandler(this.buttonReject_Click);
			// 
			// layoutControlItemReject
			// 
			this.layoutControlItemReject.Control = this.buttonReject;
			this.layoutControlItemReject.Location = new System.Drawing.Point(315, 240);
			this.layoutControlItemReject.Name = StringDecoder.DecodeString("", 61260);
			this.layoutControlItemReject.Size = new System.Drawing.Size(44, 26);
			this.layoutControlItemReject.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemReject.TextVisible = false;
			// 
			// TrustCertificateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(365, 272);
			this.Controls.Add(this.layoutControl);
			this.Name = StringDecoder.DecodeString("", 61122);
			this.Text = StringDecoder.DecodeString("", 61122);
			this.Load += new System.EventHandler(this.form_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTrust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTempTrust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReject)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
