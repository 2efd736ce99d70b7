using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    partial class TripsSelectorModComOptFrmtSheet
    {
        /// <summary>
        /// Требуемая переменная конструктора.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorModComOptFrmtSheet));
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.lbcInfo = new DevExpress.XtraEditors.LabelControl();
            this.cbeProg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblProg = new DevExpress.XtraEditors.LabelControl();
            this.cbeDevice = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbcDevice = new DevExpress.XtraEditors.LabelControl();
            this.cbeGFType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.cbeIndividCoeffType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbeProg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDevice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeGFType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeIndividCoeffType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp
            // 
            this.tlp.BackColor = System.Drawing.Color.Transparent;
            this.tlp.ColumnCount = 2;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp.Controls.Add(this.lblProg, 0, 1);
            this.tlp.Controls.Add(this.cbeGFType, 1, 2);
            this.tlp.Controls.Add(this.lbcDevice, 0, 0);
            this.tlp.Controls.Add(this.cbeDevice, 1, 0);
            this.tlp.Controls.Add(this.cbeIndividCoeffType, 1, 3);
            this.tlp.Controls.Add(this.label2, 0, 3);
            this.tlp.Controls.Add(this.label1, 0, 2);
            this.tlp.Controls.Add(this.cbeProg, 1, 1);
            this.tlp.Controls.Add(this.lbcInfo, 0, 4);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp.Location = new System.Drawing.Point(0, 0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 5;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp.Size = new System.Drawing.Size(360, 288);
            this.tlp.TabIndex = 0;
            // 
            // lbcInfo
            // 
            this.lbcInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlp.SetColumnSpan(this.lbcInfo, 2);
            this.lbcInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbcInfo.Location = new System.Drawing.Point(0, 112);
            this.lbcInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lbcInfo.Name = "lbcInfo";
            this.lbcInfo.Size = new System.Drawing.Size(360, 176);
            this.lbcInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lbcInfo.TabIndex = 8;
            this.lbcInfo.Text = resources.GetString("lbcInfo.Text");
            // 
            // cbeProg
            // 
            this.cbeProg.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RF_PROGNO", true));
            this.cbeProg.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeProg.EditValue = "";
            this.cbeProg.Location = new System.Drawing.Point(140, 24);
            this.cbeProg.Margin = new System.Windows.Forms.Padding(0);
            this.cbeProg.Name = "cbeProg";
            this.cbeProg.Properties.AutoComplete = false;
            this.cbeProg.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeProg.Properties.Items.AddRange(new object[] {
            "Любая"});
            this.cbeProg.Size = new System.Drawing.Size(220, 20);
            this.cbeProg.TabIndex = 3;
            // 
            // lblProg
            // 
            this.lblProg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblProg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProg.Location = new System.Drawing.Point(0, 24);
            this.lblProg.Margin = new System.Windows.Forms.Padding(0);
            this.lblProg.Name = "lblProg";
            this.lblProg.Size = new System.Drawing.Size(140, 20);
            this.lblProg.TabIndex = 2;
            this.lblProg.Text = "Программа ";
            // 
            // cbeDevice
            // 
            this.cbeDevice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RF_DEVNO", true));
            this.cbeDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeDevice.EditValue = "";
            this.cbeDevice.Location = new System.Drawing.Point(140, 0);
            this.cbeDevice.Margin = new System.Windows.Forms.Padding(0);
            this.cbeDevice.Name = "cbeDevice";
            this.cbeDevice.Properties.AutoComplete = false;
            this.cbeDevice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeDevice.Properties.Items.AddRange(new object[] {
            "Любой"});
            this.cbeDevice.Size = new System.Drawing.Size(220, 20);
            this.cbeDevice.TabIndex = 1;
            // 
            // lbcDevice
            // 
            this.lbcDevice.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbcDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbcDevice.Location = new System.Drawing.Point(0, 0);
            this.lbcDevice.Margin = new System.Windows.Forms.Padding(0);
            this.lbcDevice.Name = "lbcDevice";
            this.lbcDevice.Size = new System.Drawing.Size(140, 20);
            this.lbcDevice.TabIndex = 0;
            this.lbcDevice.Text = "Прибор";
            // 
            // cbeGFType
            // 
            this.cbeGFType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RF_GFTYPE", true));
            this.cbeGFType.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeGFType.EditValue = "";
            this.cbeGFType.Location = new System.Drawing.Point(140, 48);
            this.cbeGFType.Margin = new System.Windows.Forms.Padding(0);
            this.cbeGFType.Name = "cbeGFType";
            this.cbeGFType.Properties.AutoComplete = false;
            this.cbeGFType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeGFType.Properties.Items.AddRange(new object[] {
            "G-F"});
            this.cbeGFType.Size = new System.Drawing.Size(220, 20);
            this.cbeGFType.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 48);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Форма графика";
            // 
            // cbeIndividCoeffType
            // 
            this.cbeIndividCoeffType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "RF_IC_ALGONO", true));
            this.cbeIndividCoeffType.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbeIndividCoeffType.EditValue = "";
            this.cbeIndividCoeffType.Location = new System.Drawing.Point(140, 80);
            this.cbeIndividCoeffType.Margin = new System.Windows.Forms.Padding(0);
            this.cbeIndividCoeffType.Name = "cbeIndividCoeffType";
            this.cbeIndividCoeffType.Properties.AutoComplete = false;
            this.cbeIndividCoeffType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeIndividCoeffType.Properties.Items.AddRange(new object[] {
            "Стандарт",
            "Cм",
            "Трак",
            "Участок",
            "ГруппыДним",
            "ГруппыНоч",
            "ГруппыДоп"});
            this.cbeIndividCoeffType.Size = new System.Drawing.Size(220, 20);
            this.cbeIndividCoeffType.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 80);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Метод обработки";
            // 
            // TripsSelectorModComOptFrmtSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlp);
            this.Name = "TripsSelectorModComOptFrmtSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 288);
            this.Text = "Параметры дополнительного получения картинок";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tlp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbeProg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDevice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeGFType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeIndividCoeffType.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp;
        private LabelControl lblProg;
        private LabelControl lbcDevice;
        private ComboBoxEdit cbeDevice;
        private ComboBoxEdit cbeProg;
        private LabelControl label1;
        private LabelControl lbcInfo;
        private ComboBoxEdit cbeIndividCoeffType;
        private LabelControl label2;
        private ComboBoxEdit cbeGFType;
    }
}
