/*
 * A WinForms user control for choosing a from/to date-time pair, either by editing separate date
 * and time editors or by picking a preset from a lookup list. DateTimeFrom and DateTimeTo join
 * each date editor's date with its time editor's time of day. Every edit goes through the from or
 * to change handler, which repairs times the time zone skips, keeps From before To, clamps the
 * length to MaxIntervalLength, returns the preset list to its first entry and raises
 * IntervalChanged. The shared BreakOnIntervalChanged flag stops those handlers from re-entering
 * while code writes back into the editors. The editors' settings are copied from two shared
 * repository items when those items change and on Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls {
    public partial class DateTimeIntervalSelector : UserControl, DevExpress.Utils.Controls.IXtraResizableControl {
        /// <summary>
        /// Raised through OnIntervalChanged, which skips it while BreakOnIntervalChanged is set, so
        /// callers get one event per finished edit rather than one per editor write.
        /// </summary>
        public event EventHandler IntervalChanged;

        /// <summary>
        /// Read through WithTime; when false, the setters store the start or end of the day instead
        /// of the value's own time.
        /// </summary>
        private bool withTime = true;

        /// <summary>
        /// Template settings copied into both date editors by propertiesDate_PropertiesChanged;
        /// change these rather than a single editor's Properties, or the next copy overwrites the
        /// change.
        /// </summary>
        private readonly RepositoryItemDateEdit propertiesDate = new RepositoryItemDateEdit();
        private readonly RepositoryItemTimeEdit propertiesTime = new RepositoryItemTimeEdit();

        /// <summary>
        /// Zero ticks means no limit, because the handlers only clamp when Ticks is not zero.
        /// </summary>
        private TimeSpan maxIntervalLength;
        /// <summary>
        /// Bound as the lookup's data source in the constructor, so presets added later by
        /// AddPreset show up in the list.
        /// </summary>
        private readonly BindingList<AGInterfaces.LookUpEditItem> lookUpEditDataSource;
        /// <summary>
        /// Used for the skipped-time checks, for preset calculation and for the UTC conversions.
        /// </summary>
        private TimeZoneInfo timeZone = TimeZoneInfo.Utc;

        /// <summary>
        /// Reports its best size as its minimum so the layout control can resize it.
        /// </summary>
        protected class CustomDateEdit : DateEdit, DevExpress.Utils.Controls.IXtraResizableControl {
            System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize {
                get {
                    return CalcBestSize();
                }
            }
        }

        protected class CustomTimeEdit : TimeEdit, DevExpress.Utils.Controls.IXtraResizableControl {
            System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize {
                get {
                    return CalcBestSize();
                }
            }
        }

        /// <summary>
        /// The data source is attached after InitializeComponent, because lookUpEditCtrl is only
        /// created there.
        /// </summary>
        public DateTimeIntervalSelector() {
            PropertiesDate.PropertiesChanged += propertiesDate_PropertiesChanged;
            PropertiesTime.PropertiesChanged += propertiesTime_PropertiesChanged;
            InitializeComponent();
            lookUpEditDataSource = new BindingList<AGInterfaces.LookUpEditItem>();
            lookUpEditCtrl.Properties.DataSource = lookUpEditDataSource;
        }

        /// <summary>
        /// Copies the repository settings into the editors once, then selects the first preset; if
        /// that changes the lookup value, its handler applies the preset.
        /// </summary>
        void DateTimeIntervalSelector_Load(object sender, EventArgs e) {
            propertiesDate_PropertiesChanged(null, null);
            propertiesTime_PropertiesChanged(null, null);
            lookUpEditCtrl.ItemIndex = 0;
        }

        private void propertiesDate_PropertiesChanged(object e, EventArgs f) {
            fromDateEdit.Properties.Assign(PropertiesDate);
            toDateEdit.Properties.Assign(PropertiesDate);
        }

        private void propertiesTime_PropertiesChanged(object e, EventArgs f) {
            fromTimeEdit.Properties.Assign(PropertiesTime);
            toTimeEdit.Properties.Assign(PropertiesTime);
        }

        /// <summary>
        /// The preset fills in from and to for the current TimeZone; a false return leaves the
        /// interval as it is. The flag is raised during the writes so the from/to handlers neither
        /// reset the preset index nor raise events, and IntervalChanged then fires once.
        /// </summary>
        private void lookUpEditCtrl_EditValueChanged(object e, EventArgs f) {
            if (!BreakOnIntervalChanged) {
                IDateTimeIntervalPreset selectedPreset = (lookUpEditCtrl.EditValue as IDateTimeIntervalPreset);
                if (selectedPreset != null) {
                    DateTime dateTimeFrom;
                    DateTime dateTimeTo;

                    if (selectedPreset.SetDateTimeInterval(TimeZone, out dateTimeFrom, out dateTimeTo)) {
                        BreakOnIntervalChanged = true;
                        // Throws when the preset's start is after its end and ExcludePeriodEnd is
                        // false.
                        if (dateTimeFrom > dateTimeTo && (!ExcludePeriodEnd || dateTimeFrom == dateTimeTo)) {
                            throw new InvalidOperationException("invalid date time interval" + (!ExcludePeriodEnd ? " inclusive" : string.Empty) + ".");
                        }
                        DateTimeFrom = dateTimeFrom;
                        // For an inclusive end the preset's end is moved back one millisecond,
                        // e.g. 00:00:00 of the next day becomes 23:59:59.999.
                        DateTimeTo = ExcludePeriodEnd ? dateTimeTo : dateTimeTo.AddMilliseconds(-1);
                        BreakOnIntervalChanged = false;
                        OnIntervalChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Wired to both fromDateEdit and fromTimeEdit, and also called by the DateTimeFrom setter
        /// and the MaxIntervalLength setter.
        /// </summary>
        private void fromDateEdit_EditValueChanged(object e, EventArgs f) {
            if (!BreakOnIntervalChanged) {
                BreakOnIntervalChanged = true;
                // A local time the zone skips is moved to the next whole hour, e.g. 02:30 becomes
                // 03:00; the nested setter call returns at once because the flag is set.
                if (TimeZone.IsInvalidTime(DateTimeFrom)) {
                    DateTimeFrom = DateTimeFrom.Date.AddHours(DateTimeFrom.Hour + 1);
                }
                // When To falls before From, To is pulled onto From (inclusive end) or one
                // millisecond past it (exclusive end, where an empty interval is not allowed).
                if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo)) {
                    DateTimeTo = !ExcludePeriodEnd ? DateTimeFrom : DateTimeFrom.AddMilliseconds(1);
                } else if (MaxIntervalLength.Ticks != 0) {
                    if (DateTimeTo - DateTimeFrom > MaxIntervalLength) {
                        // Example with an inclusive end: From 00:00 and a one-day limit give To
                        // 23:59:59.999; with an exclusive end To is the next 00:00.
                        DateTimeTo = !ExcludePeriodEnd ? (DateTimeFrom + MaxIntervalLength).AddMilliseconds(-1) : DateTimeFrom + MaxIntervalLength;
                    }
                }
                // A manual edit moves the lookup back to index 0; with the flag still set, its
                // handler does nothing.
                ResetCurrentPreset();
                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }

        /// <summary>
        /// Mirrors the from handler, but moves From rather than To so the value just edited stays
        /// put.
        /// </summary>
        private void toDateEdit_EditValueChanged(object e, EventArgs f) {
            if (!BreakOnIntervalChanged) {
                BreakOnIntervalChanged = true;
                if (TimeZone.IsInvalidTime(DateTimeTo)) {
                    DateTimeTo = DateTimeTo.Date.AddHours(DateTimeTo.Hour + 1);
                }
                if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo)) {
                    DateTimeFrom = !ExcludePeriodEnd ? DateTimeTo : DateTimeTo.AddMilliseconds(-1);
                } else if (MaxIntervalLength.Ticks != 0) {
                    if (DateTimeTo - DateTimeFrom > MaxIntervalLength) {
                        // Example with an inclusive end: To 10:00 and a two-hour limit give From
                        // 08:00:00.001.
                        DateTimeFrom = !ExcludePeriodEnd ? (DateTimeTo - MaxIntervalLength).AddMilliseconds(1) : DateTimeTo - MaxIntervalLength;
                    }
                }
                ResetCurrentPreset();
                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }

        protected virtual void OnIntervalChanged() {
            if (!BreakOnIntervalChanged) {
                IntervalChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Appends to the bound list; the order of the calls sets each preset's index, and index 0
        /// is the entry selected by Load and ResetCurrentPreset.
        /// </summary>
        public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset) {
            lookUpEditDataSource.Add(new AGInterfaces.LookUpEditItem(dateTimeIntervalPreset, displayValue));
        }

        protected void ResetCurrentPreset() {
            CurrentPresetIndex = 0;
        }

        private static DevExpress.XtraLayout.Utils.LayoutVisibility toLayoutVisibility(bool visible) {
            return visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        /// <summary>
        /// Only its time of day is used, because the DateTimeFrom getter takes the date from the
        /// date editor.
        /// </summary>
        private static DateTime dateTimeFromTimeStart() {
            return new DateTime(1, 1, 1, 0, 0, 0);
        }

        /// <summary>
        /// The last millisecond of the day, used as To's time when WithTime is false so the whole
        /// day is included.
        /// </summary>
        private static DateTime dateTimeFromTimeEnd() {
            return new DateTime(1, 1, 1, 23, 59, 59, 999);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.layoutControl1 = new LayoutControl();
            this.toTimeEdit = new CustomTimeEdit();
            this.fromTimeEdit = new CustomTimeEdit();
            this.toDateEdit = new CustomDateEdit();
            this.fromDateEdit = new CustomDateEdit();
            this.lookUpEditCtrl = new LookUpEdit();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.lookUpEditItem = new LayoutControlItem();
            this.intervalGroup = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItem4 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.splitterItem1 = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCtrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.toTimeEdit);
            this.layoutControl1.Controls.Add(this.fromTimeEdit);
            this.layoutControl1.Controls.Add(this.toDateEdit);
            this.layoutControl1.Controls.Add(this.fromDateEdit);
            this.layoutControl1.Controls.Add(this.lookUpEditCtrl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 311, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(271, 96);
            this.layoutControl1.TabIndex = 9;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // toTimeEdit
            // 
            this.toTimeEdit.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.toTimeEdit.Location = new System.Drawing.Point(166, 71);
            this.toTimeEdit.Name = "toTimeEdit";
            this.toTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.toTimeEdit.Size = new System.Drawing.Size(100, 20);
            this.toTimeEdit.StyleController = this.layoutControl1;
            this.toTimeEdit.TabIndex = 8;
            this.toTimeEdit.EditValueChanged += new System.EventHandler(this.toDateEdit_EditValueChanged);
            // 
            // fromTimeEdit
            // 
            this.fromTimeEdit.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            this.fromTimeEdit.Location = new System.Drawing.Point(166, 47);
            this.fromTimeEdit.Name = "fromTimeEdit";
            this.fromTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.fromTimeEdit.Size = new System.Drawing.Size(100, 20);
            this.fromTimeEdit.StyleController = this.layoutControl1;
            this.fromTimeEdit.TabIndex = 7;
            this.fromTimeEdit.EditValueChanged += new System.EventHandler(this.fromDateEdit_EditValueChanged);
            // 
            // fromDateEdit
            // 
            this.fromDateEdit.EditValue = new DateTime(2000, 1, 1, 13, 0, 0, 0);
            this.fromDateEdit.Location = new System.Drawing.Point(36, 47);
            this.fromDateEdit.Name = "fromDateEdit";
            this.fromDateEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.fromDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.fromDateEdit.Size = new System.Drawing.Size(121, 20);
            this.fromDateEdit.StyleController = this.layoutControl1;
            this.fromDateEdit.TabIndex = 2;
            this.fromDateEdit.EditValueChanged += new System.EventHandler(this.fromDateEdit_EditValueChanged);
            // 
            // toDateEdit
            // 
            this.toDateEdit.EditValue = new DateTime(2010, 12, 31, 13, 0, 0, 0);
            this.toDateEdit.Location = new System.Drawing.Point(36, 71);
            this.toDateEdit.Name = "toDateEdit";
            this.toDateEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.toDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.toDateEdit.Size = new System.Drawing.Size(121, 20);
            this.toDateEdit.StyleController = this.layoutControl1;
            this.toDateEdit.TabIndex = 2;
            this.toDateEdit.EditValueChanged += new System.EventHandler(this.toDateEdit_EditValueChanged);
            // 
            // lookUpEditCtrl
            // 
            this.lookUpEditCtrl.Location = new System.Drawing.Point(47, 2);
            this.lookUpEditCtrl.Name = "lookUpEditCtrl";
            this.lookUpEditCtrl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookUpEditCtrl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditCtrl.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Description")});
            this.lookUpEditCtrl.Properties.DisplayMember = "DisplayValue";
            this.lookUpEditCtrl.Properties.ShowFooter = false;
            this.lookUpEditCtrl.Properties.ShowHeader = false;
            this.lookUpEditCtrl.Properties.ShowLines = false;
            this.lookUpEditCtrl.Properties.ValueMember = "DatatimeIntervalPreset";
            this.lookUpEditCtrl.Size = new System.Drawing.Size(224, 20);
            this.lookUpEditCtrl.StyleController = this.layoutControl1;
            this.lookUpEditCtrl.TabIndex = 6;
            this.lookUpEditCtrl.EditValueChanged += new System.EventHandler(this.lookUpEditCtrl_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.lookUpEditItem,
            this.intervalGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(271, 96);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lookUpEditItem
            //             
            this.lookUpEditItem.Control = this.lookUpEditCtrl;
            this.lookUpEditItem.Location = new System.Drawing.Point(0, 0);
            this.lookUpEditItem.Name = "lookUpEditItem";
            this.lookUpEditItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
            this.lookUpEditItem.Size = new System.Drawing.Size(271, 24);
            this.lookUpEditItem.Text = "Datetime interval";
            this.lookUpEditItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lookUpEditItem.TextSize = new System.Drawing.Size(42, 13);
            this.lookUpEditItem.TextToControlDistance = 5;
            // 
            // intervalGroup
            // 
            this.intervalGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.splitterItem1});
            this.intervalGroup.Location = new System.Drawing.Point(0, 24);
            this.intervalGroup.Name = "intervalGroup";
            this.intervalGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.intervalGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.intervalGroup.Size = new System.Drawing.Size(271, 72);
            this.intervalGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.intervalGroup.Text = "intervalGroup";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.toDateEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem1.Text = "To:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.toTimeEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(161, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(104, 24);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.fromDateEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem3.Text = "From:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.fromTimeEdit;
            this.layoutControlItem4.Location = new System.Drawing.Point(161, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(104, 24);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(156, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 48);
            // 
            // DateTimeIntervalSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "DateTimeIntervalSelector";
            this.Size = new System.Drawing.Size(271, 182);
            this.Load += new System.EventHandler(this.DateTimeIntervalSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCtrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LookUpEdit lookUpEditCtrl;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lookUpEditItem;
        private LayoutControlGroup intervalGroup;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private SplitterItem splitterItem1;
        /// <summary>
        /// Each end of the interval is split into a date editor and a time editor, which the
        /// DateTimeFrom and DateTimeTo getters join again.
        /// </summary>
        private CustomDateEdit toDateEdit;
        private CustomDateEdit fromDateEdit;
        private CustomTimeEdit toTimeEdit;
        private CustomTimeEdit fromTimeEdit;

        #endregion

        /// <summary>
        /// Guard against re-entry: while true, the editor and lookup handlers return at once and
        /// OnIntervalChanged raises nothing.
        /// </summary>
        protected bool BreakOnIntervalChanged { get; set; }

        public TimeSpan MaxIntervalLength {
            get {
                return maxIntervalLength;
            }
            set {
                maxIntervalLength = value;
                // Runs the from handler so the current interval is clamped to the new limit right
                // away, by moving To.
                fromDateEdit_EditValueChanged(null, null);
            }
        }

        /// <summary>
        /// When true, To is exclusive and must be strictly after From; when false, To is the last
        /// included millisecond. Changing it does not re-check the current values.
        /// </summary>
        public bool ExcludePeriodEnd { get; set; }

        public bool PresetSelectorVisible {
            get {
                return lookUpEditItem.Visible;
            }
            set {
                lookUpEditItem.Visibility = toLayoutVisibility(value);
                // Redraws the layout after the item's visibility changes.
                layoutControl1.Refresh();
            }
        }

        public bool PresetSelectorEnabled {
            get {
                return lookUpEditItem.Enabled;
            }
            set {
                lookUpEditItem.Enabled = value;
            }
        }

        public bool GroupTextVisible {
            get {
                return intervalGroup.TextVisible;
            }
            set {
                intervalGroup.TextVisible = value;
            }
        }

        public int CurrentPresetIndex {
            get {
                return lookUpEditCtrl.ItemIndex;
            }
            set {
                lookUpEditCtrl.ItemIndex = value;
            }
        }

        public DateTime DateTimeFrom {
            get {
                // Date part from the date editor plus time of day from the time editor.
                return fromDateEdit.DateTime.Date.Add(fromTimeEdit.Time.TimeOfDay);
            }
            set {
                // The equality check skips no-op writes. Both editors are written with the flag
                // set, so their two change events don't validate a half-written value. The
                // previous flag is then restored and the handler runs once.
                if (DateTimeFrom != value) {
                    bool lastBreakOnIntervalChangedValue = BreakOnIntervalChanged;
                    BreakOnIntervalChanged = true;
                    fromDateEdit.DateTime = value.Date;
                    fromTimeEdit.Time = WithTime ? value : dateTimeFromTimeStart();
                    BreakOnIntervalChanged = lastBreakOnIntervalChangedValue;
                    fromDateEdit_EditValueChanged(null, null);
                }
            }
        }

        public DateTime DateTimeTo {
            get {
                return toDateEdit.DateTime.Date.Add(toTimeEdit.Time.TimeOfDay);
            }
            set {
                // Same scheme as the DateTimeFrom setter, ending with the to handler so From is
                // the value that gets adjusted.
                if (DateTimeTo != value) {
                    bool lastBreakOnIntervalChangedValue = BreakOnIntervalChanged;
                    BreakOnIntervalChanged = true;
                    toDateEdit.DateTime = value.Date;
                    toTimeEdit.Time = WithTime ? value : dateTimeFromTimeEnd();
                    BreakOnIntervalChanged = lastBreakOnIntervalChangedValue;
                    toDateEdit_EditValueChanged(null, null);
                }
            }
        }

        public DateTime DateTimeFromUtc {
            get {
                // TimeZone is the zone the editors' values are read in.
                return TimeZoneInfo.ConvertTimeToUtc(DateTimeFrom, TimeZone);
            }
            set {
                DateTimeFrom = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
            }
        }

        public DateTime DateTimeToUtc {
            get {
                return TimeZoneInfo.ConvertTimeToUtc(DateTimeTo, TimeZone);
            }
            set {
                DateTimeTo = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
            }
        }

        /// <summary>
        /// Forwarded to the inner layout control rather than kept on this control.
        /// </summary>
        public override Size MinimumSize {
            get { return layoutControl1.MinimumSize; }
            set { layoutControl1.MinimumSize = value; }
        }

        public override Size MaximumSize {
            get { return layoutControl1.MaximumSize; }
            set { layoutControl1.MaximumSize = value; }
        }

        public TimeZoneInfo TimeZone {
            get {
                return timeZone;
            }
            set {
                timeZone = value;
            }
        }

        public bool WithTime {
            get {
                return withTime;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties]
        [DevExpress.XtraEditors.DXCategory("Properties")]
        public RepositoryItemDateEdit PropertiesDate {
            get {
                return propertiesDate;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties]
        [DevExpress.XtraEditors.DXCategory("Properties")]
        public RepositoryItemTimeEdit PropertiesTime {
            get {
                return propertiesTime;
            }
        }
        public Size MinSize {
            get {
                // Minimum of the root layout group, widened by 3 pixels.
                System.Drawing.Size groupMinSize = layoutControl1.Root.MinSize;
                return new System.Drawing.Size(groupMinSize.Width + 3, groupMinSize.Height);
            }
        }
        public Size MaxSize {
            get {
                // Height is fixed to the layout control's current height; only the width follows
                // MaximumSize.
                return new Size(MaximumSize.Width, layoutControl1.Size.Height);
            }
        }
        public bool IsCaptionVisible {
            get {
                return false;
            }
        }
        /// <summary>
        /// Forwards the inner layout control's Changed event, so a host layout sees size changes
        /// made inside this control.
        /// </summary>
        public event EventHandler Changed {
            add {
                this.layoutControl1.Changed += value;
            }

            remove {
                this.layoutControl1.Changed -= value;
            }
        }
    }
}
