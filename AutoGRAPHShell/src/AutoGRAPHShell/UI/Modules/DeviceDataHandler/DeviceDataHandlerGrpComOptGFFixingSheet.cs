/*
 * A settings sheet that edits two registry properties of one element: a set of weekdays stored as
 * an FDayOfWeek bit mask, and an optional whole-number period. When the host raises
 * GetControlSettings, the sheet records the shell, element type and GUID, reads both properties
 * through PropertiesRegistry and shows inherited values as read-only. When the host raises
 * SetControlSettings, it writes back only the values that differ from the last load. Pressing the
 * menu button of either editor opens a popup whose propagate, override and reset items write that
 * editor's value with different inherited flags.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    using System;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraBars;
    using System.Drawing;
    using System.Collections.Generic;

    using AGInterfaces;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using AutoGRAPHShell.Classes;
    using DryIoc;
    using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

    public partial class DeviceDataHandlerGrpComOptGFFixingSheet : ModuleControl
    {
        private IAutoGRAPHShell shell;
        private ElementType elementType;
        private Guid elementGuid;
        /// <summary>
        /// Ordered Sunday to Saturday, so index i equals the DayOfWeek value and the mask bit is 1
        /// &lt;&lt; i.
        /// </summary>
        private CheckEdit[] dayCheckEdits;
        /// <summary>
        /// Values as last read from the registry; SaveSettings compares the controls against them,
        /// and SetProperty does not update them.
        /// </summary>
        private FDayOfWeek savedDays;
        private int? savedPeriod;
        private DayOfWeek firstDayOfWeek;
        private bool hasParent;
        /// <summary>
        /// False until the first GetControlSettings and while SetProperty is writing, so
        /// OnSetControlSettings does nothing at those times.
        /// </summary>
        private bool settingsLoaded;
        /// <summary>
        /// The editor whose button was last pressed; it decides whether the popup items act on the
        /// period or on the days.
        /// </summary>
        private DevExpress.XtraEditors.BaseEdit activeEditor;
        private System.ComponentModel.IContainer components;
        private SpinEdit periodSpinEdit;
        private LabelControl periodLabelControl;
        private CheckEdit mondayCheckEdit;
        private CheckEdit tuesdayCheckEdit;
        private CheckEdit wednesdayCheckEdit;
        private CheckEdit thursdayCheckEdit;
        private CheckEdit fridayCheckEdit;
        private CheckEdit saturdayCheckEdit;
        private CheckEdit sundayCheckEdit;
        private GroupControl daysGroupControl;
        private SimpleButton toggleDaysButton;
        private BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private BarButtonItem propagateBarButtonItem;
        private BarButtonItem overrideBarButtonItem;
        private BarButtonItem resetBarButtonItem;
        private PopupMenu editorPopupMenu;
        private ButtonEdit daysMenuButtonEdit;

        public DeviceDataHandlerGrpComOptGFFixingSheet()
        {
            this.InitializeComponent();
            this.periodSpinEdit.ButtonPressed += new ButtonPressedEventHandler(this.OnEditorButtonPressed);
            this.daysMenuButtonEdit.ButtonPressed += new ButtonPressedEventHandler(this.OnEditorButtonPressed);

            this.dayCheckEdits = new[] { this.sundayCheckEdit, this.mondayCheckEdit, this.tuesdayCheckEdit, this.wednesdayCheckEdit, this.thursdayCheckEdit, this.fridayCheckEdit, this.saturdayCheckEdit };
            // The culture comes from the ILocale two-letter code; if no culture is found, the week
            // starts on Sunday.
            System.Globalization.CultureInfo ci = StringExtenders
                .getCultureInfoByTwoLetter(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            this.firstDayOfWeek = (ci?.DateTimeFormat.FirstDayOfWeek ?? DayOfWeek.Sunday);

            Point[] initialPosition = new Point[this.dayCheckEdits.Length];
            int[] initialTabIndex = new int[this.dayCheckEdits.Length];
            for (int i = 0; i < this.dayCheckEdits.Length; i++)
            {
                CheckEdit control = this.dayCheckEdits[i];
                initialPosition[i] = control.Location;
                initialTabIndex[i] = control.TabIndex;
            }

            // The day boxes are rotated so the culture's first day takes the leftmost slot. With
            // Monday (1), startIndex is 6: Monday (i=1) takes slot 0, Sunday (i=0) takes slot 6.
            // With Sunday (0), startIndex is 7 and nothing moves.
            int len = this.dayCheckEdits.Length;
            int startIndex = (len - (int)this.firstDayOfWeek);
            for (int i = 0; i < len; i++)
            {
                var control = this.dayCheckEdits[i];
                int j = ((i + startIndex) % len);
                control.Location = initialPosition[j];
                control.TabIndex = initialTabIndex[j];
            }
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!this.settingsLoaded)
            {
                return;
            }

            // Writes back only values that changed since they were loaded.
            this.SaveSettings();
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            this.shell = e.ShellProvider;
            this.elementType = e.Element;
            this.elementGuid = e.Guid;
            this.settingsLoaded = true;

            var res = this.shell.GetElementNodeInfo(this.elementType, this.elementGuid);

            // Without a parent node, all three popup items stay disabled.
            this.hasParent = res.Parent != null;
            this.LoadProperty(StringDecoder.DecodeString("", 60648));
            this.LoadProperty(StringDecoder.DecodeString("", 62992));
        }

        private int? GetPeriod()
        {
            // EditValue holds a boxed decimal, so it is unboxed as decimal before the cast to int;
            // a null value means no period.
            return this.periodSpinEdit.EditValue != null ? (int)(decimal)(object)this.periodSpinEdit.EditValue : (int?)null;
        }

        private void SetPeriod(int? period, bool readOnly = false)
        {
            this.periodSpinEdit.EditValue = period;
            this.periodSpinEdit.ReadOnly = readOnly;
        }

        private void SetDays(FDayOfWeek days, bool readOnly = false)
        {
            // v doubles on each step: Sunday gives 1, Monday 2, and Saturday 64.
            for (int i = 0, v = 1; i < this.dayCheckEdits.Length; i++, v <<= 1)
            {
                this.dayCheckEdits[i].Checked = days.HasFlag((FDayOfWeek)v);
                this.dayCheckEdits[i].Enabled = !readOnly;
            }

            // The toggle button's Enabled state later tells OnEditorButtonPressed whether the days
            // are read-only.
            this.toggleDaysButton.Enabled = !readOnly;
        }

        private FDayOfWeek GetSelectedDays()
        {
            FDayOfWeek days = FDayOfWeek.None;
            for (int i = 0, v = 1; i < this.dayCheckEdits.Length; i++, v <<= 1)
            {
                if (this.dayCheckEdits[i].Checked)
                {
                    days |= (FDayOfWeek)v;
                }
            }

            return days;
        }

        private void SetProperty(string name, PropType type, object value, bool inherited)
        {
            // Blocks OnSetControlSettings during the registry write, so a settings event raised
            // then cannot call SaveSettings again.
            this.settingsLoaded = false;
            RegistryProperty property = new RegistryProperty(name) { type = type, value = value, inherited = inherited };
            this.shell.PropertiesRegistry.SetProps(this.elementType, this.elementGuid, property, false, default(DateTime));
            this.settingsLoaded = true;
        }

        private void LoadProperty(string propertyName)
        {
            // Any name other than the period property loads the day set instead.
            bool isPeriod = propertyName.Equals(StringDecoder.DecodeString("", 61212));
            if (isPeriod)
            {
                RegistryProperty pPeriodic = new RegistryProperty(StringDecoder.DecodeString("", 61212));
                this.shell.PropertiesRegistry.GetProps(this.elementType, this.elementGuid, true, pPeriodic, new System.DateTime());
                // A value of any type other than Value, or a null value, shows as an empty period.
                // An inherited value makes the editor read-only.
                this.savedPeriod = pPeriodic.type == PropType.Value && pPeriodic.value != null ? (int?)(decimal)pPeriodic.value : null;
                this.SetPeriod(this.savedPeriod, pPeriodic.inherited);
            }
            else
            {
                RegistryProperty pSelectedDays = new RegistryProperty(StringDecoder.DecodeString("", 59463));
                this.shell.PropertiesRegistry.GetProps(this.elementType, this.elementGuid, true, pSelectedDays, new System.DateTime());
                // Anything that is not a non-null EnumDayOfWeek becomes an empty mask, which
                // clears every box.
                this.savedDays = pSelectedDays.type == PropType.EnumDayOfWeek && pSelectedDays.value != null ? (FDayOfWeek)pSelectedDays.value : 0;
                this.SetDays(this.savedDays, pSelectedDays.inherited);
            }
        }

        private void OnToggleDaysButtonClick(object sender, EventArgs e)
        {
            CheckEdit[] checkEdits = new[]
            {
                this.mondayCheckEdit, this.tuesdayCheckEdit, this.wednesdayCheckEdit, this.thursdayCheckEdit, this.fridayCheckEdit, this.saturdayCheckEdit, this.sundayCheckEdit
            };

            // If all seven days are checked, every box is cleared; otherwise every box is checked.
            bool check = !(this.mondayCheckEdit.Checked && this.tuesdayCheckEdit.Checked && this.wednesdayCheckEdit.Checked && this.thursdayCheckEdit.Checked && this.fridayCheckEdit.Checked && this.saturdayCheckEdit.Checked && this.sundayCheckEdit.Checked);

            foreach (CheckEdit checkEdit in checkEdits)
            {
                checkEdit.Checked = check;
            }
        }

        private void OnPropagateItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveSettings();
            // If no editor button has been pressed yet, activeEditor is null and the days branch
            // runs.
            if (!(this.activeEditor is SpinEdit))
            {
                this.SetProperty(StringDecoder.DecodeString("", 63722), PropType.EnumDayOfWeek, this.GetSelectedDays(), true);
            }
            else
            {
                this.SetProperty(StringDecoder.DecodeString("", 63421), PropType.Value, this.GetPeriod(), true);
            }
        }

        private void OnOverrideItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveSettings();
            if (!(this.activeEditor is SpinEdit))
            {
                this.SetProperty(StringDecoder.DecodeString("", 63124), PropType.EnumDayOfWeek, this.GetSelectedDays(), false);
            }
            else
            {
                this.SetProperty(StringDecoder.DecodeString("", 58032), PropType.Value, this.GetPeriod(), false);
            }
        }

        private void OnResetItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveSettings();
            if (!(this.activeEditor is SpinEdit))
            {
                this.SetProperty(StringDecoder.DecodeString("", 59799), PropType.EnumDayOfWeek, null, false);
            }
            else
            {
                this.SetProperty(StringDecoder.DecodeString("", 57725), PropType.Value, null, false);
            }
        }

        private void OnEditorButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            BaseEdit editor = (BaseEdit)sender;
            this.activeEditor = editor;
            bool isReadOnly;
            if (editor is SpinEdit)
            {
                // The days have no single read-only flag, so SetDays' disabling of the toggle
                // button stands in for it.
                isReadOnly = this.periodSpinEdit.Properties.ReadOnly;
            }
            else
            {
                isReadOnly = !this.toggleDaysButton.Enabled;
            }

            // Propagate and reset need an editable value. Override needs a read-only, inherited
            // one. All three need a parent.
            this.propagateBarButtonItem.Enabled = this.hasParent && !isReadOnly;
            this.overrideBarButtonItem.Enabled = this.hasParent && isReadOnly;
            this.resetBarButtonItem.Enabled = this.hasParent && !isReadOnly;

            // Opens the menu at the editor's bottom-right corner in screen coordinates.
            this.editorPopupMenu.ShowPopup(this.activeEditor.PointToScreen(new Point(this.activeEditor.Width, this.activeEditor.Height)));
        }

        private void SaveSettings()
        {
            FDayOfWeek selectedDays = this.GetSelectedDays();
            if (selectedDays != this.savedDays)
            {
                this.SetProperty(StringDecoder.DecodeString("", 59787), PropType.EnumDayOfWeek, selectedDays, false);
            }

            int? previousPeriod = this.savedPeriod;
            int? period = this.GetPeriod();
            // Nullable comparison: null versus 0 counts as a change and is written.
            if ((previousPeriod != period))
            {
                this.SetProperty(StringDecoder.DecodeString("", 62951), PropType.Value, period, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The period spin edit steps by 5, accepts whole numbers from 0 to
        /// 86400 and allows null input. The three bar items are shown only through editorPopupMenu,
        /// and SetControlSettings and GetControlSettings are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            periodSpinEdit = new SpinEdit();
            periodLabelControl = new LabelControl();
            mondayCheckEdit = new CheckEdit();
            tuesdayCheckEdit = new CheckEdit();
            wednesdayCheckEdit = new CheckEdit();
            thursdayCheckEdit = new CheckEdit();
            fridayCheckEdit = new CheckEdit();
            saturdayCheckEdit = new CheckEdit();
            sundayCheckEdit = new CheckEdit();
            daysGroupControl = new GroupControl();
            daysMenuButtonEdit = new ButtonEdit();
            barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            propagateBarButtonItem = new BarButtonItem();
            overrideBarButtonItem = new BarButtonItem();
            resetBarButtonItem = new BarButtonItem();
            toggleDaysButton = new SimpleButton();
            editorPopupMenu = new PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)daysGroupControl).BeginInit();
            daysGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)periodSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)daysMenuButtonEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mondayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tuesdayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wednesdayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thursdayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fridayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)saturdayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sundayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editorPopupMenu).BeginInit();
            base.SuspendLayout();
            daysGroupControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            daysGroupControl.Controls.Add(daysMenuButtonEdit);
            daysGroupControl.Controls.Add(toggleDaysButton);
            daysGroupControl.Controls.Add(saturdayCheckEdit);
            daysGroupControl.Controls.Add(fridayCheckEdit);
            daysGroupControl.Controls.Add(thursdayCheckEdit);
            daysGroupControl.Controls.Add(wednesdayCheckEdit);
            daysGroupControl.Controls.Add(tuesdayCheckEdit);
            daysGroupControl.Controls.Add(mondayCheckEdit);
            daysGroupControl.Controls.Add(sundayCheckEdit);
            daysGroupControl.Location = new System.Drawing.Point(0, 0);
            daysGroupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            daysGroupControl.Name = StringDecoder.DecodeString("", 62424);
            daysGroupControl.Padding = new System.Windows.Forms.Padding(8);
            daysGroupControl.Size = new System.Drawing.Size(368, 85);
            daysGroupControl.TabIndex = 0;
            daysGroupControl.Text = StringDecoder.DecodeString("", 61908);
            daysMenuButtonEdit.Location = new System.Drawing.Point(154, 52);
            daysMenuButtonEdit.MenuManager = barManager;
            daysMenuButtonEdit.Name = StringDecoder.DecodeString("", 60847);
            daysMenuButtonEdit.Properties.AutoHeight = false;
            daysMenuButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            daysMenuButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            daysMenuButtonEdit.Size = new System.Drawing.Size(20, 23);
            daysMenuButtonEdit.TabIndex = 8;
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { propagateBarButtonItem, overrideBarButtonItem, resetBarButtonItem });
            barManager.MaxItemId = 3;
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(368, 0);
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 133);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(368, 0);
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 133);
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(368, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 133);
            propagateBarButtonItem.Caption = StringDecoder.DecodeString("", 59886);
            propagateBarButtonItem.Id = 0;
            propagateBarButtonItem.Name = StringDecoder.DecodeString("", 61212);
            propagateBarButtonItem.ItemClick += new ItemClickEventHandler(this.OnPropagateItemClick);
            overrideBarButtonItem.Caption = StringDecoder.DecodeString("", 62066);
            overrideBarButtonItem.Id = 1;
            overrideBarButtonItem.Name = StringDecoder.DecodeString("", 60313);
            overrideBarButtonItem.ItemClick += new ItemClickEventHandler(this.OnOverrideItemClick);
            resetBarButtonItem.Caption = StringDecoder.DecodeString("", 63095);
            resetBarButtonItem.Id = 2;
            resetBarButtonItem.Name = StringDecoder.DecodeString("", 58833);
            resetBarButtonItem.ItemClick += new ItemClickEventHandler(this.OnResetItemClick);
            periodSpinEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            periodSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            periodSpinEdit.Location = new System.Drawing.Point(295, 93);
            periodSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            periodSpinEdit.Name = StringDecoder.DecodeString("", 58094);
            periodSpinEdit.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(),
                new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            periodSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            periodSpinEdit.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            periodSpinEdit.Properties.IsFloatValue = false;
            periodSpinEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 59050);
            periodSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            periodSpinEdit.Properties.MaxValue = new decimal(new int[] { 86400, 0, 0, 0 });
            periodSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            periodSpinEdit.Size = new System.Drawing.Size(72, 20);
            periodSpinEdit.TabIndex = 2;
            periodLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            periodLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            periodLabelControl.Location = new System.Drawing.Point(1, 93);
            periodLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            periodLabelControl.Name = StringDecoder.DecodeString("", 60231);
            periodLabelControl.Size = new System.Drawing.Size(292, 20);
            periodLabelControl.TabIndex = 1;
            periodLabelControl.Text = StringDecoder.DecodeString("", 58277);
            mondayCheckEdit.Location = new System.Drawing.Point(58, 29);
            mondayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            mondayCheckEdit.Name = StringDecoder.DecodeString("", 62760);
            mondayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 60546);
            mondayCheckEdit.Size = new System.Drawing.Size(44, 19);
            mondayCheckEdit.TabIndex = 1;
            tuesdayCheckEdit.Location = new System.Drawing.Point(106, 29);
            tuesdayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            tuesdayCheckEdit.Name = StringDecoder.DecodeString("", 58352);
            tuesdayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 60118);
            tuesdayCheckEdit.Size = new System.Drawing.Size(44, 19);
            tuesdayCheckEdit.TabIndex = 2;
            wednesdayCheckEdit.Location = new System.Drawing.Point(154, 29);
            wednesdayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            wednesdayCheckEdit.Name = StringDecoder.DecodeString("", 59331);
            wednesdayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 60341);
            wednesdayCheckEdit.Size = new System.Drawing.Size(44, 19);
            wednesdayCheckEdit.TabIndex = 3;
            thursdayCheckEdit.Location = new System.Drawing.Point(202, 29);
            thursdayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            thursdayCheckEdit.Name = StringDecoder.DecodeString("", 60539);
            thursdayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 63047);
            thursdayCheckEdit.Size = new System.Drawing.Size(44, 19);
            thursdayCheckEdit.TabIndex = 4;
            fridayCheckEdit.Location = new System.Drawing.Point(250, 29);
            fridayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            fridayCheckEdit.Name = StringDecoder.DecodeString("", 63144);
            fridayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 57503);
            fridayCheckEdit.Size = new System.Drawing.Size(44, 19);
            fridayCheckEdit.TabIndex = 5;
            saturdayCheckEdit.Location = new System.Drawing.Point(298, 29);
            saturdayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            saturdayCheckEdit.Name = StringDecoder.DecodeString("", 61850);
            saturdayCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            saturdayCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            saturdayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 59402);
            saturdayCheckEdit.Size = new System.Drawing.Size(44, 19);
            saturdayCheckEdit.TabIndex = 6;
            sundayCheckEdit.Location = new System.Drawing.Point(10, 29);
            sundayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            sundayCheckEdit.Name = StringDecoder.DecodeString("", 58782);
            sundayCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            sundayCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            sundayCheckEdit.Properties.Caption = StringDecoder.DecodeString("", 58432);
            sundayCheckEdit.Size = new System.Drawing.Size(44, 19);
            sundayCheckEdit.TabIndex = 0;
            toggleDaysButton.Location = new System.Drawing.Point(10, 52);
            toggleDaysButton.Margin = new System.Windows.Forms.Padding(0);
            toggleDaysButton.Name = StringDecoder.DecodeString("", 58994);
            toggleDaysButton.Size = new System.Drawing.Size(144, 23);
            toggleDaysButton.TabIndex = 7;
            toggleDaysButton.Text = StringDecoder.DecodeString("", 60256);
            toggleDaysButton.Click += new System.EventHandler(this.OnToggleDaysButtonClick);
            editorPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(propagateBarButtonItem),
                new LinkPersistInfo(overrideBarButtonItem),
                new LinkPersistInfo(resetBarButtonItem)
            });
            editorPopupMenu.Manager = barManager;
            editorPopupMenu.Name = StringDecoder.DecodeString("", 62315);
            editorPopupMenu.ShowCaption = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.Controls.Add(daysGroupControl);
            base.Controls.Add(periodLabelControl);
            base.Controls.Add(periodSpinEdit);
            base.Controls.Add(barDockControlLeft);
            base.Controls.Add(barDockControlRight);
            base.Controls.Add(barDockControlBottom);
            base.Controls.Add(barDockControlTop);
            base.Name = StringDecoder.DecodeString("", 59595);
            base.Size = new System.Drawing.Size(368, 133);
            this.Text = StringDecoder.DecodeString("", 61519);
            base.SetControlSettings += new ControlSettingsEventHandler(this.OnSetControlSettings);
            base.GetControlSettings += new ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)daysGroupControl).EndInit();
            daysGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)daysMenuButtonEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)periodSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)mondayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tuesdayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)wednesdayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thursdayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)fridayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)saturdayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)sundayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)editorPopupMenu).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
