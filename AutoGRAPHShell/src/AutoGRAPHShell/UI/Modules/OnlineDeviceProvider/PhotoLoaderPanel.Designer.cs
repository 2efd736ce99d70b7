namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class PhotoLoaderPanel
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
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageServer = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageDevice = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageServer;
            this.xtraTabControl1.Size = new System.Drawing.Size(446, 352);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageServer,
            this.xtraTabPageDevice});
            // 
            // xtraTabPageServer
            // 
            this.xtraTabPageServer.Name = "xtraTabPageServer";
            this.xtraTabPageServer.Size = new System.Drawing.Size(440, 324);
            this.xtraTabPageServer.Text = "Данные об устройствах на сервере";
            // 
            // xtraTabPageDevice
            // 
            this.xtraTabPageDevice.Name = "xtraTabPageDevice";
            this.xtraTabPageDevice.Size = new System.Drawing.Size(440, 324);
            this.xtraTabPageDevice.Text = "Список файлов на устройстве";
            // 
            // PhotoLoaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.DefaultVisible = false;
            this.Name = "PhotoLoaderPanel";
            this.Size = new System.Drawing.Size(446, 352);
            this.Text = "Список файлов на серверах";
            this.Load += new System.EventHandler(this.PhotoLoaderPanel_Load);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.PhotoLoaderPanel_GetControlSettings);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.PhotoLoaderPanel_SetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageServer;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDevice;

    }
}
