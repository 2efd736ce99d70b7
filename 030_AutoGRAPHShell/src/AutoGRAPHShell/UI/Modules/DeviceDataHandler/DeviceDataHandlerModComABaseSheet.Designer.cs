namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComABaseSheet
    {
        private System.ComponentModel.IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.acceptRegisteredCheck = new DevExpress.XtraEditors.CheckEdit();
            this.priorityGroup = new DevExpress.XtraEditors.GroupControl();
            this.aga2AddressCheck = new DevExpress.XtraEditors.CheckEdit();
            this.loginIdCheck = new DevExpress.XtraEditors.CheckEdit();
            this.occupantCheck = new DevExpress.XtraEditors.CheckEdit();
            this.jobCheck = new DevExpress.XtraEditors.CheckEdit();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.addUpdateButton = new DevExpress.XtraEditors.SimpleButton();
            this.addrGrid = new DevExpress.XtraGrid.GridControl();
            this.addrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.addrGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAga2Location = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonDurationEdit = new DevExpress.XtraEditors.SpinEdit();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.addrGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.addUpdateButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonsSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.removeButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.priorityGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonDurationItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.acceptRegisteredItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.openAgb3Dialog = new System.Windows.Forms.OpenFileDialog();
            this.openAga2Dialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acceptRegisteredCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityGroup)).BeginInit();
            this.priorityGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aga2AddressCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginIdCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.occupantCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDurationEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addUpdateButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityGroupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDurationItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptRegisteredItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.acceptRegisteredCheck);
            this.layoutControl.Controls.Add(this.priorityGroup);
            this.layoutControl.Controls.Add(this.removeButton);
            this.layoutControl.Controls.Add(this.addUpdateButton);
            this.layoutControl.Controls.Add(this.addrGrid);
            this.layoutControl.Controls.Add(this.buttonDurationEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "lc";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(758, 79, 250, 350);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(632, 374);
            this.layoutControl.TabIndex = 0;
            // 
            // acceptRegisteredCheck
            // 
            this.acceptRegisteredCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "acx", true));
            this.acceptRegisteredCheck.Location = new System.Drawing.Point(2, 160);
            this.acceptRegisteredCheck.Name = "ahe";
            this.acceptRegisteredCheck.Properties.Caption = "Accept registered sessions";
            this.acceptRegisteredCheck.Size = new System.Drawing.Size(628, 19);
            this.acceptRegisteredCheck.StyleController = this.layoutControl;
            this.acceptRegisteredCheck.TabIndex = 2;
            // 
            // priorityGroup
            // 
            this.priorityGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.priorityGroup.Controls.Add(this.aga2AddressCheck);
            this.priorityGroup.Controls.Add(this.loginIdCheck);
            this.priorityGroup.Controls.Add(this.occupantCheck);
            this.priorityGroup.Controls.Add(this.jobCheck);
            this.priorityGroup.Location = new System.Drawing.Point(2, 2);
            this.priorityGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.priorityGroup.Name = "ahb";
            this.priorityGroup.Padding = new System.Windows.Forms.Padding(8);
            this.priorityGroup.Size = new System.Drawing.Size(628, 130);
            this.priorityGroup.TabIndex = 0;
            this.priorityGroup.Text = "Address == ...";
            // 
            // aga2AddressCheck
            // 
            this.aga2AddressCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aga2AddressCheck.Location = new System.Drawing.Point(10, 100);
            this.aga2AddressCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.aga2AddressCheck.Name = "aiu";
            this.aga2AddressCheck.Properties.Caption = "Location != AGA1 && the dialog result is AGA2.Address";
            this.aga2AddressCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.aga2AddressCheck.Properties.RadioGroupIndex = 0;
            this.aga2AddressCheck.Size = new System.Drawing.Size(608, 19);
            this.aga2AddressCheck.TabIndex = 3;
            this.aga2AddressCheck.TabStop = false;
            // 
            // loginIdCheck
            // 
            this.loginIdCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loginIdCheck.Location = new System.Drawing.Point(10, 76);
            this.loginIdCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.loginIdCheck.Name = "ahn";
            this.loginIdCheck.Properties.Caption = "LoginId";
            this.loginIdCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.loginIdCheck.Properties.RadioGroupIndex = 0;
            this.loginIdCheck.Size = new System.Drawing.Size(608, 19);
            this.loginIdCheck.TabIndex = 2;
            this.loginIdCheck.TabStop = false;
            // 
            // occupantCheck
            // 
            this.occupantCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.occupantCheck.Location = new System.Drawing.Point(10, 52);
            this.occupantCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.occupantCheck.Name = "ahu";
            this.occupantCheck.Properties.Caption = "Occupant";
            this.occupantCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.occupantCheck.Properties.RadioGroupIndex = 0;
            this.occupantCheck.Size = new System.Drawing.Size(608, 19);
            this.occupantCheck.TabIndex = 1;
            this.occupantCheck.TabStop = false;
            // 
            // jobCheck
            // 
            this.jobCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jobCheck.Location = new System.Drawing.Point(10, 28);
            this.jobCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.jobCheck.Name = "ahr";
            this.jobCheck.Properties.Caption = "Job";
            this.jobCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.jobCheck.Properties.RadioGroupIndex = 0;
            this.jobCheck.Size = new System.Drawing.Size(608, 19);
            this.jobCheck.TabIndex = 0;
            this.jobCheck.TabStop = false;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(150, 344);
            this.removeButton.Name = "ahw";
            this.removeButton.Size = new System.Drawing.Size(144, 28);
            this.removeButton.StyleController = this.layoutControl;
            this.removeButton.TabIndex = 5;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addUpdateButton
            // 
            this.addUpdateButton.Location = new System.Drawing.Point(2, 344);
            this.addUpdateButton.Name = "ahl";
            this.addUpdateButton.Size = new System.Drawing.Size(144, 28);
            this.addUpdateButton.StyleController = this.layoutControl;
            this.addUpdateButton.TabIndex = 4;
            this.addUpdateButton.Text = "Add/Update";
            this.addUpdateButton.Click += new System.EventHandler(this.AddUpdateButton_Click);
            // 
            // addrGrid
            // 
            this.addrGrid.DataSource = this.addrBindingSource;
            this.addrGrid.Location = new System.Drawing.Point(2, 183);
            this.addrGrid.MainView = this.addrGridView;
            this.addrGrid.Name = "ahj";
            this.addrGrid.Size = new System.Drawing.Size(628, 157);
            this.addrGrid.TabIndex = 3;
            this.addrGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.addrGridView});
            // 
            // addrGridView
            // 
            this.addrGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAga2Location});
            this.addrGridView.GridControl = this.addrGrid;
            this.addrGridView.Name = "ahk";
            this.addrGridView.OptionsNavigation.UseTabKey = false;
            this.addrGridView.OptionsView.ShowGroupPanel = false;
            this.addrGridView.OptionsView.ShowIndicator = false;
            // 
            // colAga2Location
            // 
            this.colAga2Location.Caption = "AGA2 Location";
            this.colAga2Location.FieldName = "Aga2Location";
            this.colAga2Location.Name = "ahc";
            this.colAga2Location.OptionsColumn.AllowEdit = false;
            this.colAga2Location.Visible = true;
            this.colAga2Location.VisibleIndex = 0;
            // 
            // buttonDurationEdit
            // 
            this.buttonDurationEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ButtonPressDuration", true));
            this.buttonDurationEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.buttonDurationEdit.Location = new System.Drawing.Point(180, 136);
            this.buttonDurationEdit.MaximumSize = new System.Drawing.Size(60, 0);
            this.buttonDurationEdit.Name = "aht";
            this.buttonDurationEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.buttonDurationEdit.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.buttonDurationEdit.Properties.IsFloatValue = false;
            this.buttonDurationEdit.Properties.Mask.EditMask = "N00";
            this.buttonDurationEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.buttonDurationEdit.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.buttonDurationEdit.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.buttonDurationEdit.Size = new System.Drawing.Size(60, 20);
            this.buttonDurationEdit.StyleController = this.layoutControl;
            this.buttonDurationEdit.TabIndex = 1;
            // 
            // layoutRoot
            // 
            this.layoutRoot.CustomizationFormText = "Root";
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.addrGridItem,
            this.addUpdateButtonItem,
            this.buttonsSpaceItem,
            this.removeButtonItem,
            this.priorityGroupItem,
            this.buttonDurationItem,
            this.acceptRegisteredItem});
            this.layoutRoot.Name = "Root";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(632, 374);
            this.layoutRoot.TextVisible = false;
            // 
            // addrGridItem
            // 
            this.addrGridItem.Control = this.addrGrid;
            this.addrGridItem.Location = new System.Drawing.Point(0, 181);
            this.addrGridItem.Name = "ele";
            this.addrGridItem.Size = new System.Drawing.Size(632, 161);
            this.addrGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.addrGridItem.TextVisible = false;
            // 
            // addUpdateButtonItem
            // 
            this.addUpdateButtonItem.Control = this.addUpdateButton;
            this.addUpdateButtonItem.Location = new System.Drawing.Point(0, 342);
            this.addUpdateButtonItem.MaxSize = new System.Drawing.Size(148, 32);
            this.addUpdateButtonItem.MinSize = new System.Drawing.Size(148, 32);
            this.addUpdateButtonItem.Name = "eln";
            this.addUpdateButtonItem.Size = new System.Drawing.Size(148, 32);
            this.addUpdateButtonItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addUpdateButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.addUpdateButtonItem.TextVisible = false;
            // 
            // buttonsSpaceItem
            // 
            this.buttonsSpaceItem.AllowHotTrack = false;
            this.buttonsSpaceItem.Location = new System.Drawing.Point(296, 342);
            this.buttonsSpaceItem.Name = "elo";
            this.buttonsSpaceItem.Size = new System.Drawing.Size(336, 32);
            this.buttonsSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // removeButtonItem
            // 
            this.removeButtonItem.Control = this.removeButton;
            this.removeButtonItem.Location = new System.Drawing.Point(148, 342);
            this.removeButtonItem.MaxSize = new System.Drawing.Size(148, 32);
            this.removeButtonItem.MinSize = new System.Drawing.Size(148, 32);
            this.removeButtonItem.Name = "elm";
            this.removeButtonItem.Size = new System.Drawing.Size(148, 32);
            this.removeButtonItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.removeButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.removeButtonItem.TextVisible = false;
            // 
            // priorityGroupItem
            // 
            this.priorityGroupItem.Control = this.priorityGroup;
            this.priorityGroupItem.Location = new System.Drawing.Point(0, 0);
            this.priorityGroupItem.MaxSize = new System.Drawing.Size(0, 134);
            this.priorityGroupItem.MinSize = new System.Drawing.Size(5, 134);
            this.priorityGroupItem.Name = "elp";
            this.priorityGroupItem.Size = new System.Drawing.Size(632, 134);
            this.priorityGroupItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.priorityGroupItem.TextSize = new System.Drawing.Size(0, 0);
            this.priorityGroupItem.TextVisible = false;
            // 
            // buttonDurationItem
            // 
            this.buttonDurationItem.Control = this.buttonDurationEdit;
            this.buttonDurationItem.Location = new System.Drawing.Point(0, 134);
            this.buttonDurationItem.MaxSize = new System.Drawing.Size(0, 24);
            this.buttonDurationItem.MinSize = new System.Drawing.Size(232, 24);
            this.buttonDurationItem.Name = "ell";
            this.buttonDurationItem.Size = new System.Drawing.Size(632, 24);
            this.buttonDurationItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buttonDurationItem.Text = "Duration of control buttons pressed [1/10 sec]";
            this.buttonDurationItem.TextSize = new System.Drawing.Size(175, 13);
            // 
            // acceptRegisteredItem
            // 
            this.acceptRegisteredItem.Control = this.acceptRegisteredCheck;
            this.acceptRegisteredItem.Location = new System.Drawing.Point(0, 158);
            this.acceptRegisteredItem.MaxSize = new System.Drawing.Size(0, 23);
            this.acceptRegisteredItem.MinSize = new System.Drawing.Size(191, 23);
            this.acceptRegisteredItem.Name = "elq";
            this.acceptRegisteredItem.Size = new System.Drawing.Size(632, 23);
            this.acceptRegisteredItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.acceptRegisteredItem.TextSize = new System.Drawing.Size(0, 0);
            this.acceptRegisteredItem.TextVisible = false;
            // 
            // openAgb3Dialog
            // 
            this.openAgb3Dialog.Filter = "*.agb3|*.agb3";
            // 
            // openAga2Dialog
            // 
            this.openAga2Dialog.Filter = "AGA2|*.aga2";
            this.openAga2Dialog.Multiselect = true;
            // 
            // DeviceDataHandlerModComABaseSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "j";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(632, 374);
            this.Text = "";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.acceptRegisteredCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityGroup)).EndInit();
            this.priorityGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aga2AddressCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginIdCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.occupantCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDurationEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addUpdateButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priorityGroupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDurationItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptRegisteredItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Collections.Generic.List<AutoGRAPHShell.Modules.DeviceDataHandler.AddrSettings> addrList = new System.Collections.Generic.List<AutoGRAPHShell.Modules.DeviceDataHandler.AddrSettings>();
        private System.Windows.Forms.OpenFileDialog openAgb3Dialog;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraEditors.SpinEdit buttonDurationEdit;
        private DevExpress.XtraLayout.LayoutControlItem buttonDurationItem;
        private System.Windows.Forms.OpenFileDialog openAga2Dialog;
        private DevExpress.XtraGrid.GridControl addrGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView addrGridView;
        private DevExpress.XtraLayout.LayoutControlItem addrGridItem;
        private System.Windows.Forms.BindingSource addrBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colAga2Location;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.SimpleButton addUpdateButton;
        private DevExpress.XtraLayout.LayoutControlItem addUpdateButtonItem;
        private DevExpress.XtraLayout.EmptySpaceItem buttonsSpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem removeButtonItem;
        private DevExpress.XtraEditors.GroupControl priorityGroup;
        private DevExpress.XtraEditors.CheckEdit loginIdCheck;
        private DevExpress.XtraEditors.CheckEdit occupantCheck;
        private DevExpress.XtraEditors.CheckEdit jobCheck;
        private DevExpress.XtraLayout.LayoutControlItem priorityGroupItem;
        private DevExpress.XtraEditors.CheckEdit acceptRegisteredCheck;
        private DevExpress.XtraLayout.LayoutControlItem acceptRegisteredItem;
        private DevExpress.XtraEditors.CheckEdit aga2AddressCheck;
    }
}
