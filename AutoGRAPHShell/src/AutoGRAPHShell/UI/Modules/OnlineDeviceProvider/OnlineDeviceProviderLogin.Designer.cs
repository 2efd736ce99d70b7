using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderLogin : XtraForm
    {
        private IContainer components;
        private SimpleButton btOK;
        private SimpleButton btCancel;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem liLogin;
        private LayoutControlItem liPass;
        private LayoutControlItem liServer;
        public TextEdit txSERVER;
        public TextEdit txPASS;
        public TextEdit txLOGIN;
        public CheckEdit ceSAVEME;
        private LayoutControlItem liSAVEME;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem liCancel;
        private LayoutControlItem liOK;
        private LabelControl lbLoginStatus;
        private LayoutControlItem lcMessage;

        [Browsable(false)]
        internal string MessageText
        {
            get { return lbLoginStatus.Text; }
            set { lbLoginStatus.Text = value; }
        }

        public OnlineDeviceProviderLogin()
        {
            InitializeComponent();
        }

        private void OnlineDeviceProviderLogin_Shown(object sender, System.EventArgs e)
        {
            txLOGIN.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        	btOK = new SimpleButton();
        	liLogin = new LayoutControlItem();
        	lcMessage = new LayoutControlItem();
        	btCancel = new SimpleButton();
        	layoutControl1 = new LayoutControl();
        	lbLoginStatus = new LabelControl();
        	ceSAVEME = new CheckEdit();
        	txSERVER = new TextEdit();
        	txPASS = new TextEdit();
        	txLOGIN = new TextEdit();
        	layoutControlGroup1 = new LayoutControlGroup();
        	liServer = new LayoutControlItem();
        	liPass = new LayoutControlItem();
        	liSAVEME = new LayoutControlItem();
        	emptySpaceItem1 = new EmptySpaceItem();
        	liOK = new LayoutControlItem();
        	liCancel = new LayoutControlItem();
        	((ISupportInitialize)(liLogin)).BeginInit();
        	((ISupportInitialize)(lcMessage)).BeginInit();
        	((ISupportInitialize)(layoutControl1)).BeginInit();
        	layoutControl1.SuspendLayout();
        	((ISupportInitialize)(ceSAVEME.Properties)).BeginInit();
        	((ISupportInitialize)(txSERVER.Properties)).BeginInit();
        	((ISupportInitialize)(txPASS.Properties)).BeginInit();
        	((ISupportInitialize)(txLOGIN.Properties)).BeginInit();
        	((ISupportInitialize)(layoutControlGroup1)).BeginInit();
        	((ISupportInitialize)(liServer)).BeginInit();
        	((ISupportInitialize)(liPass)).BeginInit();
        	((ISupportInitialize)(liSAVEME)).BeginInit();
        	((ISupportInitialize)(emptySpaceItem1)).BeginInit();
        	((ISupportInitialize)(liOK)).BeginInit();
        	((ISupportInitialize)(liCancel)).BeginInit();
        	SuspendLayout();
        	// 
        	// btOK
        	// 
        	btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        	btOK.DialogResult = DialogResult.OK;
        	btOK.Location = new Point(133, 84);
        	btOK.Name = "btOK";
        	btOK.Size = new Size(68, 22);
        	btOK.StyleController = layoutControl1;
        	btOK.TabIndex = 0;
        	btOK.Text = "OK";
        	// 
        	// liLogin
        	// 
        	liLogin.Control = txLOGIN;
        	liLogin.CustomizationFormText = "Username";
        	liLogin.Location = new Point(68, 24);
        	liLogin.Name = "liLogin";
        	liLogin.Size = new Size(197, 24);
        	liLogin.Text = "Username";
        	liLogin.TextSize = new Size(50, 13);
        	// 
        	// lcMessage
        	// 
        	lcMessage.Control = lbLoginStatus;
        	lcMessage.Location = new Point(0, 98);
        	lcMessage.MinSize = new Size(14, 17);
        	lcMessage.Name = "message";
        	lcMessage.Size = new Size(265, 31);
        	lcMessage.SizeConstraintsType = SizeConstraintsType.Custom;
        	lcMessage.TextSize = new Size(0, 0);
        	lcMessage.TextVisible = false;
        	// 
        	// btCancel
        	// 
        	btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        	btCancel.DialogResult = DialogResult.Cancel;
        	btCancel.Location = new Point(205, 84);
        	btCancel.Name = "btCancel";
        	btCancel.Size = new Size(68, 22);
        	btCancel.StyleController = layoutControl1;
        	btCancel.TabIndex = 1;
        	btCancel.Text = "Cancel";
        	// 
        	// layoutControl1
        	// 
        	layoutControl1.Controls.Add(lbLoginStatus);
        	layoutControl1.Controls.Add(btCancel);
        	layoutControl1.Controls.Add(btOK);
        	layoutControl1.Controls.Add(ceSAVEME);
        	layoutControl1.Controls.Add(txSERVER);
        	layoutControl1.Controls.Add(txPASS);
        	layoutControl1.Controls.Add(txLOGIN);
        	layoutControl1.Dock = DockStyle.Fill;
        	layoutControl1.Location = new Point(0, 0);
        	layoutControl1.Name = "layoutControl1";
        	layoutControl1.Root = layoutControlGroup1;
        	layoutControl1.Size = new Size(285, 149);
        	layoutControl1.TabIndex = 0;
        	// 
        	// lbLoginStatus
        	// 
        	lbLoginStatus.Appearance.ForeColor = Color.FromArgb(((Int32)(((Byte)(192)))), ((Int32)(((Byte)(0)))), ((Int32)(((Byte)(0)))));
        	lbLoginStatus.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        	lbLoginStatus.AutoSizeMode = LabelAutoSizeMode.Vertical;
        	lbLoginStatus.Location = new Point(12, 110);
        	lbLoginStatus.Name = "lbLoginStatus";
        	lbLoginStatus.Size = new Size(261, 27);
        	lbLoginStatus.StyleController = layoutControl1;
        	lbLoginStatus.TabIndex = 1;
        	// 
        	// ceSAVEME
        	// 
        	ceSAVEME.Location = new Point(12, 84);
        	ceSAVEME.Name = "ceSAVEME";
        	ceSAVEME.Properties.Caption = "Save login/password";
        	ceSAVEME.Size = new Size(117, 19);
        	ceSAVEME.StyleController = layoutControl1;
        	ceSAVEME.TabIndex = 3;
        	// 
        	// txSERVER
        	// 
        	txSERVER.Location = new Point(133, 12);
        	txSERVER.Name = "txSERVER";
        	txSERVER.Properties.ReadOnly = true;
        	txSERVER.Size = new Size(140, 20);
        	txSERVER.StyleController = layoutControl1;
        	txSERVER.TabIndex = 0;
        	// 
        	// txPASS
        	// 
        	txPASS.Location = new Point(133, 60);
        	txPASS.Name = "txPASS";
        	txPASS.Properties.MaxLength = 80;
        	txPASS.Properties.PasswordChar = '*';
        	txPASS.Size = new Size(140, 20);
        	txPASS.StyleController = layoutControl1;
        	txPASS.TabIndex = 2;
        	// 
        	// txLOGIN
        	// 
        	txLOGIN.Location = new Point(133, 36);
        	txLOGIN.Name = "txLOGIN";
        	txLOGIN.Properties.MaxLength = 80;
        	txLOGIN.Size = new Size(140, 20);
        	txLOGIN.StyleController = layoutControl1;
        	txLOGIN.TabIndex = 1;
        	// 
        	// layoutControlGroup1
        	// 
        	layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
        	layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        	layoutControlGroup1.GroupBordersVisible = false;
        	layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
        	{
        		liLogin,
        		liPass,
        		liServer,
        		liSAVEME,
        		emptySpaceItem1,
        		liOK,
        		liCancel,
        		lcMessage
        	});
        	layoutControlGroup1.Location = new Point(0, 0);
        	layoutControlGroup1.Name = "layoutControlGroup1";
        	layoutControlGroup1.Size = new Size(285, 149);
        	layoutControlGroup1.TextVisible = false;
        	// 
        	// liServer
        	// 
        	liServer.Control = txSERVER;
        	liServer.CustomizationFormText = "Server";
        	liServer.Location = new Point(68, 0);
        	liServer.Name = "liServer";
        	liServer.Size = new Size(197, 24);
        	liServer.Text = "Server";
        	liServer.TextSize = new Size(50, 13);
        	// 
        	// liPass
        	// 
        	liPass.Control = txPASS;
        	liPass.CustomizationFormText = "Password";
        	liPass.Location = new Point(68, 48);
        	liPass.Name = "liPass";
        	liPass.Size = new Size(197, 24);
        	liPass.Text = "Password";
        	liPass.TextSize = new Size(50, 13);
        	// 
        	// liSAVEME
        	// 
        	liSAVEME.Control = ceSAVEME;
        	liSAVEME.CustomizationFormText = "liSAVEME";
        	liSAVEME.Location = new Point(0, 72);
        	liSAVEME.Name = "liSAVEME";
        	liSAVEME.Size = new Size(121, 26);
        	liSAVEME.TextSize = new Size(0, 0);
        	liSAVEME.TextVisible = false;
        	// 
        	// emptySpaceItem1
        	// 
        	emptySpaceItem1.AllowHotTrack = false;
        	emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
        	emptySpaceItem1.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource057;
        	emptySpaceItem1.ImageOptions.SvgImageSize = new Size(64, 64);
        	emptySpaceItem1.Location = new Point(0, 0);
        	emptySpaceItem1.MaxSize = new Size(68, 0);
        	emptySpaceItem1.MinSize = new Size(68, 10);
        	emptySpaceItem1.Name = "emptySpaceItem1";
        	emptySpaceItem1.Size = new Size(68, 72);
        	emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
        	emptySpaceItem1.Text = "emptySpaceItem1";
        	emptySpaceItem1.TextSize = new Size(50, 0);
        	emptySpaceItem1.TextVisible = true;
        	// 
        	// liOK
        	// 
        	liOK.Control = btOK;
        	liOK.CustomizationFormText = "liOK";
        	liOK.Location = new Point(121, 72);
        	liOK.Name = "liOK";
        	liOK.Size = new Size(72, 26);
        	liOK.TextSize = new Size(0, 0);
        	liOK.TextVisible = false;
        	// 
        	// liCancel
        	// 
        	liCancel.Control = btCancel;
        	liCancel.CustomizationFormText = "liCancel";
        	liCancel.Location = new Point(193, 72);
        	liCancel.Name = "liCancel";
        	liCancel.Size = new Size(72, 26);
        	liCancel.TextSize = new Size(0, 0);
        	liCancel.TextVisible = false;
        	// 
        	// OnlineDeviceProviderLogin
        	// 
        	AcceptButton = btOK;
        	AutoScaleDimensions = new SizeF(6F, 13F);
        	AutoScaleMode = AutoScaleMode.Font;
        	CancelButton = btCancel;
        	ClientSize = new Size(285, 149);
        	ControlBox = false;
        	Controls.Add(layoutControl1);
        	FormBorderStyle = FormBorderStyle.FixedDialog;
        	KeyPreview = true;
        	MaximizeBox = false;
        	MinimizeBox = false;
        	Name = "OnlineDeviceProviderLogin";
        	ShowIcon = false;
        	ShowInTaskbar = false;
        	StartPosition = FormStartPosition.CenterParent;
        	Text = "Online Provider Login";
        	Shown += OnlineDeviceProviderLogin_Shown;
        	((ISupportInitialize)(liLogin)).EndInit();
        	((ISupportInitialize)(lcMessage)).EndInit();
        	((ISupportInitialize)(layoutControl1)).EndInit();
        	layoutControl1.ResumeLayout(false);
        	((ISupportInitialize)(ceSAVEME.Properties)).EndInit();
        	((ISupportInitialize)(txSERVER.Properties)).EndInit();
        	((ISupportInitialize)(txPASS.Properties)).EndInit();
        	((ISupportInitialize)(txLOGIN.Properties)).EndInit();
        	((ISupportInitialize)(layoutControlGroup1)).EndInit();
        	((ISupportInitialize)(liServer)).EndInit();
        	((ISupportInitialize)(liPass)).EndInit();
        	((ISupportInitialize)(liSAVEME)).EndInit();
        	((ISupportInitialize)(emptySpaceItem1)).EndInit();
        	((ISupportInitialize)(liOK)).EndInit();
        	((ISupportInitialize)(liCancel)).EndInit();
        	ResumeLayout(false);
        }
    }
}
