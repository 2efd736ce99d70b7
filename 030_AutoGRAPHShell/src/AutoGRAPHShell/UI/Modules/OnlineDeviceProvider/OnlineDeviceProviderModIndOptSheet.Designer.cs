namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Modules.OnlineDeviceProvider;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class OnlineDeviceProviderModIndOptSheet : ModuleControl {

        internal IAutoGRAPHShell ShellHost;
        private List<HostSetting> savedHosts;

        [Translatable]
        public LookUpEditItem[] requestPeriodComboBoxItems = new LookUpEditItem[] {
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[0], StringResolver.Decode("", 60975)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[1], StringResolver.Decode("", 62731)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[2], StringResolver.Decode("", 61446)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[3], StringResolver.Decode("", 59141)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[4], StringResolver.Decode("", 61443)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[5], StringResolver.Decode("", 59773)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[6], StringResolver.Decode("", 61217)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[7], StringResolver.Decode("", 59213)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[8], StringResolver.Decode("", 59652)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[9], StringResolver.Decode("", 58445)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[10], StringResolver.Decode("", 60747)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[11], StringResolver.Decode("", 57405)),
            new LookUpEditItem(OnlineDeviceProvider.requestPeriodOptions[12], StringResolver.Decode("", 60427))
        };

        public OnlineDeviceProviderModIndOptSheet() {
            this.InitializeComponent();
        }

            private void OptSheet_Load(Object sender, EventArgs e) {
                if (DesignMode) return;
                this.lookUpRequestPeriod.Properties.DataSource = this.requestPeriodComboBoxItems;
                this.lookUpRequestPeriod.Properties.DropDownRows = this.requestPeriodComboBoxItems.Length;
                IAutoGRAPHSettings[] settings = this.ShellHost.GetMySettings(SettingsType.Object, ElementType.Unknown, Guid.Empty, InheritType.Object);
                if (settings == null || settings.Length < 1) return;
                ModIndViewSettings viewSettings = settings[0] as ModIndViewSettings;
                if (viewSettings != null) this.savedBindingSource.DataSource = this.savedHosts = viewSettings.Saved.Select(pair => new HostSetting { Host = pair.Key, Login = pair.Value.User, Password = pair.Value.Pass }).ToList();
            }

            private void checkOption_CheckedChanged(object sender, EventArgs e) => this.spinOptionValue.Enabled = this.checkOption.Checked;

            private void SaveHosts() {
                IAutoGRAPHSettings[] settings = this.ShellHost.GetMySettings(SettingsType.Object, ElementType.Unknown, Guid.Empty, InheritType.Object);
                ModIndViewSettings viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ModIndViewSettings : null;
                if (viewSettings != null) viewSettings.Saved = new SortedDictionary<string, ModIndSettingUserPass>(this.savedHosts.ToDictionary(host => host.Host, host => new ModIndSettingUserPass { Pass = host.Password, SavedPass = true, User = host.Login }));
            }

            private void viewSaved_RowUpdated(object sender, RowObjectEventArgs e) => this.SaveHosts();

            private void repositoryPassword_ButtonClick(object sender, ButtonPressedEventArgs e) {
                HostSetting host = this.viewSaved.GetFocusedRow() as HostSetting;
                if (host == null) return;
                this.savedHosts.Remove(host);
                this.savedBindingSource.DataSource = null;
                this.savedBindingSource.DataSource = this.savedHosts;
                this.SaveHosts();
            }

            private void btnSAVED_CLEAR_ALL_Click(object sender, EventArgs e) {
                this.savedBindingSource.DataSource = null;
                this.savedHosts = new List<HostSetting>();
                this.savedBindingSource.DataSource = this.savedHosts;
                this.SaveHosts();
            }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (this.components != null) ) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnSAVED_CLEAR_ALL = new DevExpress.XtraEditors.SimpleButton();
            this.gcSAVED_LOGIN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelMaxCount = new DevExpress.XtraEditors.LabelControl();
            this.spinOptionValue = new DevExpress.XtraEditors.SpinEdit();
            this.spinCount = new DevExpress.XtraEditors.SpinEdit();
            this.gridSaved = new DevExpress.XtraGrid.GridControl();
            this.savedBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewSaved = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSAVED_HOST = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSAVED_PASS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryPassword = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lookUpRequestPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.labelRequestPeriod = new DevExpress.XtraEditors.LabelControl();
            this.spinPort = new DevExpress.XtraEditors.SpinEdit();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.labelCount = new DevExpress.XtraEditors.LabelControl();
            this.checkOption = new DevExpress.XtraEditors.CheckEdit();
            this.groupSettings = new DevExpress.XtraEditors.GroupControl();
            this.spinLimit = new DevExpress.XtraEditors.SpinEdit();
            this.labelLimit = new DevExpress.XtraEditors.LabelControl();
            this.spinMaxCount = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRequestPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSettings)).BeginInit();
            this.groupSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOptionValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSaved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.savedBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaved)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSAVED_CLEAR_ALL
            // 
            this.btnSAVED_CLEAR_ALL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSAVED_CLEAR_ALL.Location = new System.Drawing.Point(536, 4);
            this.btnSAVED_CLEAR_ALL.Name = StringResolver.Decode("", 59076);
            this.btnSAVED_CLEAR_ALL.Size = new System.Drawing.Size(97, 20);
            this.btnSAVED_CLEAR_ALL.TabIndex = 2;
            this.btnSAVED_CLEAR_ALL.Text = StringResolver.Decode("", 61403);
            this.btnSAVED_CLEAR_ALL.Click += new System.EventHandler(btnSAVED_CLEAR_ALL_Click);
            // 
            // gcSAVED_LOGIN
            // 
            this.gcSAVED_LOGIN.Caption = StringResolver.Decode("", 63637);
            this.gcSAVED_LOGIN.FieldName = StringResolver.Decode("", 63637);
            this.gcSAVED_LOGIN.Name = StringResolver.Decode("", 62037);
            this.gcSAVED_LOGIN.Visible = true;
            this.gcSAVED_LOGIN.VisibleIndex = 1;
            // 
            // labelMaxCount
            // 
            this.labelMaxCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMaxCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelMaxCount.Location = new System.Drawing.Point(6, 121);
            this.labelMaxCount.Margin = new System.Windows.Forms.Padding(0);
            this.labelMaxCount.Name = StringResolver.Decode("", 60599);
            this.labelMaxCount.Size = new System.Drawing.Size(215, 20);
            this.labelMaxCount.TabIndex = 9;
            this.labelMaxCount.Text = StringResolver.Decode("", 57891);
            // 
            // spinOptionValue
            // 
            this.spinOptionValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinOptionValue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 58956), true));
            this.spinOptionValue.EditValue = ((object) (1m));
            this.spinOptionValue.Location = new System.Drawing.Point(224, 49);
            this.spinOptionValue.Name = StringResolver.Decode("", 62302);
            this.spinOptionValue.Properties.IsFloatValue = false;
            this.spinOptionValue.Properties.Mask.EditMask = StringResolver.Decode("", 60578);
            this.spinOptionValue.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0});
            this.spinOptionValue.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0});
            this.spinOptionValue.Size = new System.Drawing.Size(46, 20);
            this.spinOptionValue.TabIndex = 2;
            // 
            // spinCount
            // 
            this.spinCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 58334), true));
            this.spinCount.EditValue = ((object) (1m));
            this.spinCount.Location = new System.Drawing.Point(224, 73);
            this.spinCount.Name = StringResolver.Decode("", 61457);
            this.spinCount.Properties.IsFloatValue = false;
            this.spinCount.Properties.Mask.EditMask = StringResolver.Decode("", 60578);
            this.spinCount.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0});
            this.spinCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0});
            this.spinCount.Size = new System.Drawing.Size(46, 20);
            this.spinCount.TabIndex = 3;
            // 
            // gridSaved
            // 
            this.gridSaved.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSaved.DataSource = this.savedBindingSource;
            this.gridSaved.Location = new System.Drawing.Point(280, 2);
            this.gridSaved.MainView = this.viewSaved;
            this.gridSaved.Name = StringResolver.Decode("", 61228);
            this.gridSaved.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryPassword});
            this.gridSaved.Size = new System.Drawing.Size(355, 424);
            this.gridSaved.TabIndex = 1;
            this.gridSaved.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSaved});
            // 
            // viewSaved
            //
            this.viewSaved.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSAVED_HOST,
            this.gcSAVED_LOGIN,
            this.gcSAVED_PASS});
            this.viewSaved.GridControl = this.gridSaved;
            this.viewSaved.Name = StringResolver.Decode("", 60000);
            this.viewSaved.OptionsView.ShowDetailButtons = false;
            this.viewSaved.OptionsView.ShowGroupPanel = false;
            this.viewSaved.OptionsView.ShowIndicator = false;
            this.viewSaved.OptionsView.ShowViewCaption = true;
            this.viewSaved.ViewCaption = StringResolver.Decode("", 63629);
            this.viewSaved.RowUpdated += new RowObjectEventHandler(viewSaved_RowUpdated);
            // 
            // gcSAVED_HOST
            // 
            this.gcSAVED_HOST.Caption = StringResolver.Decode("", 57537);
            this.gcSAVED_HOST.FieldName = StringResolver.Decode("", 57537);
            this.gcSAVED_HOST.Name = StringResolver.Decode("", 61245);
            this.gcSAVED_HOST.OptionsColumn.AllowEdit = false;
            this.gcSAVED_HOST.OptionsColumn.AllowFocus = false;
            this.gcSAVED_HOST.OptionsColumn.ReadOnly = true;
            this.gcSAVED_HOST.Visible = true;
            this.gcSAVED_HOST.VisibleIndex = 0;
            // 
            // gcSAVED_PASS
            // 
            this.gcSAVED_PASS.Caption = StringResolver.Decode("", 58847);
            this.gcSAVED_PASS.ColumnEdit = this.repositoryPassword;
            this.gcSAVED_PASS.FieldName = StringResolver.Decode("", 58847);
            this.gcSAVED_PASS.Name = StringResolver.Decode("", 63080);
            this.gcSAVED_PASS.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gcSAVED_PASS.Visible = true;
            this.gcSAVED_PASS.VisibleIndex = 2;
            // 
            // repositoryPassword
            // 
            this.repositoryPassword.AutoHeight = false;
            this.repositoryPassword.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.repositoryPassword.Name = StringResolver.Decode("", 59571);
            this.repositoryPassword.PasswordChar = '*';
            this.repositoryPassword.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryPassword_ButtonClick);
            // 
            // lookUpRequestPeriod
            // 
            this.lookUpRequestPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpRequestPeriod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 58338), true));
            this.lookUpRequestPeriod.Location = new System.Drawing.Point(159, 25);
            this.lookUpRequestPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.lookUpRequestPeriod.Name = StringResolver.Decode("", 58739);
            this.lookUpRequestPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpRequestPeriod.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61268), StringResolver.Decode("", 63641))});
            this.lookUpRequestPeriod.Properties.DisplayMember = StringResolver.Decode("", 61268);
            this.lookUpRequestPeriod.Properties.NullText = "";
            this.lookUpRequestPeriod.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpRequestPeriod.Properties.ShowFooter = false;
            this.lookUpRequestPeriod.Properties.ShowHeader = false;
            this.lookUpRequestPeriod.Properties.ValueMember = StringResolver.Decode("", 60799);
            this.lookUpRequestPeriod.Size = new System.Drawing.Size(111, 20);
            this.lookUpRequestPeriod.TabIndex = 0;
            // 
            // labelRequestPeriod
            // 
            this.labelRequestPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRequestPeriod.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelRequestPeriod.Location = new System.Drawing.Point(6, 25);
            this.labelRequestPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.labelRequestPeriod.Name = StringResolver.Decode("", 58324);
            this.labelRequestPeriod.Size = new System.Drawing.Size(153, 20);
            this.labelRequestPeriod.TabIndex = 1;
            this.labelRequestPeriod.Text = StringResolver.Decode("", 62215);
            // 
            // spinPort
            // 
            this.spinPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinPort.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 63503), true));
            this.spinPort.EditValue = ((object) (2230m));
            this.spinPort.Location = new System.Drawing.Point(224, 97);
            this.spinPort.Margin = new System.Windows.Forms.Padding(0);
            this.spinPort.Name = StringResolver.Decode("", 63503);
            this.spinPort.Properties.Mask.EditMask = StringResolver.Decode("", 63094);
            this.spinPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0});
            this.spinPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0});
            this.spinPort.Size = new System.Drawing.Size(46, 20);
            this.spinPort.TabIndex = 4;
            // 
            // labelPort
            // 
            this.labelPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelPort.Location = new System.Drawing.Point(6, 97);
            this.labelPort.Margin = new System.Windows.Forms.Padding(0);
            this.labelPort.Name = StringResolver.Decode("", 59279);
            this.labelPort.Size = new System.Drawing.Size(215, 20);
            this.labelPort.TabIndex = 7;
            this.labelPort.Text = StringResolver.Decode("", 62045);
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelCount.Location = new System.Drawing.Point(6, 73);
            this.labelCount.Margin = new System.Windows.Forms.Padding(0);
            this.labelCount.Name = StringResolver.Decode("", 57908);
            this.labelCount.Size = new System.Drawing.Size(215, 20);
            this.labelCount.TabIndex = 5;
            this.labelCount.Text = StringResolver.Decode("", 62510);
            // 
            // checkOption
            // 
            this.checkOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkOption.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 63050), true));
            this.checkOption.Location = new System.Drawing.Point(4, 49);
            this.checkOption.Margin = new System.Windows.Forms.Padding(0);
            this.checkOption.Name = StringResolver.Decode("", 59455);
            this.checkOption.Properties.Caption = StringResolver.Decode("", 63036);
            this.checkOption.Size = new System.Drawing.Size(218, 19);
            this.checkOption.TabIndex = 1;
            this.checkOption.CheckedChanged += new System.EventHandler(checkOption_CheckedChanged);
            // 
            // groupSettings
            // 
            this.groupSettings.Controls.Add(this.spinLimit);
            this.groupSettings.Controls.Add(this.labelLimit);
            this.groupSettings.Controls.Add(this.spinMaxCount);
            this.groupSettings.Controls.Add(this.labelMaxCount);
            this.groupSettings.Controls.Add(this.spinOptionValue);
            this.groupSettings.Controls.Add(this.spinCount);
            this.groupSettings.Controls.Add(this.spinPort);
            this.groupSettings.Controls.Add(this.labelRequestPeriod);
            this.groupSettings.Controls.Add(this.labelPort);
            this.groupSettings.Controls.Add(this.lookUpRequestPeriod);
            this.groupSettings.Controls.Add(this.checkOption);
            this.groupSettings.Controls.Add(this.labelCount);
            this.groupSettings.Location = new System.Drawing.Point(2, 2);
            this.groupSettings.Name = StringResolver.Decode("", 59060);
            this.groupSettings.Size = new System.Drawing.Size(275, 171);
            this.groupSettings.TabIndex = 0;
            this.groupSettings.Text = StringResolver.Decode("", 57874);
            // 
            // spinLimit
            // 
            this.spinLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinLimit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 63120), true));
            this.spinLimit.EditValue = ((object) (10m));
            this.spinLimit.Location = new System.Drawing.Point(224, 145);
            this.spinLimit.Name = StringResolver.Decode("", 58507);
            this.spinLimit.Properties.IsFloatValue = false;
            this.spinLimit.Properties.Mask.EditMask = StringResolver.Decode("", 60578);
            this.spinLimit.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0});
            this.spinLimit.Properties.MinValue = new decimal(new int[] { 10, 0, 0, 0});
            this.spinLimit.Size = new System.Drawing.Size(46, 20);
            this.spinLimit.TabIndex = 10;
            // 
            // labelLimit
            // 
            this.labelLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLimit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelLimit.Location = new System.Drawing.Point(6, 145);
            this.labelLimit.Margin = new System.Windows.Forms.Padding(0);
            this.labelLimit.Name = StringResolver.Decode("", 58192);
            this.labelLimit.Size = new System.Drawing.Size(215, 20);
            this.labelLimit.TabIndex = 11;
            this.labelLimit.Text = StringResolver.Decode("", 63079);
            // 
            // spinMaxCount
            // 
            this.spinMaxCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMaxCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, StringResolver.Decode("", 57717), true));
            this.spinMaxCount.EditValue = ((object) (1m));
            this.spinMaxCount.Location = new System.Drawing.Point(224, 121);
            this.spinMaxCount.Name = StringResolver.Decode("", 60840);
            this.spinMaxCount.Properties.IsFloatValue = false;
            this.spinMaxCount.Properties.Mask.EditMask = StringResolver.Decode("", 60578);
            this.spinMaxCount.Properties.MaxValue = new decimal(new int[] { 16, 0, 0, 0});
            this.spinMaxCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0});
            this.spinMaxCount.Size = new System.Drawing.Size(46, 20);
            this.spinMaxCount.TabIndex = 8;
            // 
            // OnlineDeviceProviderModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnSAVED_CLEAR_ALL);
            this.Controls.Add(this.gridSaved);
            this.Controls.Add(this.groupSettings);
            this.Name = StringResolver.Decode("", 59711);
            this.Size = new System.Drawing.Size(638, 429);
            this.Text = StringResolver.Decode("", 60738);
            this.Load += new System.EventHandler(OptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRequestPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSettings)).EndInit();
            this.groupSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOptionValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSaved)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.savedBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSaved)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPassword)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.SimpleButton btnSAVED_CLEAR_ALL;
        public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_HOST;
        public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_LOGIN;
        public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_PASS;
        private DevExpress.XtraEditors.LabelControl labelRequestPeriod;
        private DevExpress.XtraEditors.CheckEdit checkOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpRequestPeriod;
        private DevExpress.XtraEditors.LabelControl labelCount;
        private DevExpress.XtraEditors.LabelControl labelPort;
        private DevExpress.XtraEditors.SpinEdit spinPort;
        private DevExpress.XtraEditors.GroupControl groupSettings;
        private DevExpress.XtraGrid.GridControl gridSaved;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSaved;
        private System.Windows.Forms.BindingSource savedBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryPassword;
        private DevExpress.XtraEditors.SpinEdit spinCount;
        private DevExpress.XtraEditors.SpinEdit spinOptionValue;
        private DevExpress.XtraEditors.SpinEdit spinMaxCount;
        private DevExpress.XtraEditors.LabelControl labelMaxCount;
        private DevExpress.XtraEditors.SpinEdit spinLimit;
        private DevExpress.XtraEditors.LabelControl labelLimit;
        private System.ComponentModel.IContainer components;
    }
}
