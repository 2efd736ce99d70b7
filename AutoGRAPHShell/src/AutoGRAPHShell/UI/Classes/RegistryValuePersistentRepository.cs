/*
 * Supplies the in-place editors that a property grid uses for each kind of property value, and
 * turns stored values into display text. The constructor reads the locale's day names and first
 * weekday, builds and configures every editor in InitializeComponents between BeginInit and
 * EndInit, and then fills the element tree lookups from the shell provider for the requested
 * property types. GetRepositoryItem picks an editor from Items by the string key of a
 * RepositoryItemName member, and those keys are the Name values set during initialization. Most
 * editors send their button clicks to one caller-supplied callback. FormatValue and
 * DisplayLookUpText resolve element GUIDs through the same node lists that feed the lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class RegistryValuePersistentRepository : PersistentRepository
    {
        /// <summary>
        /// Supplies element nodes, module images, per-element image properties, properties and
        /// serial numbers. fillTreeListLookUpTasksPrms returns early when it is null.
        /// </summary>
        private readonly IAutoGRAPHShell _shellProvider;
        /// <summary>
        /// Handler attached to ButtonClick on most editors. The constructor replaces a null
        /// argument with a no-op, so the Invoke method group bound in InitializeComponents always
        /// has a target.
        /// </summary>
        private readonly Action<object, ButtonPressedEventArgs> _valueColumnButtonClick;
        /// <summary>
        /// Icons for the property-type combo box. Each combo item's image index is its numeric
        /// PropType value, so the position at which an image is added decides which type it appears
        /// next to.
        /// </summary>
        private ImageCollection _smallTypeCollection;
        /// <summary>
        /// Editor for choosing a property type; its items are limited to _types when that array is
        /// given.
        /// </summary>
        private RepositoryItemImageComboBox _riiTypeImageComboBox;
        private RepositoryItemSpinEdit _riiSpinEditDefaultInt;
        private RepositoryItemDateEdit _riiDateEditDefaultDate;
        private RepositoryItemButtonEdit _riiButtonEditScript;
        private RepositoryItemCheckedComboBoxEdit _riiCboBoxEditDayOfWeek;
        private RepositoryItemButtonEdit _riiButtonEditPointer;
        private RepositoryItemTimeEdit _riiTimeEdit;
        private RepositoryItemColorPickEdit _riiColorEdit;
        private RepositoryItemButtonEdit _riiButtonEditDevicePrms;
        private RepositoryItemButtonEdit _riiButtonEditTask;
        private RepositoryItemMemoExEdit _riiMultiLineTextEdit;
        private RepositoryItemButtonEdit _riiButtonEditRegistryEntry;
        private RepositoryItemButtonEdit _riiButtonEditRegistryFolder;
        private RepositoryItemButtonEdit _riiButtonEditRegistryBin;
        /// <summary>
        /// One tree lookup per element kind. Each is paired with a DisableRowTreeList as its
        /// dropdown and with one of the node lists below as its DataSource.
        /// </summary>
        private RepositoryItemTreeListLookUpEdit _treeListLookUpProjects;
        private RepositoryItemTreeListLookUpEdit _treeListLookUpFirmware;
        private RepositoryItemTreeListLookUpEdit _treeListLookUpDevice;
        private RepositoryItemTreeListLookUpEdit _treeListLookUpDevicePrm;
        private RepositoryItemTreeListLookUpEdit _treeListLookUpDeviceTask;
        private DisableRowTreeList _treeListProjects;
        private DisableRowTreeList _treeListFirmware;
        private DisableRowTreeList _treeListDevice;
        private DisableRowTreeList _treeListDevPrms;
        private DisableRowTreeList _treeListDeviceTask;
        /// <summary>
        /// A single column instance, added to all five tree lists, that shows the Name field and
        /// uses custom sorting through tree_CompareNodeValues.
        /// </summary>
        private TreeListColumn _treeListColumn;
        /// <summary>
        /// One button instance, added to each editor's button list when the table button is
        /// enabled, so clicks on it reach _valueColumnButtonClick from every editor.
        /// </summary>
        private EditorButton _editorButtonOk;
        /// <summary>
        /// Close-style button instance that is shared the same way when the delete button is
        /// enabled.
        /// </summary>
        private EditorButton _editorButtonCancel;

        /// <summary>
        /// Raised only through OnBeforeFocusNode.
        /// </summary>
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        /// <summary>
        /// Re-raised from each lookup's DisableRowTreeList through drtl_CheckNodeEnabled, so
        /// subscribers can decide which rows are enabled.
        /// </summary>
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

        /// <summary>
        /// These lists are both the DataSource objects of the lookups and the tables that
        /// FormatValue searches. A list stays empty when its type was not requested, and
        /// FormatValue then returns null for any GUID of that type.
        /// </summary>
        private readonly List<ElementTreeListNode> _listProj = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> _listFw = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> _listDev = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> _listDevPrm = new List<ElementTreeListNode>();
        private readonly List<ElementTreeListNode> _listDevTask = new List<ElementTreeListNode>();

        /// <summary>
        /// Used to fetch the editors skin, whose checkbox images become the glyphs of the two
        /// boolean editors.
        /// </summary>
        private readonly DevExpress.LookAndFeel.UserLookAndFeel _lookAndFeel;
        /// <summary>
        /// Property types this repository handles; null means no filtering for the type combo and
        /// for the standard lookups.
        /// </summary>
        private readonly PropType[] _types;
        /// <summary>
        /// Shared by every node-image draw; SetColorMatrix is called again before each tinted draw.
        /// </summary>
        private readonly ImageAttributes _imgAttributes = new ImageAttributes();
        private readonly bool _isShowTableButton;
        private readonly bool _isShowDeleteButton;
        private readonly bool _showTypeImages;

        /// <summary>
        /// ShortestDayNames of the resolved culture, indexed in .NET DayOfWeek order with Sunday at
        /// 0.
        /// </summary>
        private readonly string[] _dayOfWeekLocale;
        /// <summary>
        /// The culture's FirstDayOfWeek as an int, e.g. 1 for a Monday-first culture. It rotates
        /// the day-of-week items and text so they start on that day.
        /// </summary>
        private readonly int _firstDayOfWeek;

        /// <summary>
        /// Used by the memo editor after it opens its popup, before it sends the typed key with
        /// SendKeys.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// With the error flag set to true, any code that calls this constructor fails to compile.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public RegistryValuePersistentRepository()
        {
            InitializeComponents();
        }

        /// <summary>
        /// Every field that InitializeComponents reads (look and feel, types, callback, button
        /// flags, day names, first weekday) is assigned before it is called. The lookups are filled
        /// only after the editors and trees exist.
        /// </summary>
        public RegistryValuePersistentRepository(
            IAutoGRAPHShell shellProvider,
            DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel,
            PropType[] types,
            Guid guid,
            Action<object, ButtonPressedEventArgs> valueColumnButtonClick,
            bool createTableButton = false,
            bool createDeleteButton = false,
            bool showTypeImages = true)
        {
            _lookAndFeel = lookAndFeel;
            _types = types;
            // Discards syntax: a handler that ignores both arguments.
            _valueColumnButtonClick = valueColumnButtonClick ?? ((_, _) => { });
            _isShowTableButton = createTableButton;
            _isShowDeleteButton = createDeleteButton;
            _showTypeImages = showTypeImages;
            // Resolves ILocale from the DryIoc container's current scope and converts its
            // two-letter locale into a CultureInfo. That culture supplies the day names and the
            // first day of the week.
            var cultureComparing = GlobalSettings.Container
                .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>()
                .Locale
                .getCultureInfoByTwoLetter();
            _dayOfWeekLocale = cultureComparing.DateTimeFormat.ShortestDayNames;
            _firstDayOfWeek = (int)cultureComparing.DateTimeFormat.FirstDayOfWeek;
            _shellProvider = shellProvider;
            // Must stay after the assignments above, because it reads the button flags, _types,
            // _lookAndFeel and the day-of-week fields.
            InitializeComponents();
            // Each standard lookup is filled when types is null or lists its type. The geofence
            // lookup is built only when a non-null array contains a geofence type, so a null array
            // skips it.
            if (types is null || types.Contains(PropType.Project))
                fillTreeListLookUp(ElementType.Project, _listProj, _treeListLookUpProjects);
            if (types is null || types.Contains(PropType.FirmwareConf))
                fillTreeListLookUp(ElementType.Firmware, _listFw, _treeListLookUpFirmware);
            if (types is null || types.Contains(PropType.Device))
                fillTreeListLookUp(ElementType.Device, _listDev, _treeListLookUpDevice);
            if (types is null || types.Contains(PropType.DevicePrms))
                fillTreeListLookUp(ElementType.DevicePrmConfig, _listDevPrm, _treeListLookUpDevicePrm);
            if (types is null || types.Contains(PropType.DeviceTask))
                fillTreeListLookUp(ElementType.DeviceTaskConfig, _listDevTask, _treeListLookUpDeviceTask);
            if (types is not null && types.Any(IsGeoFenceType))
                fillTreeListLookUp(ElementType.GeoFence, _listGeoFences, AddGeoFencesLookUp());
        }

        /// <summary>
        /// Builds every editor and tree list, registers the editors in Items, and configures them
        /// inside BeginInit/EndInit so their property changes are applied together at EndInit. It
        /// relies on constructor fields such as _isShowTableButton, _types, _lookAndFeel,
        /// _dayOfWeekLocale and _firstDayOfWeek.
        /// </summary>
        private void InitializeComponents()
        {
            _smallTypeCollection = new ImageCollection();
            _riiTypeImageComboBox = new RepositoryItemImageComboBox();
            _riiButtonEditDevicePrms = new RepositoryItemButtonEdit();
            _riiSpinEditDefaultInt = new RepositoryItemSpinEdit();
            _riiDateEditDefaultDate = new RepositoryItemDateEdit();
            _riiTimeEdit = new RepositoryItemTimeEdit();
            _riiMultiLineTextEdit = new RepositoryItemMemoExEdit();
            _riiColorEdit = new RepositoryItemColorPickEdit();
            _riiButtonEditRegistryEntry = new RepositoryItemButtonEdit();
            _riiButtonEditTask = new RepositoryItemButtonEdit();
            _riiButtonEditPointer = new RepositoryItemButtonEdit();
            _treeListLookUpProjects = new RepositoryItemTreeListLookUpEdit();
            _treeListLookUpFirmware = new RepositoryItemTreeListLookUpEdit();
            _treeListLookUpDevice = new RepositoryItemTreeListLookUpEdit();
            _treeListLookUpDevicePrm = new RepositoryItemTreeListLookUpEdit();
            _treeListLookUpDeviceTask = new RepositoryItemTreeListLookUpEdit();
            _treeListProjects = new DisableRowTreeList();
            _treeListFirmware = new DisableRowTreeList();
            _treeListDevice = new DisableRowTreeList();
            _treeListDevPrms = new DisableRowTreeList();
            _treeListDeviceTask = new DisableRowTreeList();
            _treeListColumn = new TreeListColumn();
            _riiButtonEditRegistryFolder = new RepositoryItemButtonEdit();
            _riiButtonEditRegistryBin = new RepositoryItemButtonEdit();
            _riiButtonEditScript = new RepositoryItemButtonEdit();
            _riiCboBoxEditDayOfWeek = new RepositoryItemCheckedComboBoxEdit();
            _editorButtonOk = new EditorButton();
            _editorButtonCancel = new EditorButton(ButtonPredefines.Close);
            ((System.ComponentModel.ISupportInitialize)_smallTypeCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiTypeImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditDevicePrms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiSpinEditDefaultInt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiDateEditDefaultDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiDateEditDefaultDate.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiTimeEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiMultiLineTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiColorEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryEntry).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditTask).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditPointer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpProjects).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpFirmware).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDevice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDevicePrm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDeviceTask).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListProjects).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListFirmware).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDevice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDevPrms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDeviceTask).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryFolder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryBin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditScript).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_riiCboBoxEditDayOfWeek).BeginInit();


            // Tooltips are assigned only when the matching shared button will be added to the
            // editors.
            if (_isShowTableButton)
                _editorButtonOk.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;

            if (_isShowDeleteButton)
                _editorButtonCancel.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;

            // Registration in Items lets GetRepositoryItem find an editor by its Name, not by its
            // field name. For example, String and IP request riiButtonEditRegistryEntry, which is
            // the Name given to _riiButtonEditDevicePrms below. Changing any Name string changes
            // which editor a type receives.
            Items.AddRange(new RepositoryItem[]
            {
                _riiTypeImageComboBox,
                _riiButtonEditDevicePrms,
                _riiSpinEditDefaultInt,
                _riiDateEditDefaultDate,
                _riiTimeEdit,
                _riiMultiLineTextEdit,
                _riiColorEdit,
                _riiButtonEditRegistryEntry,
                _riiButtonEditTask,
                _riiButtonEditPointer,
                _treeListLookUpProjects,
                _treeListLookUpFirmware,
                _treeListLookUpDevice,
                _treeListLookUpDevicePrm,
                _treeListLookUpDeviceTask,
                _riiButtonEditRegistryFolder,
                _riiButtonEditRegistryBin,
                _riiButtonEditScript,
                _riiCboBoxEditDayOfWeek
            });

            // Images are added in the order of the PropType numeric values, because the combo
            // items use (int)PropType as the image index.
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource124);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource120);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource113);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource125);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource127);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource119);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource111);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource110);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource123);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource121);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource016);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource122);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource112);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource118);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource013);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource116);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource114);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource117);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource126);
            _smallTypeCollection.Images.Add(Properties.Resources.BitmapResource126);

            _riiTypeImageComboBox.AutoHeight = false;
            _riiTypeImageComboBox.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            _riiTypeImageComboBox.Name = "PropertyType";
            // When images are shown, the editor keeps them all the time.
            if (_showTypeImages)
            {
                _riiTypeImageComboBox.SmallImages = _smallTypeCollection;
            }
            else
            {
                // Otherwise the images are attached only while the dropdown is open (QueryPopUp)
                // and removed when it closes (QueryCloseUp). The list shows icons, but the closed
                // cell shows text only.
                _riiTypeImageComboBox.QueryCloseUp += (sender, e) => ((ImageComboBoxEdit)sender).Properties.SmallImages = null;
                _riiTypeImageComboBox.QueryPopUp += (sender, e) => ((ImageComboBoxEdit)sender).Properties.SmallImages = _smallTypeCollection;
            }

            if (_types is not null)
            {
                // Keeps the order of RepositoryTypeGridColumnItems and drops the types not listed
                // in _types. The image index is the item's PropType cast to int.
                _riiTypeImageComboBox.Items.AddRange(GlobalSettings.CommonFields
                    .RepositoryTypeGridColumnItems
                    .Where(e => _types.Contains((PropType)e.Value))
                    .Select(e => new ImageComboBoxItem(e.Display, e.Value, (int)(PropType)e.Value))
                    .ToArray());
            }
            else
            {
                _riiTypeImageComboBox.Items.AddRange(GlobalSettings.CommonFields
                    .RepositoryTypeGridColumnItems
                    .Select(e => new ImageComboBoxItem(e.Display, e.Value, (int)(PropType)e.Value))
                    .ToArray());
            }

            // One row per item, so the whole type list opens without a scrollbar.
            _riiTypeImageComboBox.DropDownRows = _riiTypeImageComboBox.Items.Count;

            // This editor's Name is riiButtonEditRegistryEntry, so GetRepositoryItem returns it
            // for String and IP. It has no button of its own, only the optional table and delete
            // buttons.
            _riiButtonEditDevicePrms.AutoHeight = false;
            _riiButtonEditDevicePrms.Name = "riiButtonEditRegistryEntry";
            if (_isShowTableButton)
                _riiButtonEditDevicePrms.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiButtonEditDevicePrms.Buttons.Add(_editorButtonCancel);
            // The method group binds to the callback stored in the readonly field, which is never
            // null.
            _riiButtonEditDevicePrms.ButtonClick += _valueColumnButtonClick.Invoke;

            // Serves Integer, UInteger and Port values. Null input is rejected, and
            // MinValue/MaxValue keep entries within the Int32 range.
            _riiSpinEditDefaultInt.AllowNullInput = DefaultBoolean.False;
            _riiSpinEditDefaultInt.AutoHeight = false;
            _riiSpinEditDefaultInt.Buttons.Add(new EditorButton());
            _riiSpinEditDefaultInt.EditFormat.FormatType = FormatType.Numeric;
            _riiSpinEditDefaultInt.Mask.UseMaskAsDisplayFormat = true;
            _riiSpinEditDefaultInt.Name = "riiSpinEditDefaultInt";
            _riiSpinEditDefaultInt.MaxValue = new decimal(int.MaxValue);
            _riiSpinEditDefaultInt.MinValue = new decimal(int.MinValue);
            if (_isShowTableButton)
                _riiSpinEditDefaultInt.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiSpinEditDefaultInt.Buttons.Add(_editorButtonCancel);
            _riiSpinEditDefaultInt.ButtonClick += _valueColumnButtonClick.Invoke;

            // Serves DateTime values; the extra button on CalendarTimeProperties belongs to the
            // calendar's time part.
            _riiDateEditDefaultDate.AllowNullInput = DefaultBoolean.False;
            _riiDateEditDefaultDate.AutoHeight = false;
            _riiDateEditDefaultDate.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _riiDateEditDefaultDate.CalendarTimeProperties.Buttons.Add(new EditorButton());
            _riiDateEditDefaultDate.Name = "riiDateEditDefaultDate";
            if (_isShowTableButton)
                _riiDateEditDefaultDate.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiDateEditDefaultDate.Buttons.Add(_editorButtonCancel);
            _riiDateEditDefaultDate.ButtonClick += _valueColumnButtonClick.Invoke;

            // Serves TimeSpan values. FormatValue unboxes these values as DateTime, so they are
            // held as DateTime.
            _riiTimeEdit.AutoHeight = false;
            _riiTimeEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _riiTimeEdit.Name = "riiTimeEdit";
            if (_isShowTableButton)
                _riiTimeEdit.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiTimeEdit.Buttons.Add(_editorButtonCancel);
            _riiTimeEdit.ButtonClick += _valueColumnButtonClick.Invoke;

            // Serves Text values. The small minimum width lets QueryPopUp below size the popup to
            // the editor.
            _riiMultiLineTextEdit.AutoHeight = false;
            _riiMultiLineTextEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _riiMultiLineTextEdit.Name = "riiMulitLineUnicode";
            _riiMultiLineTextEdit.PopupFormMinSize = new Size(20, 0);
            _riiMultiLineTextEdit.ShowIcon = false;
            // Each time the popup opens, its width is set to the editor's current width.
            _riiMultiLineTextEdit.QueryPopUp += (sender, e) =>
            {
                MemoExEdit me = (MemoExEdit)sender;
                me.Properties.PopupFormWidth = me.Width;
            };
            // A key typed on the closed memo opens the popup and replays that key into it, so the
            // first character is not lost. The handler returns at once if the popup is already
            // open.
            _riiMultiLineTextEdit.KeyPress += (o, e) =>
            {
                if (o is not MemoExEdit me)
                    return;

                if (me.IsPopupOpen)
                    return;

                me.ShowPopup();
                // Brings the editor's window handle to the foreground before SendKeys, which sends
                // to whichever window has focus.
                SetForegroundWindow(me.Handle);
                var keyChar = e.KeyChar;
                // These characters have special meaning in SendKeys syntax and are sent literally
                // only inside braces. For example, '+' becomes "{+}", while 'a' is sent as "a".
                var keys = "+^%~(){}[]".IndexOf(keyChar) >= 0
                    ? "{" + keyChar + "}"
                    : keyChar.ToString(CultureInfo.InvariantCulture);
                SendKeys.SendWait(keys);

                // Marks the original keystroke handled so it is not applied a second time to the
                // closed editor.
                e.Handled = true;
            };
            if (_isShowTableButton)
                _riiMultiLineTextEdit.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiMultiLineTextEdit.Buttons.Add(_editorButtonCancel);
            _riiMultiLineTextEdit.ButtonClick += _valueColumnButtonClick.Invoke;

            _riiColorEdit.AutoHeight = false;
            _riiColorEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _riiColorEdit.Name = "riiColorEdit";
            // Stores the color as an ARGB int, which is why FormatValue casts Color values with
            // (int).
            _riiColorEdit.StoreColorAsInteger = true;
            _riiColorEdit.ShowSystemColors = false;
            // Space opens the color popup when it is closed; other keys keep their default
            // behavior.
            _riiColorEdit.KeyPress += (o, e) =>
            {
                if (o is not ColorPickEdit cpe || cpe.IsPopupOpen || e.KeyChar != ' ')
                    return;

                cpe.ShowPopup();
                e.Handled = true;
            };
            if (_isShowTableButton)
                _riiColorEdit.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiColorEdit.Buttons.Add(_editorButtonCancel);
            _riiColorEdit.ButtonClick += _valueColumnButtonClick.Invoke;

            // Checkbox glyphs come from the current skin, so the boolean editors match the active
            // look and feel.
            Skin darkSkin = EditorsSkins.GetSkin(_lookAndFeel);
            string SkinCheckBox = EditorsSkins.SkinCheckBox;

            // The image strip of the skin's checkbox element; indexes 0 and 4 below pick two of
            // its frames.
            var images = darkSkin[SkinCheckBox].Image.GetImages();

            // This editor's Name is riiDefaultString. GetRepositoryItem returns it for Boolean
            // values that are non-null and not false. The glyph is Buttons[0], and the hidden text
            // editor leaves only the display text and the glyph visible.
            _riiButtonEditRegistryEntry.AutoHeight = false;
            var defaultString_Check = new EditorButton(ButtonPredefines.Glyph);
            defaultString_Check.Image = images.Images[0];
            _riiButtonEditRegistryEntry.Buttons.Add(defaultString_Check);
            _riiButtonEditRegistryEntry.Name = "riiDefaultString";
            _riiButtonEditRegistryEntry.TextEditStyle = TextEditStyles.HideTextEditor;
            _riiButtonEditRegistryEntry.ButtonClick += _valueColumnButtonClick.Invoke;
            // DisplayFalseTrue replaces the raw bool with the localized true/false strings.
            _riiButtonEditRegistryEntry.CustomDisplayText += DisplayFalseTrue;
            // Space acts as a click on the glyph button, so keyboard users reach
            // _valueColumnButtonClick the same way a mouse click does.
            _riiButtonEditRegistryEntry.KeyPress += (o, e) =>
            {
                if (o is not ButtonEdit be || e.KeyChar != ' ')
                    return;

                be.PerformClick(be.Properties.Buttons[0]);
                e.Handled = true;
            };
            if (_isShowTableButton)
                _riiButtonEditRegistryEntry.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiButtonEditRegistryEntry.Buttons.Add(_editorButtonCancel);

            // This editor's Name is riiDefaultColor. It serves Boolean values that are null or
            // false, and it uses the checkbox frame at index 4.
            _riiButtonEditTask.AutoHeight = false;
            var defaultColor_Check = new EditorButton(ButtonPredefines.Glyph);
            defaultColor_Check.Image = images.Images[4];
            _riiButtonEditTask.Buttons.Add(defaultColor_Check);
            _riiButtonEditTask.Name = "riiDefaultColor";
            _riiButtonEditTask.TextEditStyle = TextEditStyles.HideTextEditor;
            _riiButtonEditTask.ButtonClick += _valueColumnButtonClick.Invoke;
            _riiButtonEditTask.CustomDisplayText += DisplayFalseTrue;
            _riiButtonEditTask.KeyPress += (o, e) =>
            {
                if (o is not ButtonEdit be || e.KeyChar != ' ')
                    return;

                be.PerformClick(be.Properties.Buttons[0]);
                e.Handled = true;
            };
            if (_isShowTableButton)
                _riiButtonEditTask.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiButtonEditTask.Buttons.Add(_editorButtonCancel);

            // This editor's Name is riiDefaultBool. GetRepositoryItem returns it for every
            // PropertyTable value, and for Binary when the table button is shown. It is read-only
            // with HTML drawing enabled.
            _riiButtonEditPointer.AllowHtmlDraw = DefaultBoolean.True;
            _riiButtonEditPointer.AutoHeight = false;
            _riiButtonEditPointer.Name = "riiDefaultBool";
            _riiButtonEditPointer.ReadOnly = true;
            _riiButtonEditPointer.TextEditStyle = TextEditStyles.HideTextEditor;
            // Only a PropertyTable whose CurrValue is null gets replacement text. For example, 3
            // entries and a LastValue of "x" render "Current value: [3]", a line break, then "Last
            // value: [x]".
            _riiButtonEditPointer.CustomDisplayText += (sender, e) =>
            {
                if (e.Value is not PropertyTable tp)
                    return;

                if (tp.CurrValue is not null)
                    return;

                e.DisplayText = string.Format("Current value: [{0}]" + Environment.NewLine + "Last value: [{1}]",
                    tp.Entries.Length, tp.LastValue);
            };
            // Space acts as a click on Buttons[0]. This editor adds no button of its own, so that
            // is the first optional table or delete button.
            _riiButtonEditPointer.KeyPress += (o, e) =>
            {
                if (o is not ButtonEdit be || e.KeyChar != ' ')
                    return;

                be.PerformClick(be.Properties.Buttons[0]);
                e.Handled = true;
            };
            if (_isShowTableButton)
                _riiButtonEditPointer.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiButtonEditPointer.Buttons.Add(_editorButtonCancel);
            _riiButtonEditPointer.ButtonClick += _valueColumnButtonClick.Invoke;

            // ValueMember GUID makes EditValue a Guid, which DisplayLookUpText, SelectLookUpNode
            // and FormatValue all expect. DisplayMember Name supplies the text used for StartsWith
            // filtering and auto-complete.
            _treeListLookUpProjects.AutoExpandAllNodes = false;
            _treeListLookUpProjects.AutoHeight = false;
            _treeListLookUpProjects.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _treeListLookUpProjects.DisplayMember = nameof(ElementTreeListNode.Name);
            _treeListLookUpProjects.Name = "riiTreeListLookUpProjects";
            _treeListLookUpProjects.NullText = "";
            _treeListLookUpProjects.PopupFormMinSize = new Size(20, 20);
            _treeListLookUpProjects.PopupFormSize = new Size(150, 150);
            _treeListLookUpProjects.ShowFooter = false;
            _treeListLookUpProjects.TreeList = _treeListProjects;
            _treeListLookUpProjects.ValueMember = nameof(ElementTreeListNode.GUID);
            _treeListLookUpProjects.PopupFilterMode = PopupFilterMode.StartsWith;
            _treeListLookUpProjects.TextEditStyle = TextEditStyles.Standard;
            _treeListLookUpProjects.ImmediatePopup = true;
            _treeListLookUpProjects.AutoComplete = true;
            // Shared handlers: CloseUp clears the text selection, QueryPopUp matches the popup
            // width to the editor, Popup focuses the current node, and CustomDisplayText shows the
            // full path.
            _treeListLookUpProjects.CloseUp += UniEdit_CloseUp;
            _treeListLookUpProjects.QueryPopUp += UniEdit_QueryPopUp;
            _treeListLookUpProjects.Popup += SelectLookUpNode;
            _treeListLookUpProjects.CustomDisplayText += DisplayLookUpText;
            if (_isShowTableButton)
                _treeListLookUpProjects.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _treeListLookUpProjects.Buttons.Add(_editorButtonCancel);
            _treeListLookUpProjects.ButtonClick += _valueColumnButtonClick.Invoke;

            // Only the projects tree handles GetNodeDisplayValue, so project rows show the element
            // number after the name.
            _treeListProjects.Columns.AddRange(new[] { _treeListColumn });
            _treeListProjects.Location = new Point(0, 0);
            _treeListProjects.Name = "treeListProjects";
            _treeListProjects.OptionsFilter.FilterMode = FilterMode.Extended;
            _treeListProjects.OptionsFilter.ExpandNodesOnFiltering = true;
            // RootValue is set to an empty string for the projects and firmware trees only; the
            // other three keep the default.
            _treeListProjects.RootValue = string.Empty;
            _treeListProjects.OptionsView.ShowColumns = false;
            _treeListProjects.OptionsView.ShowHorzLines = false;
            _treeListProjects.OptionsView.ShowIndentAsRowStyle = true;
            _treeListProjects.OptionsView.ShowIndicator = false;
            _treeListProjects.OptionsView.ShowVertLines = false;
            _treeListProjects.Size = new Size(200, 200);
            _treeListProjects.TabIndex = 0;
            _treeListProjects.CustomDrawNodeImages += _treeListLookUpProjects_CustomDrawNodeImages;
            _treeListProjects.GetNodeDisplayValue += _treeListProjects_GetNodeDisplayValue;
            _treeListProjects.CompareNodeValues += tree_CompareNodeValues;

            // Same setup as the projects lookup, except that AutoComplete is off.
            _treeListLookUpFirmware.AutoExpandAllNodes = false;
            _treeListLookUpFirmware.AutoHeight = false;
            _treeListLookUpFirmware.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _treeListLookUpFirmware.DisplayMember = nameof(ElementTreeListNode.Name);
            _treeListLookUpFirmware.Name = "riiTreeListLookUpFirmware";
            _treeListLookUpFirmware.NullText = "";
            _treeListLookUpFirmware.PopupFormMinSize = new Size(20, 20);
            _treeListLookUpFirmware.PopupFormSize = new Size(150, 150);
            _treeListLookUpFirmware.ShowFooter = false;
            _treeListLookUpFirmware.TreeList = _treeListFirmware;
            _treeListLookUpFirmware.ValueMember = nameof(ElementTreeListNode.GUID);
            _treeListLookUpFirmware.PopupFilterMode = PopupFilterMode.StartsWith;
            _treeListLookUpFirmware.TextEditStyle = TextEditStyles.Standard;
            _treeListLookUpFirmware.ImmediatePopup = true;
            _treeListLookUpFirmware.AutoComplete = false;
            _treeListLookUpFirmware.CloseUp += UniEdit_CloseUp;
            _treeListLookUpFirmware.QueryPopUp += UniEdit_QueryPopUp;
            _treeListLookUpFirmware.Popup += SelectLookUpNode;
            _treeListLookUpFirmware.CustomDisplayText += DisplayLookUpText;
            if (_isShowTableButton)
                _treeListLookUpFirmware.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _treeListLookUpFirmware.Buttons.Add(_editorButtonCancel);
            _treeListLookUpFirmware.ButtonClick += _valueColumnButtonClick.Invoke;

            _treeListFirmware.Columns.AddRange(new[] { _treeListColumn });
            _treeListFirmware.Location = new Point(0, 0);
            _treeListFirmware.Name = "treeListFirmware";
            _treeListFirmware.OptionsFilter.FilterMode = FilterMode.Extended;
            _treeListFirmware.OptionsFilter.ExpandNodesOnFiltering = true;
            _treeListFirmware.OptionsFind.FindDelay = 100;
            _treeListFirmware.RootValue = string.Empty;
            _treeListFirmware.OptionsView.ShowColumns = false;
            _treeListFirmware.OptionsView.ShowHorzLines = false;
            _treeListFirmware.OptionsView.ShowIndentAsRowStyle = true;
            _treeListFirmware.OptionsView.ShowIndicator = false;
            _treeListFirmware.OptionsView.ShowVertLines = false;
            _treeListFirmware.Size = new Size(200, 200);
            _treeListFirmware.TabIndex = 0;
            _treeListFirmware.CustomDrawNodeImages += _treeListLookUpFirmware_CustomDrawNodeImages;
            _treeListFirmware.CompareNodeValues += tree_CompareNodeValues;

            // The column is configured after being added to two trees. Because it is a single
            // instance, these settings apply in every tree that holds it. Custom sort mode makes
            // each tree call its CompareNodeValues handler.
            _treeListColumn.FieldName = nameof(ElementTreeListNode.Name);
            _treeListColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            _treeListColumn.Name = "treeListColumn";
            _treeListColumn.OptionsColumn.FixedWidth = false;
            _treeListColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            _treeListColumn.SortOrder = SortOrder.Ascending;
            _treeListColumn.Visible = true;
            _treeListColumn.VisibleIndex = 0;

            // Same setup as the projects lookup, applied to device elements.
            _treeListLookUpDevice.AutoExpandAllNodes = false;
            _treeListLookUpDevice.AutoHeight = false;
            _treeListLookUpDevice.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _treeListLookUpDevice.DisplayMember = nameof(ElementTreeListNode.Name);
            _treeListLookUpDevice.Name = "riiTreeListLookUpDevice";
            _treeListLookUpDevice.NullText = "";
            _treeListLookUpDevice.PopupFormMinSize = new Size(20, 20);
            _treeListLookUpDevice.PopupFormSize = new Size(150, 150);
            _treeListLookUpDevice.ShowFooter = false;
            _treeListLookUpDevice.TreeList = _treeListDevice;
            _treeListLookUpDevice.ValueMember = nameof(ElementTreeListNode.GUID);
            _treeListLookUpDevice.PopupFilterMode = PopupFilterMode.StartsWith;
            _treeListLookUpDevice.TextEditStyle = TextEditStyles.Standard;
            _treeListLookUpDevice.ImmediatePopup = true;
            _treeListLookUpDevice.AutoComplete = true;
            _treeListLookUpDevice.CloseUp += UniEdit_CloseUp;
            _treeListLookUpDevice.QueryPopUp += UniEdit_QueryPopUp;
            _treeListLookUpDevice.Popup += SelectLookUpNode;
            _treeListLookUpDevice.CustomDisplayText += DisplayLookUpText;
            if (_isShowTableButton)
                _treeListLookUpDevice.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _treeListLookUpDevice.Buttons.Add(_editorButtonCancel);
            _treeListLookUpDevice.ButtonClick += _valueColumnButtonClick.Invoke;

            _treeListDevice.Columns.AddRange(new[] { _treeListColumn });
            _treeListDevice.Location = new Point(0, 0);
            _treeListDevice.Name = "treeListDevice";
            _treeListDevice.OptionsFilter.FilterMode = FilterMode.Extended;
            _treeListDevice.OptionsFilter.ExpandNodesOnFiltering = true;
            _treeListDevice.OptionsFind.FindDelay = 100;
            _treeListDevice.OptionsView.ShowColumns = false;
            _treeListDevice.OptionsView.ShowHorzLines = false;
            _treeListDevice.OptionsView.ShowIndentAsRowStyle = true;
            _treeListDevice.OptionsView.ShowIndicator = false;
            _treeListDevice.OptionsView.ShowVertLines = false;
            _treeListDevice.Size = new Size(200, 200);
            _treeListDevice.TabIndex = 0;
            _treeListDevice.CustomDrawNodeImages += _treeListLookUpDevice_CustomDrawNodeImages;
            _treeListDevice.CompareNodeValues += tree_CompareNodeValues;

            // Same setup as the projects lookup, applied to device parameter configurations.
            _treeListLookUpDevicePrm.AutoExpandAllNodes = false;
            _treeListLookUpDevicePrm.AutoHeight = false;
            _treeListLookUpDevicePrm.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _treeListLookUpDevicePrm.DisplayMember = nameof(ElementTreeListNode.Name);
            _treeListLookUpDevicePrm.Name = "riiTreeListLookUpDevicePrm";
            _treeListLookUpDevicePrm.NullText = "";
            _treeListLookUpDevicePrm.PopupFormMinSize = new Size(20, 20);
            _treeListLookUpDevicePrm.PopupFormSize = new Size(150, 150);
            _treeListLookUpDevicePrm.ShowFooter = false;
            _treeListLookUpDevicePrm.TreeList = _treeListDevPrms;
            _treeListLookUpDevicePrm.ValueMember = nameof(ElementTreeListNode.GUID);
            _treeListLookUpDevicePrm.PopupFilterMode = PopupFilterMode.StartsWith;
            _treeListLookUpDevicePrm.TextEditStyle = TextEditStyles.Standard;
            _treeListLookUpDevicePrm.ImmediatePopup = true;
            _treeListLookUpDevicePrm.AutoComplete = true;
            _treeListLookUpDevicePrm.CloseUp += UniEdit_CloseUp;
            _treeListLookUpDevicePrm.QueryPopUp += UniEdit_QueryPopUp;
            _treeListLookUpDevicePrm.Popup += SelectLookUpNode;
            _treeListLookUpDevicePrm.CustomDisplayText += DisplayLookUpText;
            if (_isShowTableButton)
                _treeListLookUpDevicePrm.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _treeListLookUpDevicePrm.Buttons.Add(_editorButtonCancel);
            _treeListLookUpDevicePrm.ButtonClick += _valueColumnButtonClick.Invoke;

            _treeListDevPrms.Columns.AddRange(new[] { _treeListColumn });
            _treeListDevPrms.Location = new Point(0, 0);
            _treeListDevPrms.Name = "treeListDevPrms";
            _treeListDevPrms.OptionsFilter.FilterMode = FilterMode.Extended;
            _treeListDevPrms.OptionsFilter.ExpandNodesOnFiltering = true;
            _treeListDevPrms.OptionsFind.FindDelay = 100;
            _treeListDevPrms.OptionsView.ShowColumns = false;
            _treeListDevPrms.OptionsView.ShowHorzLines = false;
            _treeListDevPrms.OptionsView.ShowIndentAsRowStyle = true;
            _treeListDevPrms.OptionsView.ShowIndicator = false;
            _treeListDevPrms.OptionsView.ShowVertLines = false;
            _treeListDevPrms.Size = new Size(200, 200);
            _treeListDevPrms.TabIndex = 0;
            _treeListDevPrms.CustomDrawNodeImages += _treeListLookUpDevicePrm_CustomDrawNodeImages;
            _treeListDevPrms.CompareNodeValues += tree_CompareNodeValues;

            // Same setup as the projects lookup, applied to device task configurations.
            _treeListLookUpDeviceTask.AutoExpandAllNodes = false;
            _treeListLookUpDeviceTask.AutoHeight = false;
            _treeListLookUpDeviceTask.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _treeListLookUpDeviceTask.DisplayMember = nameof(ElementTreeListNode.Name);
            _treeListLookUpDeviceTask.Name = "riiTreeListLookUpDeviceTask";
            _treeListLookUpDeviceTask.NullText = "";
            _treeListLookUpDeviceTask.PopupFormMinSize = new Size(20, 20);
            _treeListLookUpDeviceTask.PopupFormSize = new Size(150, 150);
            _treeListLookUpDeviceTask.ShowFooter = false;
            _treeListLookUpDeviceTask.TreeList = _treeListDeviceTask;
            _treeListLookUpDeviceTask.ValueMember = nameof(ElementTreeListNode.GUID);
            _treeListLookUpDeviceTask.PopupFilterMode = PopupFilterMode.StartsWith;
            _treeListLookUpDeviceTask.TextEditStyle = TextEditStyles.Standard;
            _treeListLookUpDeviceTask.ImmediatePopup = true;
            _treeListLookUpDeviceTask.AutoComplete = true;
            _treeListLookUpDeviceTask.CloseUp += UniEdit_CloseUp;
            _treeListLookUpDeviceTask.QueryPopUp += UniEdit_QueryPopUp;
            _treeListLookUpDeviceTask.Popup += SelectLookUpNode;
            _treeListLookUpDeviceTask.CustomDisplayText += DisplayLookUpText;
            if (_isShowTableButton)
                _treeListLookUpDeviceTask.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _treeListLookUpDeviceTask.Buttons.Add(_editorButtonCancel);
            _treeListLookUpDeviceTask.ButtonClick += _valueColumnButtonClick.Invoke;

            _treeListDeviceTask.Columns.AddRange(new[] { _treeListColumn });
            _treeListDeviceTask.Location = new Point(0, 0);
            _treeListDeviceTask.Name = "treeListDeviceTask";
            _treeListDeviceTask.OptionsFilter.FilterMode = FilterMode.Extended;
            _treeListDeviceTask.OptionsFilter.ExpandNodesOnFiltering = true;
            _treeListDeviceTask.OptionsFind.FindDelay = 100;
            _treeListDeviceTask.OptionsView.ShowColumns = false;
            _treeListDeviceTask.OptionsView.ShowHorzLines = false;
            _treeListDeviceTask.OptionsView.ShowIndentAsRowStyle = true;
            _treeListDeviceTask.OptionsView.ShowIndicator = false;
            _treeListDeviceTask.OptionsView.ShowVertLines = false;
            _treeListDeviceTask.Size = new Size(200, 200);
            _treeListDeviceTask.TabIndex = 0;
            _treeListDeviceTask.CustomDrawNodeImages += _treeListLookUpDeviceTask_CustomDrawNodeImages;
            _treeListDeviceTask.CompareNodeValues += tree_CompareNodeValues;

            // Read-only editor with no buttons and no handlers; the hidden text editor leaves only
            // display text.
            _riiButtonEditRegistryFolder.AutoHeight = false;
            _riiButtonEditRegistryFolder.Name = "riiButtonEditRegistryFolder";
            _riiButtonEditRegistryFolder.ReadOnly = true;
            _riiButtonEditRegistryFolder.TextEditStyle = TextEditStyles.HideTextEditor;

            // Returned for Binary values when the table button is off. It shows the
            // RegistryPropertyBinaryData name through DisplayBinaryName and sends its Left button
            // clicks to the callback.
            _riiButtonEditRegistryBin.AutoHeight = false;
            _riiButtonEditRegistryBin.Buttons.Add(new EditorButton(ButtonPredefines.Left));
            _riiButtonEditRegistryBin.Name = "riiButtonEditRegistryBin";
            _riiButtonEditRegistryBin.ReadOnly = true;
            _riiButtonEditRegistryBin.TextEditStyle = TextEditStyles.HideTextEditor;
            if (_isShowTableButton)
                _riiButtonEditRegistryBin.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiButtonEditRegistryBin.Buttons.Add(_editorButtonCancel);
            _riiButtonEditRegistryBin.ButtonClick += _valueColumnButtonClick.Invoke;
            _riiButtonEditRegistryBin.CustomDisplayText += DisplayBinaryName;

            // Serves Script, Formula and Action values. The field is read-only, so the ellipsis
            // button and the callback are the only way to change the value.
            _riiButtonEditScript.AutoHeight = false;
            _riiButtonEditScript.Buttons.Add(new EditorButton());
            _riiButtonEditScript.Name = "riiButtonEditScript";
            _riiButtonEditScript.ReadOnly = true;
            _riiButtonEditScript.ButtonClick += _valueColumnButtonClick.Invoke;

            _riiCboBoxEditDayOfWeek.Name = "riiCboBoxEditDayOfWeek";
            _riiCboBoxEditDayOfWeek.Buttons.Add(new EditorButton(ButtonPredefines.Combo));

            // SetFlags fills the items from the FDayOfWeek flags enum. The last generated item is
            // removed and the select-all entry is hidden, leaving the seven items the loop
            // rewrites.
            _riiCboBoxEditDayOfWeek.SetFlags(typeof(FDayOfWeek));
            _riiCboBoxEditDayOfWeek.Items.RemoveAt(_riiCboBoxEditDayOfWeek.Items.Count - 1);
            _riiCboBoxEditDayOfWeek.SelectAllItemVisible = false;
            // Rotates the items so the list starts on the culture's first day. With Monday first
            // (1), item 0 becomes ShortestDayNames[1] with value 1<<1 = 2, and item 6 becomes
            // ShortestDayNames[0] with value 1. Bit n therefore always means .NET DayOfWeek n.
            for (int f = 0; f < 7; f++)
            {
                _riiCboBoxEditDayOfWeek.Items[f].Description = _dayOfWeekLocale[(f + _firstDayOfWeek) % 7];
                _riiCboBoxEditDayOfWeek.Items[f].Value = (FDayOfWeek)(1 << ((f + _firstDayOfWeek) % 7));
            }
            _riiCboBoxEditDayOfWeek.CustomDisplayText += DisplayDayOfWeek;
            if (_isShowTableButton)
                _riiCboBoxEditDayOfWeek.Buttons.Add(_editorButtonOk);
            if (_isShowDeleteButton)
                _riiCboBoxEditDayOfWeek.Buttons.Add(_editorButtonCancel);
            _riiCboBoxEditDayOfWeek.ButtonClick += _valueColumnButtonClick.Invoke;
            // Saturday and Sunday items are drawn in red.
            _riiCboBoxEditDayOfWeek.DrawListBoxItem += (_, e) =>
            {
                var day = (FDayOfWeek)e.Item;
                if (day == FDayOfWeek.Sat || (FDayOfWeek)e.Item == FDayOfWeek.Sun)
                    e.Appearance.ForeColor = Color.Red;
            };

            ((System.ComponentModel.ISupportInitialize)_smallTypeCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiTypeImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditDevicePrms).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiSpinEditDefaultInt).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiDateEditDefaultDate.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiDateEditDefaultDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiTimeEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiMultiLineTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiColorEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryEntry).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditTask).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditPointer).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpProjects).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpFirmware).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDevice).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDevicePrm).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListLookUpDeviceTask).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListProjects).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListFirmware).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDevice).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDevPrms).EndInit();
            ((System.ComponentModel.ISupportInitialize)_treeListDeviceTask).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryFolder).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditRegistryBin).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiButtonEditScript).EndInit();
            ((System.ComponentModel.ISupportInitialize)_riiCboBoxEditDayOfWeek).EndInit();
            // Refreshes the tree styles once all EndInit calls have applied the batched settings.
            _treeListProjects.UpdateStyle();
            _treeListProjects.UpdateStyle();
            _treeListDevice.UpdateStyle();
            _treeListFirmware.UpdateStyle();
            _treeListDevPrms.UpdateStyle();
            _treeListDeviceTask.UpdateStyle();
        }

        /// <summary>
        /// Sorts nodes first by their GroupNodeType, then by name with StringExtenders.NumCompare.
        /// Both data records must be ElementTreeListNode, because Type and Name are read without a
        /// null check.
        /// </summary>
        private void tree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            var tree = (TreeList)sender;
            var node1 = tree.GetDataRecordByNode(e.Node1) as ElementTreeListNode;
            var node2 = tree.GetDataRecordByNode(e.Node2) as ElementTreeListNode;

            var result = node1.Type.CompareTo(node2.Type);
            if (result == 0)
                result = AGInterfaces.Extenders.StringExtenders.NumCompare(node1.Name, node2.Name);

            e.Result = result;
        }

        /// <summary>
        /// Shows project rows as "Name [Number]" when a number is set. For example, Name "Alpha"
        /// with Number "12" gives "Alpha [12]", while a blank number leaves just "Alpha".
        /// </summary>
        private void _treeListProjects_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            var nodeData = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (nodeData is null)
                return;

            var text = nodeData.Name;
            if (!string.IsNullOrWhiteSpace(nodeData.Number))
                text = text + " [" + nodeData.Number + "]";

            e.Value = text;
        }

        /// <summary>
        /// Fetches the element nodes of the given type from the shell provider and passes them on,
        /// so all lookups are populated the same way.
        /// </summary>
        private void fillTreeListLookUp(ElementType type, List<ElementTreeListNode> list, RepositoryItemTreeListLookUpEdit riiTreeListLookUpEdit)
        {
            var groupOrElementInfo = _shellProvider.GetElementNodes(
                type,
                default,
                false);
            fillTreeListLookUpTasksPrms(type, list, riiTreeListLookUpEdit, groupOrElementInfo);
        }

        /// <summary>
        /// Attaches focus and enable handlers, installs the module images, rebuilds the node list,
        /// adds names and numbers for projects, and assigns the DataSource last. DataSource is the
        /// same List instance as the field, so FormatValue and the lookup see the same nodes.
        /// </summary>
        private void fillTreeListLookUpTasksPrms(ElementType type, List<ElementTreeListNode> list, RepositoryItemTreeListLookUpEdit riiTreeListLookUpEdit, GroupOrElementInfo[] groupOrElementInfo)
        {
            if (_shellProvider is null)
                return;

            // BeforeFocusNode goes to _BeforeFocusNode. For a DisableRowTreeList, focus is
            // disabled and CheckNodeEnabled is forwarded to this class's event.
            riiTreeListLookUpEdit.TreeList.BeforeFocusNode += _BeforeFocusNode;
            if (riiTreeListLookUpEdit.TreeList is DisableRowTreeList drtl)
            {
                drtl.DisableFocus = true;
                drtl.CheckNodeEnabled += drtl_CheckNodeEnabled;
            }
            // Uses the first image set returned for the type. tree_CustomDrawNodeImages reads it
            // back through SelectImageList.
            var moduleImages = _shellProvider.GetModuleImages(type)[0];
            riiTreeListLookUpEdit.TreeList.SelectImageList = moduleImages.ToDEImageCollection();
            // A null node array leaves the previous list contents in place. Otherwise the list is
            // cleared and rebuilt, with node IDs numbered from 1 through the ref counter.
            if (groupOrElementInfo is not null)
            {
                list.Clear();
                var nodeId = 1;
                list.AddRange(ElementTreeListNodeExtenders.CreateList(groupOrElementInfo, false, false, ref nodeId, null, null, null, null, null, true, null));
            }

            // Only project nodes get names and numbers filled from the properties registry and
            // serial numbers. Those numbers later appear in "[Number]" suffixes.
            if (type == ElementType.Project)
                list.SetNamesAndNumbers(
                    ElementType.Project,
                    _shellProvider.PropertiesRegistry.GetProps,
                    _shellProvider.GetSerialNumber,
                    null);

            riiTreeListLookUpEdit.DataSource = list;
        }

        /// <summary>
        /// Returns the registered editor for a value. A PropertyTable value takes precedence over
        /// the type argument. Lookup is by the RepositoryItemName string, matched against the Name
        /// values set in InitializeComponents.
        /// </summary>
        public RepositoryItem GetRepositoryItem(PropType type, object value)
        {
            RepositoryItemName riiName;
            // A table value always uses the riiDefaultBool editor. Its current and last values are
            // first formatted with the table's own type, so that editor's display text can use
            // them.
            if (value is PropertyTable propTable)
            {
                riiName = RepositoryItemName.riiDefaultBool;

                propTable.CurrValue = FormatValue(propTable.type, propTable.GetCurrentValue());
                propTable.LastValue = FormatValue(propTable.type, propTable.GetLastValue());

                return Items[riiName.ToString()];
            }

            switch (type)
            {
                // No editor is returned for None.
                case PropType.None:
                    return null;

                case PropType.String:
                case PropType.IP:
                    riiName = RepositoryItemName.riiButtonEditRegistryEntry;
                    break;

                case PropType.Integer:
                case PropType.UInteger:
                case PropType.Port:
                    riiName = RepositoryItemName.riiSpinEditDefaultInt;
                    break;

                case PropType.DateTime:
                    riiName = RepositoryItemName.riiDateEditDefaultDate;
                    break;

                // Binary gets the table-style editor when the table button is shown, and the
                // binary editor otherwise.
                case PropType.Binary:
                    riiName = _isShowTableButton ? RepositoryItemName.riiDefaultBool : RepositoryItemName.riiButtonEditRegistryBin;
                    break;

                case PropType.TimeSpan:
                    riiName = RepositoryItemName.riiTimeEdit;
                    break;

                case PropType.Text:
                    riiName = RepositoryItemName.riiMulitLineUnicode;
                    break;

                case PropType.Color:
                    riiName = RepositoryItemName.riiColorEdit;
                    break;

                // Any non-null value that does not equal false selects riiDefaultString. For
                // example, true selects riiDefaultString, while false or null selects
                // riiDefaultColor.
                case PropType.Boolean:
                    if ((value is not null) && (!value.Equals(false)))
                        riiName = RepositoryItemName.riiDefaultString;
                    else
                        riiName = RepositoryItemName.riiDefaultColor;
                    break;

                case PropType.Script:
                case PropType.Formula:
                case PropType.Action:
                    riiName = RepositoryItemName.riiButtonEditScript;
                    break;

                case PropType.Project:
                    riiName = RepositoryItemName.riiTreeListLookUpProjects;
                    break;

                case PropType.FirmwareConf:
                    riiName = RepositoryItemName.riiTreeListLookUpFirmware;
                    break;

                case PropType.Device:
                    riiName = RepositoryItemName.riiTreeListLookUpDevice;
                    break;

                case PropType.DevicePrms:
                    riiName = RepositoryItemName.riiTreeListLookUpDevicePrm;
                    break;

                case PropType.DeviceTask:
                    riiName = RepositoryItemName.riiTreeListLookUpDeviceTask;
                    break;

                case PropType.DayOfWeek:
                    riiName = RepositoryItemName.riiCboBoxEditDayOfWeek;
                    break;

                case PropType.GeoFence:
                case PropType.GeoFencesGuid:
                case PropType.GEO_LIST:
                    riiName = RepositoryItemName.TreeListLookUp_DefaultRepos;
                    break;

                default:
                    riiName = RepositoryItemName.riiNull;
                    break;
            }

            return Items[riiName.ToString()];
        }

        /// <summary>
        /// When the popup closes with an accepted value, the editor's current text selection is
        /// replaced with an empty string.
        /// </summary>
        private void UniEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            var te = (TreeListLookUpEdit)sender;

            if (e.AcceptValue)
                te.SelectedText = string.Empty;
        }

        /// <summary>
        /// Matches the popup width to the editor's current width each time it opens.
        /// </summary>
        private void UniEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var te = (TreeListLookUpEdit)sender;
            te.Properties.PopupFormWidth = te.Width;
        }

        /// <summary>
        /// Only bool values are translated; other values keep their default display text.
        /// </summary>
        private void DisplayFalseTrue(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is not bool boolValue)
                return;

            e.DisplayText = boolValue ?
                GlobalSettings.CommonFields.str_true :
                GlobalSettings.CommonFields.str_false;
        }

        /// <summary>
        /// Turns a stored value into text by its property type. Null gives an empty string. Lookup
        /// types give the element's path, or null when the GUID is empty or not in the list.
        /// </summary>
        internal string FormatValue(PropType type, object value)
        {
            if (value is null)
                return string.Empty;

            switch (type)
            {
                // The value must be a boxed Guid. It is resolved against the list filled for that
                // element type.
                case PropType.Project:
                    return GetPropertyValue(_listProj, GetElemByGUID((Guid)value, _listProj));
                case PropType.FirmwareConf:
                    return GetPropertyValue(_listFw, GetElemByGUID((Guid)value, _listFw));
                case PropType.Device:
                    return GetPropertyValue(_listDev, GetElemByGUID((Guid)value, _listDev));
                case PropType.DevicePrms:
                    return GetPropertyValue(_listDevPrm, GetElemByGUID((Guid)value, _listDevPrm));
                case PropType.DeviceTask:
                    return GetPropertyValue(_listDevTask, GetElemByGUID((Guid)value, _listDevTask));
                case PropType.DateTime:
                    return ((DateTime)value).ToString("dd.MM.yyyy");
                case PropType.TimeSpan:
                    // TimeSpan values are unboxed as DateTime, and only the time of day is shown,
                    // down to ten-thousandths of a second.
                    return ((DateTime)value).ToString("HH:mm:ss.ffff");
                case PropType.Color:
                    // Alpha is ignored. For example, 0xFF102030 gives "R: 16; G: 32; B: 48".
                    Color color = Color.FromArgb((int)value);
                    return string.Format("R: {0}; G: {1}; B: {2}", color.R, color.G, color.B);
                case PropType.Boolean:
                    // A non-bool value becomes null here and therefore formats as the false
                    // string.
                    var v = value is not bool isTrue ? null : (bool?)isTrue;
                    return v == true ?
                        GlobalSettings.CommonFields.str_true :
                        GlobalSettings.CommonFields.str_false;
                case PropType.DayOfWeek:
                    // The value must be a boxed int of day flags, in the same bit layout the
                    // day-of-week editor assigns.
                    return getDayOfWeekAsString((int)value);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// Lists the set days in display order, starting from the culture's first day, separated by
        /// spaces. Zero returns the literal "None".
        /// </summary>
        private string getDayOfWeekAsString(int flags)
        {
            if (flags == 0)
                return "None";

            // With Monday first (1) and flags 65 (bits 0 and 6), i=5 tests bit 6 (Saturday) and
            // i=6 tests bit 0 (Sunday). The result is Saturday's shortest name, a space, then
            // Sunday's.
            var results = Enumerable.Range(0, 7).Where(i => ((flags >> ((i + _firstDayOfWeek) % 7)) & 1) == 1)
                .Select(e => _dayOfWeekLocale[(e + _firstDayOfWeek) % 7]);

            return results.Aggregate((a, c) => a + " " + c);
        }

        /// <summary>
        /// Guid.Empty yields null without searching. Otherwise the first node with that GUID is
        /// returned, or null if none matches.
        /// </summary>
        private static ElementTreeListNode GetElemByGUID(Guid elGuid, IEnumerable<ElementTreeListNode> listElemGuid)
        {
            if (elGuid == Guid.Empty)
                return null;

            return listElemGuid.FirstOrDefault(elem => elem.GUID == elGuid);
        }

        /// <summary>
        /// Builds a backslash path by walking ParentID links up to a node whose ParentID is 0.
        /// Every nonzero ParentID must match an ID in the list, since First throws otherwise.
        /// </summary>
        private static string GetPropertyValue(IList<ElementTreeListNode> _list, ElementTreeListNode elemData)
        {
            if (elemData is null)
                return null;

            string name = elemData.Name;

            while (elemData.ParentID != 0)
            {
                elemData = _list.First(elem => elem.ID == elemData.ParentID);
                // An ancestor's name is prepended only if that ancestor has a parent of its own,
                // so the topmost node is left out. For root R (ID 1), group G (ID 2, parent 1) and
                // element E (parent 2), the result is "G\E".
                if (elemData.ParentID != 0)
                    name = elemData.Name + @"\" + name;
            }

            return name;
        }

        /// <summary>
        /// Shows a binary value by its name field; any other value keeps its default text.
        /// </summary>
        internal void DisplayBinaryName(object sender, CustomDisplayTextEventArgs e)
        {
            var re = e.Value as RegistryPropertyBinaryData;
            if (re is null)
                return;

            e.DisplayText = re.name;
        }

        /// <summary>
        /// Sets the cell or editor text for tree lookups. The sender may be a live
        /// TreeListLookUpEdit or the repository item itself. Checkbox trees show all checked
        /// elements, and plain trees show the selected element's path.
        /// </summary>
        internal void DisplayLookUpText(object sender, CustomDisplayTextEventArgs e)
        {
            var lookUpEdit = sender as TreeListLookUpEdit;

            // While the user is typing an auto-search, the typed text is left untouched.
            if (lookUpEdit is not null && (!string.IsNullOrEmpty(lookUpEdit.AutoSearchText)))
                return;

            var repositoryItemLookUp = lookUpEdit is null ? sender as RepositoryItemTreeListLookUpEdit : lookUpEdit.Properties;
            if (repositoryItemLookUp is null)
                return;

            List<ElementTreeListNode> list;
            if ((list = repositoryItemLookUp.DataSource as List<ElementTreeListNode>) is null)
                return;

            // With checkboxes shown, the text comes from the tree's check states rather than from
            // e.Value.
            if (repositoryItemLookUp.TreeList.OptionsView.ShowCheckBoxes)
            {
                TreeList tree = repositoryItemLookUp.TreeList;
                e.DisplayText = GetSelectedValue(tree, list);
                return;
            }

            if (e.Value is not Guid guid)
                return;

            ElementTreeListNode selectedNode;
            if ((selectedNode = GetElemByGUID(guid, list)) is null)
                return;

            // Path of the selected element, plus its number in brackets when one is set. For
            // example, "G\E" with Number "7" becomes "G\E [7]".
            e.DisplayText = GetPropertyValue(list, selectedNode);

            if (!string.IsNullOrWhiteSpace(selectedNode.Number))
                e.DisplayText = e.DisplayText + " [" + selectedNode.Number + "]";
        }

        /// <summary>
        /// Joins the paths of the checked elements with "; ", skipping null records.
        /// </summary>
        private string GetSelectedValue(TreeList _treeList, List<ElementTreeListNode> _list)
        {
            var tt = string.Empty;

            foreach (var nod in GetValuesChecked(_treeList))
            {
                if (nod is not null)
                {
                    if (!string.IsNullOrEmpty(tt))
                        tt += @"; ";
                    tt += GetPropertyValue(_list, nod);
                }
            }

            return tt;
        }

        /// <summary>
        /// GUIDs of the checked elements, collected with the same rules as GetValuesChecked.
        /// </summary>
        internal static List<Guid> GetCheckedGuids(TreeList _treeList)
        {
            var nodes = GetValuesChecked(_treeList);
            return nodes.Select(node => node.GUID).ToList();
        }

        /// <summary>
        /// Collects the smallest set of checked elements under the first root node. A fully checked
        /// root is returned alone. A fully checked group is returned instead of its children. An
        /// indeterminate group is searched recursively. Unchecked groups are skipped.
        /// </summary>
        private static List<ElementTreeListNode> GetValuesChecked(TreeList _treeList, TreeListNode node = null)
        {
            if (node is null)
            {
                // The first call starts from the first root node. If that node is checked, it
                // alone represents the whole selection.
                node = _treeList.Nodes.FirstNode;
                if (node.Checked)
                {
                    var nod = _treeList.GetDataRecordByNode(node) as ElementTreeListNode;
                    return new List<ElementTreeListNode> { nod };
                }
            }

            var retNode = new List<ElementTreeListNode>();
            foreach (TreeListNode childNode in node.Nodes)
            {
                var el = _treeList.GetDataRecordByNode(childNode) as ElementTreeListNode;
                // Rows whose data record is not an ElementTreeListNode are skipped.
                switch (el)
                {
                    case null:
                        continue;

                    default:
                        // Example: group G fully checked gives [G]. Group H indeterminate with
                        // only its leaf c checked gives [c].
                        if (childNode.Nodes.Count > 0)
                        {
                            var st = childNode.CheckState;
                            switch (st)
                            {
                                case CheckState.Indeterminate:

                                    retNode.AddRange(GetValuesChecked(_treeList, childNode));
                                    break;

                                case CheckState.Checked:

                                    retNode.Add(el);
                                    break;
                            }
                        }
                        else
                        {
                            if (childNode.Checked)
                                retNode.Add(el);
                        }
                        break;
                }
            }


            return retNode;
        }

        /// <summary>
        /// Runs when a lookup popup opens. It expands the first root node, then focuses and scrolls
        /// to the node of the current Guid value, unless the user is typing a search or there is no
        /// value.
        /// </summary>
        internal void SelectLookUpNode(object sender, EventArgs e)
        {
            var te = (TreeListLookUpEdit)sender;
            var nodeRoot = te.Properties.TreeList.Nodes.FirstNode;
            nodeRoot?.Expand();

            if ((!string.IsNullOrEmpty(te.AutoSearchText)) || te.EditValue is null)
                return;

            if (te.EditValue is not Guid guid)
                return;

            // The Guid is resolved through the editor's DataSource list, and the tree node is then
            // found by that element's ID as key.
            var findedNode = GetElemByGUID(guid, (IEnumerable<ElementTreeListNode>)te.Properties.DataSource);
            if (findedNode is null)
                return;

            te.Properties.TreeList.SetFocusedNode(te.Properties.TreeList.FindNodeByKeyID(findedNode.ID));
            te.Properties.TreeList.MakeNodeVisible(te.Properties.TreeList.FocusedNode);
        }

        /// <summary>
        /// Each tree has its own wrapper so that tree_CustomDrawNodeImages knows which element
        /// type's image properties to request.
        /// </summary>
        private void _treeListLookUpProjects_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            tree_CustomDrawNodeImages(sender, e, ElementType.Project);
        }

        private void _treeListLookUpFirmware_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            tree_CustomDrawNodeImages(sender, e, ElementType.Firmware);
        }

        private void _treeListLookUpDevice_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            tree_CustomDrawNodeImages(sender, e, ElementType.Device);
        }

        private void _treeListLookUpDevicePrm_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            tree_CustomDrawNodeImages(sender, e, ElementType.DevicePrmConfig);
        }

        private void _treeListLookUpDeviceTask_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            tree_CustomDrawNodeImages(sender, e, ElementType.DeviceTaskConfig);
        }

        /// <summary>
        /// Draws the node image itself, tinted with the element's hue. Plain group nodes keep
        /// default drawing. Once Handled is set, a missing image collection means nothing is drawn
        /// for the node.
        /// </summary>
        private void tree_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e, ElementType elType)
        {
            var tree = (TreeList)sender;
            var nodeData = tree.GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (nodeData is null || nodeData.Type == GroupNodeType.Group)
                return;

            e.Handled = true;

            // Image index and hue come from the shell provider for this element's GUID. The hue is
            // read as an ARGB int.
            var mainProps = _shellProvider.GetImageProps(elType, nodeData.GUID);
            var imageCollection = (ImageCollection)tree.SelectImageList;
            if (imageCollection is null)
                return;

            var image = imageCollection.Images[mainProps.image];

            var color = Color.FromArgb(mainProps.hue);
            switch (nodeData.Type)
            {
                case GroupNodeType.Node:
                    if (image is null)
                        break;
            
                    // The color matrix from the hue tints the image as it is drawn at its natural
                    // size.
                    _imgAttributes.SetColorMatrix(color.getColorMatrix());
            
                    e.Graphics.DrawImage(image, new Rectangle(
                            e.SelectImageLocation.X,
                            e.SelectImageLocation.Y,
                            image.Width,
                            image.Height),
                        0, 0, image.Width, image.Height,
                        GraphicsUnit.Pixel, _imgAttributes);
                    break;
                case GroupNodeType.GroupNodes:
                    // Group-of-nodes rows draw the group icon from the collection key
                    // "TreeL_Gruppe.png", then the element's tinted image inset over it.
                    var imageGroup = imageCollection.Images["TreeL_Gruppe.png"];
                    // Locks the shared group image object so concurrent draws of that same Image
                    // do not overlap.
                    lock (imageGroup)
                    {
                        e.Graphics.DrawImage(imageGroup, e.SelectImageLocation);
                    }
                    
                    if (image is not null)
                    {
                        // The inset scales with image width over 32. A 32 px image is drawn at
                        // +3,+5 with size 26x26. A 16 px image (scale 0.5) is drawn at +1,+2 with
                        // size 13x13 after the int truncation.
                        var ImgSize = image.Width / 32f;
                        _imgAttributes.SetColorMatrix(color.getColorMatrix());
                    
                        e.Graphics.DrawImage(image, new Rectangle(
                            (int)(e.SelectImageLocation.X + 3 * ImgSize),
                            (int)(e.SelectImageLocation.Y + 5 * ImgSize),
                            (int)(image.Width - 6 * ImgSize),
                            (int)(image.Height - 6 * ImgSize)),
                            0, 0, image.Width, image.Height,
                            GraphicsUnit.Pixel, _imgAttributes);
                    }
                    break;
            }
        }

        /// <summary>Returns the list of all available image types.</summary>
        /// <returns><see cref="System.Drawing.Image"/> array.</returns>
        /// <seealso cref="System.Drawing.Image"/>
        public System.Drawing.Image[] GetTypeImages()
        {
            // Returns the type icons in the same order they were added, so index n belongs to the
            // PropType whose numeric value is n.
            return _smallTypeCollection.Images.ToArray();
        }

        /// <summary>
        /// Handler attached to every lookup tree's BeforeFocusNode. It takes no action, so the
        /// public BeforeFocusNode event is raised only through OnBeforeFocusNode.
        /// </summary>
        private void _BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
        }

        /// <summary>
        /// Raises BeforeFocusNode with the original sender, if anyone has subscribed.
        /// </summary>
        protected virtual void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            BeforeFocusNode?.Invoke(sender, e);
        }

        /// <summary>
        /// Forwards a DisableRowTreeList's enable query to this class's CheckNodeEnabled event.
        /// </summary>
        private void drtl_CheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            OnCheckNodeEnabled(sender, e);
        }

        /// <summary>
        /// Raises CheckNodeEnabled with the tree as sender, so subscribers can set the result on
        /// the shared event args.
        /// </summary>
        protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            CheckNodeEnabled?.Invoke(sender, e);
        }
    }
}
