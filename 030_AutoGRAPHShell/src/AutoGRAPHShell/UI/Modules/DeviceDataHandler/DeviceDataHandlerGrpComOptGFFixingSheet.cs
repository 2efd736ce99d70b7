/*
 * A settings sheet that edits two registry properties of one element: a set of weekdays stored as
 * a bit flag value, and a nullable whole-number delay. The constructor reorders the seven day
 * check boxes so the row starts on the current locale's first day of the week. LoadProperty shows
 * stored values through ShowDays and ShowDelay and keeps them in currentDays and currentDelay.
 * SaveSettings writes back only values that differ from those, through SetProperty into
 * shell.PropertiesRegistry. The button on the day group and the delay editor open one shared popup
 * menu, whose items act on whichever editor opened it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{

    public partial class DeviceDataHandlerGrpComOptGFFixingSheet : ModuleControl
    {

        private IAutoGRAPHShell shell = null;
        private ElementType elementType = null;
        private Guid elementId = Guid.Empty;

        /// <summary>
        /// Ordered Sunday to Saturday, so each index equals the DayOfWeek value and also selects
        /// the bit 1 &lt;&lt; index used by GetSelectedDays and ShowDays.
        /// </summary>
        private CheckEdit[] dayChecks = null;

        /// <summary>
        /// Last values loaded from the registry; SaveSettings compares the editors against these to
        /// decide what to write.
        /// </summary>
        private FDayOfWeek currentDays = FDayOfWeek.None;
        private int? currentDelay = null;
        private DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

        private bool hasParent = false;

        /// <summary>
        /// Gates OnSetControlSettings; SetProperty clears it around each registry write and sets it
        /// afterwards.
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// The editor whose button last opened propertyMenu; the menu handlers use it to pick which
        /// property to act on.
        /// </summary>
        private BaseEdit popupEditor = null;

        public DeviceDataHandlerGrpComOptGFFixingSheet()
        {
            InitializeComponent();

            IResolverContext context = GlobalSettings.Container;
            CultureInfo culture;
            // If no culture is found, Sunday stays the first day.
            if ((culture = context.WithCurrentScope(context.CurrentScope).Resolve<ILocale>().Locale.getCultureInfoByTwoLetter()) != null) firstDayOfWeek = culture.DateTimeFormat.FirstDayOfWeek;

            dayChecks = new CheckEdit[]{ sundayCheck, mondayCheck, tuesdayCheck, wednesdayCheck, thursdayCheck, fridayCheck, saturdayCheck };

            // Captures the designer slots before any box is moved, with Sunday leftmost and
            // Saturday rightmost.
            var locations = new Point[dayChecks.Length];
            var tabIndexes = new int[dayChecks.Length];

            for (int index = 0; index < dayChecks.Length; ++index)
            {
                CheckEdit check = dayChecks[index];
                locations[index] = check.Location;
                tabIndexes[index] = check.TabIndex;
            }

            int day = 0;
            int count = dayChecks.Length;

            // Each box moves to slot (day + 7 - first) % 7, so the locale's first day lands in
            // slot 0. For Monday (1) the offset is 6, so Monday goes to slot 0 and Sunday to slot
            // 6.
            int offset = count - (int)firstDayOfWeek;

            while (day < count)
            {
                CheckEdit check = dayChecks[day];
                int position = (day + offset) % count;
                check.Location = locations[position];
                check.TabIndex = tabIndexes[position];
                ++day;
            }

            daysMenuButton.ButtonPressed += OnEditorButtonPressed;
            delaySpin.ButtonPressed += OnEditorButtonPressed;

        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings events are ignored until a SetProperty call has completed.
            if (!isLoaded) return;
            SaveSettings();
        }

        /// <summary>
        /// Builds the flag value from the checked boxes, with Sunday as 1 and Saturday as 64. With
        /// Monday and Friday checked the result is 2 | 32 = 34; with nothing checked it is None.
        /// </summary>
        private FDayOfWeek GetSelectedDays()
        {
            FDayOfWeek days = FDayOfWeek.None;
            int flag = 1;
            for (int index = 0; index < dayChecks.Length; ++index)
            {
                if (dayChecks[index].Checked) days |= (FDayOfWeek)flag;
                flag <<= 1;
            }
            return days;
        }

        /// <summary>
        /// The spin editor holds a decimal, or null when emptied because null input is allowed; a
        /// non-null value is truncated to int.
        /// </summary>
        private int? GetDelay() => delaySpin.EditValue == null ? (int?)null : (int)(decimal)delaySpin.EditValue;

        private void ShowDelay(int? delay, bool inherited = false) { delaySpin.EditValue = delay; delaySpin.ReadOnly = inherited; }

        /// <summary>
        /// Inverse of GetSelectedDays: each box is checked when its bit is set. Inherited values
        /// lock the boxes and the all-days button, and OnEditorButtonPressed reads that button's
        /// state back as read-only.
        /// </summary>
        private void ShowDays(FDayOfWeek days, bool inherited = false)
        {
            int flag = 1;

            for (int index = 0; index < dayChecks.Length; ++index)
            {
                dayChecks[index].Checked = days.HasFlag((FDayOfWeek)flag);
                dayChecks[index].Enabled = !inherited;
                flag <<= 1;
            }

            allDaysButton.Enabled = !inherited;

        }

        private void SetProperty(string name, PropType type, object value, bool inherited = false)
        {
            RegistryProperty property;
            // Cleared during the write so that settings events raised meanwhile do not call
            // SaveSettings again.
            isLoaded = false;

            property = new RegistryProperty(name) { type = type, value = value, inherited = inherited };
            shell.PropertiesRegistry.SetProps(elementType, elementId, property, false, default(DateTime));
            isLoaded = true;

        }

        private void LoadProperty(string name)
        {
            RegistryProperty property;

            if (name.Equals(StringResolver.Decode("", 60334)))
            {
                property = new RegistryProperty(StringResolver.Decode("", 60334));
                shell.PropertiesRegistry.GetProps(elementType, elementId, true, property, default(DateTime));
                // A value of another type, or null, is shown as an empty delay; the stored value
                // is unboxed as decimal before conversion to int.
                currentDelay = property.type != PropType.Int || property.value == null ? (int?)null : (int)(decimal)property.value;
                ShowDelay(currentDelay, property.inherited);
            }
            else
            {
                property = new RegistryProperty(StringResolver.Decode("", 61855));
                shell.PropertiesRegistry.GetProps(elementType, elementId, true, property, default(DateTime));
                // Any type other than PropType.Integer, or a null value, reads as no days
                // selected.
                currentDays = property.type != PropType.Integer || property.value == null ? FDayOfWeek.None : (FDayOfWeek)property.value;
                ShowDays(currentDays, property.inherited);
            }

        }

        private void OnAllDaysClick(object sender, EventArgs e)
        {

            bool monday, tuesday, wednesday, thursday, friday, saturday, sunday;

            monday = mondayCheck.Checked;
            tuesday = tuesdayCheck.Checked;
            wednesday = wednesdayCheck.Checked;
            thursday = thursdayCheck.Checked;
            friday = fridayCheck.Checked;
            saturday = saturdayCheck.Checked;
            sunday = sundayCheck.Checked;

            // Toggles: if any box is unchecked, all become checked; all are cleared only when all
            // seven were already checked.
            sundayCheck.Checked = saturdayCheck.Checked = fridayCheck.Checked = thursdayCheck.Checked = wednesdayCheck.Checked = tuesdayCheck.Checked = mondayCheck.Checked = !monday || !tuesday || !wednesday || !thursday || !friday || !saturday || !sunday;

        }

        private void OnEditableClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pending edits are flushed first. The property behind popupEditor is then rewritten
            // with the inherited flag set; any editor that is not the spin editor means the day
            // set.
            SaveSettings();
            if (!(popupEditor is SpinEdit)) SetProperty(StringResolver.Decode("", 59958), PropType.Integer, GetSelectedDays(), true);
            else SetProperty(StringResolver.Decode("", 60366), PropType.Int, GetDelay(), true);
        }

        private void OnInheritedClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same as OnEditableClick, but writes with the inherited flag cleared.
            SaveSettings();
            if (!(popupEditor is SpinEdit)) SetProperty(StringResolver.Decode("", 63628), PropType.Integer, GetSelectedDays(), false);
            else SetProperty(StringResolver.Decode("", 58172), PropType.Int, GetDelay(), false);
        }

        private void OnClearClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveSettings();
            // Writes null for the chosen property after flushing other edits.
            if (!(popupEditor is SpinEdit)) SetProperty(StringResolver.Decode("", 61056), PropType.Integer, null, false);
            else SetProperty(StringResolver.Decode("", 60089), PropType.Int, null, false);
        }

        private void OnEditorButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            popupEditor = (BaseEdit)sender;

            bool readOnly;
            // For the spin editor the state comes from its read-only property; for the day group
            // it comes from allDaysButton, which ShowDays disables for inherited values.
            if (sender as SpinEdit != null) readOnly = delaySpin.Properties.ReadOnly;
            else readOnly = !allDaysButton.Enabled;

            // Editable and Clear need no parent and an editable value; Inherited needs a parent
            // and a read-only value.
            editableItem.Enabled = !hasParent && !readOnly;
            inheritedItem.Enabled = hasParent && readOnly;

            clearItem.Enabled = !hasParent && !readOnly;

            // Opens the menu at the editor's bottom-right corner, converted to screen coordinates.
            propertyMenu.ShowPopup(popupEditor.PointToScreen(new Point(popupEditor.Width, popupEditor.Height)));
        }

        private void SaveSettings()
        {
            FDayOfWeek days = GetSelectedDays();
            // Only changed values are written, so unchanged properties are not rewritten.
            if (days != currentDays)
            {
                SetProperty(StringResolver.Decode("", 59498), PropType.Integer, days, false);
            }

            int? delay = GetDelay();
            // Nullable comparison: going from a value to an empty editor, or the reverse, counts
            // as a change.
            if (delay != currentDelay)
            {
                SetProperty(StringResolver.Decode("", 59929), PropType.Int, delay, false);
            }

        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// InitializeComponent sets it to whole numbers up to 86400 in steps of 5, with null input
        /// allowed; its ButtonPressed event opens propertyMenu.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit delaySpin;
        private DevExpress.XtraEditors.LabelControl delayLabel;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit mondayCheck;
        private DevExpress.XtraEditors.CheckEdit tuesdayCheck;
        private DevExpress.XtraEditors.CheckEdit wednesdayCheck;
        private DevExpress.XtraEditors.CheckEdit thursdayCheck;
        private DevExpress.XtraEditors.CheckEdit fridayCheck;
        private DevExpress.XtraEditors.CheckEdit saturdayCheck;
        private DevExpress.XtraEditors.CheckEdit sundayCheck;
        private DevExpress.XtraEditors.GroupControl daysGroup;
        private DevExpress.XtraEditors.SimpleButton allDaysButton;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem editableItem;
        private DevExpress.XtraBars.BarButtonItem inheritedItem;
        private DevExpress.XtraBars.BarButtonItem clearItem;
        private DevExpress.XtraBars.PopupMenu propertyMenu;
        /// <summary>
        /// Button editor with text editing disabled; it serves only to open propertyMenu for the
        /// day set.
        /// </summary>
        private ButtonEdit daysMenuButton;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.delaySpin = new DevExpress.XtraEditors.SpinEdit();
            this.delayLabel = new DevExpress.XtraEditors.LabelControl();
            this.mondayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.tuesdayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.wednesdayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.thursdayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.fridayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.saturdayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.sundayCheck = new DevExpress.XtraEditors.CheckEdit();
            this.daysGroup = new DevExpress.XtraEditors.GroupControl();
            this.daysMenuButton = new DevExpress.XtraEditors.ButtonEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.editableItem = new DevExpress.XtraBars.BarButtonItem();
            this.inheritedItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearItem = new DevExpress.XtraBars.BarButtonItem();
            this.allDaysButton = new DevExpress.XtraEditors.SimpleButton();
            this.propertyMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaySpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesdayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysGroup)).BeginInit();
            this.daysGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysMenuButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // delaySpin
            // 
            this.delaySpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delaySpin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.delaySpin.Location = new System.Drawing.Point(295, 93);
            this.delaySpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.delaySpin.Name = "delaySpin";
            this.delaySpin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.delaySpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.delaySpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.delaySpin.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.delaySpin.Properties.IsFloatValue = false;
            this.delaySpin.Properties.Mask.EditMask = "t";
            this.delaySpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.delaySpin.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.delaySpin.Size = new System.Drawing.Size(72, 20);
            this.delaySpin.TabIndex = 2;
            // 
            // delayLabel
            // 
            this.delayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.delayLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.delayLabel.Location = new System.Drawing.Point(1, 93);
            this.delayLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.delayLabel.Name = "delayLabel";
            this.delayLabel.Size = new System.Drawing.Size(292, 20);
            this.delayLabel.TabIndex = 1;
            this.delayLabel.Text = "Delete files after";
            // 
            // mondayCheck
            // 
            this.mondayCheck.Location = new System.Drawing.Point(58, 29);
            this.mondayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.mondayCheck.Name = "mondayCheck";
            this.mondayCheck.Properties.Caption = "Su";
            this.mondayCheck.Size = new System.Drawing.Size(44, 19);
            this.mondayCheck.TabIndex = 1;
            // 
            // tuesdayCheck
            // 
            this.tuesdayCheck.Location = new System.Drawing.Point(106, 29);
            this.tuesdayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.tuesdayCheck.Name = "tuesdayCheck";
            this.tuesdayCheck.Properties.Caption = "M";
            this.tuesdayCheck.Size = new System.Drawing.Size(44, 19);
            this.tuesdayCheck.TabIndex = 2;
            // 
            // wednesdayCheck
            // 
            this.wednesdayCheck.Location = new System.Drawing.Point(154, 29);
            this.wednesdayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.wednesdayCheck.Name = "wednesdayCheck";
            this.wednesdayCheck.Properties.Caption = "T";
            this.wednesdayCheck.Size = new System.Drawing.Size(44, 19);
            this.wednesdayCheck.TabIndex = 3;
            // 
            // thursdayCheck
            // 
            this.thursdayCheck.Location = new System.Drawing.Point(202, 29);
            this.thursdayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.thursdayCheck.Name = "thursdayCheck";
            this.thursdayCheck.Properties.Caption = "W";
            this.thursdayCheck.Size = new System.Drawing.Size(44, 19);
            this.thursdayCheck.TabIndex = 4;
            // 
            // fridayCheck
            // 
            this.fridayCheck.Location = new System.Drawing.Point(250, 29);
            this.fridayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.fridayCheck.Name = "fridayCheck";
            this.fridayCheck.Properties.Caption = "H";
            this.fridayCheck.Size = new System.Drawing.Size(44, 19);
            this.fridayCheck.TabIndex = 5;
            // 
            // saturdayCheck
            // 
            this.saturdayCheck.Location = new System.Drawing.Point(298, 29);
            this.saturdayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.saturdayCheck.Name = "saturdayCheck";
            this.saturdayCheck.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.saturdayCheck.Properties.Appearance.Options.UseForeColor = true;
            this.saturdayCheck.Properties.Caption = "A";
            this.saturdayCheck.Size = new System.Drawing.Size(44, 19);
            this.saturdayCheck.TabIndex = 6;
            // 
            // sundayCheck
            // 
            this.sundayCheck.Location = new System.Drawing.Point(10, 29);
            this.sundayCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.sundayCheck.Name = "sundayCheck";
            this.sundayCheck.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.sundayCheck.Properties.Appearance.Options.UseForeColor = true;
            this.sundayCheck.Properties.Caption = "All";
            this.sundayCheck.Size = new System.Drawing.Size(44, 19);
            this.sundayCheck.TabIndex = 0;
            // 
            // daysGroup
            // 
            this.daysGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.daysGroup.Controls.Add(this.daysMenuButton);
            this.daysGroup.Controls.Add(this.allDaysButton);
            this.daysGroup.Controls.Add(this.saturdayCheck);
            this.daysGroup.Controls.Add(this.fridayCheck);
            this.daysGroup.Controls.Add(this.thursdayCheck);
            this.daysGroup.Controls.Add(this.wednesdayCheck);
            this.daysGroup.Controls.Add(this.tuesdayCheck);
            this.daysGroup.Controls.Add(this.mondayCheck);
            this.daysGroup.Controls.Add(this.sundayCheck);
            this.daysGroup.Location = new System.Drawing.Point(0, 0);
            this.daysGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.daysGroup.Name = "daysGroup";
            this.daysGroup.Padding = new System.Windows.Forms.Padding(8);
            this.daysGroup.Size = new System.Drawing.Size(368, 85);
            this.daysGroup.TabIndex = 0;
            this.daysGroup.Text = "Default day(s)";
            // 
            // daysMenuButton
            // 
            this.daysMenuButton.Location = new System.Drawing.Point(154, 52);
            this.daysMenuButton.MenuManager = this.barManager;
            this.daysMenuButton.Name = "daysMenuButton";
            this.daysMenuButton.Properties.AutoHeight = false;
            this.daysMenuButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.daysMenuButton.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.daysMenuButton.Size = new System.Drawing.Size(20, 23);
            this.daysMenuButton.TabIndex = 8;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.editableItem,
            this.inheritedItem,
            this.clearItem});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 133);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 133);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(368, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 133);
            // 
            // editableItem
            // 
            this.editableItem.Caption = "Editable";
            this.editableItem.Id = 0;
            this.editableItem.Name = "editableItem";
            this.editableItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditableClick);
            // 
            // inheritedItem
            // 
            this.inheritedItem.Caption = "Inherited";
            this.inheritedItem.Id = 1;
            this.inheritedItem.Name = "inheritedItem";
            this.inheritedItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnInheritedClick);
            // 
            // clearItem
            // 
            this.clearItem.Caption = "Clear";
            this.clearItem.Id = 2;
            this.clearItem.Name = "clearItem";
            this.clearItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnClearClick);
            // 
            // allDaysButton
            // 
            this.allDaysButton.Location = new System.Drawing.Point(10, 52);
            this.allDaysButton.Margin = new System.Windows.Forms.Padding(0);
            this.allDaysButton.Name = "allDaysButton";
            this.allDaysButton.Size = new System.Drawing.Size(144, 23);
            this.allDaysButton.TabIndex = 7;
            this.allDaysButton.Text = "Per subject";
            this.allDaysButton.Click += new System.EventHandler(this.OnAllDaysClick);
            // 
            // propertyMenu
            // 
            this.propertyMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editableItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.inheritedItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearItem)});
            this.propertyMenu.Manager = this.barManager;
            this.propertyMenu.Name = "propertyMenu";
            this.propertyMenu.ShowCaption = true;
            // 
            // Sheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.daysGroup);
            this.Controls.Add(this.delayLabel);
            this.Controls.Add(this.delaySpin);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Sheet";
            this.Size = new System.Drawing.Size(368, 133);
            this.Text = "Sheet";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaySpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wednesdayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daysGroup)).EndInit();
            this.daysGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.daysMenuButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
