/*
 * Wizard page where the user picks extra data fields, stale-data and stale-coordinate markers with
 * their second thresholds, and CAN-only totals. The full constructor builds the controls, then
 * fills both marker image pickers from the shared DesignerPanel.SmallImages collection.
 * GetSettings copies the control values into a FinalParamsSettings object, and RestoreSettings
 * writes one back. RestoreSettings then reruns the two CheckedChanged handlers, so each threshold
 * and image picker is enabled exactly when its marker checkbox is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Финальные параметры.
    /// </summary>
    public class FinalParamsUC : BasicUC
    {
        /// <summary>
        /// Builds only the controls; both image pickers are left with no items and no image list.
        /// </summary>
        public FinalParamsUC()
        {
            InitializeComponent();
        }

        public FinalParamsUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            
            // Заполняем списки изображений для выбора меток.
            DevExpress.Utils.ImageCollection dcSmallImages = DesignerPanel.SmallImages;
            // One item per image: the description is the key without its extension, the value is
            // the full key, and the image index is i; a key "flag.png" gives description "flag"
            // and value "flag.png".
            ImageComboBoxItem[] icbItems = new ImageComboBoxItem[dcSmallImages.Images.Count];
            for (int i = 0; i < dcSmallImages.Images.Count; i++)
            {
                icbItems[i] = new ImageComboBoxItem(
                    System.IO.Path.ChangeExtension(dcSmallImages.Images.Keys[i], null),
                    dcSmallImages.Images.Keys[i], i);
            }
            // The same item array goes to both pickers, so they offer identical choices keyed by
            // the same strings.
            imageCBOldData.Properties.Items.AddRange(icbItems);
            imageCBOldCoords.Properties.Items.AddRange(icbItems);
            imageCBOldData.Properties.SmallImages = DesignerPanel.SmallImages;
            imageCBOldCoords.Properties.SmallImages = DesignerPanel.SmallImages;
        }

        void FinalParamsUC_Load(object sender, EventArgs e)
        {
            // Панели снизу и справа нам не нужны
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// An empty picker is saved as null. The spinner values must be boxed decimals for the
        /// unboxing casts to work, and the 1..9999999 range keeps them within int.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            return new FinalParamsSettings()
            {
                NeedLastDataTime = ceLastDataTime.Checked,
                NeedLastCoordsTime = ceLastCoordsTime.Checked,
                NeedOldData = ceOldData.Checked,
                NeedOldCoords = ceOldCoords.Checked,
                OldDataImage = imageCBOldData.EditValue == null ? null : imageCBOldData.EditValue.ToString(),
                OldDataTimeLimit = (int)(decimal)oldDataTimeLimit.EditValue,
                OldCoordsImage = imageCBOldCoords.EditValue == null ? null : imageCBOldCoords.EditValue.ToString(),
                OldCoordsTimeLimit = (int)(decimal)oldCoordsTimeLimit.EditValue,
                CANTotalDistance = ceTotalDistance.Checked,
                CANTotalConsumption = ceTotalConsumption.Checked,
                CANMotohours = ceMotohours.Checked
            };
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // A null argument, or settings of another type, leaves every control as it was.
            FinalParamsSettings ftSettings = settings as FinalParamsSettings;
            if (ftSettings == null) return;

            ceLastDataTime.Checked = ftSettings.NeedLastDataTime;
            ceOldData.Checked = ftSettings.NeedOldData;
            ceOldCoords.Checked = ftSettings.NeedOldCoords;
            ceLastCoordsTime.Checked = ftSettings.NeedLastCoordsTime;

            ceMotohours.Checked = ftSettings.CANMotohours;

            imageCBOldData.EditValue = ftSettings.OldDataImage;
            // The limit is boxed back as decimal so the (decimal) unboxing in GetSettings still
            // succeeds on the next save.
            oldDataTimeLimit.EditValue = (decimal)ftSettings.OldDataTimeLimit;
            imageCBOldCoords.EditValue = ftSettings.OldCoordsImage;
            oldCoordsTimeLimit.EditValue = (decimal)ftSettings.OldCoordsTimeLimit;

            ceTotalDistance.Checked = ftSettings.CANTotalDistance;
            ceTotalConsumption.Checked = ftSettings.CANTotalConsumption;

            // Обновляем доступность полей меток
            ceOldData_CheckedChanged(ceOldData, EventArgs.Empty);
            // These explicit calls set the enabled state even when the Checked assignments above
            // raised no CheckedChanged event.
            ceOldCoords_CheckedChanged(ceOldCoords, EventArgs.Empty);
        }

        void ceOldData_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment ties both the image picker and the threshold spinner to the
            // checkbox.
            imageCBOldData.Enabled = oldDataTimeLimit.Enabled = ceOldData.Checked;
        }

        void ceOldCoords_CheckedChanged(object sender, EventArgs e)
        {
            imageCBOldCoords.Enabled = oldCoordsTimeLimit.Enabled = ceOldCoords.Checked;
        }

        /// <summary>
        /// Disposes the components container when releasing managed resources, then lets the base
        /// class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both spinners start at 10 within 1..9999999, and they start disabled along with the
        /// image pickers. Only the two marker checkboxes get CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcTwo = new DevExpress.XtraEditors.GroupControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ceMotohours = new DevExpress.XtraEditors.CheckEdit();
            this.ceTotalConsumption = new DevExpress.XtraEditors.CheckEdit();
            this.ceTotalDistance = new DevExpress.XtraEditors.CheckEdit();
            this.lcOldData = new DevExpress.XtraEditors.LabelControl();
            this.lcOldValue = new DevExpress.XtraEditors.LabelControl();
            this.lcOldCoordsAxTC = new DevExpress.XtraEditors.LabelControl();
            this.lcOldCoordsAyTC = new DevExpress.XtraEditors.LabelControl();
            this.oldCoordsTimeLimit = new DevExpress.XtraEditors.SpinEdit();
            this.imageCBOldCoords = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.oldDataTimeLimit = new DevExpress.XtraEditors.SpinEdit();
            this.imageCBOldData = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.ceOldData = new DevExpress.XtraEditors.CheckEdit();
            this.ceOldCoords = new DevExpress.XtraEditors.CheckEdit();
            this.ceLastCoordsTime = new DevExpress.XtraEditors.CheckEdit();
            this.ceLastDataTime = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTwo)).BeginInit();
            this.gcTwo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceMotohours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTotalConsumption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTotalDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsTimeLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBOldCoords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataTimeLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBOldData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastCoordsTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastDataTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcTwo
            // 
            this.gcTwo.Controls.Add(this.groupControl1);
            this.gcTwo.Controls.Add(this.lcOldData);
            this.gcTwo.Controls.Add(this.lcOldValue);
            this.gcTwo.Controls.Add(this.lcOldCoordsAxTC);
            this.gcTwo.Controls.Add(this.lcOldCoordsAyTC);
            this.gcTwo.Controls.Add(this.oldCoordsTimeLimit);
            this.gcTwo.Controls.Add(this.imageCBOldCoords);
            this.gcTwo.Controls.Add(this.oldDataTimeLimit);
            this.gcTwo.Controls.Add(this.imageCBOldData);
            this.gcTwo.Controls.Add(this.ceOldData);
            this.gcTwo.Controls.Add(this.ceOldCoords);
            this.gcTwo.Controls.Add(this.ceLastCoordsTime);
            this.gcTwo.Controls.Add(this.ceLastDataTime);
            this.gcTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTwo.Location = new System.Drawing.Point(0, 0);
            this.gcTwo.Name = "gcOne";
            this.gcTwo.Size = new System.Drawing.Size(407, 363);
            this.gcTwo.TabIndex = 9;
            this.gcTwo.Text = "Используемые дополнительные данные";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupControl1.Controls.Add(this.ceMotohours);
            this.groupControl1.Controls.Add(this.ceTotalConsumption);
            this.groupControl1.Controls.Add(this.ceTotalDistance);
            this.groupControl1.Location = new System.Drawing.Point(0, 229);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(407, 101);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "Параметры только для CAN";
            // 
            // ceMotohours
            // 
            this.ceMotohours.Location = new System.Drawing.Point(15, 73);
            this.ceMotohours.Name = "ceMotohours";
            this.ceMotohours.Properties.Caption = "Двигатель работает";
            this.ceMotohours.Size = new System.Drawing.Size(171, 19);
            this.ceMotohours.TabIndex = 3;
            // 
            // ceTotalConsumption
            // 
            this.ceTotalConsumption.Location = new System.Drawing.Point(15, 48);
            this.ceTotalConsumption.Name = "ceTotalConsumption";
            this.ceTotalConsumption.Properties.Caption = "Интегральный расход";
            this.ceTotalConsumption.Size = new System.Drawing.Size(171, 19);
            this.ceTotalConsumption.TabIndex = 2;
            // 
            // ceTotalDistance
            // 
            this.ceTotalDistance.Location = new System.Drawing.Point(15, 23);
            this.ceTotalDistance.Name = "ceTotalDistance";
            this.ceTotalDistance.Properties.Caption = "Суммарный пробег";
            this.ceTotalDistance.Size = new System.Drawing.Size(171, 19);
            this.ceTotalDistance.TabIndex = 1;
            // 
            // lcOldData
            // 
            this.lcOldData.Location = new System.Drawing.Point(36, 199);
            this.lcOldData.Name = "lcOldData";
            this.lcOldData.Size = new System.Drawing.Size(34, 13);
            this.lcOldData.TabIndex = 10;
            this.lcOldData.Text = "старше:";
            // 
            // lcOldValue
            // 
            this.lcOldValue.Location = new System.Drawing.Point(36, 173);
            this.lcOldValue.Name = "lcOldValue";
            this.lcOldValue.Size = new System.Drawing.Size(70, 13);
            this.lcOldValue.TabIndex = 8;
            this.lcOldValue.Text = "Порог, cек:";
            // 
            // lcOldCoordsAxTC
            // 
            this.lcOldCoordsAxTC.Location = new System.Drawing.Point(36, 127);
            this.lcOldCoordsAxTC.Name = "lcOldCoordsAxTC";
            this.lcOldCoordsAxTC.Size = new System.Drawing.Size(34, 13);
            this.lcOldCoordsAxTC.TabIndex = 5;
            this.lcOldCoordsAxTC.Text = "старше:";
            // 
            // lcOldCoordsAyTC
            // 
            this.lcOldCoordsAyTC.Location = new System.Drawing.Point(36, 101);
            this.lcOldCoordsAyTC.Name = "lcOldCoordsAyTC";
            this.lcOldCoordsAyTC.Size = new System.Drawing.Size(70, 13);
            this.lcOldCoordsAyTC.TabIndex = 3;
            this.lcOldCoordsAyTC.Text = "Порог, cек:";
            // 
            // oldCoordsTimeLimit
            // 
            this.oldCoordsTimeLimit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldCoordsTimeLimit.Enabled = false;
            this.oldCoordsTimeLimit.Location = new System.Drawing.Point(161, 170);
            this.oldCoordsTimeLimit.Name = "oldCoordsTimeLimit";
            this.oldCoordsTimeLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldCoordsTimeLimit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldCoordsTimeLimit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldCoordsTimeLimit.Size = new System.Drawing.Size(80, 20);
            this.oldCoordsTimeLimit.TabIndex = 9;
            // 
            // imageCBOldCoords
            // 
            this.imageCBOldCoords.Enabled = false;
            this.imageCBOldCoords.Location = new System.Drawing.Point(161, 196);
            this.imageCBOldCoords.Name = "cmbImageTimeoutCoordT";
            this.imageCBOldCoords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageCBOldCoords.Properties.DropDownRows = 12;
            this.imageCBOldCoords.Size = new System.Drawing.Size(138, 20);
            this.imageCBOldCoords.TabIndex = 11;
            // 
            // oldDataTimeLimit
            // 
            this.oldDataTimeLimit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldDataTimeLimit.Enabled = false;
            this.oldDataTimeLimit.Location = new System.Drawing.Point(161, 98);
            this.oldDataTimeLimit.Name = "oldDataTimeLimit";
            this.oldDataTimeLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDataTimeLimit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldDataTimeLimit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldDataTimeLimit.Size = new System.Drawing.Size(80, 20);
            this.oldDataTimeLimit.TabIndex = 4;
            // 
            // imageCBOldData
            // 
            this.imageCBOldData.Enabled = false;
            this.imageCBOldData.Location = new System.Drawing.Point(161, 124);
            this.imageCBOldData.Name = "cmbImageOldVal";
            this.imageCBOldData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageCBOldData.Properties.DropDownRows = 12;
            this.imageCBOldData.Size = new System.Drawing.Size(138, 20);
            this.imageCBOldData.TabIndex = 6;
            // 
            // ceOldData
            // 
            this.ceOldData.Location = new System.Drawing.Point(15, 73);
            this.ceOldData.Name = "ceOldData";
            this.ceOldData.Properties.Caption = "Метка отсутствия данных";
            this.ceOldData.Size = new System.Drawing.Size(171, 19);
            this.ceOldData.TabIndex = 2;
            this.ceOldData.CheckedChanged += new System.EventHandler(this.ceOldData_CheckedChanged);
            // 
            // ceOldCoords
            // 
            this.ceOldCoords.Location = new System.Drawing.Point(15, 147);
            this.ceOldCoords.Name = "ceOldCoords";
            this.ceOldCoords.Properties.Caption = "Метка отсутствия координат";
            this.ceOldCoords.Size = new System.Drawing.Size(171, 19);
            this.ceOldCoords.TabIndex = 7;
            this.ceOldCoords.CheckedChanged += new System.EventHandler(this.ceOldCoords_CheckedChanged);
            // 
            // ceLastCoordsTime
            // 
            this.ceLastCoordsTime.Location = new System.Drawing.Point(15, 49);
            this.ceLastCoordsTime.Name = "ceLastCoordsTime";
            this.ceLastCoordsTime.Properties.Caption = "Время фиксации координат";
            this.ceLastCoordsTime.Size = new System.Drawing.Size(171, 19);
            this.ceLastCoordsTime.TabIndex = 1;
            // 
            // ceLastDataTime
            // 
            this.ceLastDataTime.Location = new System.Drawing.Point(15, 24);
            this.ceLastDataTime.Name = "ceLastDataTime";
            this.ceLastDataTime.Properties.Caption = "Время фиксации данных";
            this.ceLastDataTime.Size = new System.Drawing.Size(171, 19);
            this.ceLastDataTime.TabIndex = 0;
            // 
            // FinalParamsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcTwo);
            this.Name = "FinalParamsUC";
            this.Size = new System.Drawing.Size(461, 384);
            this.Load += new System.EventHandler(this.FinalParamsUC_Load);
            this.Controls.SetChildIndex(this.gcTwo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gcTwo)).EndInit();
            this.gcTwo.ResumeLayout(false);
            this.gcTwo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceMotohours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTotalConsumption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceTotalDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsTimeLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBOldCoords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataTimeLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCBOldData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceOldCoords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastCoordsTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLastDataTime.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gcTwo;
        private CheckEdit ceOldData;
        private CheckEdit ceOldCoords;
        private CheckEdit ceLastCoordsTime;
        private CheckEdit ceLastDataTime;
        private ImageComboBoxEdit imageCBOldData;
        /// <summary>
        /// Threshold spinner placed under the coordinates marker checkbox, next to the seconds
        /// label.
        /// </summary>
        private SpinEdit oldCoordsTimeLimit;
        private LabelControl lcOldData;
        private LabelControl lcOldValue;
        private LabelControl lcOldCoordsAxTC;
        private LabelControl lcOldCoordsAyTC;
        private SpinEdit oldDataTimeLimit;
        private ImageComboBoxEdit imageCBOldCoords;
        /// <summary>
        /// Group for the three CAN-only checkboxes, anchored to stretch with the outer group's
        /// width.
        /// </summary>
        private GroupControl groupControl1;
        private CheckEdit ceMotohours;
        private CheckEdit ceTotalConsumption;
        private CheckEdit ceTotalDistance;
    }
}
