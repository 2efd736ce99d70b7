using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation
{
    partial class ProcessedAreaCalculationGrpComOptSheet
    {
        private IContainer components = null;
        private LayoutControl mainLayoutControl;
        private GridControl shapesGridControl;
        private GridView shapesGridView;
        private GridColumn colID;
        private SimpleButton btnAddShape;
        private RepositoryItemButtonEdit repositoryOpacity;
        private GridColumn colOpacity;
        private LayoutControlGroup mainLayoutGroup;
        private LayoutControlItem btnAddShapeControlItem;
        private LayoutControlItem mainLayoutControlGroup;
        private EmptySpaceItem mainLayoutGroupEmptySpaceItem;
        private LayoutControlItem PreviewLayoutControlGroup;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ProcessedAreaCalculationPreview Preview;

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
            components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.Preview = new AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationPreview();
            this.btnAddShape = new DevExpress.XtraEditors.SimpleButton();
            this.shapesGridControl = new DevExpress.XtraGrid.GridControl();
            this.shapesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryOpacity = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colSensitivity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositorySpinEditSensitivity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colThickness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositorySpinEditThickness = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutlineColour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.colOpacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.btnAddShapeControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainLayoutGroupEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.PreviewLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shapesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEditSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEditThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddShapeControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroupEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.Controls.Add(this.Preview);
            this.mainLayoutControl.Controls.Add(this.btnAddShape);
            this.mainLayoutControl.Controls.Add(this.shapesGridControl);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(858, 323, 250, 350);
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(654, 441);
            this.mainLayoutControl.TabIndex = 40;
            this.mainLayoutControl.Text = "layoutControl";
            // 
            // Preview
            // 
            this.Preview.BackColor = System.Drawing.Color.White;
            this.Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Preview.Location = new System.Drawing.Point(2, 260);
            this.Preview.Name = "Preview";
            this.Preview.Size = new System.Drawing.Size(650, 179);
            this.Preview.TabIndex = 5;
            this.Preview.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_Preview_Paint);
            this.Preview.Resize += new System.EventHandler(this.Control_Preview_Resize);
            // 
            // btnAddShape
            // 
            this.btnAddShape.Location = new System.Drawing.Point(2, 2);
            this.btnAddShape.Name = "btnAddShape";
            this.btnAddShape.Size = new System.Drawing.Size(190, 22);
            this.btnAddShape.StyleController = this.mainLayoutControl;
            this.btnAddShape.TabIndex = 3;
            this.btnAddShape.Text = "Add new Shape >>";
            this.btnAddShape.Click += new System.EventHandler(this.btnAddShape_Click);
            // 
            // shapesGridControl
            // 
            this.shapesGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.shapesGridControl.Location = new System.Drawing.Point(2, 28);
            this.shapesGridControl.MainView = this.shapesGridView;
            this.shapesGridControl.Name = "shapesGridControl";
            this.shapesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositorySpinEditSensitivity,
            this.repositorySpinEditThickness,
            this.repositoryOpacity,
            this.repositoryItemColorEdit,
            this.repositoryItemCheckEdit1});
            this.shapesGridControl.Size = new System.Drawing.Size(650, 228);
            this.shapesGridControl.TabIndex = 4;
            this.shapesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.shapesGridView});
            // 
            // shapesGridView
            // 
            this.shapesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSensitivity,
            this.colThickness,
            this.colTitle,
            this.colOutlineColour,
            this.colOpacity});
            this.shapesGridView.GridControl = this.shapesGridControl;
            this.shapesGridView.Name = "shapesGridView";
            this.shapesGridView.OptionsSelection.MultiSelect = true;
            this.shapesGridView.OptionsView.ShowGroupPanel = false;
            this.shapesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Control_KnotConfigMRUView_FocusedRowChanged);
            this.shapesGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.Control_KnotConfigMRUView_CellValueChanged);
            this.shapesGridView.RowCountChanged += new EventHandler(this.ShapesGridView_RowCountChanged);
            this.shapesGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.shapesGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            // 
            // colID
            // 
            this.colID.Caption = "Configuration";
            this.colID.ColumnEdit = this.repositoryOpacity;
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 127;
            // 
            // repositoryOpacity
            // 
            this.repositoryOpacity.AutoHeight = false;
            this.repositoryOpacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)});
            this.repositoryOpacity.Name = "repositoryOpacity";
            this.repositoryOpacity.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryOpacity_ButtonPressed);
            // 
            // colSensitivity
            // 
            this.colSensitivity.Caption = "Area Sensitivity";
            this.colSensitivity.ColumnEdit = this.repositorySpinEditSensitivity;
            this.colSensitivity.FieldName = "AreaSensitivity";
            this.colSensitivity.Name = "colSensitivity";
            this.colSensitivity.Visible = true;
            this.colSensitivity.VisibleIndex = 1;
            this.colSensitivity.Width = 127;
            // 
            // repositorySpinEditSensitivity
            // 
            this.repositorySpinEditSensitivity.AutoHeight = false;
            this.repositorySpinEditSensitivity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositorySpinEditSensitivity.DisplayFormat.FormatString = "{0} %";
            this.repositorySpinEditSensitivity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinEditSensitivity.EditFormat.FormatString = "{0} %";
            this.repositorySpinEditSensitivity.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinEditSensitivity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.repositorySpinEditSensitivity.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositorySpinEditSensitivity.Name = "repositorySpinEditSensitivity";
            // 
            // colThickness
            // 
            this.colThickness.Caption = "Area Slope";
            this.colThickness.ColumnEdit = this.repositorySpinEditThickness;
            this.colThickness.FieldName = "AreaSlope";
            this.colThickness.Name = "colThickness";
            this.colThickness.Visible = true;
            this.colThickness.VisibleIndex = 2;
            this.colThickness.Width = 127;
            // 
            // repositorySpinEditThickness
            // 
            this.repositorySpinEditThickness.AutoHeight = false;
            this.repositorySpinEditThickness.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositorySpinEditThickness.DisplayFormat.FormatString = "{0} %";
            this.repositorySpinEditThickness.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinEditThickness.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositorySpinEditThickness.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.repositorySpinEditThickness.EditFormat.FormatString = "{0} %";
            this.repositorySpinEditThickness.Name = "repositorySpinEditThickness";
            // 
            // colTitle
            // 
            this.colTitle.Caption = "Title";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 3;
            this.colTitle.Width = 95;
            // 
            // colOutlineColour
            // 
            this.colOutlineColour.Caption = "Outline Colour";
            this.colOutlineColour.ColumnEdit = this.repositoryItemColorEdit;
            this.colOutlineColour.FieldName = "OutlineColour";
            this.colOutlineColour.Name = "colOutlineColour";
            this.colOutlineColour.Visible = true;
            this.colOutlineColour.VisibleIndex = 4;
            this.colOutlineColour.Width = 61;
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.AutoHeight = false;
            this.repositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            this.repositoryItemColorEdit.ShowSystemColors = false;
            this.repositoryItemColorEdit.ShowWebColors = false;
            this.repositoryItemColorEdit.StoreColorAsInteger = true;
            this.repositoryItemColorEdit.ColorChanged += new System.EventHandler(this.repositoryItemColorEdit1_ColorChanged);
            this.repositoryItemColorEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemColorEdit_CustomDisplayText);
            this.repositoryItemColorEdit.ShowSystemColors = false;
            // 
            // colOpacity
            // 
            this.colOpacity.Caption = "Area";
            this.colOpacity.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colOpacity.FieldName = "Area";
            this.colOpacity.Name = "colOpacity";
            this.colOpacity.Visible = true;
            this.colOpacity.VisibleIndex = 5;
            this.colOpacity.Width = 108;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mainLayoutControlGroup,
            this.btnAddShapeControlItem,
            this.mainLayoutGroupEmptySpaceItem,
            this.PreviewLayoutControlGroup});
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Size = new System.Drawing.Size(654, 441);
            this.mainLayoutGroup.TextVisible = false;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.Control = this.shapesGridControl;
            this.mainLayoutControlGroup.CustomizationFormText = "shapesGridView";
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 26);
            this.mainLayoutControlGroup.Name = "shapesGridView";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(654, 232);
            this.mainLayoutControlGroup.TextSize = new System.Drawing.Size(0, 0);
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // btnAddShapeControlItem
            // 
            this.btnAddShapeControlItem.Control = this.btnAddShape;
            this.btnAddShapeControlItem.CustomizationFormText = "btnAddShapeControlItem";
            this.btnAddShapeControlItem.Location = new System.Drawing.Point(0, 0);
            this.btnAddShapeControlItem.MaxSize = new System.Drawing.Size(0, 26);
            this.btnAddShapeControlItem.MinSize = new System.Drawing.Size(55, 26);
            this.btnAddShapeControlItem.Name = "btnAddShapeControlItem";
            this.btnAddShapeControlItem.Size = new System.Drawing.Size(194, 26);
            this.btnAddShapeControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.btnAddShapeControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.btnAddShapeControlItem.TextVisible = false;
            // 
            // mainLayoutGroupEmptySpaceItem
            // 
            this.mainLayoutGroupEmptySpaceItem.AllowHotTrack = false;
            this.mainLayoutGroupEmptySpaceItem.CustomizationFormText = "mainLayoutGroupEmptySpaceItem";
            this.mainLayoutGroupEmptySpaceItem.Location = new System.Drawing.Point(194, 0);
            this.mainLayoutGroupEmptySpaceItem.MinSize = new System.Drawing.Size(104, 24);
            this.mainLayoutGroupEmptySpaceItem.Name = "mainLayoutGroupEmptySpaceItem";
            this.mainLayoutGroupEmptySpaceItem.Size = new System.Drawing.Size(460, 26);
            this.mainLayoutGroupEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.mainLayoutGroupEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PreviewLayoutControlGroup
            // 
            this.PreviewLayoutControlGroup.Control = this.Preview;
            this.PreviewLayoutControlGroup.CustomizationFormText = "PreviewLayoutControlGroup";
            this.PreviewLayoutControlGroup.Location = new System.Drawing.Point(0, 258);
            this.PreviewLayoutControlGroup.Name = "PreviewLayoutControlGroup";
            this.PreviewLayoutControlGroup.Size = new System.Drawing.Size(654, 183);
            this.PreviewLayoutControlGroup.TextSize = new System.Drawing.Size(0, 0);
            this.PreviewLayoutControlGroup.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 441);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 441);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(654, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 441);
            // 
            // ProcessedAreaCalculationGrpComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProcessedAreaCalculationGrpComOptSheet";
            this.Size = new System.Drawing.Size(654, 441);
            this.Text = "Options";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ProcessedAreaCalculationGrpComOptSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ProcessedAreaCalculationGrpComOptSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.ProcessedAreaCalculationGrpComOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shapesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEditSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEditThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddShapeControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroupEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RepositoryItemSpinEdit repositorySpinEditThickness;
        private GridColumn colThickness;
        private RepositoryItemSpinEdit repositorySpinEditSensitivity;
        private GridColumn colSensitivity;
        private GridColumn colTitle;
        private RepositoryItemColorEdit repositoryItemColorEdit;
        private GridColumn colOutlineColour;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
