/*
 * A Windows Forms user control that serves as the base for one task inside a task container. It
 * has a right panel with two small buttons and a bottom panel holding a look-up editor of
 * operators. Setting TypeOfOperator loads the operators for that type, binds them to the look-up
 * and selects the first one. The virtual FillBaseParams, GetSettings, RestoreSettings and SetColor
 * do nothing here and are hooks for derived controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler; 
using AGInterfaces.UI;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    public class BasicTaskUC : UserControl
    {
        #region Контейнер задач 
        /// <summary>
        /// Хеш для перевода названий свойств/полей задачи в имена по умолчанию или определенные администратором
        /// </summary>
        public AGInterfaces.Localization.CommonFields LocalizedFields
        {
            get
            {
                return GlobalSettings.CommonFields;
            }
        }
        /// <summary>
        /// Контейнер задач, в котором находится данная задача
        /// </summary>
        public BasicTaskContainer ParentUC;
        /// <summary>
        /// Ссылка на шелл
        /// </summary>
        public IAutoGRAPHShell baseShellProvider;
        public Guid CurrGuid;
        private OperatorsList _operatorList;
        public ParamGroupType UCType;
        private OperatorType _typeOfOperator;
        /// <summary>
        /// Тип операторов
        /// </summary>
        public OperatorType TypeOfOperator
        {
            get
            {
                return _typeOfOperator;
            }
            set
            {
                // The list is created lazily because this setter can run before Load, which is
                // where it is otherwise built.
                if (_operatorList == null)
                    _operatorList = new OperatorsList(GlobalSettings.CommonFields);
                _typeOfOperator = value;
                operatorItems = _operatorList.GetOperatorsListByType(TypeOfOperator);
                operatorLookUp.Properties.DataSource = operatorItems;
                // On a null or empty list, the editor keeps its previous EditValue.
                if ((operatorItems != null) && (operatorItems.Count > 0))
                {
                    // This assigns the first item's Value, which matches the look-up's ValueMember
                    // set in InitializeComponent.
                    operatorLookUp.EditValue = operatorItems.First().Value;
                }
            }
        }
        /// <summary>
        /// Список операторов для данного типа программ
        /// </summary>
        internal List<OperatorItem> operatorItems;
        public Guid partGuid;
        #endregion

        private IContainer components = null;
        internal SimpleButton leftButton;
        internal SimpleButton rightButton;
        internal PanelControl bottomPanel;
        internal PanelControl rightPanel;
        internal LookUpEdit operatorLookUp;

        /// <summary>
        /// Both buttons get the same fresh Guid in Tag, so either button's Tag identifies this task
        /// instance.
        /// </summary>
        public BasicTaskUC()
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            leftButton.Tag = rightButton.Tag = partGuid;
        }

        /// <summary>
        /// This does the same setup as the parameterless constructor, and also stores the shell and
        /// CurrGuid.
        /// </summary>
        public BasicTaskUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid)
        {
            InitializeComponent();
            partGuid = Guid.NewGuid();
            leftButton.Tag = rightButton.Tag = partGuid;
            baseShellProvider = _baseShellProvider;
            CurrGuid = _CurrGuid;
        }

        private void BasicTaskUC_Load(object sender, EventArgs e)
        {
            // In the designer no operator list is built, and any list the setter already built is
            // kept.
            if (this.DesignMode)
                return;
            _operatorList = new OperatorsList(GlobalSettings.CommonFields);
        }

        public void SetBottomPanelVisibility(bool _Visible)
        {
            // The early return stops the height from being changed twice. For example, at height
            // 127 with a 21-pixel bottom panel, hiding the panel gives 106, and hiding it again
            // leaves 106.
            if (bottomPanel.Visible == _Visible)
                return;
            bottomPanel.Visible = _Visible;
            this.Height = this.Height + (_Visible ? bottomPanel.Height : -bottomPanel.Height);
        }

        public void SetRightPanelVisibility(bool _Visible)
        {
            // The height is not adjusted here, because the right panel is docked right and only
            // takes width.
            rightPanel.Visible = _Visible;
        }

        public virtual void FillBaseParams()
        {
        }

        /// <summary>
        /// By default this returns empty settings.
        /// </summary>
        public virtual TaskContainerSettings GetSettings()
        {
            return new TaskContainerSettings();
        }

        public virtual void RestoreSettings(TaskContainerSettings settings)
        {
        }

        public virtual void SetColor(Color color)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is 243 by 127, with the right panel 54 wide and docked right, and the bottom
        /// panel 21 high and docked bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.rightPanel = new PanelControl();
            this.rightButton = new SimpleButton();
            this.leftButton = new SimpleButton();
            this.bottomPanel = new PanelControl();
            this.operatorLookUp = new LookUpEdit();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((ISupportInitialize)(this.operatorLookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = BorderStyles.Simple;
            this.rightPanel.Controls.Add(this.rightButton);
            this.rightPanel.Controls.Add(this.leftButton);
            this.rightPanel.Dock = DockStyle.Right;
            this.rightPanel.Location = new Point(189, 0);
            this.rightPanel.Name = StringDecoder.DecodeString("", 60834);
            this.rightPanel.Size = new Size(54, 106);
            this.rightPanel.TabIndex = 7;
            // 
            // rightButton
            // 
            this.rightButton.Anchor = AnchorStyles.None;
            this.rightButton.Appearance.Font = new Font(StringDecoder.DecodeString("", 61357), 8.25f, FontStyle.Bold);
            this.rightButton.Appearance.Options.UseFont = true;
            this.rightButton.Location = new Point(29, 43);
            this.rightButton.Name = StringDecoder.DecodeString("", 60937);
            this.rightButton.Size = new Size(20, 20);
            this.rightButton.TabIndex = 1;
            this.rightButton.Text = StringDecoder.DecodeString("", 59201);
            // 
            // leftButton
            // 
            this.leftButton.Anchor = AnchorStyles.None;
            this.leftButton.Location = new Point(5, 43);
            this.leftButton.Name = StringDecoder.DecodeString("", 60586);
            this.leftButton.Size = new Size(20, 20);
            this.leftButton.TabIndex = 0;
            this.leftButton.Text = StringDecoder.DecodeString("", 59097);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.operatorLookUp);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new Point(0, 106);
            this.bottomPanel.Name = StringDecoder.DecodeString("", 61602);
            this.bottomPanel.Size = new Size(243, 21);
            this.bottomPanel.TabIndex = 6;
            // 
            // operatorLookUp
            // 
            this.operatorLookUp.Location = new Point(0, 0);
            this.operatorLookUp.Name = StringDecoder.DecodeString("", 61907);
            this.operatorLookUp.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.operatorLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringDecoder.DecodeString("", 59418), StringDecoder.DecodeString("", 59418))});
            this.operatorLookUp.Properties.DisplayMember = StringDecoder.DecodeString("", 59418);
            this.operatorLookUp.Properties.DropDownRows = 3;
            this.operatorLookUp.Properties.NullText = "";
            this.operatorLookUp.Properties.ShowFooter = false;
            this.operatorLookUp.Properties.ShowHeader = false;
            this.operatorLookUp.Properties.ShowLines = false;
            this.operatorLookUp.Properties.ValueMember = StringDecoder.DecodeString("", 62992);
            this.operatorLookUp.Size = new Size(113, 20);
            this.operatorLookUp.TabIndex = 5;
            // 
            // BasicTaskUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = StringDecoder.DecodeString("", 58517);
            this.Size = new Size(243, 127);
            this.Load += new EventHandler(this.BasicTaskUC_Load);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.operatorLookUp.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
