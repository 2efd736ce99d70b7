namespace AutoGRAPHShell.UI.Modules.TimeSpanSelector
{
    partial class TimeSpanSelectorPanel
    {
        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение ресурсов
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
        /// Инициализация компонентов
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.periodTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lookupedit = new DevExpress.XtraEditors.LookUpEdit();
            this.periodLabel = new DevExpress.XtraEditors.LabelControl();
            this.startTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.startDateEditor = new DevExpress.XtraEditors.DateEdit();
            this.startTimeEditor = new DevExpress.XtraEditors.TimeEdit();
            this.startLabel = new DevExpress.XtraEditors.LabelControl();
            this.endTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.endDateEditor = new DevExpress.XtraEditors.DateEdit();
            this.endTimeEditor = new DevExpress.XtraEditors.TimeEdit();
            this.endLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            this.periodTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupedit.Properties)).BeginInit();
            this.startTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeEditor.Properties)).BeginInit();
            this.endTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeEditor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.periodTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.startTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.endTableLayoutPanel);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel.Name = StringDecoder.DecodeString("", 59107);
            this.flowLayoutPanel.Size = new System.Drawing.Size(584, 169);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // periodTableLayoutPanel
            // 
            this.periodTableLayoutPanel.ColumnCount = 2;
            this.periodTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.periodTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.periodTableLayoutPanel.Controls.Add(this.lookupedit, 1, 0);
            this.periodTableLayoutPanel.Controls.Add(this.periodLabel, 0, 0);
            this.periodTableLayoutPanel.Location = new System.Drawing.Point(4, 4);
            this.periodTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.periodTableLayoutPanel.Name = StringDecoder.DecodeString("", 58754);
            this.periodTableLayoutPanel.RowCount = 1;
            this.periodTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.periodTableLayoutPanel.Size = new System.Drawing.Size(236, 21);
            this.periodTableLayoutPanel.TabIndex = 0;
            // 
            // lookupedit
            // 
            this.lookupedit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupedit.Location = new System.Drawing.Point(72, 0);
            this.lookupedit.Margin = new System.Windows.Forms.Padding(0);
            this.lookupedit.Name = StringDecoder.DecodeString("", 61544);
            this.lookupedit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, StringDecoder.DecodeString("", 59257), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, StringDecoder.DecodeString("", 58577), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.lookupedit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringDecoder.DecodeString("", 60535), StringDecoder.DecodeString("", 61808))});
            this.lookupedit.Properties.DisplayMember = StringDecoder.DecodeString("", 60535);
            this.lookupedit.Properties.NullText = "";
            this.lookupedit.Properties.ValueMember = StringDecoder.DecodeString("", 59253);
            this.lookupedit.Size = new System.Drawing.Size(164, 20);
            this.lookupedit.TabIndex = 1;
            this.lookupedit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gotoTimeButton_ButtonPressed);
            this.lookupedit.EditValueChanged += new System.EventHandler(this.SelectingPeriodComboBox_EditValueChanged);
            // 
            // periodLabel
            // 
            this.periodLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.periodLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.periodLabel.Location = new System.Drawing.Point(0, 0);
            this.periodLabel.Margin = new System.Windows.Forms.Padding(0);
            this.periodLabel.Name = StringDecoder.DecodeString("", 60756);
            this.periodLabel.Size = new System.Drawing.Size(72, 21);
            this.periodLabel.TabIndex = 0;
            this.periodLabel.Text = StringDecoder.DecodeString("", 59835);
            // 
            // startTableLayoutPanel
            // 
            this.startTableLayoutPanel.ColumnCount = 3;
            this.startTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.startTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.startTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.startTableLayoutPanel.Controls.Add(this.startDateEditor, 2, 0);
            this.startTableLayoutPanel.Controls.Add(this.startTimeEditor, 1, 0);
            this.startTableLayoutPanel.Controls.Add(this.startLabel, 0, 0);
            this.startTableLayoutPanel.Location = new System.Drawing.Point(248, 4);
            this.startTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.startTableLayoutPanel.Name = StringDecoder.DecodeString("", 60553);
            this.startTableLayoutPanel.RowCount = 1;
            this.startTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.startTableLayoutPanel.Size = new System.Drawing.Size(236, 21);
            this.startTableLayoutPanel.TabIndex = 1;
            // 
            // startDateEditor
            // 
            this.startDateEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startDateEditor.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.startDateEditor.Location = new System.Drawing.Point(132, 0);
            this.startDateEditor.Margin = new System.Windows.Forms.Padding(0);
            this.startDateEditor.Name = StringDecoder.DecodeString("", 61139);
            this.startDateEditor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.startDateEditor.Properties.Appearance.Options.UseTextOptions = true;
            this.startDateEditor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.startDateEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEditor.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.startDateEditor.Properties.DisplayFormat.FormatString = StringDecoder.DecodeString("", 58347);
            this.startDateEditor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startDateEditor.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.startDateEditor.Properties.Mask.EditMask = StringDecoder.DecodeString("", 58347);
            this.startDateEditor.Size = new System.Drawing.Size(104, 20);
            this.startDateEditor.TabIndex = 2;
            this.startDateEditor.EditValueChanged += new System.EventHandler(this.dates_EditValueChanged);
            // 
            // startTimeEditor
            // 
            this.startTimeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startTimeEditor.EditValue = new System.DateTime(2015, 8, 31, 0, 0, 0, 0);
            this.startTimeEditor.Location = new System.Drawing.Point(36, 0);
            this.startTimeEditor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.startTimeEditor.Name = StringDecoder.DecodeString("", 63325);
            this.startTimeEditor.Properties.Appearance.Options.UseTextOptions = true;
            this.startTimeEditor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.startTimeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startTimeEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.startTimeEditor.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.startTimeEditor.Size = new System.Drawing.Size(92, 20);
            this.startTimeEditor.TabIndex = 1;
            this.startTimeEditor.EditValueChanged += new System.EventHandler(this.dates_EditValueChanged);
            // 
            // startLabel
            // 
            this.startLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.startLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.startLabel.Location = new System.Drawing.Point(0, 0);
            this.startLabel.Margin = new System.Windows.Forms.Padding(0);
            this.startLabel.Name = StringDecoder.DecodeString("", 62523);
            this.startLabel.Size = new System.Drawing.Size(36, 21);
            this.startLabel.TabIndex = 0;
            this.startLabel.Text = StringDecoder.DecodeString("", 63479);
            // 
            // endTableLayoutPanel
            // 
            this.endTableLayoutPanel.ColumnCount = 3;
            this.endTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.endTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.endTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.endTableLayoutPanel.Controls.Add(this.endDateEditor, 2, 0);
            this.endTableLayoutPanel.Controls.Add(this.endTimeEditor, 1, 0);
            this.endTableLayoutPanel.Controls.Add(this.endLabel, 0, 0);
            this.endTableLayoutPanel.Location = new System.Drawing.Point(4, 33);
            this.endTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.endTableLayoutPanel.Name = StringDecoder.DecodeString("", 58490);
            this.endTableLayoutPanel.RowCount = 1;
            this.endTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.endTableLayoutPanel.Size = new System.Drawing.Size(236, 21);
            this.endTableLayoutPanel.TabIndex = 2;
            // 
            // endDateEditor
            // 
            this.endDateEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endDateEditor.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.endDateEditor.Location = new System.Drawing.Point(132, 0);
            this.endDateEditor.Margin = new System.Windows.Forms.Padding(0);
            this.endDateEditor.Name = StringDecoder.DecodeString("", 58815);
            this.endDateEditor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.endDateEditor.Properties.Appearance.Options.UseTextOptions = true;
            this.endDateEditor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.endDateEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEditor.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.endDateEditor.Properties.DisplayFormat.FormatString = StringDecoder.DecodeString("", 58347);
            this.endDateEditor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.endDateEditor.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.endDateEditor.Properties.Mask.EditMask = StringDecoder.DecodeString("", 58347);
            this.endDateEditor.Size = new System.Drawing.Size(104, 20);
            this.endDateEditor.TabIndex = 2;
            this.endDateEditor.EditValueChanged += new System.EventHandler(this.dates_EditValueChanged);
            // 
            // endTimeEditor
            // 
            this.endTimeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endTimeEditor.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.endTimeEditor.Location = new System.Drawing.Point(36, 0);
            this.endTimeEditor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.endTimeEditor.Name = StringDecoder.DecodeString("", 58225);
            this.endTimeEditor.Properties.Appearance.Options.UseTextOptions = true;
            this.endTimeEditor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.endTimeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endTimeEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.endTimeEditor.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
            this.endTimeEditor.Size = new System.Drawing.Size(92, 20);
            this.endTimeEditor.TabIndex = 1;
            this.endTimeEditor.EditValueChanged += new System.EventHandler(this.dates_EditValueChanged);
            // 
            // endLabel
            // 
            this.endLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.endLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endLabel.Location = new System.Drawing.Point(0, 0);
            this.endLabel.Margin = new System.Windows.Forms.Padding(0);
            this.endLabel.Name = StringDecoder.DecodeString("", 60322);
            this.endLabel.Size = new System.Drawing.Size(36, 21);
            this.endLabel.TabIndex = 0;
            this.endLabel.Text = StringDecoder.DecodeString("", 63320);
            // 
            // TimeSpanSelectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = StringDecoder.DecodeString("", 62705);
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(592, 177);
            this.Text = StringDecoder.DecodeString("", 61808);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModuleControl_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModuleControl_GetControlSettings);
            this.Load += new System.EventHandler(this.TimeSpanSelectorUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.periodTableLayoutPanel.ResumeLayout(false);
            this.periodTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookupedit.Properties)).EndInit();
            this.startTableLayoutPanel.ResumeLayout(false);
            this.startTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeEditor.Properties)).EndInit();
            this.endTableLayoutPanel.ResumeLayout(false);
            this.endTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeEditor.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel periodTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel startTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel endTableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl periodLabel;
        private DevExpress.XtraEditors.LookUpEdit lookupedit;
        private DevExpress.XtraEditors.TimeEdit startTimeEditor;
        private DevExpress.XtraEditors.TimeEdit endTimeEditor;
        private DevExpress.XtraEditors.DateEdit startDateEditor;
        private DevExpress.XtraEditors.DateEdit endDateEditor;
        private DevExpress.XtraEditors.LabelControl startLabel;
        private DevExpress.XtraEditors.LabelControl endLabel;
    }
}
