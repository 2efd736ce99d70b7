using System;
using System.ComponentModel;
using AGInterfaces;
using ResourceLibrary;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public class DateTimeIntervalSelector : System.Windows.Forms.UserControl, DevExpress.Utils.Controls.IXtraResizableControl
    {
        /// <summary>
        /// Максимальная длина интервала.
        /// </summary>
        public TimeSpan MaxIntervalLength
        {
            get => _MaxIntervalLength;
            set
            {
                _MaxIntervalLength = value;

                EditValueChangedFrom(null, null);
            }
        }
        private TimeSpan _MaxIntervalLength;

        /// <summary>
        /// Показать/скрыть пресет-селектор.
        /// </summary>
        public bool PresetSelectorVisible
        {
            get => lciPresets.Visible;
            set
            {
                lciPresets.Visibility =
                    value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                dateTimeIntervalSelector.Refresh();
            }
        }

        /// <summary>
        /// Доступность пресет-селектора.
        /// </summary>
        public bool PresetSelectorEnabled
        {
            get => lciPresets.Enabled;
            set => lciPresets.Enabled = value;
        }

        /// <summary>
        /// Возвращает или задает значение, позволяющее отображать заголовок группы интервала.
        /// </summary>
        public bool GroupTextVisible
        {
            get => lcgDateTimeInterval.TextVisible;
            set => lcgDateTimeInterval.TextVisible = value;
        }

        /// <summary>
        /// Возвращает или задает индекс текущего выбранного пресета.
        /// </summary>
        public int CurrentPresetIndex
        {
            get => lookUpPresets.ItemIndex;
            set => lookUpPresets.ItemIndex = value;
        }

        /// <summary>
        /// Действующая тайм-зона интервала. По умолчанию - UTC.
        /// </summary>
        public TimeZoneInfo TimeZone
        {
            get => _TimeZone;
            set => _TimeZone = value;
        }


        /// <summary>
        /// Интервал содержит время.
        /// </summary>
        public bool WithTime
        {
            get => _WithTime;
            set
            {
                _WithTime = value;

                var visibility = convertBool2Visibility(value);
                lciDateTimeFrom.Visibility = visibility;
                lciDateTimeTo.Visibility = visibility;
                lciTimePeriodSeparator.Visibility = visibility;

                // При переключении значения WithTime на false сбрасываем время.
                if (!value)
                {
                    teTimePeriodFrom.Time = validTimeOnly();
                    teTimePeriodTo.Time = invalidTimeOnly();
                }
            }
        }
        private bool _WithTime = true;
        private TimeZoneInfo _TimeZone = TimeZoneInfo.Utc;


        protected bool BreakOnIntervalChanged
        {
            get => _BreakOnIntervalChanged;
            set => _BreakOnIntervalChanged = value;
        }
        private bool _BreakOnIntervalChanged;

        /// <summary>
        /// Исключить дату окончания периода из выбранного интервала.
        /// </summary>
        public bool ExcludePeriodEnd
        {
            get => _ExcludePeriodEnd;
            set => _ExcludePeriodEnd = value;
        }
        private bool _ExcludePeriodEnd;

        public DateTime DateTimeFrom
        {
            get
            {
                DateTime period = dePeriodFrom.DateTime;
                DateTime time = teTimePeriodFrom.Time;

                return new DateTime(period.Year, period.Month, period.Day, time.Hour, time.Minute, time.Second,
                    time.Millisecond);
            }
            set
            {
                if (DateTimeFrom == value)
                    return;

                var breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;

                dePeriodFrom.DateTime = value.Date;
                teTimePeriodFrom.Time = WithTime ? value : validTimeOnly();

                BreakOnIntervalChanged = breakOnIntervalChanged;

                EditValueChangedFrom(null, null);
            }
        }

        public DateTime DateTimeTo
        {
            get
            {
                DateTime period = dePeriodTo.DateTime;
                DateTime time = teTimePeriodTo.Time;

                return new DateTime(period.Year, period.Month, period.Day,
                    time.Hour, time.Minute, time.Second, time.Millisecond);
            }
            set
            {
                if (DateTimeTo == value)
                    return;

                var breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;

                dePeriodTo.DateTime = value.Date;
                teTimePeriodTo.Time = WithTime ? value : invalidTimeOnly();

                BreakOnIntervalChanged = breakOnIntervalChanged;

                EditValueChangedTo(null, null);
            }
        }

        public DateTime DateTimeFromUtc
        {
            get => TimeZoneInfo.ConvertTimeToUtc(DateTimeFrom, TimeZone);
            set => DateTimeFrom = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
        }

        public DateTime DateTimeToUtc
        {
            get => TimeZoneInfo.ConvertTimeToUtc(DateTimeTo, TimeZone);
            set => DateTimeTo = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
        }

        /// <summary>
        /// Минимальный размер элемента управления.
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get => dateTimeIntervalSelector.MinimumSize;
            set => dateTimeIntervalSelector.MinimumSize = value;
        }

        /// <summary>
        /// Максимальный размер элемента управления.
        /// </summary>
        public override System.Drawing.Size MaximumSize
        {
            get => dateTimeIntervalSelector.MaximumSize;
            set => dateTimeIntervalSelector.MaximumSize = value;
        }

        [DevExpress.XtraEditors.DXCategory("Properties")]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties()]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RepositoryItemDateEdit PropertiesDate => _PropertiesDate;

        [DevExpress.XtraEditors.DXCategory("Properties")]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties()]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RepositoryItemTimeEdit PropertiesTime => _propertiesTime;

        public System.Drawing.Size MinSize
        {
            get
            {
                var minSize = dateTimeIntervalSelector.Root.MinSize;
                // увеличиваем на 3 для избежания сдвига элементов из-за визуального компонента "разделитель между группами"
                return new System.Drawing.Size(minSize.Width + 3, minSize.Height);
            }
        }

        public System.Drawing.Size MaxSize => new System.Drawing.Size(dateTimeIntervalSelector.MaximumSize.Width, dateTimeIntervalSelector.Size.Height);

        public bool IsCaptionVisible => false;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl dateTimeIntervalSelector;
        private DevExpress.XtraEditors.LookUpEdit lookUpPresets;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
        private DevExpress.XtraLayout.LayoutControlItem lciPresets;
        private DevExpress.XtraLayout.LayoutControlItem lciDatePeriodFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciDateTimeFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciDatePeriodTo;
        private DevExpress.XtraLayout.LayoutControlItem lciDateTimeTo;
        private DevExpress.XtraLayout.LayoutControlGroup lcgDateTimeInterval;
        private DevExpress.XtraLayout.SplitterItem lciTimePeriodSeparator;
        private CustomDateEdit dePeriodFrom;
        private CustomDateEdit dePeriodTo;
        private CustomTimeEdit teTimePeriodTo;
        private CustomTimeEdit teTimePeriodFrom;

        /// <summary>
        /// Событие, возникающее при установке пользователем нового интервала.
        /// </summary>
        public event EventHandler IntervalChanged;

        /// <summary>
        /// Обеспечивает доступ к событию изменения свойств элемента.
        /// </summary>
        public event EventHandler Changed
        {
            add => dateTimeIntervalSelector.Changed += value;
            remove => dateTimeIntervalSelector.Changed -= value;
        }

        private readonly RepositoryItemDateEdit _PropertiesDate = new RepositoryItemDateEdit();
        private readonly RepositoryItemTimeEdit _propertiesTime = new RepositoryItemTimeEdit();
        private readonly BindingList<LookUpEditItem> _lookUpData;

        public DateTimeIntervalSelector()
        {
            PropertiesDate.PropertiesChanged += propertiesDate_PropertiesChanged;

            InitializeComponent();

            PropertiesTime.PropertiesChanged += PropertiesTime_PropertiesChanged;

            _lookUpData = new BindingList<LookUpEditItem>();

            this.lookUpPresets.Properties.DataSource = _lookUpData;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            dateTimeIntervalSelector = new DevExpress.XtraLayout.LayoutControl();
            this.Load += ucDataChosenInterval_Load;
            this.lciTimePeriodSeparator = new DevExpress.XtraLayout.SplitterItem();

            this.teTimePeriodTo = new CustomTimeEdit();
            this.teTimePeriodFrom = new CustomTimeEdit();
            this.dePeriodTo = new CustomDateEdit();
            this.dePeriodFrom = new CustomDateEdit();
            this.lookUpPresets = new DevExpress.XtraEditors.LookUpEdit();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgDateTimeInterval = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciPresets = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDatePeriodTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateTimeFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDatePeriodFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateTimeTo = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector)).BeginInit();
            this.dateTimeIntervalSelector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTimePeriodTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimePeriodFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPresets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPresets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDateTimeInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatePeriodTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatePeriodFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTimeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTimeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimePeriodSeparator)).BeginInit();
            this.SuspendLayout();
            this.dateTimeIntervalSelector.AllowCustomization = false;
            // 
            // dateTimeIntervalSelector
            // 
            this.dateTimeIntervalSelector.AutoSize = true;
            this.dateTimeIntervalSelector.Controls.Add(this.teTimePeriodTo);
            this.dateTimeIntervalSelector.Controls.Add(this.teTimePeriodFrom);
            this.dateTimeIntervalSelector.Controls.Add(this.dePeriodTo);
            this.dateTimeIntervalSelector.Controls.Add(this.dePeriodFrom);
            this.dateTimeIntervalSelector.Controls.Add(this.lookUpPresets);
            this.dateTimeIntervalSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateTimeIntervalSelector.Location = new System.Drawing.Point(0, 0);
            this.dateTimeIntervalSelector.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimeIntervalSelector.Name = "ucDataChosenInterval_Layout";
            // 
            // dateTimeIntervalSelector.OptionsCustomizationForm
            // 
            this.dateTimeIntervalSelector.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 311, 250, 350);
            this.dateTimeIntervalSelector.Root = this.lcgMain;
            this.dateTimeIntervalSelector.Size = new System.Drawing.Size(271, 96);
            this.dateTimeIntervalSelector.TabIndex = 9;
            this.dateTimeIntervalSelector.Text = "layoutControl1";
            // 
            // teTimePeriodTo
            // 
            this.teTimePeriodTo.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.teTimePeriodTo.Location = new System.Drawing.Point(166, 71);
            this.teTimePeriodTo.Name = "teTimePeriodTo";
            this.teTimePeriodTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTimePeriodTo.Size = new System.Drawing.Size(100, 20);
            this.teTimePeriodTo.StyleController = this.dateTimeIntervalSelector;
            this.teTimePeriodTo.TabIndex = 8;
            this.teTimePeriodTo.EditValueChanged += new System.EventHandler(this.EditValueChangedTo);
            // 
            // teTimePeriodFrom
            // 
            this.teTimePeriodFrom.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.teTimePeriodFrom.Location = new System.Drawing.Point(166, 47);
            this.teTimePeriodFrom.Name = "teTimePeriodFrom";
            this.teTimePeriodFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.teTimePeriodFrom.Size = new System.Drawing.Size(100, 20);
            this.teTimePeriodFrom.StyleController = this.dateTimeIntervalSelector;
            this.teTimePeriodFrom.TabIndex = 7;
            this.teTimePeriodFrom.EditValueChanged += new System.EventHandler(this.EditValueChangedFrom);
            // 
            // dePeriodTo
            // 
            this.dePeriodTo.EditValue = new DateTime(2010, 12, 31, 13, 0, 0, 0);
            this.dePeriodTo.Location = new System.Drawing.Point(36, 71);
            this.dePeriodTo.Name = "dePeriodTo";
            this.dePeriodTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePeriodTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePeriodTo.Size = new System.Drawing.Size(121, 20);
            this.dePeriodTo.StyleController = this.dateTimeIntervalSelector;
            this.dePeriodTo.TabIndex = 2;
            this.dePeriodTo.EditValueChanged += new System.EventHandler(this.EditValueChangedTo);
            // 
            // dePeriodFrom
            // 
            this.dePeriodFrom.EditValue = new DateTime(2000, 1, 1, 13, 0, 0, 0);
            this.dePeriodFrom.Location = new System.Drawing.Point(36, 47);
            this.dePeriodFrom.Name = "dePeriodFrom";
            this.dePeriodFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePeriodFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dePeriodFrom.Size = new System.Drawing.Size(121, 20);
            this.dePeriodFrom.StyleController = this.dateTimeIntervalSelector;
            this.dePeriodFrom.TabIndex = 2;
            this.dePeriodFrom.EditValueChanged += new System.EventHandler(this.EditValueChangedFrom);
            // 
            // lookUpPresets
            // 
            this.lookUpPresets.Location = new System.Drawing.Point(47, 2);
            this.lookUpPresets.Name = "lookUpPresets";
            this.lookUpPresets.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookUpPresets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpPresets.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", CommonStrings.SelectValue_Text)});
            this.lookUpPresets.Properties.DisplayMember = "DisplayValue";
            this.lookUpPresets.Properties.ShowFooter = false;
            this.lookUpPresets.Properties.ShowHeader = false;
            this.lookUpPresets.Properties.ShowLines = false;
            this.lookUpPresets.Properties.ValueMember = "DateTimeIntervalPreset";
            this.lookUpPresets.Size = new System.Drawing.Size(224, 20);
            this.lookUpPresets.StyleController = this.dateTimeIntervalSelector;
            this.lookUpPresets.TabIndex = 6;
            this.lookUpPresets.EditValueChanged += new System.EventHandler(this.EditValueChangedPreset);
            // 
            // lcgMain
            // 
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgMain.GroupBordersVisible = false;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPresets,
            this.lcgDateTimeInterval
            });
            this.lcgMain.Location = new System.Drawing.Point(0, 0);
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgMain.Size = new System.Drawing.Size(271, 96);
            this.lcgMain.TextVisible = false;
            // 
            // lciPresets
            // 
            this.lciPresets.Control = this.lookUpPresets;
            this.lciPresets.Location = new System.Drawing.Point(0, 0);
            this.lciPresets.Name = "lciChooseInterval";
            this.lciPresets.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
            this.lciPresets.Size = new System.Drawing.Size(271, 24);
            this.lciPresets.Text = "Показать";
            this.lciPresets.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciPresets.TextSize = new System.Drawing.Size(42, 13);
            this.lciPresets.TextToControlDistance = 5;
            // 
            // lcgDateTimeInterval
            // 
            this.lcgDateTimeInterval.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciDatePeriodTo,
            this.lciDatePeriodFrom,
            this.lciDateTimeFrom,
            this.lciDateTimeTo,
            this.lciTimePeriodSeparator});
            this.lcgDateTimeInterval.Location = new System.Drawing.Point(0, 24);
            this.lcgDateTimeInterval.Name = "lcgDateTimeInterval";
            this.lcgDateTimeInterval.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.lcgDateTimeInterval.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.lcgDateTimeInterval.Size = new System.Drawing.Size(271, 72);
            this.lcgDateTimeInterval.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgDateTimeInterval.Text = "Интервал";
            // 
            // lciDatePeriodTo
            // 
            this.lciDatePeriodTo.Control = this.dePeriodTo;
            this.lciDatePeriodTo.Location = new System.Drawing.Point(0, 24);
            this.lciDatePeriodTo.Name = "lciDatePeriodTo";
            this.lciDatePeriodTo.Size = new System.Drawing.Size(156, 24);
            this.lciDatePeriodTo.Text = "Конец:";
            this.lciDatePeriodTo.TextSize = new System.Drawing.Size(28, 13);
            // 
            // lciDatePeriodFrom
            // 
            this.lciDatePeriodFrom.Control = this.dePeriodFrom;
            this.lciDatePeriodFrom.Location = new System.Drawing.Point(0, 0);
            this.lciDatePeriodFrom.Name = "lciDatePeriodFrom";
            this.lciDatePeriodFrom.Size = new System.Drawing.Size(156, 24);
            this.lciDatePeriodFrom.Text = "На период:";
            this.lciDatePeriodFrom.TextSize = new System.Drawing.Size(28, 13);
            // 
            // lciDateTimeFrom
            // 
            this.lciDateTimeFrom.Control = this.teTimePeriodFrom;
            this.lciDateTimeFrom.Location = new System.Drawing.Point(161, 0);
            this.lciDateTimeFrom.Name = "lciDateTimeBeginTime";
            this.lciDateTimeFrom.Size = new System.Drawing.Size(104, 24);
            this.lciDateTimeFrom.Text = "a";
            this.lciDateTimeFrom.TextSize = new System.Drawing.Size(0, 0);
            this.lciDateTimeFrom.TextVisible = false;
            // 
            // lciDateTimeTo
            // 
            this.lciDateTimeTo.Control = this.teTimePeriodTo;
            this.lciDateTimeTo.Location = new System.Drawing.Point(161, 24);
            this.lciDateTimeTo.Name = "lciDateTimeEndTime";
            this.lciDateTimeTo.Size = new System.Drawing.Size(104, 24);
            this.lciDateTimeTo.Text = "lciDateTimeEndTime";
            this.lciDateTimeTo.TextSize = new System.Drawing.Size(0, 0);
            this.lciDateTimeTo.TextVisible = false;
            // 
            // lciTimePeriodSeparator
            // 
            this.lciTimePeriodSeparator.AllowHotTrack = true;
            this.lciTimePeriodSeparator.Location = new System.Drawing.Point(156, 0);
            this.lciTimePeriodSeparator.Name = "splitterItem1";
            this.lciTimePeriodSeparator.Size = new System.Drawing.Size(5, 48);
            // 
            // DateTimeIntervalSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimeIntervalSelector);
            this.Name = "DateTimeIntervalSelector";
            this.Size = new System.Drawing.Size(271, 182);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector)).EndInit();
            this.dateTimeIntervalSelector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teTimePeriodTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTimePeriodFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPresets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPresets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgDateTimeInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatePeriodTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDatePeriodFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTimeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateTimeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTimePeriodSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void ucDataChosenInterval_Load(object sender, EventArgs e)
        {
            propertiesDate_PropertiesChanged(null, null);
            PropertiesTime_PropertiesChanged(null, null);
            lookUpPresets.ItemIndex = 0;
        }
        private void PropertiesTime_PropertiesChanged(object sender, EventArgs e)
        {
            teTimePeriodFrom.Properties.Assign(PropertiesTime);
            teTimePeriodTo.Properties.Assign(PropertiesTime);
        }

        private void propertiesDate_PropertiesChanged(object sender, EventArgs e)
        {
            dePeriodFrom.Properties.Assign(PropertiesDate);
            dePeriodTo.Properties.Assign(PropertiesDate);
        }

        private void EditValueChangedPreset(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;

            var preset = lookUpPresets.EditValue as IDateTimeIntervalPreset;
            if (preset == null)
                return;

            DateTime newFrom;
            DateTime newTo;
            if (preset.SetDateTimeInterval(TimeZone, out newFrom, out newTo))
            {
                BreakOnIntervalChanged = true;

                if (newFrom > newTo && !ExcludePeriodEnd)
                {
                    throw new InvalidOperationException(CommonStrings.StartCantExcess + " " + CommonStrings.EndIntervalDate + "!");
                }

                DateTimeFrom = newFrom;
                DateTimeTo = ExcludePeriodEnd ? newTo : newTo.AddMilliseconds(-1);

                BreakOnIntervalChanged = false;

                OnIntervalChanged();
            }
        }

        private void EditValueChangedFrom(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;

            BreakOnIntervalChanged = true;

            // Если попали в нерабочее время DST
            // Открывается окно с крашем
            if (TimeZone.IsInvalidTime(DateTimeFrom))
            {
                DateTimeFrom = new DateTime(DateTimeFrom.Year, DateTimeFrom.Month, DateTimeFrom.Day,
                    0, 0, 0, 0).AddHours(DateTimeFrom.Hour + 1);
            }

            // Если начало интервала больше конца, то ставим конец равным
            // началу.
            if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
            {
                DateTimeTo = !ExcludePeriodEnd
                    ? DateTimeFrom
                    : DateTimeFrom.AddMilliseconds(1);
            }
            else if (MaxIntervalLength.Ticks != 0 && (DateTimeTo - DateTimeFrom) > MaxIntervalLength)
            {
                DateTimeTo = !ExcludePeriodEnd
                    ? (DateTimeFrom + MaxIntervalLength).AddMilliseconds(-1)
                    : DateTimeFrom + MaxIntervalLength;
            }

            ResetCurrentPreset();

            BreakOnIntervalChanged = false;

            OnIntervalChanged();
        }

        private void EditValueChangedTo(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;

            BreakOnIntervalChanged = true;

            // Если попали в нерабочее время DST
            // Открывается окно с крашем
            if (TimeZone.IsInvalidTime(DateTimeTo))
            {
                DateTimeTo = new DateTime(DateTimeTo.Year, DateTimeTo.Month, DateTimeTo.Day,
                    0, 0, 0, 0).AddHours(DateTimeTo.Hour + 1);
            }

            // Если начало интервала больше конца, то ставим начало равным
            // концу.
            if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
            {
                DateTimeFrom = !ExcludePeriodEnd
                    ? DateTimeTo
                    : DateTimeTo.AddMilliseconds(-1);
            }
            else if (MaxIntervalLength.Ticks != 0 && (DateTimeTo - DateTimeFrom) > MaxIntervalLength)
            {
                DateTimeFrom = !ExcludePeriodEnd
                    ? (DateTimeTo - MaxIntervalLength).AddMilliseconds(1)
                    : DateTimeTo - MaxIntervalLength;
            }

            ResetCurrentPreset();

            BreakOnIntervalChanged = false;

            OnIntervalChanged();
        }

        protected virtual void OnIntervalChanged()
        {
            if (BreakOnIntervalChanged)
                return;

            if (IntervalChanged != null)
            {
                IntervalChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Добавить преднастоенный интервал времени
        /// </summary>
        /// <param name="displayValue">Отображаемое значение в селекторе.</param>
        /// <param name="dateTimeIntervalPreset">Тип преднастроенного интервала.</param>
        public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
        {
            _lookUpData.Add(new LookUpEditItem(dateTimeIntervalPreset, displayValue));
        }

        protected void ResetCurrentPreset()
        {
            // "Произвольно" вынесено в первую позицию
            CurrentPresetIndex = 0;
        }

        private static DevExpress.XtraLayout.Utils.LayoutVisibility convertBool2Visibility(bool value)
        {
            return value
                ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private static DateTime validTimeOnly() => new DateTime(1, 1, 1, 0, 0, 0);

        private static DateTime invalidTimeOnly() => new DateTime(1, 1, 1, 23, 59, 59, 999);

        #endregion

        protected class CustomDateEdit : DateEdit, DevExpress.Utils.Controls.IXtraResizableControl
        {
            System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
        }

        protected class CustomTimeEdit : TimeEdit, DevExpress.Utils.Controls.IXtraResizableControl
        {
            System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
        }
        #endregion
    }
}
