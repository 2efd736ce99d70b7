namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : global::DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(SyncWithServer));
            this.syncButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.layoutControl = new global::DevExpress.XtraLayout.LayoutControl();
            this.rememberPasswordCheck = new global::DevExpress.XtraEditors.CheckEdit();
            this.folderLookup = new global::DevExpress.XtraEditors.TreeListLookUpEdit();
            this.moduleTree = new global::DevExpress.XtraTreeList.TreeList();
            this.WebModeCheck = new global::DevExpress.XtraEditors.CheckEdit();
            this.menuButton = new global::DevExpress.XtraEditors.DropDownButton();
            this.portSpin = new global::DevExpress.XtraEditors.SpinEdit();
            this.loginEdit = new global::DevExpress.XtraEditors.TextEdit();
            this.changedFiles = new FileList();
            this.hostEdit = new global::DevExpress.XtraEditors.MRUEdit();
            this.LoginEdit = new global::DevExpress.XtraEditors.MRUEdit();
            this.missingFiles = new FileList();
            this.pageModuleFiles = new FileList();
            this.localFiles = new FileList();
            this.imageCollection = new global::DevExpress.Utils.ImageCollection(this.components);
            this.rootGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedGroup = new global::DevExpress.XtraLayout.TabbedControlGroup();
            this.mapsGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.pageMapsItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.schemasGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.pageSchemasItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.pageModulesItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.reportsGroup = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.reportsItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.hostItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.portItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.webItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.loginItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.schemeItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.addressItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.passwordItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new global::DevExpress.XtraLayout.EmptySpaceItem();
            this.checkItem = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.progressBar = new global::DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new global::DevExpress.XtraEditors.LabelControl();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheck.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.folderLookup.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.moduleTree)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.WebModeCheck.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.portSpin.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.hostEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.LoginEdit.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.mapsGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageMapsItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.schemasGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageSchemasItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageModulesItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.reportsGroup)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.reportsItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.hostItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.portItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.webItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loginItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.schemeItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addressItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.passwordItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkItem)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            base.SuspendLayout();
            // 
            // syncButton
            // 
            this.syncButton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            this.syncButton.Enabled = false;
            this.syncButton.Location = new global::System.Drawing.Point(720, 371);
            this.syncButton.Name = global::StringDecoder.DecodeString("", 59533);
            this.syncButton.Size = new global::System.Drawing.Size(75, 23);
            this.syncButton.TabIndex = 1;
            this.syncButton.Text = global::StringDecoder.DecodeString("", 62558);
            this.syncButton.Click += new global::System.EventHandler(this.RunSyncAsync);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(803, 371);
            this.cancelButton.Name = global::StringDecoder.DecodeString("", 58554);
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = global::StringDecoder.DecodeString("", 58929);
            this.cancelButton.Click += new global::System.EventHandler(this.CloseAfterSync);
            // 
            // layoutControl
            // 
            this.layoutControl.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.layoutControl.Controls.Add(this.rememberPasswordCheck);
            this.layoutControl.Controls.Add(this.folderLookup);
            this.layoutControl.Controls.Add(this.WebModeCheck);
            this.layoutControl.Controls.Add(this.menuButton);
            this.layoutControl.Controls.Add(this.portSpin);
            this.layoutControl.Controls.Add(this.loginEdit);
            this.layoutControl.Controls.Add(this.changedFiles);
            this.layoutControl.Controls.Add(this.hostEdit);
            this.layoutControl.Controls.Add(this.LoginEdit);
            this.layoutControl.Controls.Add(this.missingFiles);
            this.layoutControl.Controls.Add(this.pageModuleFiles);
            this.layoutControl.Controls.Add(this.localFiles);
            this.layoutControl.Images = this.imageCollection;
            this.layoutControl.Location = new global::System.Drawing.Point(1, 1);
            this.layoutControl.Name = global::StringDecoder.DecodeString("", 59227);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new global::System.Drawing.Size(885, 366);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = global::StringDecoder.DecodeString("", 59227);
            // 
            // rememberPasswordCheck
            // 
            this.rememberPasswordCheck.Location = new global::System.Drawing.Point(652, 26);
            this.rememberPasswordCheck.Name = global::StringDecoder.DecodeString("", 62224);
            this.rememberPasswordCheck.Properties.Caption = global::StringDecoder.DecodeString("", 61987);
            this.rememberPasswordCheck.Size = new global::System.Drawing.Size(90, 19);
            this.rememberPasswordCheck.StyleController = this.layoutControl;
            this.rememberPasswordCheck.TabIndex = 5;
            this.rememberPasswordCheck.CheckedChanged += new global::System.EventHandler(this.OnRemoveRecentClicked);
            // 
            // folderLookup
            // 
            this.folderLookup.EditValue = "";
            this.folderLookup.Enabled = false;
            this.folderLookup.Location = new global::System.Drawing.Point(70, 52);
            this.folderLookup.Name = global::StringDecoder.DecodeString("", 58777);
            this.folderLookup.Properties.AutoComplete = false;
            this.folderLookup.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.folderLookup.Properties.DisplayMember = global::StringDecoder.DecodeString("", 57470);
            this.folderLookup.Properties.ImmediatePopup = true;
            this.folderLookup.Properties.NullText = "";
            this.folderLookup.Properties.PopupFilterMode = global::DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.folderLookup.Properties.PopupFormMinSize = new global::System.Drawing.Size(20, 20);
            this.folderLookup.Properties.PopupFormSize = new global::System.Drawing.Size(0, 150);
            this.folderLookup.Properties.PopupSizeable = false;
            this.folderLookup.Properties.ShowFooter = false;
            this.folderLookup.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.folderLookup.Properties.TreeList = this.moduleTree;
            this.folderLookup.Properties.ValueMember = global::StringDecoder.DecodeString("", 57470);
            this.folderLookup.Size = new global::System.Drawing.Size(307, 20);
            this.folderLookup.StyleController = this.layoutControl;
            this.folderLookup.TabIndex = 7;
            this.folderLookup.QueryPopUp += new global::System.ComponentModel.CancelEventHandler(this.OnServerPopupOpening);
            this.folderLookup.CloseUp += new global::DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnServerCloseUp);
            // 
            // moduleTree
            // 
            this.moduleTree.KeyFieldName = global::StringDecoder.DecodeString("", 57470);
            this.moduleTree.Location = new global::System.Drawing.Point(0, 0);
            this.moduleTree.Name = global::StringDecoder.DecodeString("", 63155);
            this.moduleTree.OptionsBehavior.Editable = false;
            this.moduleTree.OptionsView.ShowColumns = false;
            this.moduleTree.OptionsView.ShowHorzLines = false;
            this.moduleTree.OptionsView.ShowIndentAsRowStyle = true;
            this.moduleTree.OptionsView.ShowIndicator = false;
            this.moduleTree.OptionsView.ShowVertLines = false;
            this.moduleTree.ParentFieldName = global::StringDecoder.DecodeString("", 57549);
            this.moduleTree.RootValue = global::StringDecoder.DecodeString("", 58513);
            this.moduleTree.Size = new global::System.Drawing.Size(400, 200);
            this.moduleTree.TabIndex = 0;
            // 
            // WebModeCheck
            // 
            this.WebModeCheck.Location = new global::System.Drawing.Point(746, 2);
            this.WebModeCheck.Name = global::StringDecoder.DecodeString("", 62844);
            this.WebModeCheck.Properties.Caption = global::StringDecoder.DecodeString("", 61860);
            this.WebModeCheck.Size = new global::System.Drawing.Size(137, 19);
            this.WebModeCheck.StyleController = this.layoutControl;
            this.WebModeCheck.TabIndex = 2;
            this.WebModeCheck.CheckedChanged += new global::System.EventHandler(this.OnKeepCheckChanged);
            // 
            // menuButton
            // 
            this.menuButton.AutoWidthInLayoutControl = true;
            this.menuButton.DropDownArrowStyle = global::DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.menuButton.Location = new global::System.Drawing.Point(746, 26);
            this.menuButton.Name = global::StringDecoder.DecodeString("", 61265);
            this.menuButton.Size = new global::System.Drawing.Size(137, 22);
            this.menuButton.StyleController = this.layoutControl;
            this.menuButton.TabIndex = 6;
            this.menuButton.Text = global::StringDecoder.DecodeString("", 62188);
            this.menuButton.Click += new global::System.EventHandler(this.StartSynchronization);
            // 
            // portSpin
            // 
            this.portSpin.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.portSpin.EditValue = new decimal(new int[] {
            2230,
            0,
            0,
            0});
            this.portSpin.Location = new global::System.Drawing.Point(449, 2);
            this.portSpin.Name = global::StringDecoder.DecodeString("", 61042);
            this.portSpin.Properties.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.True;
            this.portSpin.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.portSpin.Properties.IsFloatValue = false;
            this.portSpin.Properties.Mask.EditMask = global::StringDecoder.DecodeString("", 62894);
            this.portSpin.Properties.Mask.MaskType = global::DevExpress.XtraEditors.Mask.MaskType.None;
            this.portSpin.Properties.Mask.ShowPlaceHolders = false;
            this.portSpin.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.portSpin.Properties.MinValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.portSpin.Size = new global::System.Drawing.Size(293, 20);
            this.portSpin.StyleController = this.layoutControl;
            this.portSpin.TabIndex = 1;
            this.portSpin.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // loginEdit
            // 
            this.loginEdit.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.loginEdit.EditValue = global::StringDecoder.DecodeString("", 62230);
            this.loginEdit.Location = new global::System.Drawing.Point(449, 26);
            this.loginEdit.Name = global::StringDecoder.DecodeString("", 62676);
            this.loginEdit.Properties.PasswordChar = '*';
            this.loginEdit.Size = new global::System.Drawing.Size(199, 20);
            this.loginEdit.StyleController = this.layoutControl;
            this.loginEdit.TabIndex = 4;
            this.loginEdit.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // hostEdit
            // 
            this.hostEdit.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.hostEdit.EditValue = global::StringDecoder.DecodeString("", 58833);
            this.hostEdit.Location = new global::System.Drawing.Point(70, 2);
            this.hostEdit.Name = global::StringDecoder.DecodeString("", 63039);
            this.hostEdit.Properties.AllowRemoveMRUItems = false;
            this.hostEdit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.hostEdit.Properties.ValidateOnEnterKey = false;
            this.hostEdit.Properties.AddingMRUItem += new global::DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.OnAddingRecentItem);
            this.hostEdit.Properties.SelectedIndexChanged += new global::System.EventHandler(this.OnRecentSelectionChanged);
            this.hostEdit.Size = new global::System.Drawing.Size(307, 20);
            this.hostEdit.StyleController = this.layoutControl;
            this.hostEdit.TabIndex = 0;
            this.hostEdit.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // LoginEdit
            // 
            this.LoginEdit.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            this.LoginEdit.EditValue = global::StringDecoder.DecodeString("", 62230);
            this.LoginEdit.Location = new global::System.Drawing.Point(70, 26);
            this.LoginEdit.Name = global::StringDecoder.DecodeString("", 61339);
            this.LoginEdit.Properties.AllowRemoveMRUItems = false;
            this.LoginEdit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LoginEdit.Properties.ValidateOnEnterKey = false;
            this.LoginEdit.Properties.SelectedIndexChanged += new global::System.EventHandler(this.OnRecentSelectedIndexChanged);
            this.LoginEdit.Size = new global::System.Drawing.Size(307, 20);
            this.LoginEdit.StyleController = this.layoutControl;
            this.LoginEdit.TabIndex = 3;
            this.LoginEdit.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // localFiles
            // 
            this.localFiles.Location = new global::System.Drawing.Point(8, 107);
            this.localFiles.Name = global::StringDecoder.DecodeString("", 61472);
            this.localFiles.Size = new global::System.Drawing.Size(869, 251);
            this.localFiles.TabIndex = 0;
            // 
            // changedFiles
            // 
            this.changedFiles.Location = new global::System.Drawing.Point(8, 107);
            this.changedFiles.Name = global::StringDecoder.DecodeString("", 59229);
            this.changedFiles.Size = new global::System.Drawing.Size(869, 251);
            this.changedFiles.TabIndex = 8;
            // 
            // missingFiles
            // 
            this.missingFiles.Location = new global::System.Drawing.Point(8, 107);
            this.missingFiles.Name = global::StringDecoder.DecodeString("", 57763);
            this.missingFiles.Size = new global::System.Drawing.Size(869, 251);
            this.missingFiles.TabIndex = 3;
            // 
            // pageModuleFiles
            // 
            this.pageModuleFiles.Location = new global::System.Drawing.Point(8, 107);
            this.pageModuleFiles.Name = global::StringDecoder.DecodeString("", 59571);
            this.pageModuleFiles.Size = new global::System.Drawing.Size(869, 251);
            this.pageModuleFiles.TabIndex = 2;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::StringDecoder.DecodeString("", 59562)));
            this.imageCollection.Images.SetKeyName(0, global::StringDecoder.DecodeString("", 57790));
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 61462);
            this.rootGroup.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup,
            this.hostItem,
            this.portItem,
            this.webItem,
            this.loginItem,
            this.schemeItem,
            this.addressItem,
            this.passwordItem,
            this.spacerItem,
            this.checkItem});
            this.rootGroup.Name = global::StringDecoder.DecodeString("", 62948);
            this.rootGroup.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new global::System.Drawing.Size(885, 366);
            this.rootGroup.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 60781);
            this.tabbedGroup.Location = new global::System.Drawing.Point(0, 74);
            this.tabbedGroup.Name = global::StringDecoder.DecodeString("", 60781);
            this.tabbedGroup.Padding = new global::DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.tabbedGroup.SelectedTabPage = this.mapsGroup;
            this.tabbedGroup.SelectedTabPageIndex = 0;
            this.tabbedGroup.Size = new global::System.Drawing.Size(885, 292);
            this.tabbedGroup.TabPages.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mapsGroup,
            this.schemasGroup,
            this.layoutGroup,
            this.reportsGroup});
            // 
            // layoutGroup
            // 
            this.layoutGroup.CaptionImageOptions.ImageIndex = 0;
            this.layoutGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 58037);
            this.layoutGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pageModulesItem});
            this.layoutGroup.Location = new global::System.Drawing.Point(0, 0);
            this.layoutGroup.Name = global::StringDecoder.DecodeString("", 57477);
            this.layoutGroup.Size = new global::System.Drawing.Size(873, 255);
            this.layoutGroup.Text = global::StringDecoder.DecodeString("", 58037);
            this.layoutGroup.Visibility = global::DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // pageModulesItem
            // 
            this.pageModulesItem.Control = this.pageModuleFiles;
            this.pageModulesItem.CustomizationFormText = global::StringDecoder.DecodeString("", 58320);
            this.pageModulesItem.Location = new global::System.Drawing.Point(0, 0);
            this.pageModulesItem.Name = global::StringDecoder.DecodeString("", 58320);
            this.pageModulesItem.Size = new global::System.Drawing.Size(873, 255);
            this.pageModulesItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.pageModulesItem.TextVisible = false;
            // 
            // mapsGroup
            // 
            this.mapsGroup.CaptionImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource129;
            this.mapsGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 61234);
            this.mapsGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pageMapsItem});
            this.mapsGroup.Location = new global::System.Drawing.Point(0, 0);
            this.mapsGroup.Name = global::StringDecoder.DecodeString("", 57519);
            this.mapsGroup.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapsGroup.Size = new global::System.Drawing.Size(873, 255);
            this.mapsGroup.Text = global::StringDecoder.DecodeString("", 61234);
            // 
            // pageMapsItem
            // 
            this.pageMapsItem.Control = this.changedFiles;
            this.pageMapsItem.CustomizationFormText = global::StringDecoder.DecodeString("", 59880);
            this.pageMapsItem.Location = new global::System.Drawing.Point(0, 0);
            this.pageMapsItem.Name = global::StringDecoder.DecodeString("", 59880);
            this.pageMapsItem.Size = new global::System.Drawing.Size(873, 255);
            this.pageMapsItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.pageMapsItem.TextVisible = false;
            // 
            // schemasGroup
            // 
            this.schemasGroup.CaptionImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource059;
            this.schemasGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 60267);
            this.schemasGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pageSchemasItem});
            this.schemasGroup.Location = new global::System.Drawing.Point(0, 0);
            this.schemasGroup.Name = global::StringDecoder.DecodeString("", 63735);
            this.schemasGroup.Size = new global::System.Drawing.Size(873, 255);
            this.schemasGroup.Text = global::StringDecoder.DecodeString("", 60267);
            // 
            // pageSchemasItem
            // 
            this.pageSchemasItem.Control = this.localFiles;
            this.pageSchemasItem.CustomizationFormText = global::StringDecoder.DecodeString("", 59834);
            this.pageSchemasItem.Location = new global::System.Drawing.Point(0, 0);
            this.pageSchemasItem.Name = global::StringDecoder.DecodeString("", 59834);
            this.pageSchemasItem.Size = new global::System.Drawing.Size(873, 255);
            this.pageSchemasItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.pageSchemasItem.TextVisible = false;
            // 
            // reportsGroup
            // 
            this.reportsGroup.CaptionImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource082;
            this.reportsGroup.CustomizationFormText = global::StringDecoder.DecodeString("", 60495);
            this.reportsGroup.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.reportsItem});
            this.reportsGroup.Location = new global::System.Drawing.Point(0, 0);
            this.reportsGroup.Name = global::StringDecoder.DecodeString("", 62443);
            this.reportsGroup.Size = new global::System.Drawing.Size(873, 255);
            this.reportsGroup.Text = global::StringDecoder.DecodeString("", 60495);
            // 
            // reportsItem
            // 
            this.reportsItem.Control = this.missingFiles;
            this.reportsItem.CustomizationFormText = global::StringDecoder.DecodeString("", 62185);
            this.reportsItem.Location = new global::System.Drawing.Point(0, 0);
            this.reportsItem.Name = global::StringDecoder.DecodeString("", 62185);
            this.reportsItem.Size = new global::System.Drawing.Size(873, 255);
            this.reportsItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.reportsItem.TextVisible = false;
            // 
            // hostItem
            // 
            this.hostItem.Control = this.hostEdit;
            this.hostItem.CustomizationFormText = global::StringDecoder.DecodeString("", 58179);
            this.hostItem.Location = new global::System.Drawing.Point(0, 0);
            this.hostItem.MaxSize = new global::System.Drawing.Size(0, 24);
            this.hostItem.MinSize = new global::System.Drawing.Size(122, 24);
            this.hostItem.Name = global::StringDecoder.DecodeString("", 59217);
            this.hostItem.Size = new global::System.Drawing.Size(379, 24);
            this.hostItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostItem.Text = global::StringDecoder.DecodeString("", 62152);
            this.hostItem.TextSize = new global::System.Drawing.Size(65, 13);
            // 
            // portItem
            // 
            this.portItem.Control = this.LoginEdit;
            this.portItem.CustomizationFormText = global::StringDecoder.DecodeString("", 57601);
            this.portItem.Location = new global::System.Drawing.Point(0, 24);
            this.portItem.MaxSize = new global::System.Drawing.Size(0, 26);
            this.portItem.MinSize = new global::System.Drawing.Size(122, 26);
            this.portItem.Name = global::StringDecoder.DecodeString("", 60704);
            this.portItem.Size = new global::System.Drawing.Size(379, 26);
            this.portItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portItem.Text = global::StringDecoder.DecodeString("", 59618);
            this.portItem.TextSize = new global::System.Drawing.Size(65, 13);
            // 
            // webItem
            // 
            this.webItem.Control = this.menuButton;
            this.webItem.CustomizationFormText = global::StringDecoder.DecodeString("", 58863);
            this.webItem.Location = new global::System.Drawing.Point(744, 24);
            this.webItem.MaxSize = new global::System.Drawing.Size(141, 26);
            this.webItem.MinSize = new global::System.Drawing.Size(141, 26);
            this.webItem.Name = global::StringDecoder.DecodeString("", 58863);
            this.webItem.Size = new global::System.Drawing.Size(141, 26);
            this.webItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.webItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.webItem.TextVisible = false;
            // 
            // loginItem
            // 
            this.loginItem.Control = this.loginEdit;
            this.loginItem.CustomizationFormText = global::StringDecoder.DecodeString("", 61870);
            this.loginItem.Location = new global::System.Drawing.Point(379, 24);
            this.loginItem.MinSize = new global::System.Drawing.Size(105, 24);
            this.loginItem.Name = global::StringDecoder.DecodeString("", 58857);
            this.loginItem.Size = new global::System.Drawing.Size(271, 26);
            this.loginItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginItem.Text = global::StringDecoder.DecodeString("", 58613);
            this.loginItem.TextSize = new global::System.Drawing.Size(65, 13);
            // 
            // schemeItem
            // 
            this.schemeItem.Control = this.folderLookup;
            this.schemeItem.Location = new global::System.Drawing.Point(0, 50);
            this.schemeItem.MaxSize = new global::System.Drawing.Size(0, 24);
            this.schemeItem.MinSize = new global::System.Drawing.Size(122, 24);
            this.schemeItem.Name = global::StringDecoder.DecodeString("", 62459);
            this.schemeItem.Size = new global::System.Drawing.Size(379, 24);
            this.schemeItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.schemeItem.Text = global::StringDecoder.DecodeString("", 59624);
            this.schemeItem.TextSize = new global::System.Drawing.Size(65, 13);
            // 
            // addressItem
            // 
            this.addressItem.Control = this.WebModeCheck;
            this.addressItem.CustomizationFormText = global::StringDecoder.DecodeString("", 58929);
            this.addressItem.Location = new global::System.Drawing.Point(744, 0);
            this.addressItem.MinSize = new global::System.Drawing.Size(109, 23);
            this.addressItem.Name = global::StringDecoder.DecodeString("", 58929);
            this.addressItem.Size = new global::System.Drawing.Size(141, 24);
            this.addressItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addressItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.addressItem.TextVisible = false;
            // 
            // passwordItem
            // 
            this.passwordItem.Control = this.portSpin;
            this.passwordItem.CustomizationFormText = global::StringDecoder.DecodeString("", 60510);
            this.passwordItem.Location = new global::System.Drawing.Point(379, 0);
            this.passwordItem.MaxSize = new global::System.Drawing.Size(0, 24);
            this.passwordItem.MinSize = new global::System.Drawing.Size(122, 24);
            this.passwordItem.Name = global::StringDecoder.DecodeString("", 57831);
            this.passwordItem.Size = new global::System.Drawing.Size(365, 24);
            this.passwordItem.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordItem.Text = global::StringDecoder.DecodeString("", 61309);
            this.passwordItem.TextSize = new global::System.Drawing.Size(65, 13);
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new global::System.Drawing.Point(379, 50);
            this.spacerItem.Name = global::StringDecoder.DecodeString("", 60880);
            this.spacerItem.Size = new global::System.Drawing.Size(506, 24);
            this.spacerItem.TextSize = new global::System.Drawing.Size(0, 0);
            // 
            // checkItem
            // 
            this.checkItem.Control = this.rememberPasswordCheck;
            this.checkItem.Location = new global::System.Drawing.Point(650, 24);
            this.checkItem.Name = global::StringDecoder.DecodeString("", 59884);
            this.checkItem.Size = new global::System.Drawing.Size(94, 26);
            this.checkItem.TextSize = new global::System.Drawing.Size(0, 0);
            this.checkItem.TextVisible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.Location = new global::System.Drawing.Point(5, 373);
            this.progressBar.Name = global::StringDecoder.DecodeString("", 63325);
            this.progressBar.Size = new global::System.Drawing.Size(541, 18);
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            this.statusLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.statusLabel.Location = new global::System.Drawing.Point(548, 376);
            this.statusLabel.Name = global::StringDecoder.DecodeString("", 58268);
            this.statusLabel.Size = new global::System.Drawing.Size(169, 13);
            this.statusLabel.TabIndex = 25;
            // 
            // SyncWithServer
            // 
            this.AcceptButton = this.syncButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(887, 402);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.syncButton);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(700, 330);
            this.Name = global::StringDecoder.DecodeString("", 59687);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::StringDecoder.DecodeString("", 57751);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new global::System.EventHandler(this.OnFormLoad);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.rememberPasswordCheck.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.folderLookup.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.moduleTree)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.WebModeCheck.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.portSpin.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.hostEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.LoginEdit.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.mapsGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageMapsItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.schemasGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageSchemasItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pageModulesItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.reportsGroup)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.reportsItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.hostItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.portItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.webItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loginItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.schemeItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.addressItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.passwordItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkItem)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
