/*
 * A wizard page lets the user choose where travelled distance comes from: either an analog
 * distance parameter or an odometer counter, with impulses per kilometre for the counter. The
 * constructor fills both lookups from the resolved BaseMemberStorage. GetSettings reads the radio
 * state, matches the chosen lookup's Guid back to a parameter and stores its ParamField.
 * RestoreSettings does the reverse, finding a parameter by ParamField and selecting its Guid. Both
 * radio buttons share RadioGroupIndex 0, so checking one unchecks the other, and
 * RadioButtonAnalog_CheckedChanged keeps the editors' enabled state in step with that choice.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    #region Using directives.

    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using DryIoc;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using AGInterfaces;
    using AGInterfaces.UI;

    #endregion // Using directives.

    /// <summary>
    /// Предоставляет пользователю интерфейс для задания параметров получения пройденного расстояния.
    /// </summary>
    public class DistanceUC : BasicItemUC
    {
        #region Private members.

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Lists counter parameters; its value is the selected ParamGuid, used when the odometer
        /// option is checked.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCounters;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAnalog;
        private DevExpress.XtraEditors.CheckEdit radioButtonAnalog;
        private DevExpress.XtraEditors.CheckEdit radioButtonByOdometer;
        private DevExpress.XtraEditors.LabelControl labelControlPerKm;
        /// <summary>
        /// Impulses per kilometre; starts at 10 and is enabled only in odometer mode.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEditImpulses;

        #endregion // Private members.

        #region Constructors.

        /// <summary>
        /// Инициализирует экземпляр.
        /// </summary>
        public DistanceUC()
        {
			InitializeComponent();
        }

        /// <summary>
        /// Инициализирует экземпляр.
        /// </summary>
        /// <param name="_baseShellProvider">Ссылка на основную оболочку программы.</param>
        /// <param name="ParamsList">Список параметров прибора.</param>
        /// <param name="_currParam">Редактируемый параметр (= null, для нового параметра).</param>
        public DistanceUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList,
            DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            // Analog mode offers every entry of the storage's distance list.
            lookUpEditAnalog.Properties.DataSource = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList;
            // Only counter expressions whose prms is null are offered, so counters built from
            // other parameters cannot be picked.
            lookUpEditCounters.Properties.DataSource = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList
                .OfType<DesignerParamExpression>().Where(e => e.prms == null).ToList();
        }

        #endregion // Constructors.

        private void DistanceUC_Load(object e, EventArgs g)
        {
            // The distance page uses only its main panel, so the base class's bottom and right
            // panels are hidden on load.
            SetBottomPanelVisibility(false);

            SetRightPanelVisibility(false);
        }

        #region Public methods.

        /// <summary>
        /// Получает настройки режима.
        /// </summary>
        /// <returns>Возвращает настройки режима.</returns>
        public override BasicSettings GetSettings()
        {
            DistanceSettings result = new DistanceSettings();
            // Only the odometer radio is read; the two radios are exclusive, so false means analog
            // mode.
            result.ByOdometer = radioButtonByOdometer.Checked;
            
            // The lookup's Guid is matched against the unfiltered list of the active mode; the
            // other lookup is ignored even if it still holds a value.
            DesignerParamExpression selectedParam = radioButtonAnalog.Checked
                ? GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(MatchesSelectedAnalog)
                : GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList.OfType<DesignerParamExpression>().FirstOrDefault(MatchesSelectedCounter);

            // With nothing selected, or a Guid no longer in the storage, DistanceFieldName keeps
            // its default from DistanceSettings.
            if (selectedParam != null)
            {
                result.DistanceFieldName = selectedParam.ParamField;
            }

            // A cleared spin edit yields 10, the same value the designer gives the editor
            // initially.
            result.NumberOfImpulsesPerKm = (decimal)(spinEditImpulses.EditValue ?? 10m);

            return result;
        }

        /// <summary>
        /// Восстанавливает настройки режима.
        /// </summary>
        /// <param name="settings">Класс, хранящий сохранённые ранее настройки редактируемого режима.</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            DistanceSettings distanceSettings = settings as DistanceSettings;
            // Null or settings of another mode leave the page untouched.
            if (distanceSettings == null)
            {
                return;
            }

            radioButtonAnalog.Checked = !distanceSettings.ByOdometer;
            radioButtonByOdometer.Checked = distanceSettings.ByOdometer;
            // Called directly so the editors' enabled state is updated even when setting Checked
            // raised no change event.
            RadioButtonAnalog_CheckedChanged(null, null);

            if (!distanceSettings.ByOdometer)
            {
                // Saved settings hold only ParamField, so the parameter is found by field name and
                // its Guid is put into the lookup.
                var distanceParam = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().DistancesBaseMembersList
                    .OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == distanceSettings.DistanceFieldName);
                // If no parameter has the saved field name, the lookup keeps whatever it showed
                // before.
                if (distanceParam != null)
                {
                    lookUpEditAnalog.EditValue = distanceParam.ParamGuid;
                }
            }
            else
            {
                var counterParam = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<BaseMemberStorage>().CountersBaseMembersList
                    .OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == distanceSettings.DistanceFieldName);
                if (counterParam != null)
                {
                    lookUpEditCounters.EditValue = counterParam.ParamGuid;
                }
            }

            // Restored in both modes, so the impulse count survives switching back to odometer
            // later.
            spinEditImpulses.EditValue = distanceSettings.NumberOfImpulsesPerKm;
        }

        #endregion // Public methods.

        #region Other private UI-events handlers.

        /// <summary>
        /// Sender and arguments are not used, which lets RestoreSettings call it with nulls.
        /// </summary>
        private void RadioButtonAnalog_CheckedChanged(object e, EventArgs g)
        {
            lookUpEditAnalog.Enabled = radioButtonAnalog.Checked;
            lookUpEditCounters.Enabled = !radioButtonAnalog.Checked;
            // The impulse count applies only to the counter source, so it is enabled together with
            // the counter lookup.
            spinEditImpulses.Enabled = !radioButtonAnalog.Checked;
        }

        #endregion //Other private UI-events handlers.

        private bool MatchesSelectedAnalog(DesignerParamExpression e)
        {
            // The cast relies on the lookup's ValueMember being ParamGuid; an empty lookup matches
            // no parameter.
            return lookUpEditAnalog.EditValue != null && e.ParamGuid == (Guid)lookUpEditAnalog.EditValue;
        }

        private bool MatchesSelectedCounter(DesignerParamExpression e)
        {
            // Same rule as MatchesSelectedAnalog, applied to the counter lookup.
            return lookUpEditCounters.EditValue != null && e.ParamGuid == (Guid)lookUpEditCounters.EditValue;
        }

        #region Clean up any resources being used.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing 
                && (components != null))
            {
                components.Dispose();
            }

            // The base class then releases its own panels and resources.
            base.Dispose(disposing);
        }

        #endregion //Clean up any resources being used.

        #region Component Designer generated code.

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUpEditAnalog = new DevExpress.XtraEditors.LookUpEdit();
            this.radioButtonAnalog = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonByOdometer = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditCounters = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlPerKm = new DevExpress.XtraEditors.LabelControl();
            this.spinEditImpulses = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAnalog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAnalog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByOdometer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCounters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditImpulses.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(25, 122);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(25, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(166, 122);
            this.panelBaseParam.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelControlPerKm);
            this.panelMain.Controls.Add(this.spinEditImpulses);
            this.panelMain.Controls.Add(this.lookUpEditCounters);
            this.panelMain.Controls.Add(this.lookUpEditAnalog);
            this.panelMain.Controls.Add(this.radioButtonAnalog);
            this.panelMain.Controls.Add(this.radioButtonByOdometer);
            this.panelMain.Location = new System.Drawing.Point(191, 0);
            this.panelMain.Size = new System.Drawing.Size(364, 122);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(154, 20);
            // 
            // radioButtonAnalog
            // 
            this.radioButtonAnalog.EditValue = true;
            this.radioButtonAnalog.Location = new System.Drawing.Point(15, 12);
            this.radioButtonAnalog.Name = "RadioButtonAnalog";
            this.radioButtonAnalog.Properties.Caption = "Аналоговый счетчик";
            this.radioButtonAnalog.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonAnalog.Properties.RadioGroupIndex = 0;
            this.radioButtonAnalog.Size = new System.Drawing.Size(257, 19);
            this.radioButtonAnalog.TabIndex = 0;
            this.radioButtonAnalog.CheckedChanged += new System.EventHandler(this.RadioButtonAnalog_CheckedChanged);
            // 
            // radioButtonByOdometer
            // 
            this.radioButtonByOdometer.Location = new System.Drawing.Point(15, 65);
            this.radioButtonByOdometer.Name = "RadioButtonByOdometer";
            this.radioButtonByOdometer.Properties.Caption = "По одометру";
            this.radioButtonByOdometer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonByOdometer.Properties.RadioGroupIndex = 0;
            this.radioButtonByOdometer.Size = new System.Drawing.Size(257, 19);
            this.radioButtonByOdometer.TabIndex = 14;
            this.radioButtonByOdometer.TabStop = false;
            // 
            // lookUpEditCounters
            // 
            this.lookUpEditCounters.Location = new System.Drawing.Point(33, 88);
            this.lookUpEditCounters.Name = "lookUpEditCounters";
            this.lookUpEditCounters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditCounters.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamName", "ParamName")});
            this.lookUpEditCounters.Properties.DisplayMember = "ParamName";
            this.lookUpEditCounters.Properties.NullText = "";
            this.lookUpEditCounters.Properties.ShowFooter = false;
            this.lookUpEditCounters.Properties.ShowHeader = false;
            this.lookUpEditCounters.Properties.ShowLines = false;
            this.lookUpEditCounters.Properties.ValueMember = "ParamGuid";
            this.lookUpEditCounters.Size = new System.Drawing.Size(212, 20);
            this.lookUpEditCounters.TabIndex = 17;
            this.lookUpEditCounters.Enabled = false;
            // 
            // lookUpEditAnalog
            // 
            this.lookUpEditAnalog.Location = new System.Drawing.Point(33, 35);
            this.lookUpEditAnalog.Name = "lookUpEditAnalog";
            this.lookUpEditAnalog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditAnalog.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamName", "ParamName")});
            this.lookUpEditAnalog.Properties.DisplayMember = "ParamName";
            this.lookUpEditAnalog.Properties.NullText = "";
            this.lookUpEditAnalog.Properties.ShowFooter = false;
            this.lookUpEditAnalog.Properties.ShowHeader = false;
            this.lookUpEditAnalog.Properties.ShowLines = false;
            this.lookUpEditAnalog.Properties.ValueMember = "ParamGuid";
            this.lookUpEditAnalog.Size = new System.Drawing.Size(212, 20);
            this.lookUpEditAnalog.TabIndex = 1;
            // 
            // labelControlPerKm
            // 
            this.labelControlPerKm.Location = new System.Drawing.Point(251, 68);
            this.labelControlPerKm.Name = "LabelControlPerKm";
            this.labelControlPerKm.Size = new System.Drawing.Size(81, 13);
            this.labelControlPerKm.TabIndex = 2;
            this.labelControlPerKm.Text = "импульсов в 1 км";
            // 
            // spinEditImpulses
            // 
            this.spinEditImpulses.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditImpulses.Location = new System.Drawing.Point(251, 88);
            this.spinEditImpulses.Name = "editSpin";
            this.spinEditImpulses.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditImpulses.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditImpulses.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spinEditImpulses.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinEditImpulses.Size = new System.Drawing.Size(103, 20);
            this.spinEditImpulses.TabIndex = 3;
            this.spinEditImpulses.Enabled = false;
            // 
            // DistanceUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DistanceUC";
            this.Size = new System.Drawing.Size(609, 143);
            this.Load += new System.EventHandler(this.DistanceUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAnalog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAnalog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByOdometer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCounters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditImpulses.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion // Component Designer generated code.
    }
}
