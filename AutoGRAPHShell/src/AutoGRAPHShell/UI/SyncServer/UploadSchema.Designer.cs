using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.SyncServer
{
	partial class UploadSchema
	{
		private System.ComponentModel.IContainer components;

		private SimpleButton m_btnCancel;

		private TreeList m_trlUserSchemes;

		private SimpleButton m_btnUploadScheme;

		private TreeListColumn colCaption;

		private ImageCollection imageCollection;

		private LabelControl lblSeparator;

		private SpinEdit spinPort;

		private TextEdit txbPassword;

		private DropDownButton m_btnConnect;

		private PopupMenu popupMenu;

		private BarManager barManager;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private TreeListColumn colDevices;

		private TreeListColumn colLogin;

		private ToolTipController toolTipController;

		private LayoutControl layoutControl;

		private LayoutControlGroup layoutControlGroupRoot;

		private LayoutControlItem lciHost;

		private LayoutControlItem lciPort;

		private LayoutControlItem lciLogin;

		private LayoutControlItem lciPassword;

		private LayoutControlItem lciConnect;

		private LayoutControlItem lciUsers;

		private MRUEdit mruHost;

		private MRUEdit mruLogin;

		private EmptySpaceItem emptySpaceItem;

		private SplashScreenManager splashScreenManager;

		private LayoutControlItem lciUpload;

		private LayoutControlItem lciCancel;

		private LayoutControlItem lciLayout;

		private LookUpEdit lookUpEdit1;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadSchema));
			this.colDevices = new TreeListColumn();
			this.splashScreenManager = new SplashScreenManager(this, typeof(WaitForm1), true, true);
			this.m_btnCancel = new SimpleButton();
			this.layoutControl = new LayoutControl();
			this.m_btnUploadScheme = new SimpleButton();
			this.m_btnConnect = new DropDownButton();
			this.popupMenu = new PopupMenu(this.components);
			this.barManager = new BarManager(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.m_trlUserSchemes = new TreeList();
			this.colCaption = new TreeListColumn();
			this.colLogin = new TreeListColumn();
			this.imageCollection = new ImageCollection(this.components);
			this.spinPort = new SpinEdit();
			this.txbPassword = new TextEdit();
			this.mruHost = new MRUEdit();
			this.mruLogin = new MRUEdit();
			this.lookUpEdit1 = new LookUpEdit();
			this.layoutControlGroupRoot = new LayoutControlGroup();
			this.lciHost = new LayoutControlItem();
			this.lciPort = new LayoutControlItem();
			this.lciLogin = new LayoutControlItem();
			this.lciPassword = new LayoutControlItem();
			this.lciUsers = new LayoutControlItem();
			this.emptySpaceItem = new EmptySpaceItem();
			this.lciConnect = new LayoutControlItem();
			this.lciUpload = new LayoutControlItem();
			this.lciCancel = new LayoutControlItem();
			this.lciLayout = new LayoutControlItem();
			this.lblSeparator = new LabelControl();
			this.toolTipController = new ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)this.layoutControl).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.popupMenu).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.m_trlUserSchemes).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.imageCollection).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.spinPort.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.txbPassword.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mruHost.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.mruLogin.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lookUpEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroupRoot).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciHost).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciPort).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciLogin).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciPassword).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciConnect).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciUpload).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciCancel).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lciLayout).BeginInit();
			base.SuspendLayout();
			this.colDevices.AppearanceCell.Options.UseTextOptions = true;
			this.colDevices.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
			this.colDevices.AppearanceHeader.Options.UseTextOptions = true;
			this.colDevices.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.colDevices.AppearanceHeader.TextOptions.Trimming = Trimming.None;
			this.colDevices.Caption = StringDecoder.DecodeString("", 61545);
			this.colDevices.FieldName = StringDecoder.DecodeString("", 62361);
			this.colDevices.Name = StringDecoder.DecodeString("", 61973);
			this.colDevices.OptionsColumn.FixedWidth = true;
			this.colDevices.OptionsFilter.AllowAutoFilter = false;
			this.colDevices.OptionsFilter.AllowFilter = false;
			this.colDevices.Visible = true;
			this.colDevices.VisibleIndex = 2;
			this.colDevices.Width = 60;
			this.splashScreenManager.ClosingDelay = 500;
			this.m_btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(419, 293);
			this.m_btnCancel.Name = StringDecoder.DecodeString("", 61765);
			this.m_btnCancel.Size = new System.Drawing.Size(98, 22);
			this.m_btnCancel.StyleController = this.layoutControl;
			this.m_btnCancel.TabIndex = 7;
			this.m_btnCancel.Text = "Отмена";
			this.m_btnCancel.Click += new System.EventHandler(this.UploadSchemeWidgets_OnCancel);
			this.layoutControl.Controls.Add(this.m_btnCancel);
			this.layoutControl.Controls.Add(this.m_btnUploadScheme);
			this.layoutControl.Controls.Add(this.m_btnConnect);
			this.layoutControl.Controls.Add(this.m_trlUserSchemes);
			this.layoutControl.Controls.Add(this.spinPort);
			this.layoutControl.Controls.Add(this.txbPassword);
			this.layoutControl.Controls.Add(this.mruHost);
			this.layoutControl.Controls.Add(this.mruLogin);
			this.layoutControl.Controls.Add(this.lookUpEdit1);
			this.layoutControl.Dock = DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "dataLayoutControl1";
			this.layoutControl.Root = this.layoutControlGroupRoot;
			this.layoutControl.Size = new System.Drawing.Size(519, 317);
			this.layoutControl.TabIndex = 44;
			this.layoutControl.Text = "dataLayoutControl1";
			this.m_btnUploadScheme.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.m_btnUploadScheme.Location = new System.Drawing.Point(313, 293);
			this.m_btnUploadScheme.Name = StringDecoder.DecodeString("", 57478);
			this.m_btnUploadScheme.Size = new System.Drawing.Size(102, 22);
			this.m_btnUploadScheme.StyleController = this.layoutControl;
			this.m_btnUploadScheme.TabIndex = 6;
			this.m_btnUploadScheme.Text = StringDecoder.DecodeString("", 62858);
			this.m_btnUploadScheme.Click += new System.EventHandler(this.UploadSchema_OnUpload);
			this.m_btnConnect.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.m_btnConnect.DropDownArrowStyle = DropDownArrowStyle.Show;
			this.m_btnConnect.DropDownControl = this.popupMenu;
			this.m_btnConnect.Location = new System.Drawing.Point(421, 26);
			this.m_btnConnect.Name = StringDecoder.DecodeString("", 58087);
			this.m_btnConnect.Size = new System.Drawing.Size(96, 22);
			this.m_btnConnect.StyleController = this.layoutControl;
			this.m_btnConnect.TabIndex = 4;
			this.m_btnConnect.Text = StringDecoder.DecodeString("", 58393);
			this.m_btnConnect.Click += new System.EventHandler(this.DataLoader_OnCancelAsync);
			this.popupMenu.Manager = this.barManager;
			this.popupMenu.Name = StringDecoder.DecodeString("", 59472);
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.MaxItemId = 0;
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(519, 0);
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 317);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(519, 0);
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 317);
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(519, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 317);
			this.m_trlUserSchemes.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.m_trlUserSchemes.Columns.AddRange(new TreeListColumn[]
			{
				this.colCaption,
				this.colLogin,
				this.colDevices
			});
			this.m_trlUserSchemes.Cursor = Cursors.Default;
			this.m_trlUserSchemes.DataSource = null;
			styleFormatCondition1.Appearance.ForeColor = Color.Silver;
			styleFormatCondition1.Appearance.Options.UseForeColor = true;
			styleFormatCondition1.Column = this.colDevices;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = 0;
			this.m_trlUserSchemes.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[]
			{
				styleFormatCondition1
			});
			this.m_trlUserSchemes.ImageIndexFieldName = StringDecoder.DecodeString("", 61560);
			this.m_trlUserSchemes.KeyFieldName = "Caption";
			this.m_trlUserSchemes.Location = new System.Drawing.Point(0, 50);
			this.m_trlUserSchemes.Name = StringDecoder.DecodeString("", 57726);
			this.m_trlUserSchemes.OptionsBehavior.Editable = false;
			this.m_trlUserSchemes.OptionsView.ShowAutoFilterRow = true;
			this.m_trlUserSchemes.OptionsView.ShowCheckBoxes = true;
			this.m_trlUserSchemes.OptionsView.ShowIndicator = false;
			this.m_trlUserSchemes.OptionsView.ShowVertLines = false;
			this.m_trlUserSchemes.ParentFieldName = "";
			this.m_trlUserSchemes.SelectImageList = this.imageCollection;
			this.m_trlUserSchemes.Size = new System.Drawing.Size(519, 241);
			this.m_trlUserSchemes.TabIndex = 5;
			this.m_trlUserSchemes.AfterCheckNode += new NodeEventHandler(this.DataLoader_OnNodeChecked);
			this.colCaption.Caption = "Файл";
			this.colCaption.FieldName = "Caption";
			this.colCaption.MinWidth = 52;
			this.colCaption.Name = "treeListColumn1";
			this.colCaption.OptionsColumn.AllowEdit = false;
			this.colCaption.OptionsColumn.ReadOnly = true;
			this.colCaption.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.colCaption.Visible = true;
			this.colCaption.VisibleIndex = 0;
			this.colCaption.Width = 91;
			this.colLogin.Caption = "Логин";
			this.colLogin.FieldName = "Login";
			this.colLogin.Name = "Login";
			this.colLogin.Visible = true;
			this.colLogin.VisibleIndex = 1;
			this.imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("fav.ImageStream");
			this.imageCollection.InsertImage(AutoGRAPHShell.UI.Properties.Resources.BitmapResource132, "wux.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 0);
			this.imageCollection.Images.SetKeyName(0, "wux.png");
			this.imageCollection.InsertImage(AutoGRAPHShell.UI.Properties.Resources.BitmapResource134, "wuz.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 1);
			this.imageCollection.Images.SetKeyName(1, "wuz.png");
			this.imageCollection.InsertImage(AutoGRAPHShell.UI.Properties.Resources.BitmapResource133, "wuy.png", typeof(AutoGRAPHShell.UI.Properties.Resources), 2);
			this.imageCollection.Images.SetKeyName(2, "wuy.png");
			this.spinPort.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.spinPort.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
			this.spinPort.Location = new System.Drawing.Point(279, 2);
			this.spinPort.Name = StringDecoder.DecodeString("", 57773);
			this.spinPort.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.spinPort.Properties.IsFloatValue = false;
			this.spinPort.Properties.Mask.EditMask = StringDecoder.DecodeString("", 62048);
			this.spinPort.Properties.MaxValue = new decimal(new int[] { 65000, 0, 0, 0 });
			this.spinPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			this.spinPort.Size = new System.Drawing.Size(78, 20);
			this.spinPort.StyleController = this.layoutControl;
			this.spinPort.TabIndex = 1;
			this.spinPort.KeyUp += new KeyEventHandler(this.mruHost_KeyUp);
			this.txbPassword.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txbPassword.EditValue = StringDecoder.DecodeString("", 57658);
			this.txbPassword.Location = new System.Drawing.Point(279, 26);
			this.txbPassword.Name = StringDecoder.DecodeString("", 60832);
			this.txbPassword.Properties.PasswordChar = '*';
			this.txbPassword.Size = new System.Drawing.Size(138, 20);
			this.txbPassword.StyleController = this.layoutControl;
			this.txbPassword.TabIndex = 3;
			this.txbPassword.KeyUp += new KeyEventHandler(this.mruHost_KeyUp);
			this.mruHost.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.mruHost.EditValue = StringDecoder.DecodeString("", 61560);
			this.mruHost.Location = new System.Drawing.Point(70, 2);
			this.mruHost.Name = StringDecoder.DecodeString("", 61139);
			this.mruHost.Properties.AllowRemoveMRUItems = false;
			this.mruHost.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.mruHost.Properties.ValidateOnEnterKey = false;
			this.mruHost.Properties.AddingMRUItem += new AddingMRUItemEventHandler(this.mruHost_AddingMRUItem);
			this.mruHost.Properties.SelectedIndexChanged += new System.EventHandler(this.mruHost_SelectedIndexChanged);
			this.mruHost.Size = new System.Drawing.Size(137, 20);
			this.mruHost.StyleController = this.layoutControl;
			this.mruHost.TabIndex = 0;
			this.mruHost.KeyUp += new KeyEventHandler(this.mruHost_KeyUp);
			this.mruLogin.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.mruLogin.EditValue = StringDecoder.DecodeString("", 57658);
			this.mruLogin.Location = new System.Drawing.Point(70, 26);
			this.mruLogin.Name = StringDecoder.DecodeString("", 61096);
			this.mruLogin.Properties.AllowRemoveMRUItems = false;
			this.mruLogin.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.mruLogin.Properties.ValidateOnEnterKey = false;
			this.mruLogin.Properties.SelectedIndexChanged += new System.EventHandler(this.mruLogin_SelectedIndexChanged);
			this.mruLogin.Size = new System.Drawing.Size(137, 20);
			this.mruLogin.StyleController = this.layoutControl;
			this.mruLogin.TabIndex = 2;
			this.mruLogin.KeyUp += new KeyEventHandler(this.mruHost_KeyUp);
			this.lookUpEdit1.Location = new System.Drawing.Point(50, 293);
			this.lookUpEdit1.Name = StringDecoder.DecodeString("", 57748);
			this.lookUpEdit1.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.lookUpEdit1.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("name", "name")
			});
			this.lookUpEdit1.Properties.DisplayMember = "name";
			this.lookUpEdit1.Properties.NullText = "";
			this.lookUpEdit1.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
			this.lookUpEdit1.Properties.PopupSizeable = false;
			this.lookUpEdit1.Properties.ShowFooter = false;
			this.lookUpEdit1.Properties.ShowHeader = false;
			this.lookUpEdit1.Size = new System.Drawing.Size(259, 20);
			this.lookUpEdit1.StyleController = this.layoutControl;
			this.lookUpEdit1.TabIndex = 31;
			this.lookUpEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEdit1_QueryPopUp);
			this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroupRoot.GroupBordersVisible = false;
			this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[]
			{
				this.lciHost,
				this.lciPort,
				this.lciLogin,
				this.lciPassword,
				this.lciUsers,
				this.emptySpaceItem,
				this.lciConnect,
				this.lciUpload,
				this.lciCancel,
				this.lciLayout
			});
			this.layoutControlGroupRoot.Name = "Root";
			this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroupRoot.Size = new System.Drawing.Size(519, 317);
			this.layoutControlGroupRoot.TextVisible = false;
			this.lciHost.Control = this.mruHost;
			this.lciHost.Location = new System.Drawing.Point(0, 0);
			this.lciHost.Name = "layoutControlItem2";
			this.lciHost.Size = new System.Drawing.Size(209, 24);
			this.lciHost.Text = "Сервер:";
			this.lciHost.TextSize = new System.Drawing.Size(65, 13);
			this.lciPort.Control = this.spinPort;
			this.lciPort.Location = new System.Drawing.Point(209, 0);
			this.lciPort.Name = "layoutControlItem3";
			this.lciPort.Size = new System.Drawing.Size(150, 24);
			this.lciPort.Text = "Порт:";
			this.lciPort.TextSize = new System.Drawing.Size(65, 13);
			this.lciLogin.Control = this.mruLogin;
			this.lciLogin.Location = new System.Drawing.Point(0, 24);
			this.lciLogin.Name = "layoutControlItem1";
			this.lciLogin.Size = new System.Drawing.Size(209, 26);
			this.lciLogin.Text = "Логин:";
			this.lciLogin.TextSize = new System.Drawing.Size(65, 13);
			this.lciPassword.Control = this.txbPassword;
			this.lciPassword.Location = new System.Drawing.Point(209, 24);
			this.lciPassword.MaxSize = new System.Drawing.Size(0, 24);
			this.lciPassword.MinSize = new System.Drawing.Size(54, 24);
			this.lciPassword.Name = "layoutControlItem4";
			this.lciPassword.Size = new System.Drawing.Size(210, 26);
			this.lciPassword.SizeConstraintsType = SizeConstraintsType.Custom;
			this.lciPassword.Text = "Пароль:";
			this.lciPassword.TextSize = new System.Drawing.Size(65, 13);
			this.lciUsers.Control = this.m_trlUserSchemes;
			this.lciUsers.Location = new System.Drawing.Point(0, 50);
			this.lciUsers.Name = "layoutControlItem6";
			this.lciUsers.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lciUsers.Size = new System.Drawing.Size(519, 241);
			this.lciUsers.TextSize = new System.Drawing.Size(0, 0);
			this.lciUsers.TextVisible = false;
			this.emptySpaceItem.AllowHotTrack = false;
			this.emptySpaceItem.Location = new System.Drawing.Point(359, 0);
			this.emptySpaceItem.Name = "emptySpaceItem2";
			this.emptySpaceItem.Size = new System.Drawing.Size(160, 24);
			this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
			this.lciConnect.Control = this.m_btnConnect;
			this.lciConnect.Location = new System.Drawing.Point(419, 24);
			this.lciConnect.MaxSize = new System.Drawing.Size(100, 26);
			this.lciConnect.MinSize = new System.Drawing.Size(100, 26);
			this.lciConnect.Name = "layoutControlItem5";
			this.lciConnect.Size = new System.Drawing.Size(100, 26);
			this.lciConnect.SizeConstraintsType = SizeConstraintsType.Custom;
			this.lciConnect.TextSize = new System.Drawing.Size(0, 0);
			this.lciConnect.TextVisible = false;
			this.lciUpload.Control = this.m_btnUploadScheme;
			this.lciUpload.Location = new System.Drawing.Point(311, 291);
			this.lciUpload.MaxSize = new System.Drawing.Size(106, 26);
			this.lciUpload.MinSize = new System.Drawing.Size(106, 26);
			this.lciUpload.Name = "simpleButton4";
			this.lciUpload.Size = new System.Drawing.Size(106, 26);
			this.lciUpload.SizeConstraintsType = SizeConstraintsType.Custom;
			this.lciUpload.TextSize = new System.Drawing.Size(0, 0);
			this.lciUpload.TextVisible = false;
			this.lciCancel.Control = this.m_btnCancel;
			this.lciCancel.Location = new System.Drawing.Point(417, 291);
			this.lciCancel.MaxSize = new System.Drawing.Size(102, 26);
			this.lciCancel.MinSize = new System.Drawing.Size(102, 26);
			this.lciCancel.Name = "layoutControlItem8";
			this.lciCancel.Size = new System.Drawing.Size(102, 26);
			this.lciCancel.SizeConstraintsType = SizeConstraintsType.Custom;
			this.lciCancel.TextSize = new System.Drawing.Size(0, 0);
			this.lciCancel.TextVisible = false;
			this.lciLayout.Control = this.lookUpEdit1;
			this.lciLayout.Location = new System.Drawing.Point(0, 291);
			this.lciLayout.Name = "layoutControlItem9";
			this.lciLayout.Size = new System.Drawing.Size(311, 26);
			this.lciLayout.Text = "Разметка:";
			this.lciLayout.TextAlignMode = TextAlignModeItem.AutoSize;
			this.lciLayout.TextSize = new System.Drawing.Size(43, 13);
			this.lciLayout.TextToControlDistance = 5;
			this.lblSeparator.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblSeparator.Location = new System.Drawing.Point(292, 8);
			this.lblSeparator.Name = "label2";
			this.lblSeparator.Size = new System.Drawing.Size(4, 13);
			this.lblSeparator.TabIndex = 18;
			this.lblSeparator.Text = "-";
			this.toolTipController.AllowHtmlText = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			base.ClientSize = new System.Drawing.Size(519, 317);
			base.Controls.Add(this.layoutControl);
			base.Controls.Add(this.lblSeparator);
			base.Controls.Add(this.barDockControlLeft);
			base.Controls.Add(this.barDockControlRight);
			base.Controls.Add(this.barDockControlBottom);
			base.Controls.Add(this.barDockControlTop);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "UploadSchema";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Передача схемы";
			base.FormClosing += new FormClosingEventHandler(this.UploadSchema_FormClosing);
			base.Load += new System.EventHandler(this.UploadSchema_Load);
			((System.ComponentModel.ISupportInitialize)this.layoutControl).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.popupMenu).EndInit();
			((System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)this.m_trlUserSchemes).EndInit();
			((System.ComponentModel.ISupportInitialize)this.imageCollection).EndInit();
			((System.ComponentModel.ISupportInitialize)this.spinPort.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.txbPassword.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mruHost.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mruLogin.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lookUpEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroupRoot).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciHost).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciPort).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciLogin).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciPassword).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciConnect).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciUpload).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciCancel).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lciLayout).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
