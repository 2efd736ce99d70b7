using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryModComOptPrmsSheet
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlp;
		private DevExpress.XtraEditors.LabelControl lblDelay;
		private DevExpress.XtraEditors.TextEdit tbDelay;
		private DevExpress.XtraEditors.TextEdit tbTimeout;
		private DevExpress.XtraEditors.LabelControl lblTimeout;
		private LabelControl lblInhibitPollingTimeout;
		private LabelControl lblConnectionLostTimeout;
		private TimeSpanEdit teInhibitPollingTimeout;
		private TimeSpanEdit teConnectionLostTimeout;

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
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.lblDelay = new DevExpress.XtraEditors.LabelControl();
            this.tbTimeout = new DevExpress.XtraEditors.TextEdit();
            this.lblInhibitPollingTimeout = new DevExpress.XtraEditors.LabelControl();
            this.tbDelay = new DevExpress.XtraEditors.TextEdit();
            this.lblTimeout = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionLostTimeout = new DevExpress.XtraEditors.LabelControl();
            this.teInhibitPollingTimeout = new DevExpress.XtraEditors.TimeSpanEdit();
            this.teConnectionLostTimeout = new DevExpress.XtraEditors.TimeSpanEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInhibitPollingTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConnectionLostTimeout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp
            // 
            this.tlp.BackColor = System.Drawing.Color.Transparent;
            this.tlp.ColumnCount = 2;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlp.Controls.Add(this.tbTimeout, 1, 1);
            this.tlp.Controls.Add(this.lblInhibitPollingTimeout, 0, 2);
            this.tlp.Controls.Add(this.lblDelay, 0, 0);
            this.tlp.Controls.Add(this.tbDelay, 1, 0);
            this.tlp.Controls.Add(this.lblTimeout, 0, 1);
            this.tlp.Controls.Add(this.lblConnectionLostTimeout, 0, 3);
            this.tlp.Controls.Add(this.teInhibitPollingTimeout, 1, 2);
            this.tlp.Controls.Add(this.teConnectionLostTimeout, 1, 3);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Margin = new System.Windows.Forms.Padding(0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 4;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp.Size = new System.Drawing.Size(360, 144);
            this.tlp.TabIndex = 0;
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDelay.Location = new System.Drawing.Point(0, 0);
            this.lblDelay.Margin = new System.Windows.Forms.Padding(0);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(260, 20);
            this.lblDelay.TabIndex = 0;
            this.lblDelay.Text = "Интервал между запросами, мсек";
            // 
            // tbTimeout
            // 
            this.tbTimeout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "InterrogationTimeout", true));
            this.tbTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbTimeout.Location = new System.Drawing.Point(260, 24);
            this.tbTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(100, 20);
            this.tbTimeout.TabIndex = 3;
            // 
            // lblInhibitPollingTimeout
            // 
            this.lblInhibitPollingTimeout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblInhibitPollingTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInhibitPollingTimeout.Location = new System.Drawing.Point(0, 48);
            this.lblInhibitPollingTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.lblInhibitPollingTimeout.Name = "lblInhibitPollingTimeout";
            this.lblInhibitPollingTimeout.Size = new System.Drawing.Size(260, 20);
            this.lblInhibitPollingTimeout.TabIndex = 4;
            this.lblInhibitPollingTimeout.Text = "Задержка перед опросом";
            // 
            // tbDelay
            // 
            this.tbDelay.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Delay", true));
            this.tbDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbDelay.Location = new System.Drawing.Point(260, 0);
            this.tbDelay.Margin = new System.Windows.Forms.Padding(0);
            this.tbDelay.Name = "tbDelay";
            this.tbDelay.Size = new System.Drawing.Size(100, 20);
            this.tbDelay.TabIndex = 1;
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTimeout.Location = new System.Drawing.Point(0, 24);
            this.lblTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(260, 20);
            this.lblTimeout.TabIndex = 2;
            this.lblTimeout.Text = "Время ожидания, мсек";
            // 
            // lblConnectionLostTimeout
            // 
            this.lblConnectionLostTimeout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConnectionLostTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConnectionLostTimeout.Location = new System.Drawing.Point(0, 72);
            this.lblConnectionLostTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.lblConnectionLostTimeout.Name = "lblConnectionLostTimeout";
            this.lblConnectionLostTimeout.Size = new System.Drawing.Size(260, 20);
            this.lblConnectionLostTimeout.TabIndex = 5;
            this.lblConnectionLostTimeout.Text = "Таймаут возобновления связи (h/mm/ss)";
            // 
            // teInhibitPollingTimeout
            // 
            this.teInhibitPollingTimeout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "InhibitPollingTimeout", true));
            this.teInhibitPollingTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.teInhibitPollingTimeout.EditValue = System.TimeSpan.Parse("00:00:00");
            this.teInhibitPollingTimeout.Location = new System.Drawing.Point(260, 48);
            this.teInhibitPollingTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.teInhibitPollingTimeout.Name = "teInhibitPollingTimeout";
            this.teInhibitPollingTimeout.Properties.AllowEditDays = false;
            this.teInhibitPollingTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teInhibitPollingTimeout.Size = new System.Drawing.Size(100, 20);
            this.teInhibitPollingTimeout.TabIndex = 6;
            // 
            // teConnectionLostTimeout
            // 
            this.teConnectionLostTimeout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ConnectionLostTimeout", true));
            this.teConnectionLostTimeout.Dock = System.Windows.Forms.DockStyle.Top;
            this.teConnectionLostTimeout.EditValue = System.TimeSpan.Parse("00:00:00");
            this.teConnectionLostTimeout.Location = new System.Drawing.Point(260, 72);
            this.teConnectionLostTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.teConnectionLostTimeout.Name = "teConnectionLostTimeout";
            this.teConnectionLostTimeout.Properties.AllowEditDays = false;
            this.teConnectionLostTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teConnectionLostTimeout.Size = new System.Drawing.Size(100, 20);
            this.teConnectionLostTimeout.TabIndex = 7;
            // 
            // PropertiesRegistryModComOptPrmsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlp);
            this.Name = "PropertiesRegistryModComOptPrmsSheet";
            this.Size = new System.Drawing.Size(360, 144);
            this.Text = "Настройки подключения к прибору";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teInhibitPollingTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConnectionLostTimeout.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
