namespace JallaDex.UI
{
    public partial class ucModuleIndividualPrm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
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
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.colorPickEditPrmMap = new DevExpress.XtraEditors.ColorEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditPrmMap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(86, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Цвет карты в PRM";
            // 
            // colorPickEditPrmMap
            // 
            this.colorPickEditPrmMap.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditPrmMap.Location = new System.Drawing.Point(255, 0);
            this.colorPickEditPrmMap.Name = "colorPickEditPrmMap";
            this.colorPickEditPrmMap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditPrmMap.Properties.ShowSystemColors = false;
            this.colorPickEditPrmMap.Properties.ShowWebColors = false;
            this.colorPickEditPrmMap.Size = new System.Drawing.Size(135, 20);
            this.colorPickEditPrmMap.TabIndex = 3;
            // 
            // checkEdit1
            // 
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(3, 26);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Отображать верхнюю панель с информацией о карте";
            this.checkEdit1.Size = new System.Drawing.Size(245, 19);
            this.checkEdit1.TabIndex = 4;
            // 
            // checkEdit2
            // 
            this.checkEdit2.EditValue = true;
            this.checkEdit2.Location = new System.Drawing.Point(3, 51);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Отображать панель масштаба и выбор слоёв";
            this.checkEdit2.Size = new System.Drawing.Size(245, 19);
            this.checkEdit2.TabIndex = 5;
            // 
            // ucModuleIndividualPrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEdit2);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.colorPickEditPrmMap);
            this.Controls.Add(this.labelControl1);
            this.Name = "ucModuleIndividualPrm";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(432, 280);
            this.Text = global::ResourceStringTable.GetString(5985);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.GetSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SetSetiings);
            this.Load += new System.EventHandler(this.Initialize);
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditPrmMap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ColorEdit colorPickEditPrmMap;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
    }
}
