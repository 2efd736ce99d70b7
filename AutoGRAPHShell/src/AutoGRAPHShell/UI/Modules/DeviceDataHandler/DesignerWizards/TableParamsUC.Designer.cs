namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class TableParamsUC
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
            this.xGC_Params = new DevExpress.XtraEditors.GroupControl();
            this.xCB_NeedInputs = new DevExpress.XtraEditors.CheckEdit();
            this.xCB_NeedFlags = new DevExpress.XtraEditors.CheckEdit();
            this.xCB_Platon = new DevExpress.XtraEditors.CheckEdit();
            this.xCB_Streets = new DevExpress.XtraEditors.CheckEdit();
            this.xCB_DetectMCHP = new DevExpress.XtraEditors.CheckEdit();
            this.xCB_Photo = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xGC_Params)).BeginInit();
            this.xGC_Params.SuspendLayout();
            this.xGC_Params.Controls.Add(this.xCB_NeedFlags);
            this.xGC_Params.Controls.Add(this.xCB_Platon);
            this.xGC_Params.Controls.Add(this.xCB_Streets);
            this.xGC_Params.Controls.Add(this.xCB_Photo);
            this.xGC_Params.Controls.Add(this.xCB_DetectMCHP);
            this.xGC_Params.Controls.Add(this.xCB_NeedInputs);
            ((System.ComponentModel.ISupportInitialize)(this.xCB_NeedInputs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_NeedFlags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Platon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Streets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Photo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_DetectMCHP.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xGC_Params
            // 
            this.xGC_Params.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xGC_Params.Location = new System.Drawing.Point(0, 0);
            this.xGC_Params.Name = "xGC_Params";
            this.xGC_Params.Size = new System.Drawing.Size(321, 255);
            this.xGC_Params.TabIndex = 8;
            this.xGC_Params.Text = "Настройки парсинга";
            // 
            // xCB_NeedInputs
            // 
            this.xCB_NeedInputs.Location = new System.Drawing.Point(15, 49);
            this.xCB_NeedInputs.Name = "xCB_NeedInputs";
            this.xCB_NeedInputs.Properties.Caption = "Входы типа \"True/False\"";
            this.xCB_NeedInputs.Size = new System.Drawing.Size(237, 19);
            this.xCB_NeedInputs.TabIndex = 1;
            // 
            // xCB_NeedFlags
            // 
            this.xCB_NeedFlags.Location = new System.Drawing.Point(15, 24);
            this.xCB_NeedFlags.Name = "xCB_NeedFlags";
            this.xCB_NeedFlags.Properties.Caption = "Флаги";
            this.xCB_NeedFlags.Size = new System.Drawing.Size(237, 19);
            this.xCB_NeedFlags.TabIndex = 0;
            // 
            // xCB_Platon
            // 
            this.xCB_Platon.Location = new System.Drawing.Point(15, 149);
            this.xCB_Platon.Name = "xCB_Platon";
            this.xCB_Platon.Properties.Caption = "Платон";
            this.xCB_Platon.Size = new System.Drawing.Size(237, 19);
            this.xCB_Platon.TabIndex = 5;
            // 
            // xCB_Streets
            // 
            this.xCB_Streets.Location = new System.Drawing.Point(15, 124);
            this.xCB_Streets.Name = "xCB_Streets";
            this.xCB_Streets.Properties.Caption = "Улицы";
            this.xCB_Streets.Size = new System.Drawing.Size(237, 19);
            this.xCB_Streets.TabIndex = 4;
            // 
            // xCB_DetectMCHP
            // 
            this.xCB_DetectMCHP.Location = new System.Drawing.Point(15, 74);
            this.xCB_DetectMCHP.Name = "xCB_DetectMCHP";
            this.xCB_DetectMCHP.Properties.Caption = "Определять МЧП по делени";
            this.xCB_DetectMCHP.Size = new System.Drawing.Size(237, 19);
            this.xCB_DetectMCHP.TabIndex = 2;
            // 
            // xCB_Photo
            // 
            this.xCB_Photo.Location = new System.Drawing.Point(15, 99);
            this.xCB_Photo.Name = "xCB_Photo";
            this.xCB_Photo.Properties.Caption = "Фото";
            this.xCB_Photo.Size = new System.Drawing.Size(237, 19);
            this.xCB_Photo.TabIndex = 3;
            // 
            // TableParamsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xGC_Params);
            this.Name = "TableParamsUC";
            this.Size = new System.Drawing.Size(375, 276);
            this.Load += new System.EventHandler(this.UC_Load);
            this.Controls.SetChildIndex(this.xGC_Params, 0);
            ((System.ComponentModel.ISupportInitialize)(this.xGC_Params)).EndInit();
            this.xGC_Params.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xCB_NeedInputs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_NeedFlags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Platon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Streets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_Photo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCB_DetectMCHP.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl xGC_Params;
        private DevExpress.XtraEditors.CheckEdit xCB_NeedInputs;
        private DevExpress.XtraEditors.CheckEdit xCB_NeedFlags;
        private DevExpress.XtraEditors.CheckEdit xCB_Platon;
        private DevExpress.XtraEditors.CheckEdit xCB_Streets;
        private DevExpress.XtraEditors.CheckEdit xCB_DetectMCHP;
        private DevExpress.XtraEditors.CheckEdit xCB_Photo;
    }
}
