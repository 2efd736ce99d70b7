/*
 * Edits distance settings for a designer wizard. The user picks either a direct distance field or
 * a counter member with a step value. The constructor fills two lookups from the scoped
 * BaseMemberStorage. GetSettings turns the selected ParamGuid of the active lookup into its
 * ParamField name, and RestoreSettings does the reverse by finding the item by that name and
 * selecting its ParamGuid. A two-button radio group decides which lookup is read and which editors
 * are enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    using DeviceDataHandler = AutoGRAPHShell.Modules.DeviceDataHandler;

    public class DistanceUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit ContainerEditBaseDistMember;
        private DevExpress.XtraEditors.LookUpEdit ContainerEditDistanceField;
        private DevExpress.XtraEditors.CheckEdit RulerOdometerCheckEdit;
        private DevExpress.XtraEditors.CheckEdit RulerDirectCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;

        /// <summary>
        /// Only builds the controls; both lookups are left without a data source.
        /// </summary>
        public DistanceUC()
        {
            InitializeComponent();
        }

        public DistanceUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DeviceDataHandler.DesignerParam> ParamsList, DeviceDataHandler.DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            // The distance lookup lists every distance member, while the counter lookup keeps only
            // DesignerParamExpression items whose prms is null.
            ContainerEditDistanceField.Properties.DataSource = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).DistancesBaseMembersList;
            ContainerEditBaseDistMember.Properties.DataSource = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).CountersBaseMembersList.OfType<DeviceDataHandler.DesignerParamExpression>().Where(e => (e as DeviceDataHandler.DesignerParamExpression).prms == null).ToList();
        }

        private void DistanceUC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        public override DeviceDataHandler.BasicSettings GetSettings()
        {
            var outSettings = new DeviceDataHandler.DistanceSettings();
            outSettings.ByOdometer = RulerOdometerCheckEdit.Checked;
            // The lookup that is read follows the radio choice. If no item's ParamGuid equals the
            // lookup's EditValue, for example when nothing is selected, DistanceFieldName keeps
            // its default.
            if (RulerDirectCheckEdit.Checked)
            {
                var field = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).
                    DistancesBaseMembersList.OfType<DeviceDataHandler.DesignerParamExpression>().
                    FirstOrDefault(CheckDistanceField);
                if (field != null)
                    outSettings.DistanceFieldName = field.ParamField;
            }
            else
            {
                var field = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).CountersBaseMembersList.OfType<DeviceDataHandler.DesignerParamExpression>().
                    FirstOrDefault(CheckBaseMember);
                if (field != null)
                    outSettings.DistanceFieldName = field.ParamField;
            }
            // The step is copied even in direct mode, where the spin editor is disabled. A null
            // EditValue falls back to 10, and the cast expects a boxed decimal.
            outSettings.NumberOfImpulsesPerKm = (decimal)(spinEdit1.EditValue ?? 10m);
            return outSettings;
        }

        public override void RestoreSettings(DeviceDataHandler.BasicSettings settings)
        {
            if (settings is DeviceDataHandler.DistanceSettings CurrSettings)
            {
                // Both radios are set explicitly, then the handler is called by hand.
                // CheckedChanged does not fire when the value is unchanged, so without the call
                // the enabled states could disagree with the restored mode.
                RulerDirectCheckEdit.Checked = !CurrSettings.ByOdometer;
                RulerOdometerCheckEdit.Checked = CurrSettings.ByOdometer;
                RulerDirectCheckEdit_CheckedChanged(null, null);
                // The saved name is matched against ParamField. If no item has that name, the
                // lookup keeps whatever value it already had.
                if (!CurrSettings.ByOdometer)
                {
                    var field = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).
                                DistancesBaseMembersList.OfType<DeviceDataHandler.DesignerParamExpression>().
                                FirstOrDefault(e => e.ParamField == CurrSettings.DistanceFieldName);
                    if (field != null)
                        ContainerEditDistanceField.EditValue = field.ParamGuid;
                }
                else
                {
                    var field = DryIoc.Resolver.Resolve<Classes.BaseMemberStorage>(Classes.GlobalSettings.Container.WithCurrentScope(Classes.GlobalSettings.Container.CurrentScope)).
                        CountersBaseMembersList.OfType<DeviceDataHandler.DesignerParamExpression>().
                        FirstOrDefault(e => e.ParamField == CurrSettings.DistanceFieldName);
                    if (field != null)
                        ContainerEditBaseDistMember.EditValue = field.ParamGuid;
                }
                spinEdit1.EditValue = CurrSettings.NumberOfImpulsesPerKm;
            }
        }

        private bool CheckDistanceField(DeviceDataHandler.DesignerParamExpression e)
        {
            // EditValue holds the item's ParamGuid because ValueMember is "ParamGuid". An empty
            // selection casts to null.
            return e.ParamGuid == (Guid?)ContainerEditDistanceField.EditValue;
        }

        private bool CheckBaseMember(DeviceDataHandler.DesignerParamExpression e)
        {
            return e.ParamGuid == (Guid?)ContainerEditBaseDistMember.EditValue;
        }

        /// <summary>
        /// Direct mode enables only the distance lookup. The other mode enables the counter lookup
        /// and the step editor. The designer's starting state (direct checked, the other two
        /// disabled) matches this.
        /// </summary>
        private void RulerDirectCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            ContainerEditDistanceField.Enabled = RulerDirectCheckEdit.Checked;
            ContainerEditBaseDistMember.Enabled = !RulerDirectCheckEdit.Checked;
            spinEdit1.Enabled = !RulerDirectCheckEdit.Checked;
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
        /// The two check edits share RadioGroupIndex 0, so checking one unchecks the other. Both
        /// lookups show TBLItemName but store ParamGuid, which the Check methods and
        /// RestoreSettings depend on.
        /// </summary>
        private void InitializeComponent()
        {
            ContainerEditDistanceField = new DevExpress.XtraEditors.LookUpEdit();
            RulerOdometerCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            RulerDirectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ContainerEditBaseDistMember = new DevExpress.XtraEditors.LookUpEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditDistanceField.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RulerOdometerCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RulerDirectCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditBaseDistMember.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelLeft
            // 
            panelLeft.Size = new Size(25, 122);
            panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            panelBaseParam.Location = new Point(25, 0);
            panelBaseParam.Size = new Size(166, 122);
            panelBaseParam.Visible = false;
            // 
            // panelMain
            // 
            panelMain.Controls.Add(labelControl1);
            panelMain.Controls.Add(spinEdit1);
            panelMain.Controls.Add(ContainerEditBaseDistMember);
            panelMain.Controls.Add(ContainerEditDistanceField);
            panelMain.Controls.Add(RulerDirectCheckEdit);
            panelMain.Controls.Add(RulerOdometerCheckEdit);
            panelMain.Location = new Point(191, 0);
            panelMain.Size = new Size(364, 122);
            // 
            // ContainerEditParam
            // 
            ContainerEditParam.Size = new Size(154, 20);
            // 
            // ContainerEditDistanceField
            // 
            ContainerEditDistanceField.Location = new Point(33, 35);
            ContainerEditDistanceField.Name = "ContainerEditDistanceField";
            ContainerEditDistanceField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ContainerEditDistanceField.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TBLItemName", "TBLItemName") });
            ContainerEditDistanceField.Properties.DisplayMember = "TBLItemName";
            ContainerEditDistanceField.Properties.NullText = "";
            ContainerEditDistanceField.Properties.ShowFooter = false;
            ContainerEditDistanceField.Properties.ShowHeader = false;
            ContainerEditDistanceField.Properties.ShowLines = false;
            ContainerEditDistanceField.Properties.ValueMember = "ParamGuid";
            ContainerEditDistanceField.Size = new Size(212, 20);
            ContainerEditDistanceField.TabIndex = 1;
            // 
            // RulerOdometerCheckEdit
            // 
            RulerOdometerCheckEdit.Location = new Point(15, 65);
            RulerOdometerCheckEdit.Name = "RulerOdometerCheckEdit";
            RulerOdometerCheckEdit.Properties.Caption = "По датчику пройденного расстояния:";
            RulerOdometerCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            RulerOdometerCheckEdit.Properties.RadioGroupIndex = 0;
            RulerOdometerCheckEdit.Size = new Size(257, 19);
            RulerOdometerCheckEdit.TabIndex = 14;
            RulerOdometerCheckEdit.TabStop = false;
            // 
            // RulerDirectCheckEdit
            // 
            RulerDirectCheckEdit.EditValue = true;
            RulerDirectCheckEdit.Location = new Point(15, 12);
            RulerDirectCheckEdit.Name = "RulerDirectCheckEdit";
            RulerDirectCheckEdit.Properties.Caption = "По датчику:";
            RulerDirectCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            RulerDirectCheckEdit.Properties.RadioGroupIndex = 0;
            RulerDirectCheckEdit.Size = new Size(257, 19);
            RulerDirectCheckEdit.TabIndex = 0;
            RulerDirectCheckEdit.CheckedChanged += RulerDirectCheckEdit_CheckedChanged;
            // 
            // ContainerEditBaseDistMember
            // 
            ContainerEditBaseDistMember.Enabled = false;
            ContainerEditBaseDistMember.Location = new Point(33, 88);
            ContainerEditBaseDistMember.Name = "ContainerEditBaseDistMember";
            ContainerEditBaseDistMember.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ContainerEditBaseDistMember.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TBLItemName", "TBLItemName") });
            ContainerEditBaseDistMember.Properties.DisplayMember = "TBLItemName";
            ContainerEditBaseDistMember.Properties.NullText = "";
            ContainerEditBaseDistMember.Properties.ShowFooter = false;
            ContainerEditBaseDistMember.Properties.ShowHeader = false;
            ContainerEditBaseDistMember.Properties.ShowLines = false;
            ContainerEditBaseDistMember.Properties.ValueMember = "ParamGuid";
            ContainerEditBaseDistMember.Size = new Size(212, 20);
            ContainerEditBaseDistMember.TabIndex = 17;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(251, 68);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(81, 13);
            labelControl1.TabIndex = 2;
            labelControl1.Text = "Шаг (киллометров):";
            // 
            // spinEdit1
            // 
            spinEdit1.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            spinEdit1.Enabled = false;
            spinEdit1.Location = new Point(251, 88);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEdit1.Properties.MaxValue = new decimal(new int[] { 99999999, 0, 0, 0 });
            spinEdit1.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 262144 });
            spinEdit1.Size = new Size(103, 20);
            spinEdit1.TabIndex = 3;
            // 
            // DistanceUC
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DistanceUC";
            Size = new Size(609, 143);
            Load += DistanceUC_Load;
            ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditDistanceField.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)RulerOdometerCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)RulerDirectCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ContainerEditBaseDistMember.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
