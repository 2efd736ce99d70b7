using AGInterfaces.UI;
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class BasicItemUC
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.panelLeft = new DevExpress.XtraEditors.PanelControl();
            this.panelBaseParam = new DevExpress.XtraEditors.PanelControl();
            this.lblDataSource = new DevExpress.XtraEditors.LabelControl();
            this.popupContainerControlTree = new DevExpress.XtraEditors.PopupContainerControl();
            this.groupParamEditing = new DevExpress.XtraEditors.GroupControl();
            this.panelControlOperator = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlOperator = new DevExpress.XtraEditors.LabelControl();
            this.compareValueParam = new ValueOrReestrPopupContainer();
            this.panelControlMaxVal = new DevExpress.XtraEditors.PanelControl();
            this.labelControlMaxPreTxt = new DevExpress.XtraEditors.LabelControl();
            this.maxValueParam = new ValueOrReestrPopupContainer();
            this.labelControlMax = new DevExpress.XtraEditors.LabelControl();
            this.panelControlMinEdit = new DevExpress.XtraEditors.PanelControl();
            this.minValueParam = new ValueOrReestrPopupContainer();
            this.labelControlMin = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPreTxt = new DevExpress.XtraEditors.LabelControl();
            this.btnPacelExpr = new DevExpress.XtraEditors.SimpleButton();
            this.paramTree = new DevExpress.XtraTreeList.TreeList();
            this.tlc_TreeDisplayText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ContainerEditParam = new DevExpress.XtraEditors.PopupContainerEdit();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlTree)).BeginInit();
            this.popupContainerControlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupParamEditing)).BeginInit();
            this.groupParamEditing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOperator)).BeginInit();
            this.panelControlOperator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareValueParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMaxVal)).BeginInit();
            this.panelControlMaxVal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMinEdit)).BeginInit();
            this.panelControlMinEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minValueParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.treeListAdditionalParams_GetActiveObjectInfo);
            // 
            // panelLeft
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelLeft, DevExpress.Utils.DefaultBoolean.Default);
            this.panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(92, 344);
            this.panelLeft.TabIndex = 9;
            // 
            // panelBaseParam
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelBaseParam, DevExpress.Utils.DefaultBoolean.Default);
            this.panelBaseParam.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBaseParam.Controls.Add(this.lblDataSource);
            this.panelBaseParam.Controls.Add(this.popupContainerControlTree);
            this.panelBaseParam.Controls.Add(this.ContainerEditParam);
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelBaseParam.Location = new System.Drawing.Point(92, 0);
            this.panelBaseParam.Name = "panelBaseParam";
            this.panelBaseParam.Size = new System.Drawing.Size(456, 344);
            this.panelBaseParam.TabIndex = 10;
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(6, 8);
            this.lblDataSource.Name = "lblDataSource";
			this.lblDataSource.Size = new System.Drawing.Size(62, 13);
            this.lblDataSource.TabIndex = 19;
            this.lblDataSource.Text = "Параметр:";
            // 
            // popupContainerControlTree
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.popupContainerControlTree, DevExpress.Utils.DefaultBoolean.Default);
            this.popupContainerControlTree.Controls.Add(this.groupParamEditing);
            this.popupContainerControlTree.Controls.Add(this.paramTree);
            this.popupContainerControlTree.Location = new System.Drawing.Point(17, 67);
            this.popupContainerControlTree.Name = "popupContainerControlTree";
            this.popupContainerControlTree.Size = new System.Drawing.Size(577, 251);
            this.popupContainerControlTree.TabIndex = 10;
            // 
            // groupParamEditing
            // 
            this.groupParamEditing.Controls.Add(this.panelControlOperator);
            this.groupParamEditing.Controls.Add(this.panelControlMaxVal);
            this.groupParamEditing.Controls.Add(this.panelControlMinEdit);
            this.groupParamEditing.Controls.Add(this.btnPacelExpr);
            this.groupParamEditing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupParamEditing.Location = new System.Drawing.Point(350, 0);
            this.groupParamEditing.Name = "groupControlSelectedParam";
            this.groupParamEditing.Size = new System.Drawing.Size(227, 251);
            this.groupParamEditing.TabIndex = 16;
            this.groupParamEditing.Text = "Параметр";
            this.groupParamEditing.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // panelControlOperator
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControlOperator, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControlOperator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlOperator.Controls.Add(this.lookUpEditOperator);
            this.panelControlOperator.Controls.Add(this.labelControlOperator);
            this.panelControlOperator.Controls.Add(this.compareValueParam);
            this.panelControlOperator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlOperator.Location = new System.Drawing.Point(2, 149);
            this.panelControlOperator.Name = "panelControlOperator";
            this.panelControlOperator.Size = new System.Drawing.Size(223, 59);
            this.panelControlOperator.TabIndex = 21;
            // 
            // lookUpEditOperator
            // 
            this.lookUpEditOperator.Location = new System.Drawing.Point(11, 31);
            this.lookUpEditOperator.Name = "lookUpEditOperator";
            this.lookUpEditOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditOperator.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.lookUpEditOperator.Properties.DisplayMember = "Display";
            this.lookUpEditOperator.Properties.KeyMember = "Value";
            this.lookUpEditOperator.Properties.NullText = "";
            this.lookUpEditOperator.Properties.ValueMember = "Value";
            this.lookUpEditOperator.Size = new System.Drawing.Size(44, 20);
            this.lookUpEditOperator.TabIndex = 22;
            // 
            // labelControlOperator
            // 
            this.labelControlOperator.Location = new System.Drawing.Point(11, 6);
            this.labelControlOperator.Name = "labelControlOperator";
			this.labelControlOperator.Size = new System.Drawing.Size(43, 13);
            this.labelControlOperator.TabIndex = 18;
            this.labelControlOperator.Text = "Оператор";
            // 
            // compareValueParam
            // 
            this.compareValueParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.compareValueParam.Location = new System.Drawing.Point(61, 31);
            this.compareValueParam.Name = "compareValueParam";
            this.compareValueParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.compareValueParam.Properties.IsFloat = false;
            this.compareValueParam.Properties.MaxValue = null;
            this.compareValueParam.Properties.MinValue = null;
            this.compareValueParam.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.compareValueParam.Properties.ShowPopupCloseButton = false;
            this.compareValueParam.Size = new System.Drawing.Size(152, 20);
            this.compareValueParam.TabIndex = 18;
            // 
            // panelControlMaxVal
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControlMaxVal, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControlMaxVal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMaxVal.Controls.Add(this.labelControlMaxPreTxt);
            this.panelControlMaxVal.Controls.Add(this.maxValueParam);
            this.panelControlMaxVal.Controls.Add(this.labelControlMax);
            this.panelControlMaxVal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlMaxVal.Location = new System.Drawing.Point(2, 84);
            this.panelControlMaxVal.Name = "panelControlMaxVal";
            this.panelControlMaxVal.Size = new System.Drawing.Size(223, 65);
            this.panelControlMaxVal.TabIndex = 20;
            // 
            // labelControlMaxPreTxt
            // 
            this.labelControlMaxPreTxt.Location = new System.Drawing.Point(11, 3);
            this.labelControlMaxPreTxt.Name = "labelControlMaxPreTxt";
            this.labelControlMaxPreTxt.Size = new System.Drawing.Size(63, 13);
            this.labelControlMaxPreTxt.TabIndex = 13;
            this.labelControlMaxPreTxt.Text = "+";
            // 
            // maxValueParam
            // 
            this.maxValueParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.maxValueParam.Location = new System.Drawing.Point(11, 38);
            this.maxValueParam.Name = "maxValueParam";
            this.maxValueParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maxValueParam.Properties.IsFloat = false;
            this.maxValueParam.Properties.MaxValue = null;
            this.maxValueParam.Properties.MinValue = null;
            this.maxValueParam.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.maxValueParam.Properties.ShowPopupCloseButton = false;
            this.maxValueParam.Size = new System.Drawing.Size(202, 20);
            this.maxValueParam.TabIndex = 17;
            // 
            // labelControlMax
            // 
            this.labelControlMax.Location = new System.Drawing.Point(11, 19);
            this.labelControlMax.Name = "labelControlMax";
			this.labelControlMax.Size = new System.Drawing.Size(44, 13);
            this.labelControlMax.TabIndex = 15;
            this.labelControlMax.Text = "Максимальное";
            // 
            // panelControlMinEdit
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelControlMinEdit, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControlMinEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMinEdit.Controls.Add(this.minValueParam);
            this.panelControlMinEdit.Controls.Add(this.labelControlMin);
            this.panelControlMinEdit.Controls.Add(this.labelControlPreTxt);
            this.panelControlMinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlMinEdit.Location = new System.Drawing.Point(2, 20);
            this.panelControlMinEdit.Name = "panelControlMinEdit";
            this.panelControlMinEdit.Size = new System.Drawing.Size(223, 64);
            this.panelControlMinEdit.TabIndex = 19;
            // 
            // minValueParam
            // 
            this.minValueParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.minValueParam.Location = new System.Drawing.Point(11, 38);
            this.minValueParam.Name = "minValueParam";
            this.minValueParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minValueParam.Properties.IsFloat = false;
            this.minValueParam.Properties.MaxValue = null;
            this.minValueParam.Properties.MinValue = null;
            this.minValueParam.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.minValueParam.Properties.ShowPopupCloseButton = false;
            this.minValueParam.Size = new System.Drawing.Size(202, 20);
            this.minValueParam.TabIndex = 16;
            // 
            // labelControlMin
            // 
            this.labelControlMin.Location = new System.Drawing.Point(11, 19);
            this.labelControlMin.Name = "labelControlMin";
			this.labelControlMin.Size = new System.Drawing.Size(44, 13);
            this.labelControlMin.TabIndex = 14;
            this.labelControlMin.Text = "Минимальное";
            // 
            // labelControlPreTxt
            // 
            this.labelControlPreTxt.Location = new System.Drawing.Point(11, 3);
            this.labelControlPreTxt.Name = "labelControlPreTxt";
            this.labelControlPreTxt.Size = new System.Drawing.Size(63, 13);
            this.labelControlPreTxt.TabIndex = 11;
            this.labelControlPreTxt.Text = "+";
            // 
            // btnPacelExpr
            // 
            this.btnPacelExpr.Location = new System.Drawing.Point(58, 220);
            this.btnPacelExpr.Name = "btnPacelExpr";
            this.btnPacelExpr.Size = new System.Drawing.Size(75, 23);
            this.btnPacelExpr.TabIndex = 18;
            this.btnPacelExpr.Text = "ОК";
            this.btnPacelExpr.Click += new System.EventHandler(this.btnPacelExpr_Click);
            // 
            // paramTree
            // 
            this.paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlc_TreeDisplayText});
            this.paramTree.DataSource = null;
            this.paramTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.paramTree.KeyFieldName = "ParamGuid";
            this.paramTree.Location = new System.Drawing.Point(0, 0);
            this.paramTree.Name = "treeListParams";
            this.paramTree.OptionsBehavior.Editable = false;
            this.paramTree.OptionsBehavior.ReadOnly = true;
            this.paramTree.OptionsCustomization.AllowBandMoving = false;
            this.paramTree.OptionsCustomization.AllowBandResizing = false;
            this.paramTree.OptionsCustomization.AllowColumnMoving = false;
            this.paramTree.OptionsCustomization.AllowColumnResizing = false;
            this.paramTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.paramTree.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.paramTree.OptionsFind.AlwaysVisible = true;
            this.paramTree.OptionsFind.FindDelay = 500;
            this.paramTree.OptionsFind.ShowClearButton = false;
            this.paramTree.OptionsFind.ShowCloseButton = false;
            this.paramTree.OptionsFind.ShowFindButton = false;
            this.paramTree.OptionsLayout.AddNewColumns = false;
            this.paramTree.OptionsMenu.EnableColumnMenu = false;
            this.paramTree.OptionsMenu.EnableFooterMenu = false;
            this.paramTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.paramTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.paramTree.OptionsView.ShowColumns = false;
            this.paramTree.OptionsView.ShowFirstLines = false;
            this.paramTree.OptionsView.ShowHorzLines = false;
            this.paramTree.OptionsView.ShowIndicator = false;
            this.paramTree.ParentFieldName = "ParentID";
            this.paramTree.Size = new System.Drawing.Size(350, 251);
            this.paramTree.TabIndex = 17;
            this.paramTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.Param_Load);
            this.paramTree.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.treeList1_CustomColumnSort);
            this.paramTree.NodesReloaded += new System.EventHandler(this.treeListParams_NodesReloaded);
            this.paramTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseClick);
            // 
            // tlc_TreeDisplayText
            // 
            this.tlc_TreeDisplayText.FieldName = "Name";
            this.tlc_TreeDisplayText.Name = "tlc_TreeDisplayText";
            this.tlc_TreeDisplayText.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.tlc_TreeDisplayText.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.tlc_TreeDisplayText.Visible = true;
            this.tlc_TreeDisplayText.VisibleIndex = 0;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 27);
            this.ContainerEditParam.Name = "popupContainerEditParam";
            this.ContainerEditParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ContainerEditParam.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this.ContainerEditParam.Properties.PopupControl = this.popupContainerControlTree;
            this.ContainerEditParam.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.ContainerEditParam.Properties.PopupSizeable = false;
            this.ContainerEditParam.Properties.ShowPopupCloseButton = false;
            this.ContainerEditParam.Properties.ValidateOnEnterKey = true;
            this.ContainerEditParam.Size = new System.Drawing.Size(444, 20);
            this.ContainerEditParam.TabIndex = 9;
            this.ContainerEditParam.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.popupContainerEditParam_QueryResultValue);
            // 
            // panelMain
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panelMain, DevExpress.Utils.DefaultBoolean.Default);
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(548, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(103, 344);
            this.panelMain.TabIndex = 11;
            // 
            // BasicItemUC
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBaseParam);
            this.Controls.Add(this.panelLeft);
            this.Name = "BasicItemUC";
            this.Size = new System.Drawing.Size(705, 365);
            this.Load += new System.EventHandler(this.Param_Load);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.panelBaseParam, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlTree)).EndInit();
            this.popupContainerControlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupParamEditing)).EndInit();
            this.groupParamEditing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOperator)).EndInit();
            this.panelControlOperator.ResumeLayout(false);
            this.panelControlOperator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareValueParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMaxVal)).EndInit();
            this.panelControlMaxVal.ResumeLayout(false);
            this.panelControlMaxVal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMinEdit)).EndInit();
            this.panelControlMinEdit.ResumeLayout(false);
            this.panelControlMinEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minValueParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

		private DevExpress.XtraTreeList.Columns.TreeListColumn tlc_TreeDisplayText;
        public DevExpress.XtraEditors.PanelControl panelLeft;
        public DevExpress.XtraEditors.PanelControl panelBaseParam;
        public DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlTree;
		public DevExpress.XtraEditors.PopupContainerEdit ContainerEditParam;
        private DevExpress.XtraEditors.SimpleButton btnPacelExpr;
        internal DevExpress.XtraTreeList.TreeList paramTree;
        public DevExpress.XtraEditors.LabelControl lblDataSource;
        private DevExpress.XtraEditors.PanelControl panelControlMaxVal;
        private DevExpress.XtraEditors.LabelControl labelControlMaxPreTxt;
        private DevExpress.XtraEditors.LabelControl labelControlMax;
        private DevExpress.XtraEditors.PanelControl panelControlMinEdit;
        private ValueOrReestrPopupContainer minValueParam;
        private DevExpress.XtraEditors.LabelControl labelControlMin;
        private DevExpress.XtraEditors.LabelControl labelControlPreTxt;
        private ValueOrReestrPopupContainer maxValueParam;
        private DevExpress.XtraEditors.PanelControl panelControlOperator;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditOperator;
        private DevExpress.XtraEditors.LabelControl labelControlOperator;
        private ValueOrReestrPopupContainer compareValueParam;
        internal DevExpress.XtraEditors.GroupControl groupParamEditing;
    }
}
