/*
 * A settings sheet that edits two fixed condition rows, each a parameter, a comparison operator
 * and a numeric value, in a grid, plus a timeout check box and spin edit. Load binds the operator
 * lookup list and the conditionItems array to the grid, so edits in the grid change the array in
 * place. GetControlSettings copies the alineTrack and registerMovement conditions from a
 * CorrByPrmsSettings object into rows 0 and 1 and fills the parameter drop-down from the inherited
 * group settings. SetControlSettings copies the two rows back into that object.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class DeviceDataHandlerGrpComOptCorrByPrmsSheet : AGInterfaces.UI.ModuleControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl grdConditions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colParameters;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbParametrs;
        private DevExpress.XtraGrid.Columns.GridColumn colOperator;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cmbOperator;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit cmbValue;
        private DevExpress.XtraEditors.SpinEdit spnTimeoutValue;
        private DevExpress.XtraEditors.CheckEdit chkEnableTimeOut;
        /// <summary>
        /// The six operator choices shown in the operator column; cmbOperator binds to them through
        /// the member names "value" and "caption", so a cell stores the Operator value while
        /// showing its caption.
        /// </summary>
        public AGInterfaces.LookUpEditItem[] operatorLookUpEditItems = new AGInterfaces.LookUpEditItem[] { new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.Less, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenLess_LookUpEditItem), new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.More, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenMore_LookUpEditItem), new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.MoreOrEqual, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenMoreOrEqual_LookUpEditItem), new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.LessOrEqual, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenLessOrEqual_LookUpEditItem), new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.Equal, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenEqual_LookUpEditItem), new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.NoEqual, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcOpenNoEqual_LookUpEditItem) };
        /// <summary>
        /// Exactly two rows, fixed by position: index 0 maps to alineTrack and index 1 to
        /// registerMovement in both settings handlers.
        /// </summary>
        [AGInterfaces.TranslatableAttribute]
        public ConditionItem[] conditionItems = new ConditionItem[]
        {
            new ConditionItem(Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcDevMeasursRrEventAlineMovedFourAngles_Target, Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_LcCorrByPrmsPrmsCorrTable_Target),
            new ConditionItem(Properties.Resources.DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_DeviceDataHandlerGrpComOptCorrByPrmsSheet_Lc_Mm, ""),
        };

        public DeviceDataHandlerGrpComOptCorrByPrmsSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_Load(object sender, EventArgs e)
        {
            // The grid is bound to the array itself, not a copy, so the handlers below see every
            // edit made in the grid.
            cmbOperator.DataSource = operatorLookUpEditItems;
            grdConditions.DataSource = conditionItems;
            // Sizes the drop-down to the list length, six here, so every operator is visible
            // without scrolling.
            cmbOperator.DropDownRows = operatorLookUpEditItems.Length;
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any settings object of another type leaves the sheet and the object untouched.
            AutoGRAPHShell.Modules.DeviceDataHandler.CorrByPrmsSettings settings = e.SettingsObject as AutoGRAPHShell.Modules.DeviceDataHandler.CorrByPrmsSettings;

            if (settings == null)
            {
                return;
            }

            // Missing conditions are created, so after this handler both properties are non-null
            // and hold the current grid values.
            if (settings.alineTrack == null)
            {
                settings.alineTrack = new AGInterfaces.ConditionProps();
            }

            settings.alineTrack.parameter = conditionItems[0].parameter;
            settings.alineTrack.oper = conditionItems[0].oper;
            settings.alineTrack.value = conditionItems[0].value;

            if (settings.registerMovement == null)
            {
                settings.registerMovement = new AGInterfaces.ConditionProps();
            }

            settings.registerMovement.parameter = conditionItems[1].parameter;
            settings.registerMovement.oper = conditionItems[1].oper;
            settings.registerMovement.value = conditionItems[1].value;
        }

        private void DeviceDataHandlerGrpComOptCorrByPrmsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            AutoGRAPHShell.Modules.DeviceDataHandler.CorrByPrmsSettings settings = e.SettingsObject as AutoGRAPHShell.Modules.DeviceDataHandler.CorrByPrmsSettings;

            if (settings == null)
            {
                return;
            }

            // A null condition leaves that row with whatever values it already had.
            if (settings.alineTrack != null)
            {
                conditionItems[0].oper = settings.alineTrack.oper;
                conditionItems[0].parameter = settings.alineTrack.parameter;
                conditionItems[0].value = settings.alineTrack.value;
            }

            if (settings.registerMovement != null)
            {
                conditionItems[1].parameter = settings.registerMovement.parameter;
                conditionItems[1].oper = settings.registerMovement.oper;
                conditionItems[1].value = settings.registerMovement.value;
            }

            // The cast and the [0] index assume the first inherited group entry exists and is a
            // CalcPrmsSettings; otherwise the exception is not caught here.
            AutoGRAPHShell.Modules.DeviceDataHandler.CalcPrmsSettings instrumentSettingsInherit = (AutoGRAPHShell.Modules.DeviceDataHandler.CalcPrmsSettings)((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).GetMySettings(AGInterfaces.SettingsType.Dev, AGInterfaces.ElementType.Gr, e.Guid, InheritType.Inherited)[0];

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection collection = cmbParametrs.Items;
            // Keeps only parameters whose list is the collection type and whose return type is one
            // of the nine angle, value, length, speed, volume or time kinds, then takes their
            // names sorted alphabetically.
            object[] items = instrumentSettingsInherit.parameters.OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DeviceParameter>().Where(par => par.list == AGInterfaces.DevPrmsType.collection && (par.returnType == AGInterfaces.ReturnType.Angle || par.returnType == AGInterfaces.ReturnType.Angle6 || par.returnType == AGInterfaces.ReturnType.Angle60 || par.returnType == AGInterfaces.ReturnType.AngleR || par.returnType == AGInterfaces.ReturnType.Value || par.returnType == AGInterfaces.ReturnType.Length || par.returnType == AGInterfaces.ReturnType.Speed || par.returnType == AGInterfaces.ReturnType.Volume || par.returnType == AGInterfaces.ReturnType.Time)).Select(par => par.name).OrderBy(par => par).ToArray();
            // Adds to the items already in the combo; nothing is removed first.
            collection.AddRange(items);
        }

        private void chkEnableTimeOut_CheckedChanged(object sender, EventArgs e)
        {
            // The timeout spin edit starts disabled and follows the check box state.
            spnTimeoutValue.Enabled = chkEnableTimeOut.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind to ConditionItem members by field name, "parameter", "oper" and
        /// "value", so renaming those members breaks the binding. The "№" column is read-only. The
        /// timeout spin edit accepts whole numbers from 5 to 1000 and starts at 100. The Load,
        /// SetControlSettings and GetControlSettings handlers are attached at the end, after the
        /// controls are configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdConditions = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameters = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbParametrs = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.spnTimeoutValue = new DevExpress.XtraEditors.SpinEdit();
            this.chkEnableTimeOut = new DevExpress.XtraEditors.CheckEdit();

            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParametrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnTimeoutValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableTimeOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.SuspendLayout();
            // 
            // grdConditions
            // 
            this.grdConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdConditions.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdConditions.Location = new System.Drawing.Point(0, 0);
            this.grdConditions.MainView = this.gridView1;
            this.grdConditions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.grdConditions.Name = "grdConditions";
            this.grdConditions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbOperator,
            this.cmbValue,
            this.cmbParametrs});
            this.grdConditions.Size = new System.Drawing.Size(360, 67);
            this.grdConditions.TabIndex = 0;
            this.grdConditions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCondition,
            this.colParameters,
            this.colOperator,
            this.colValue});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.grdConditions;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colCondition
            // 
            this.colCondition.AppearanceHeader.Options.UseTextOptions = true;
            this.colCondition.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCondition.Caption = "№";
            this.colCondition.FieldName = "№";
            this.colCondition.Name = "colCondition";
            this.colCondition.OptionsColumn.AllowEdit = false;
            this.colCondition.Visible = true;
            this.colCondition.VisibleIndex = 0;
            // 
            // colParameters
            // 
            this.colParameters.AppearanceHeader.Options.UseTextOptions = true;
            this.colParameters.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colParameters.Caption = Properties.Resources.LcInstrumentSheetCondition;
            this.colParameters.ColumnEdit = this.cmbParametrs;
            this.colParameters.FieldName = "parameter";
            this.colParameters.Name = "colParameters";
            this.colParameters.Visible = true;
            this.colParameters.VisibleIndex = 1;
            // 
            // cmbParametrs
            // 
            this.cmbParametrs.AutoHeight = false;
            this.cmbParametrs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbParametrs.DropDownRows = 16;
            this.cmbParametrs.Name = "cmbParametrs";
            // 
            // colOperator
            // 
            this.colOperator.AppearanceCell.Options.UseTextOptions = true;
            this.colOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.colOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOperator.Caption = Properties.Resources.LcInstrumentSheetCriterion;
            this.colOperator.ColumnEdit = this.cmbOperator;
            this.colOperator.FieldName = "oper";
            this.colOperator.Name = "colOperator";
            this.colOperator.OptionsColumn.AllowSize = false;
            this.colOperator.OptionsColumn.FixedWidth = true;
            this.colOperator.ToolTip = Properties.Resources.LcInstrumentSheetCriterion;
            this.colOperator.Visible = true;
            this.colOperator.VisibleIndex = 2;
            this.colOperator.Width = 44;
            // 
            // cmbOperator
            // 
            this.cmbOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbOperator.AutoHeight = false;
            this.cmbOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", Properties.Resources.LcInstrumentSheetCriterion)});
            this.cmbOperator.DisplayMember = "caption";
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.NullText = "";
            this.cmbOperator.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cmbOperator.ShowFooter = false;
            this.cmbOperator.ShowHeader = false;
            this.cmbOperator.ValueMember = "value";
            // 
            // colValue
            // 
            this.colValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colValue.Caption = Properties.Resources.LcInstrumentSheetValue;
            this.colValue.ColumnEdit = this.cmbValue;
            this.colValue.FieldName = "value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowSize = false;
            this.colValue.OptionsColumn.FixedWidth = true;
            this.colValue.ToolTip = Properties.Resources.LcInstrumentSheetValue;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 3;
            // 
            // cmbValue
            // 
            this.cmbValue.AutoHeight = false;
            this.cmbValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cmbValue.Mask.UseMaskAsDisplayFormat = true;
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // 
            // spnTimeoutValue
            // 
            this.spnTimeoutValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnTimeoutValue.DataBindings.Add(new System.Windows.Forms.Binding("StyleController", this.bs, "ApplicationControlStyleController", true));
            this.spnTimeoutValue.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spnTimeoutValue.Enabled = false;
            this.spnTimeoutValue.Location = new System.Drawing.Point(288, 75);
            this.spnTimeoutValue.Margin = new System.Windows.Forms.Padding(0);
            this.spnTimeoutValue.Name = "spnTimeoutValue";
            this.spnTimeoutValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnTimeoutValue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnTimeoutValue.Properties.Mask.EditMask = "n0";
            this.spnTimeoutValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnTimeoutValue.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnTimeoutValue.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spnTimeoutValue.Size = new System.Drawing.Size(72, 20);
            this.spnTimeoutValue.TabIndex = 2;
            // 
            // chkEnableTimeOut
            // 
            this.chkEnableTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEnableTimeOut.DataBindings.Add(new System.Windows.Forms.Binding("StyleController", this.bs, "ApplicationControlStyleController", true));
            this.chkEnableTimeOut.Location = new System.Drawing.Point(0, 75);
            this.chkEnableTimeOut.Name = "chkEnableTimeOut";
            this.chkEnableTimeOut.Properties.Caption = "С\'емки завершаются по таймеру(с)";
            this.chkEnableTimeOut.Size = new System.Drawing.Size(288, 19);
            this.chkEnableTimeOut.TabIndex = 1;
            this.chkEnableTimeOut.CheckedChanged += new System.EventHandler(this.chkEnableTimeOut_CheckedChanged);
            // 
            // DeviceDataHandlerGrpComOptCorrByPrmsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.spnTimeoutValue);
            this.Controls.Add(this.chkEnableTimeOut);
            this.Controls.Add(this.grdConditions);
            this.Name = "DeviceDataHandlerGrpComOptCorrByPrmsSheet";
            this.SettingsGroupIndex = 3;
            this.Size = new System.Drawing.Size(360, 107);
            this.Text = Properties.Resources.LcInstrumentSheetCaption;
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_Load);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptCorrByPrmsSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParametrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnTimeoutValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableTimeOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
