using AGInterfaces;
using AGInterfaces.UI;
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    partial class ElementSelectorGrpComOptImagesSheet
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlBackImages = new DevExpress.XtraGrid.GridControl();
            this.backImagesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewBackImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBackImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ricbBackImage = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnBackOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBackMaskOpacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnBackMaskOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnBackMaskFilter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBackMaskAlign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridControlForeImages = new DevExpress.XtraGrid.GridControl();
            this.foreImagesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewForeImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnForeImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ricbForeImage = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnForeOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnForeMaskOpacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnForeMaskOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnForeMaskFilter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnForeMaskAlign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.tableListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backImagesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbBackImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlForeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreImagesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewForeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbForeImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gridControlBackImages);
            this.layoutControl1.Controls.Add(this.gridControlForeImages);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(933, 439, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(360, 405);
            this.layoutControl1.TabIndex = 0;
            // 
            // gridControlBackImages
            // 
            this.gridControlBackImages.DataSource = this.backImagesBindingSource;
            this.gridControlBackImages.Location = new System.Drawing.Point(0, 0);
            this.gridControlBackImages.MainView = this.gridViewBackImages;
            this.gridControlBackImages.Name = "gridControlBackImages";
            this.gridControlBackImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbBackImage,
            this.repositoryItemSpinEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemLookUpEdit2,
            this.repositoryItemSpinEdit2});
            this.gridControlBackImages.Size = new System.Drawing.Size(360, 199);
            this.gridControlBackImages.TabIndex = 0;
            this.gridControlBackImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBackImages});
            // 
            // gridViewBackImages
            // 
            this.gridViewBackImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBackImage,
            this.gridColumnBackOpaque,
            this.gridColumnBackMaskOpacity,
            this.gridColumnBackMaskOperator,
            this.gridColumnBackMaskFilter,
            this.gridColumnBackMaskAlign});
            this.gridViewBackImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewBackImages.GridControl = this.gridControlBackImages;
            this.gridViewBackImages.Name = "gridViewBackImages";
            this.gridViewBackImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBackImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBackImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewBackImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewBackImages.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewBackImages.OptionsCustomization.AllowFilter = false;
            this.gridViewBackImages.OptionsCustomization.AllowGroup = false;
            this.gridViewBackImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewBackImages.OptionsCustomization.AllowSort = false;
            this.gridViewBackImages.OptionsMenu.EnableColumnMenu = false;
            this.gridViewBackImages.OptionsMenu.EnableFooterMenu = false;
            this.gridViewBackImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewBackImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewBackImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewBackImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewBackImages.OptionsNavigation.UseTabKey = false;
            this.gridViewBackImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBackImages.OptionsSelection.MultiSelect = true;
            this.gridViewBackImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewBackImages.OptionsView.ShowGroupPanel = false;
            this.gridViewBackImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackImages.OptionsView.ShowViewCaption = true;
            this.gridViewBackImages.ViewCaption = "Imagens de Fundo";
            this.gridViewBackImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewBackImages_InitNewRow);
            this.gridViewBackImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewBackImages_KeyDown);
            // 
            // gridColumnBackImage
            // 
            this.gridColumnBackImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackImage.Caption = "Imagem";
            this.gridColumnBackImage.ColumnEdit = this.ricbBackImage;
            this.gridColumnBackImage.FieldName = "image";
            this.gridColumnBackImage.Name = "gridColumnBackImage";
            this.gridColumnBackImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnBackImage.Visible = true;
            this.gridColumnBackImage.VisibleIndex = 0;
            this.gridColumnBackImage.Width = 63;
            // 
            // ricbBackImage
            // 
            this.ricbBackImage.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ricbBackImage.AutoHeight = false;
            this.ricbBackImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ricbBackImage.Name = "ricbBackImage";
            this.ricbBackImage.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonPressed);
            // 
            // gridColumnBackOpaque
            // 
            this.gridColumnBackOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackOpaque.Caption = "Opacidade";
            this.gridColumnBackOpaque.FieldName = "opaque";
            this.gridColumnBackOpaque.Name = "gridColumnBackOpaque";
            this.gridColumnBackOpaque.OptionsColumn.AllowSize = false;
            this.gridColumnBackOpaque.OptionsColumn.FixedWidth = true;
            this.gridColumnBackOpaque.ToolTip = "Opacidade";
            this.gridColumnBackOpaque.Visible = true;
            this.gridColumnBackOpaque.VisibleIndex = 1;
            this.gridColumnBackOpaque.Width = 40;
            // 
            // gridColumnBackMaskOpacity
            // 
            this.gridColumnBackMaskOpacity.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnBackMaskOpacity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskOpacity.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackMaskOpacity.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskOpacity.Caption = "Opacidade da Máscara";
            this.gridColumnBackMaskOpacity.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumnBackMaskOpacity.FieldName = "maskOpacity";
            this.gridColumnBackMaskOpacity.Name = "gridColumnBackMaskOpacity";
            this.gridColumnBackMaskOpacity.OptionsColumn.AllowSize = false;
            this.gridColumnBackMaskOpacity.OptionsColumn.FixedWidth = true;
            this.gridColumnBackMaskOpacity.ToolTip = "Opacidade da Máscara";
            this.gridColumnBackMaskOpacity.Visible = true;
            this.gridColumnBackMaskOpacity.VisibleIndex = 2;
            this.gridColumnBackMaskOpacity.Width = 60;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Mask.EditMask = "p0";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridColumnBackMaskOperator
            // 
            this.gridColumnBackMaskOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackMaskOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskOperator.Caption = "Operador";
            this.gridColumnBackMaskOperator.ColumnEdit = this.repositoryItemComboBox1;
            this.gridColumnBackMaskOperator.FieldName = "maskOperator";
            this.gridColumnBackMaskOperator.Name = "gridColumnBackMaskOperator";
            this.gridColumnBackMaskOperator.Visible = true;
            this.gridColumnBackMaskOperator.VisibleIndex = 3;
            this.gridColumnBackMaskOperator.Width = 64;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.DropDownRows = 16;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // gridColumnBackMaskFilter
            // 
            this.gridColumnBackMaskFilter.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnBackMaskFilter.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskFilter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackMaskFilter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskFilter.Caption = "Filtro";
            this.gridColumnBackMaskFilter.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.gridColumnBackMaskFilter.FieldName = "maskFilter";
            this.gridColumnBackMaskFilter.Name = "gridColumnBackMaskFilter";
            this.gridColumnBackMaskFilter.OptionsColumn.AllowSize = false;
            this.gridColumnBackMaskFilter.OptionsColumn.FixedWidth = true;
            this.gridColumnBackMaskFilter.ToolTip = "Filtro da Máscara da Imagem";
            this.gridColumnBackMaskFilter.Visible = true;
            this.gridColumnBackMaskFilter.VisibleIndex = 4;
            this.gridColumnBackMaskFilter.Width = 44;
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "ToolTip")});
            this.repositoryItemLookUpEdit2.DisplayMember = "DisplayMember";
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.ValueMember = "ToolTip";
            // 
            // gridColumnBackMaskAlign
            // 
            this.gridColumnBackMaskAlign.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackMaskAlign.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackMaskAlign.Caption = "Alinhar";
            this.gridColumnBackMaskAlign.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumnBackMaskAlign.FieldName = "maskAlign";
            this.gridColumnBackMaskAlign.Name = "gridColumnBackMaskAlign";
            this.gridColumnBackMaskAlign.OptionsColumn.AllowSize = false;
            this.gridColumnBackMaskAlign.OptionsColumn.FixedWidth = true;
            this.gridColumnBackMaskAlign.ToolTip = "Alinhar Máscara da Imagem";
            this.gridColumnBackMaskAlign.Visible = true;
            this.gridColumnBackMaskAlign.VisibleIndex = 5;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gridControlForeImages
            // 
            this.gridControlForeImages.DataSource = this.foreImagesBindingSource;
            this.gridControlForeImages.Location = new System.Drawing.Point(0, 204);
            this.gridControlForeImages.MainView = this.gridViewForeImages;
            this.gridControlForeImages.Name = "gridControlForeImages";
            this.gridControlForeImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbForeImage,
            this.repositoryItemSpinEdit3,
            this.repositoryItemComboBox2,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemSpinEdit4});
            this.gridControlForeImages.Size = new System.Drawing.Size(360, 201);
            this.gridControlForeImages.TabIndex = 1;
            this.gridControlForeImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewForeImages});
            // 
            // gridViewForeImages
            // 
            this.gridViewForeImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnForeImage,
            this.gridColumnForeOpaque,
            this.gridColumnForeMaskOpacity,
            this.gridColumnForeMaskOperator,
            this.gridColumnForeMaskFilter,
            this.gridColumnForeMaskAlign});
            this.gridViewForeImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewForeImages.GridControl = this.gridControlForeImages;
            this.gridViewForeImages.Name = "gridViewForeImages";
            this.gridViewForeImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewForeImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewForeImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewForeImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewForeImages.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewForeImages.OptionsCustomization.AllowFilter = false;
            this.gridViewForeImages.OptionsCustomization.AllowGroup = false;
            this.gridViewForeImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewForeImages.OptionsCustomization.AllowSort = false;
            this.gridViewForeImages.OptionsMenu.EnableColumnMenu = false;
            this.gridViewForeImages.OptionsMenu.EnableFooterMenu = false;
            this.gridViewForeImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewForeImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewForeImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewForeImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewForeImages.OptionsNavigation.UseTabKey = false;
            this.gridViewForeImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewForeImages.OptionsSelection.MultiSelect = true;
            this.gridViewForeImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewForeImages.OptionsView.ShowGroupPanel = false;
            this.gridViewForeImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewForeImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewForeImages.OptionsView.ShowViewCaption = true;
            this.gridViewForeImages.ViewCaption = "Imagens de Primeiro Plano";
            this.gridViewForeImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewForeImages_InitNewRow);
            this.gridViewForeImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewBackImages_KeyDown);
            // 
            // gridColumnForeImage
            // 
            this.gridColumnForeImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeImage.Caption = "Imagem";
            this.gridColumnForeImage.ColumnEdit = this.ricbForeImage;
            this.gridColumnForeImage.FieldName = "image";
            this.gridColumnForeImage.Name = "gridColumnForeImage";
            this.gridColumnForeImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnForeImage.Visible = true;
            this.gridColumnForeImage.VisibleIndex = 0;
            this.gridColumnForeImage.Width = 63;
            // 
            // ricbForeImage
            // 
            this.ricbForeImage.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ricbForeImage.AutoHeight = false;
            this.ricbForeImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ricbForeImage.Name = "ricbForeImage";
            this.ricbForeImage.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonPressed);
            // 
            // gridColumnForeOpaque
            // 
            this.gridColumnForeOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeOpaque.Caption = "Opacidade";
            this.gridColumnForeOpaque.FieldName = "opaque";
            this.gridColumnForeOpaque.Name = "gridColumnForeOpaque";
            this.gridColumnForeOpaque.OptionsColumn.AllowSize = false;
            this.gridColumnForeOpaque.OptionsColumn.FixedWidth = true;
            this.gridColumnForeOpaque.ToolTip = "Opacidade";
            this.gridColumnForeOpaque.Visible = true;
            this.gridColumnForeOpaque.VisibleIndex = 1;
            this.gridColumnForeOpaque.Width = 40;
            // 
            // gridColumnForeMaskOpacity
            // 
            this.gridColumnForeMaskOpacity.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnForeMaskOpacity.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeMaskOpacity.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeMaskOpacity.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeMaskOpacity.Caption = "Opacidade da Máscara";
            this.gridColumnForeMaskOpacity.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gridColumnForeMaskOpacity.FieldName = "maskOpacity";
            this.gridColumnForeMaskOpacity.Name = "gridColumnForeMaskOpacity";
            this.gridColumnForeMaskOpacity.OptionsColumn.AllowSize = false;
            this.gridColumnForeMaskOpacity.OptionsColumn.FixedWidth = true;
            this.gridColumnForeMaskOpacity.ToolTip = "Opacidade da Máscara";
            this.gridColumnForeMaskOpacity.Visible = true;
            this.gridColumnForeMaskOpacity.VisibleIndex = 2;
            this.gridColumnForeMaskOpacity.Width = 60;
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit3.Mask.EditMask = "p0";
            this.repositoryItemSpinEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit3.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // gridColumnForeMaskOperator
            // 
            this.gridColumnForeMaskOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeMaskOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeMaskOperator.Caption = "Operador";
            this.gridColumnForeMaskOperator.ColumnEdit = this.repositoryItemComboBox2;
            this.gridColumnForeMaskOperator.FieldName = "maskOperator";
            this.gridColumnForeMaskOperator.Name = "gridColumnForeMaskOperator";
            this.gridColumnForeMaskOperator.Visible = true;
            this.gridColumnForeMaskOperator.VisibleIndex = 3;
            this.gridColumnForeMaskOperator.Width = 64;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.DropDownRows = 16;
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // gridColumnForeMaskFilter
            // 
            this.gridColumnForeMaskFilter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeMaskFilter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeMaskFilter.Caption = "Filtro";
            this.gridColumnForeMaskFilter.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gridColumnForeMaskFilter.FieldName = "maskFilter";
            this.gridColumnForeMaskFilter.Name = "gridColumnForeMaskFilter";
            this.gridColumnForeMaskFilter.OptionsColumn.AllowSize = false;
            this.gridColumnForeMaskFilter.OptionsColumn.FixedWidth = true;
            this.gridColumnForeMaskFilter.ToolTip = "Filtro da Máscara da Imagem";
            this.gridColumnForeMaskFilter.Visible = true;
            this.gridColumnForeMaskFilter.VisibleIndex = 4;
            this.gridColumnForeMaskFilter.Width = 44;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "ToolTip")});
            this.repositoryItemLookUpEdit1.DisplayMember = "DisplayMember";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "ToolTip";
            // 
            // gridColumnForeMaskAlign
            // 
            this.gridColumnForeMaskAlign.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForeMaskAlign.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForeMaskAlign.Caption = "Alinhar";
            this.gridColumnForeMaskAlign.ColumnEdit = this.repositoryItemSpinEdit4;
            this.gridColumnForeMaskAlign.FieldName = "maskAlign";
            this.gridColumnForeMaskAlign.Name = "gridColumnForeMaskAlign";
            this.gridColumnForeMaskAlign.OptionsColumn.AllowSize = false;
            this.gridColumnForeMaskAlign.OptionsColumn.FixedWidth = true;
            this.gridColumnForeMaskAlign.ToolTip = "Alinhar Máscara da Imagem";
            this.gridColumnForeMaskAlign.Visible = true;
            this.gridColumnForeMaskAlign.VisibleIndex = 5;
            // 
            // repositoryItemSpinEdit4
            // 
            this.repositoryItemSpinEdit4.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit4.AutoHeight = false;
            this.repositoryItemSpinEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit4.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit4.Name = "repositoryItemSpinEdit4";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(360, 405);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControlBackImages;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(360, 199);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControlForeImages;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 204);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(360, 201);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 199);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(360, 5);
            // 
            // ElementSelectorGrpComOptImagesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.layoutControl1);
            this.Name = "ElementSelectorGrpComOptImagesSheet";
            this.Size = new System.Drawing.Size(360, 405);
            this.Text = "Imagens";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.controlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.controlProperties);
            this.Load += new System.EventHandler(this.ElementSelectorGrpComOptRng_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tableListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backImagesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbBackImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlForeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreImagesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewForeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbForeImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraGrid.GridControl gridControlBackImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBackImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackOpaque;
        private DevExpress.XtraGrid.GridControl gridControlForeImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewForeImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeOpaque;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ricbBackImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ricbForeImage;
        private System.Windows.Forms.BindingSource backImagesBindingSource;
        private System.Windows.Forms.BindingSource foreImagesBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackMaskOpacity;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeMaskOpacity;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackMaskOperator;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeMaskOperator;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackMaskFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeMaskFilter;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackMaskAlign;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForeMaskAlign;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit4;

        [Translatable]
        public string str_none = "Nenhuma";
        [Translatable]
        public string str_background = "Fundo";
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem(Operator.Copy, "Copiar"),
            new LookUpEditItem(Operator.Cut, "Recortar"),
            new LookUpEditItem(Operator.Max, "Máximo Pixel a Pixel"),
            new LookUpEditItem(Operator.Min, "Mínimo Pixel a Pixel"),
            new LookUpEditItem(Operator.Blend, "Misturar"),
            new LookUpEditItem(Operator.Rotate, "Rotacionar")
        };
    }
}
