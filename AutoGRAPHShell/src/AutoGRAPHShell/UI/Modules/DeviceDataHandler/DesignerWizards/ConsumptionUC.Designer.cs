namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class ConsumptionUC
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblValue = new DevExpress.XtraEditors.LabelControl();
            this.lblCountRultes = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemValueOrRestrPopupContainerEdit1 = new AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.ValueOrReestrPopupContainer();
            this.repositoryItemValueOrRestrPopupContainerEdit2 = new AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.ValueOrReestrPopupContainer();
            this.lblOrParam = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueOrRestrPopupContainerEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueOrRestrPopupContainerEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(92, 72);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.lblValue);
            this.panelBaseParam.Size = new System.Drawing.Size(221, 72);
            this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.lblValue, 0);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblOrParam);
            this.panelMain.Controls.Add(this.repositoryItemValueOrRestrPopupContainerEdit2);
            this.panelMain.Controls.Add(this.repositoryItemValueOrRestrPopupContainerEdit1);
            this.panelMain.Controls.Add(this.lblCountRultes);
            this.panelMain.Location = new System.Drawing.Point(313, 0);
            this.panelMain.Size = new System.Drawing.Size(198, 72);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 23);
            this.ContainerEditParam.Size = new System.Drawing.Size(209, 20);
            this.ContainerEditParam.TabIndex = 1;
            // 
            // lblDataSource
            // 
            this.lblDataSource.Visible = false;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(6, 5);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(119, 13);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Значение параметра «А»";
            // 
            // repositoryItemValueOrRestrPopupContainerEdit1
            // 
            this.repositoryItemValueOrRestrPopupContainerEdit1.Location = new System.Drawing.Point(6, 23);
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.IsFloat = true;
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.MaxValue = 9999999D;
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.MinValue = 0.0001D;
            this.repositoryItemValueOrRestrPopupContainerEdit1.Name = "repositoryItemValueOrRestrPopupContainerEdit1";
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.ShowPopupCloseButton = false;
            this.repositoryItemValueOrRestrPopupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5))});
            this.repositoryItemValueOrRestrPopupContainerEdit1.Size = new System.Drawing.Size(85, 20);
            this.repositoryItemValueOrRestrPopupContainerEdit1.TabIndex = 1;
            // 
            // repositoryItemValueOrRestrPopupContainerEdit2
            // 
            this.repositoryItemValueOrRestrPopupContainerEdit2.Location = new System.Drawing.Point(119, 23);
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.IsFloat = true;
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.MaxValue = 9999999D;
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.MinValue = 0.0001D;
            this.repositoryItemValueOrRestrPopupContainerEdit2.Name = "repositoryItemValueOrRestrPopupContainerEdit2";
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.ShowPopupCloseButton = false;
            this.repositoryItemValueOrRestrPopupContainerEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-5))});
            this.repositoryItemValueOrRestrPopupContainerEdit2.Size = new System.Drawing.Size(73, 20);
            this.repositoryItemValueOrRestrPopupContainerEdit2.TabIndex = 2;
            // 
            // lblOrParam
            // 
            this.lblOrParam.Location = new System.Drawing.Point(119, 4);
            this.lblOrParam.Name = "lblOrParam";
            this.lblOrParam.Size = new System.Drawing.Size(56, 13);
            this.lblOrParam.TabIndex = 13;
            // 
            // lblCountRultes
            // 
            this.lblCountRultes.Location = new System.Drawing.Point(6, 5);
            this.lblCountRultes.Name = "lblCountRultes";
            this.lblCountRultes.Size = new System.Drawing.Size(86, 13);
            this.lblCountRultes.TabIndex = 0;
            // 
            // ConsumptionUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConsumptionUC";
            this.Size = new System.Drawing.Size(565, 93);
            this.Load += new System.EventHandler(this.ConsumptionUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueOrRestrPopupContainerEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueOrRestrPopupContainerEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblValue;
        private DevExpress.XtraEditors.LabelControl lblCountRultes;
        private ValueOrReestrPopupContainer repositoryItemValueOrRestrPopupContainerEdit1;
        private ValueOrReestrPopupContainer repositoryItemValueOrRestrPopupContainerEdit2;
        private DevExpress.XtraEditors.LabelControl lblOrParam;
    }
}
