/*
 * A DevExpress user control that acts as a base block: a right panel holds two small buttons and a
 * bottom panel holds an operator lookup. Each instance gets a fresh Guid in partGuid, and both
 * buttons carry that same Guid in their Tag. Setting TypeOfOperator reloads the lookup with that
 * type's operators and selects the first one. Subclasses override FillBaseParams, GetSettings and
 * RestoreSettings; the base versions do nothing or return empty settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using AGInterfaces.Localization;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Repository;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class BasicUC : UserControl
    {
        public CommonFields LocalizedFields
        {
            get { return GlobalSettings.CommonFields; }
        }

        public delegate void OnChangeUnitsDelegate(string cu_id);
        public event OnChangeUnitsDelegate OnChangeUnitsEvent;
        public IAutoGRAPHShell baseShellProvider;
        public Guid CurrGuid;
        internal List<DesignerParam> designerParams;
        internal DesignerParamExpression currentParamExpression = null;
        OperatorsList operatorsList = null;
        public ParamGroupType UCType;
        OperatorType operatorType = OperatorType.FirstTerminal;
        public OperatorType TypeOfOperator
        {
            get
            {
                return operatorType;
            }
            set
            {
                // The list is created lazily because this setter can run before Load, which is the
                // other place that creates it.
                if(operatorsList == null)
                    operatorsList = new OperatorsList(GlobalSettings.CommonFields);
                operatorType = value;
                operatorItems = operatorsList.GetOperatorsListByType(TypeOfOperator);
                lookUpEditor.Properties.DataSource = operatorItems;
                // On a null or empty list the lookup keeps its previous EditValue.
                if (operatorItems != null && operatorItems.Count > 0)
                {
                    lookUpEditor.EditValue = operatorItems.First().Value;
                }
            }
        }
        internal List<OperatorItem> operatorItems = null;
        private void BasicUC_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Load replaces any list the setter already built, and it is skipped in the designer.
            operatorsList = new OperatorsList(GlobalSettings.CommonFields);
        }

        public Guid partGuid;

        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraEditors.SimpleButton firstButton;
        internal DevExpress.XtraEditors.SimpleButton secondButton;
        internal DevExpress.XtraEditors.PanelControl bottomPanel;
        internal DevExpress.XtraEditors.PanelControl rightPanel;
        internal DevExpress.XtraEditors.LookUpEdit lookUpEditor;

        public BasicUC()
        {
            InitializeComponent();
            // Both buttons share one Guid with partGuid, which ties them to this block.
            firstButton.Tag = secondButton.Tag = partGuid = Guid.NewGuid();
        }

        public BasicUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList,
            DesignerParamExpression _currParam)
        {
            InitializeComponent();
            baseShellProvider = _baseShellProvider;
            designerParams = _ParamsList;
            currentParamExpression = _currParam;
            partGuid = Guid.NewGuid();
            firstButton.Tag = secondButton.Tag = partGuid;
            CurrGuid = _CurrGuid;
        }

        /// <summary>
        /// Метод для показа нижней панели
        /// </summary>
        public void SetBottomPanelVisibility(bool _Visible)
        {
            // показываем панель
            if (bottomPanel.Visible != _Visible)
            {
                // Because of the guard above, the height changes only on a real toggle. For
                // example, hiding the 21-pixel panel turns a height of 127 into 106, and showing
                // it again restores 127.
                bottomPanel.Visible = _Visible;
                // меняем кооординаты БЛОКА
                Height += _Visible ? bottomPanel.Height : -bottomPanel.Height;
            }
        }

        /// <summary>
        /// Метод для показа правой панели
        /// </summary>
        public void SetRightPanelVisibility(bool _Visible)
        {
            rightPanel.Visible = _Visible;
        }

        internal void NotifyChangeUnits(string cu_id)
        {
            // With no subscribers the call is a no-op.
            if (OnChangeUnitsEvent != null)
                OnChangeUnitsEvent(cu_id);
        }

        public virtual void FillBaseParams()
        {

        }

        /// <summary>
        /// The base block has nothing of its own to save, so it returns default settings;
        /// subclasses override this.
        /// </summary>
        public virtual BasicSettings GetSettings()
        {
            var s = new BasicSettings();
            return s;
        }

        public virtual void RestoreSettings(BasicSettings settings)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The layout is 243×127, with a 54-wide panel docked right and a 21-high panel docked
        /// bottom. The lookup shows Title and uses Value as its edit value, which is what
        /// TypeOfOperator assigns.
        /// </summary>
        private void InitializeComponent()
        {
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.firstButton = new DevExpress.XtraEditors.SimpleButton();
            this.secondButton = new DevExpress.XtraEditors.SimpleButton();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditor = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.rightPanel.Controls.Add(this.secondButton);
            this.rightPanel.Controls.Add(this.firstButton);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(189, 0);
            this.rightPanel.Name = "panelControl2";
            this.rightPanel.Size = new System.Drawing.Size(54, 106);
            this.rightPanel.TabIndex = 7;
            // 
            // firstButton
            // 
            this.firstButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.firstButton.Location = new System.Drawing.Point(5, 43);
            this.firstButton.Name = "btnEditParams";
            this.firstButton.Size = new System.Drawing.Size(20, 20);
            this.firstButton.TabIndex = 0;
            this.firstButton.Text = "...";
            // 
            // secondButton
            // 
            this.secondButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.secondButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.secondButton.Appearance.Options.UseFont = true;
            this.secondButton.Location = new System.Drawing.Point(29, 43);
            this.secondButton.Name = "btnAddNewTstpart";
            this.secondButton.Size = new System.Drawing.Size(20, 20);
            this.secondButton.TabIndex = 1;
            this.secondButton.Text = "+";
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.lookUpEditor);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 106);
            this.bottomPanel.Name = "panelControl1";
            this.bottomPanel.Size = new System.Drawing.Size(243, 21);
            this.bottomPanel.TabIndex = 6;
            // 
            // lookUpEditor
            // 
            this.lookUpEditor.Location = new System.Drawing.Point(0, 0);
            this.lookUpEditor.Name = "srcFormulaOperator";
            this.lookUpEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Title")});
            this.lookUpEditor.Properties.DisplayMember = "Title";
            this.lookUpEditor.Properties.DropDownRows = 3;
            this.lookUpEditor.Properties.NullText = "";
            this.lookUpEditor.Properties.ShowFooter = false;
            this.lookUpEditor.Properties.ShowHeader = false;
            this.lookUpEditor.Properties.ShowLines = false;
            this.lookUpEditor.Properties.ValueMember = "Value";
            this.lookUpEditor.Size = new System.Drawing.Size(113, 20);
            this.lookUpEditor.TabIndex = 5;
            // 
            // BasicUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "BasicUC";
            this.Size = new System.Drawing.Size(243, 127);
            this.Load += new System.EventHandler(this.BasicUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditor.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
