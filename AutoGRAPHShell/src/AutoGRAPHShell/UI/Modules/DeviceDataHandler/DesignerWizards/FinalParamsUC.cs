/*
 * A wizard page edits one FinalParamsSettings: checkboxes choose which last and old values and CAN
 * totals are output. For old data and old coordinates, a spin editor holds a time limit and an
 * image combo picks a key from DesignerPanel.SmallImages. The full constructor fills both combos
 * from that list. GetSettings reads every editor into a new FinalParamsSettings, and
 * RestoreSettings writes one back, then reapplies the enabled state that the two old-value
 * checkboxes control. Load hides the base control's bottom and right panels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class FinalParamsUC : BasicUC
    {
        /// <summary>
        /// Only builds the controls; the image combos get no items here, so a stored image key has
        /// nothing to match.
        /// </summary>
        public FinalParamsUC()
        {
            InitializeComponent();
        }

        public FinalParamsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
            System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam) :
            base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            var imageList = DesignerPanel.SmallImages;
            oldDataImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            // One item per image: its description is the key without extension, its value is the
            // full key, and its image index is its position. For example, key "a.png" at index 0
            // gives description "a" and value "a.png".
            var imageItems = new ImageComboBoxItem[imageList.Images.Count];
            for (var i = 0; i < imageList.Images.Count; i++)
                imageItems[i] = new ImageComboBoxItem(
                    Path.ChangeExtension(imageList.Images.Keys[i], null),
                    imageList.Images.Keys[i],
                    i);
            // The same item array is added to both combos, so both list the images in the same
            // order.
            oldDataImageEdit.Properties.Items.AddRange(imageItems);
            oldCoordsImageEdit.Properties.SmallImages = DesignerPanel.SmallImages;
            oldCoordsImageEdit.Properties.Items.AddRange(imageItems);
        }

        private void FinalParamsUC_Load(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Получение содержимого формы для сохранения
        /// </summary>
        /// <returns></returns>
        public override BasicSettings GetSettings()
        {
            // Values are read even while their editors are disabled, so an unchecked option still
            // stores its last time limit and image.
            return new FinalParamsSettings()
            {
                NeedLastDataTime = lastDataTimeCheckEdit.Checked,
                NeedLastCoordsTime = lastCoordsTimeCheckEdit.Checked,

                NeedOldData = oldDataCheckEdit.Checked,
                NeedOldCoords = oldCoordsCheckEdit.Checked,

                OldDataImage = oldDataImageEdit.EditValue == null ? null : oldDataImageEdit.EditValue.ToString(),
                OldDataTimeLimit = (int)(decimal)oldDataLifetimeEdit.EditValue,
                OldCoordsImage = oldCoordsImageEdit.EditValue == null ? null : oldCoordsImageEdit.EditValue.ToString(),
                OldCoordsTimeLimit = (int)(decimal)oldCoordsLifetimeEdit.EditValue,

                CANTotalDistance = canTotalDistanceCheckEdit.Checked,
                CANTotalConsumption = canTotalConsumptionCheckEdit.Checked,
                CANMotohours = canMotohoursCheckEdit.Checked
            };
        }

        /// <summary>
        /// Восстановление содержимого формы из сохраненного
        /// </summary>
        /// <param name="settings"></param>
        public override void RestoreSettings(BasicSettings settings)
        {
            // Settings of any other type, or null, leave the form unchanged.
            if (settings is FinalParamsSettings final)
            {
                lastDataTimeCheckEdit.Checked = final.NeedLastDataTime;
                lastCoordsTimeCheckEdit.Checked = final.NeedLastCoordsTime;

                oldDataCheckEdit.Checked = final.NeedOldData;
                oldCoordsCheckEdit.Checked = final.NeedOldCoords;

                // The stored key is matched against item values, which are the full image keys set
                // in the constructor.
                oldDataImageEdit.EditValue = final.OldDataImage;
                // Stored back as decimal so that GetSettings can unbox it again.
                oldDataLifetimeEdit.EditValue = (decimal)final.OldDataTimeLimit;
                oldCoordsImageEdit.EditValue = final.OldCoordsImage;
                oldCoordsLifetimeEdit.EditValue = (decimal)final.OldCoordsTimeLimit;

                canTotalDistanceCheckEdit.Checked = final.CANTotalDistance;
                canTotalConsumptionCheckEdit.Checked = final.CANTotalConsumption;
                canMotohoursCheckEdit.Checked = final.CANMotohours;

                // Called directly so the dependent editors' enabled state follows the restored
                // checkboxes even when Checked kept its value and no CheckedChanged event was
                // raised.
                oldDataCheckEdit_CheckedChanged(oldDataCheckEdit, EventArgs.Empty);
                oldCoordsCheckEdit_CheckedChanged(oldCoordsCheckEdit, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Обработка нажатия чекбокса вывода старых данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oldDataCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both the image combo and the lifetime spin editor are enabled only while the
            // checkbox is checked; the designer starts them disabled.
            oldDataImageEdit.Enabled = oldDataLifetimeEdit.Enabled = oldDataCheckEdit.Checked;
        }

        /// <summary>
        /// Обработка нажатия чекбокса вывода старых координат
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oldCoordsCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            oldCoordsImageEdit.Enabled = oldCoordsLifetimeEdit.Enabled = oldCoordsCheckEdit.Checked;
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing">Признак освобождения</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it has been assigned.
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
            this.outputGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.canGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.canMotohoursCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.canTotalConsumptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.canTotalDistanceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.oldCoordsImageLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldCoordsLifetimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldDataImageLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldDataLifetimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.oldCoordsLifetimeEdit = new DevExpress.XtraEditors.SpinEdit();
            this.oldCoordsImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.oldDataLifetimeEdit = new DevExpress.XtraEditors.SpinEdit();
            this.oldDataImageEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.oldDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.oldCoordsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.lastCoordsTimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.lastDataTimeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.outputGroupControl)).BeginInit();
            this.outputGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canGroupControl)).BeginInit();
            this.canGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canMotohoursCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canTotalConsumptionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canTotalDistanceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsLifetimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataLifetimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataImageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCoordsTimeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastDataTimeCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // outputGroupControl
            // 
            this.outputGroupControl.Controls.Add(this.canGroupControl);
            this.outputGroupControl.Controls.Add(this.oldCoordsImageLabel);
            this.outputGroupControl.Controls.Add(this.oldCoordsLifetimeLabel);
            this.outputGroupControl.Controls.Add(this.oldDataImageLabel);
            this.outputGroupControl.Controls.Add(this.oldDataLifetimeLabel);
            this.outputGroupControl.Controls.Add(this.oldCoordsLifetimeEdit);
            this.outputGroupControl.Controls.Add(this.oldCoordsImageEdit);
            this.outputGroupControl.Controls.Add(this.oldDataLifetimeEdit);
            this.outputGroupControl.Controls.Add(this.oldDataImageEdit);
            this.outputGroupControl.Controls.Add(this.oldDataCheckEdit);
            this.outputGroupControl.Controls.Add(this.oldCoordsCheckEdit);
            this.outputGroupControl.Controls.Add(this.lastCoordsTimeCheckEdit);
            this.outputGroupControl.Controls.Add(this.lastDataTimeCheckEdit);
            this.outputGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputGroupControl.Location = new System.Drawing.Point(0, 0);
            this.outputGroupControl.Name = "groupControl3";
            this.outputGroupControl.Size = new System.Drawing.Size(407, 363);
            this.outputGroupControl.TabIndex = 9;
            this.outputGroupControl.Text = "Выводить...";
            // 
            // canGroupControl
            // 
            this.canGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.canGroupControl.Controls.Add(this.canMotohoursCheckEdit);
            this.canGroupControl.Controls.Add(this.canTotalConsumptionCheckEdit);
            this.canGroupControl.Controls.Add(this.canTotalDistanceCheckEdit);
            this.canGroupControl.Location = new System.Drawing.Point(0, 229);
            this.canGroupControl.Name = "groupControl2";
            this.canGroupControl.Size = new System.Drawing.Size(407, 101);
            this.canGroupControl.TabIndex = 12;
            this.canGroupControl.Text = "Параметры CAN";
            // 
            // canMotohoursCheckEdit
            // 
            this.canMotohoursCheckEdit.Location = new System.Drawing.Point(15, 73);
            this.canMotohoursCheckEdit.Name = "checkEdit3";
            this.canMotohoursCheckEdit.Properties.Caption = "Моточасы";
            this.canMotohoursCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.canMotohoursCheckEdit.TabIndex = 3;
            // 
            // canTotalConsumptionCheckEdit
            // 
            this.canTotalConsumptionCheckEdit.Location = new System.Drawing.Point(15, 48);
            this.canTotalConsumptionCheckEdit.Name = "checkEdit2";
            this.canTotalConsumptionCheckEdit.Properties.Caption = "Суммарное потребление топлива";
            this.canTotalConsumptionCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.canTotalConsumptionCheckEdit.TabIndex = 2;
            // 
            // canTotalDistanceCheckEdit
            // 
            this.canTotalDistanceCheckEdit.Location = new System.Drawing.Point(15, 23);
            this.canTotalDistanceCheckEdit.Name = "checkEdit1";
            this.canTotalDistanceCheckEdit.Properties.Caption = "Общий пробег";
            this.canTotalDistanceCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.canTotalDistanceCheckEdit.TabIndex = 1;
            // 
            // oldCoordsImageLabel
            // 
            this.oldCoordsImageLabel.Location = new System.Drawing.Point(36, 199);
            this.oldCoordsImageLabel.Name = "labelControl4";
            this.oldCoordsImageLabel.Size = new System.Drawing.Size(34, 13);
            this.oldCoordsImageLabel.TabIndex = 10;
            this.oldCoordsImageLabel.Text = "Картинка:";
            // 
            // oldCoordsLifetimeLabel
            // 
            this.oldCoordsLifetimeLabel.Location = new System.Drawing.Point(36, 173);
            this.oldCoordsLifetimeLabel.Name = "labelControl5";
            this.oldCoordsLifetimeLabel.Size = new System.Drawing.Size(70, 13);
            this.oldCoordsLifetimeLabel.TabIndex = 8;
            this.oldCoordsLifetimeLabel.Text = "Время жизни:";
            // 
            // oldDataImageLabel
            // 
            this.oldDataImageLabel.Location = new System.Drawing.Point(36, 127);
            this.oldDataImageLabel.Name = "labelControl1";
            this.oldDataImageLabel.Size = new System.Drawing.Size(34, 13);
            this.oldDataImageLabel.TabIndex = 5;
            this.oldDataImageLabel.Text = "Картинка:";
            // 
            // oldDataLifetimeLabel
            // 
            this.oldDataLifetimeLabel.Location = new System.Drawing.Point(36, 101);
            this.oldDataLifetimeLabel.Name = "labelControl3";
            this.oldDataLifetimeLabel.Size = new System.Drawing.Size(70, 13);
            this.oldDataLifetimeLabel.TabIndex = 3;
            this.oldDataLifetimeLabel.Text = "Время жизни:";
            // 
            // oldCoordsLifetimeEdit
            // 
            this.oldCoordsLifetimeEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldCoordsLifetimeEdit.Enabled = false;
            this.oldCoordsLifetimeEdit.Location = new System.Drawing.Point(161, 170);
            this.oldCoordsLifetimeEdit.Name = "dataLifetimeEdit1";
            this.oldCoordsLifetimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldCoordsLifetimeEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldCoordsLifetimeEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldCoordsLifetimeEdit.Size = new System.Drawing.Size(80, 20);
            this.oldCoordsLifetimeEdit.TabIndex = 9;
            // 
            // oldCoordsImageEdit
            // 
            this.oldCoordsImageEdit.Enabled = false;
            this.oldCoordsImageEdit.Location = new System.Drawing.Point(161, 196);
            this.oldCoordsImageEdit.Name = "imageEdit2";
            this.oldCoordsImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldCoordsImageEdit.Properties.DropDownRows = 12;
            this.oldCoordsImageEdit.Size = new System.Drawing.Size(138, 20);
            this.oldCoordsImageEdit.TabIndex = 11;
            // 
            // oldDataLifetimeEdit
            // 
            this.oldDataLifetimeEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.oldDataLifetimeEdit.Enabled = false;
            this.oldDataLifetimeEdit.Location = new System.Drawing.Point(161, 98);
            this.oldDataLifetimeEdit.Name = "dataLifetimeEdit";
            this.oldDataLifetimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDataLifetimeEdit.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.oldDataLifetimeEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.oldDataLifetimeEdit.Size = new System.Drawing.Size(80, 20);
            this.oldDataLifetimeEdit.TabIndex = 4;
            // 
            // oldDataImageEdit
            // 
            this.oldDataImageEdit.Enabled = false;
            this.oldDataImageEdit.Location = new System.Drawing.Point(161, 124);
            this.oldDataImageEdit.Name = "imageEdit1";
            this.oldDataImageEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.oldDataImageEdit.Properties.DropDownRows = 12;
            this.oldDataImageEdit.Size = new System.Drawing.Size(138, 20);
            this.oldDataImageEdit.TabIndex = 6;
            // 
            // oldDataCheckEdit
            // 
            this.oldDataCheckEdit.Location = new System.Drawing.Point(15, 73);
            this.oldDataCheckEdit.Name = "checkEdit2";
            this.oldDataCheckEdit.Properties.Caption = "выводить старые данные";
            this.oldDataCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.oldDataCheckEdit.TabIndex = 2;
            this.oldDataCheckEdit.CheckedChanged += new System.EventHandler(this.oldDataCheckEdit_CheckedChanged);
            // 
            // oldCoordsCheckEdit
            // 
            this.oldCoordsCheckEdit.Location = new System.Drawing.Point(15, 147);
            this.oldCoordsCheckEdit.Name = "checkEdit4";
            this.oldCoordsCheckEdit.Properties.Caption = "выводить старые координаты";
            this.oldCoordsCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.oldCoordsCheckEdit.TabIndex = 7;
            this.oldCoordsCheckEdit.CheckedChanged += new System.EventHandler(this.oldCoordsCheckEdit_CheckedChanged);
            // 
            // lastCoordsTimeCheckEdit
            // 
            this.lastCoordsTimeCheckEdit.Location = new System.Drawing.Point(15, 49);
            this.lastCoordsTimeCheckEdit.Name = "checkEdit3";
            this.lastCoordsTimeCheckEdit.Properties.Caption = "выводить последние координаты за опр. время:";
            this.lastCoordsTimeCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.lastCoordsTimeCheckEdit.TabIndex = 1;
            // 
            // lastDataTimeCheckEdit
            // 
            this.lastDataTimeCheckEdit.Location = new System.Drawing.Point(15, 24);
            this.lastDataTimeCheckEdit.Name = "checkEdit1";
            this.lastDataTimeCheckEdit.Properties.Caption = "выводить последние координаты";
            this.lastDataTimeCheckEdit.Size = new System.Drawing.Size(171, 19);
            this.lastDataTimeCheckEdit.TabIndex = 0;
            // 
            // FinalParamsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.outputGroupControl);
            this.Name = "FinalParamsUC";
            this.Size = new System.Drawing.Size(461, 384);
            this.Load += new System.EventHandler(this.FinalParamsUC_Load);
            this.Controls.SetChildIndex(this.outputGroupControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.outputGroupControl)).EndInit();
            this.outputGroupControl.ResumeLayout(false);
            this.outputGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.canGroupControl)).EndInit();
            this.canGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.canMotohoursCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canTotalConsumptionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canTotalDistanceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsLifetimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataLifetimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataImageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldDataCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oldCoordsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastCoordsTimeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastDataTimeCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl outputGroupControl;
        private DevExpress.XtraEditors.CheckEdit lastCoordsTimeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit lastDataTimeCheckEdit;
        private DevExpress.XtraEditors.CheckEdit oldCoordsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit oldDataCheckEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit oldDataImageEdit;
        /// <summary>
        /// Starts at 10, limited to the range 1 to 9999999, and disabled until oldDataCheckEdit is
        /// checked; oldCoordsLifetimeEdit uses the same settings.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit oldDataLifetimeEdit;
        private DevExpress.XtraEditors.LabelControl oldCoordsImageLabel;
        private DevExpress.XtraEditors.LabelControl oldCoordsLifetimeLabel;
        private DevExpress.XtraEditors.LabelControl oldDataImageLabel;
        private DevExpress.XtraEditors.LabelControl oldDataLifetimeLabel;
        private DevExpress.XtraEditors.SpinEdit oldCoordsLifetimeEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit oldCoordsImageEdit;
        private DevExpress.XtraEditors.GroupControl canGroupControl;
        private DevExpress.XtraEditors.CheckEdit canMotohoursCheckEdit;
        private DevExpress.XtraEditors.CheckEdit canTotalConsumptionCheckEdit;
        private DevExpress.XtraEditors.CheckEdit canTotalDistanceCheckEdit;
        #endregion
    }
}
