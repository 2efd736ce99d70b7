/*
 * Supplies the in-place cell editors for registry property values and picks one for each property
 * type. The constructor stores the options and reads weekday names from the resolved locale.
 * InitializeComponent then builds every editor, and LoadNodes fills the five tree lookups with
 * element nodes from the shell provider. GetRepositoryItem maps a PropType, or a PropertyTable
 * value, to one of those editors by name. FormatPropertyValue and the display handlers turn stored
 * values into text by searching the same node lists the lookups use as data sources; for example a
 * GUID becomes a "parent > child" path, a color int becomes RGB text and a day mask becomes day
 * names. The table and delete buttons are single instances shared by many editors, and every
 * button click goes to one caller-supplied callback.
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
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Properties;
using DryIoc;
using ImageCollection = DevExpress.Utils.ImageCollection;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class RegistryValuePersistentRepository : PersistentRepository
    {
        #region Controls

        /// <summary>
        /// Source of element nodes, module images, per-node image properties, registry props and
        /// serial numbers; LoadNodes does nothing when it is null.
        /// </summary>
        private readonly IAutoGRAPHShell _shellProvider;

        /// <summary>
        /// Wired to ButtonClick of nearly every editor; the constructor replaces a null argument
        /// with an empty delegate so Invoke never fails.
        /// </summary>
        private readonly Action<object, ButtonPressedEventArgs> _valueColumnButtonClick;

        /// <summary>
        /// Each node list is both the DataSource of its lookup and the search set for
        /// FormatPropertyValue; a list stays empty when its type is not allowed, so GUIDs of that
        /// type format to a null path.
        /// </summary>
        private readonly List<ElementTreeListNode> _elementNodes = new List<ElementTreeListNode>();

        private readonly List<ElementTreeListNode> _needleTimeScheduleNodes = new List<ElementTreeListNode>();

        private readonly List<ElementTreeListNode> _temperatureTimeScheduleNodes = new List<ElementTreeListNode>();

        private readonly List<ElementTreeListNode> _signalNodes = new List<ElementTreeListNode>();

        private readonly List<ElementTreeListNode> _taskNodes = new List<ElementTreeListNode>();

        /// <summary>
        /// Shared by every tinted draw in DrawNodeImages; its color matrix is overwritten
        /// immediately before each DrawImage call.
        /// </summary>
        private readonly ImageAttributes _colorAttributes = new ImageAttributes();

        private readonly UserLookAndFeel _lookAndFeel;

        /// <summary>
        /// Allowed property types; null means all, which loads every lookup and lists every type in
        /// the type combo.
        /// </summary>
        private readonly PropType[] _types;

        /// <summary>
        /// When true, the shared table button is appended to each editor's buttons.
        /// </summary>
        private readonly bool _createTableButton;

        /// <summary>
        /// When true, the shared delete button is appended to each editor's buttons.
        /// </summary>
        private readonly bool _createDeleteButton;

        /// <summary>
        /// When false, the type combo gets its images only while its dropdown is open, so closed
        /// cells show text alone.
        /// </summary>
        private readonly bool _showTypeImages;

        /// <summary>
        /// Weekday names of the locale culture, indexed Sunday = 0, rotated by _firstDayOfWeek when
        /// the day list is built.
        /// </summary>
        private readonly string[] _shortestDayNames;

        /// <summary>
        /// DayOfWeek of the locale as an int, Sunday = 0, Monday = 1.
        /// </summary>
        private readonly int _firstDayOfWeek;

        private ImageCollection _typeImages;

        private RepositoryItemImageComboBox _typeImageComboBox;

        private RepositoryItemSpinEdit _spinEdit;

        private RepositoryItemDateEdit _dateEdit;

        private RepositoryItemButtonEdit _readOnlyButtonEdit;

        private RepositoryItemTreeListLookUpEdit _elementLookUpEdit;

        private RepositoryItemTreeListLookUpEdit _needleTimeScheduleLookUpEdit;

        private RepositoryItemTreeListLookUpEdit _temperatureTimeScheduleLookUpEdit;

        private RepositoryItemTreeListLookUpEdit _signalLookUpEdit;

        private RepositoryItemTreeListLookUpEdit _taskLookUpEdit;

        private RepositoryItemCheckedComboBoxEdit _dayOfWeekComboBoxEdit;

        private RepositoryItemButtonEdit _propertyTableTextEdit;

        private RepositoryItemTimeEdit _timeEdit;

        private RepositoryItemColorPickEdit _colorPickEdit;

        private RepositoryItemButtonEdit _propertyTableButtonEdit;

        private RepositoryItemButtonEdit _gridButtonMemoEdit;

        private RepositoryItemMemoExEdit _memoExEdit;

        private RepositoryItemButtonEdit _gridButtonTextEdit;

        private RepositoryItemButtonEdit _readOnlyTextEdit;

        private RepositoryItemButtonEdit _disabledButtonEdit;

        private DisableRowTreeList _elementTreeList;

        private DisableRowTreeList _needleTimeScheduleTreeList;

        private DisableRowTreeList _temperatureTimeScheduleTreeList;

        private DisableRowTreeList _signalTreeList;

        private DisableRowTreeList _taskTreeList;

        private TreeListColumn _nameColumn;

        /// <summary>
        /// One instance is added to many repository items, so a change to it shows in all of them.
        /// </summary>
        private EditorButton _tableButton;

        private EditorButton _deleteButton;

        /// <summary>
        /// Raised through OnBeforeFocusNode.
        /// </summary>
        public event BeforeFocusNodeEventHandler BeforeFocusNode;

        /// <summary>
        /// Re-raised for every DisableRowTreeList that LoadNodes hooks up.
        /// </summary>
        public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

        #endregion

        #region constructors

        /// <summary>
        /// Brings the memo editor's window to the front before a keystroke is re-sent to it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr point);

        /// <summary>
        /// Marked as a compile error, so code can only use the parameterized constructor; this one
        /// leaves every option field at its default.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public RegistryValuePersistentRepository()
        {
            InitializeComponent();
        }

        public RegistryValuePersistentRepository(IAutoGRAPHShell shellProvider, UserLookAndFeel lookAndFeel,
            PropType[] types, Guid guid, Action<object, ButtonPressedEventArgs> valueColumnButtonClick,
            bool createTableButton = false, bool createDeleteButton = false, bool showTypeImages = true)
        {
            _lookAndFeel = lookAndFeel;
            _types = types;
            // Null callback becomes a no-op so the later `.Invoke` subscriptions never dereference
            // null.
            _valueColumnButtonClick = valueColumnButtonClick ?? (delegate { });
            _createTableButton = createTableButton;
            _createDeleteButton = createDeleteButton;
            _showTypeImages = showTypeImages;
            // The locale comes from the container's current scope; its culture supplies the
            // weekday names and the first day of week for the day picker.
            var resolverContext = (IResolverContext) GlobalSettings.Container;
            var language = resolverContext.WithCurrentScope(resolverContext.CurrentScope).Resolve<ILocale>();
            CultureInfo eg = AutoGRAPHShell.Extenders.StringExtenders.getCultureInfoByTwoLetter(language.Locale);
            _shortestDayNames = eg.DateTimeFormat.ShortestDayNames;
            _firstDayOfWeek = (int) eg.DateTimeFormat.FirstDayOfWeek;
            _shellProvider = shellProvider;
            // Must run after the option fields are set, because it reads _types, the button flags,
            // _showTypeImages and the day names. It must also run before LoadNodes, which uses the
            // lookups it creates.
            InitializeComponent();
            // A lookup is filled only when its type is allowed or when no type filter was given.
            if (types == null || types.Contains(PropType.Element))
                LoadNodes(ElementType.Element, _elementNodes, _elementLookUpEdit);
            if (types == null || types.Contains(PropType.NeedleTimeSchedule))
                LoadNodes(ElementType.NTSchedule, _needleTimeScheduleNodes, _needleTimeScheduleLookUpEdit);
            if (types == null || types.Contains(PropType.TemperatureTimeSchedule))
                LoadNodes(ElementType.RampTimeSchedule, _temperatureTimeScheduleNodes, _temperatureTimeScheduleLookUpEdit);
            if (types == null || types.Contains(PropType.Signal))
                LoadNodes(ElementType.SignalSource, _signalNodes, _signalLookUpEdit);
            if (types == null || types.Contains(PropType.Task))
                LoadNodes(ElementType.Task, _taskNodes, _taskLookUpEdit);
        }

        #endregion

        /// <summary>
        /// Creates every editor and configures it between BeginInit and EndInit. Each Name matches
        /// a RepositoryItemName member, which is how GetRepositoryItem finds it in Items, so the
        /// two must stay in step. Type images are added in the order of the PropType values used as
        /// image indexes. The day picker drops the last item SetFlags created and rotates the rest:
        /// with Monday first (1), item 0 shows name 1 with value 1 &lt;&lt; 1 = 2, and item 6 wraps
        /// to Sunday with value 1.
        /// </summary>
        private void InitializeComponent()
        {
            _typeImages = new ImageCollection();
            _typeImageComboBox = new RepositoryItemImageComboBox();
            _propertyTableButtonEdit = new RepositoryItemButtonEdit();
            _spinEdit = new RepositoryItemSpinEdit();
            _dateEdit = new RepositoryItemDateEdit();
            _timeEdit = new RepositoryItemTimeEdit();
            _memoExEdit = new RepositoryItemMemoExEdit();
            _colorPickEdit = new RepositoryItemColorPickEdit();
            _gridButtonTextEdit = new RepositoryItemButtonEdit();
            _gridButtonMemoEdit = new RepositoryItemButtonEdit();
            _propertyTableTextEdit = new RepositoryItemButtonEdit();
            _elementLookUpEdit = new RepositoryItemTreeListLookUpEdit();
            _needleTimeScheduleLookUpEdit = new RepositoryItemTreeListLookUpEdit();
            _temperatureTimeScheduleLookUpEdit = new RepositoryItemTreeListLookUpEdit();
            _signalLookUpEdit = new RepositoryItemTreeListLookUpEdit();
            _taskLookUpEdit = new RepositoryItemTreeListLookUpEdit();
            _elementTreeList = new DisableRowTreeList();
            _needleTimeScheduleTreeList = new DisableRowTreeList();
            _temperatureTimeScheduleTreeList = new DisableRowTreeList();
            _signalTreeList = new DisableRowTreeList();
            _taskTreeList = new DisableRowTreeList();
            _nameColumn = new TreeListColumn();
            _readOnlyTextEdit = new RepositoryItemButtonEdit();
            _disabledButtonEdit = new RepositoryItemButtonEdit();
            _readOnlyButtonEdit = new RepositoryItemButtonEdit();
            _dayOfWeekComboBoxEdit = new RepositoryItemCheckedComboBoxEdit();
            _tableButton = new EditorButton();
            _deleteButton = new EditorButton(ButtonPredefines.Close);
            ((ISupportInitialize) _typeImages).BeginInit();
            ((ISupportInitialize) _typeImageComboBox).BeginInit();
            ((ISupportInitialize) _propertyTableButtonEdit).BeginInit();
            ((ISupportInitialize) _spinEdit).BeginInit();
            ((ISupportInitialize) _dateEdit).BeginInit();
            ((ISupportInitialize) _dateEdit.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) _timeEdit).BeginInit();
            ((ISupportInitialize) _memoExEdit).BeginInit();
            ((ISupportInitialize) _colorPickEdit).BeginInit();
            ((ISupportInitialize) _gridButtonTextEdit).BeginInit();
            ((ISupportInitialize) _gridButtonMemoEdit).BeginInit();
            ((ISupportInitialize) _propertyTableTextEdit).BeginInit();
            ((ISupportInitialize) _elementLookUpEdit).BeginInit();
            ((ISupportInitialize) _needleTimeScheduleLookUpEdit).BeginInit();
            ((ISupportInitialize) _temperatureTimeScheduleLookUpEdit).BeginInit();
            ((ISupportInitialize) _signalLookUpEdit).BeginInit();
            ((ISupportInitialize) _taskLookUpEdit).BeginInit();
            ((ISupportInitialize) _elementTreeList).BeginInit();
            ((ISupportInitialize) _needleTimeScheduleTreeList).BeginInit();
            ((ISupportInitialize) _temperatureTimeScheduleTreeList).BeginInit();
            ((ISupportInitialize) _signalTreeList).BeginInit();
            ((ISupportInitialize) _taskTreeList).BeginInit();
            ((ISupportInitialize) _readOnlyTextEdit).BeginInit();
            ((ISupportInitialize) _disabledButtonEdit).BeginInit();
            ((ISupportInitialize) _readOnlyButtonEdit).BeginInit();
            ((ISupportInitialize) _dayOfWeekComboBoxEdit).BeginInit();
            if (_createTableButton) _tableButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;
            if (_createDeleteButton) _deleteButton.ToolTip = GlobalSettings.CommonFields.StrPropertyTableToolTip;
            Items.AddRange(new RepositoryItem[]
                {
                    _typeImageComboBox, _propertyTableButtonEdit, _spinEdit, _dateEdit,
                    _timeEdit,
                    _memoExEdit, _colorPickEdit, _gridButtonTextEdit,
                    _gridButtonMemoEdit,
                    _propertyTableTextEdit, _elementLookUpEdit, _needleTimeScheduleLookUpEdit,
                    _temperatureTimeScheduleLookUpEdit,
                    _signalLookUpEdit, _taskLookUpEdit, _readOnlyTextEdit,
                    _disabledButtonEdit,
                    _readOnlyButtonEdit, _dayOfWeekComboBoxEdit
                });
            _typeImages.Images.Add(Resources.wta);
            _typeImages.Images.Add(Resources.wsw);
            _typeImages.Images.Add(Resources.wsp);
            _typeImages.Images.Add(Resources.wtb);
            _typeImages.Images.Add(Resources.wtd);
            _typeImages.Images.Add(Resources.wsv);
            _typeImages.Images.Add(Resources.wsn);
            _typeImages.Images.Add(Resources.wsm);
            _typeImages.Images.Add(Resources.wsz);
            _typeImages.Images.Add(Resources.wsx);
            _typeImages.Images.Add(Resources.wig);
            _typeImages.Images.Add(Resources.wsy);
            _typeImages.Images.Add(Resources.wso);
            _typeImages.Images.Add(Resources.wsu);
            _typeImages.Images.Add(Resources.whr);
            _typeImages.Images.Add(Resources.wss);
            _typeImages.Images.Add(Resources.wsq);
            _typeImages.Images.Add(Resources.wst);
            _typeImages.Images.Add(Resources.wtc);
            _typeImages.Images.Add(Resources.wtc);
            _typeImageComboBox.AutoHeight = false;
            _typeImageComboBox.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
            _typeImageComboBox.Name = "repositoryItemTypeImageComboBox";
            if (!_showTypeImages)
            {
                _typeImageComboBox.QueryCloseUp += HideTypeImages;
                _typeImageComboBox.QueryPopUp += ShowTypeImages;
            }
            else
            {
                _typeImageComboBox.SmallImages = _typeImages;
            }

            if (_types != null)
            {
                _typeImageComboBox.Items.AddRange(GlobalSettings.CommonFields.RepositoryTypeGridColumnItems
                    .Where(IsAllowedType)
                    .Select(e => new ImageComboBoxItem(e.Display, e.Value, (int) (PropType) e.Value)).ToArray());
            }
            else
            {
                _typeImageComboBox.Items.AddRange(GlobalSettings.CommonFields.RepositoryTypeGridColumnItems.Select(
                    e => new ImageComboBoxItem(e.Display, e.Value, (int) (PropType) e.Value)).ToArray());
            }

            _typeImageComboBox.DropDownRows = _typeImageComboBox.Items.Count;

            _propertyTableButtonEdit.AutoHeight = false;
            _propertyTableButtonEdit.Name = "repositoryPropertyTableButtonEdit";
            if (_createTableButton) _propertyTableButtonEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _propertyTableButtonEdit.Buttons.Add(_deleteButton);
            _propertyTableButtonEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _spinEdit.AllowNullInput = DefaultBoolean.False;
            _spinEdit.AutoHeight = false;
            _spinEdit.Buttons.Add(new EditorButton());
            _spinEdit.EditFormat.FormatType = FormatType.Numeric;
            _spinEdit.Mask.UseMaskAsDisplayFormat = true;
            _spinEdit.Name = "repositoryItemPropTableButtonSpinEdit";
            _spinEdit.MaxValue = int.MaxValue;
            _spinEdit.MinValue = int.MinValue;
            if (_createTableButton) _spinEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _spinEdit.Buttons.Add(_deleteButton);
            _spinEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _dateEdit.AllowNullInput = DefaultBoolean.False;
            _dateEdit.AutoHeight = false;
            _dateEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _dateEdit.CalendarTimeProperties.Buttons.Add(new EditorButton());
            _dateEdit.Name = "repositoryItemPropTableButtonDateEdit";
            if (_createTableButton) _dateEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _dateEdit.Buttons.Add(_deleteButton);
            _dateEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _timeEdit.AutoHeight = false;
            _timeEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _timeEdit.Name = "repositoryItemPropTableButtonTimeEdit";
            if (_createTableButton) _timeEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _timeEdit.Buttons.Add(_deleteButton);
            _timeEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _memoExEdit.AutoHeight = false;
            _memoExEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _memoExEdit.Name = "repositoryItemPropTableButtonMemoEdit";
            _memoExEdit.PopupFormMinSize = new Size(20, 0);
            _memoExEdit.ShowIcon = false;
            _memoExEdit.QueryPopUp += MemoExEditQueryPopUp;
            _memoExEdit.KeyPress += MemoExEditKeyPress;
            if (_createTableButton) _memoExEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _memoExEdit.Buttons.Add(_deleteButton);
            _memoExEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _colorPickEdit.AutoHeight = false;
            _colorPickEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _colorPickEdit.Name = "repositoryItemPropTableButtonColorPickEdit";
            _colorPickEdit.StoreColorAsInteger = true;
            _colorPickEdit.ShowSystemColors = false;
            _colorPickEdit.KeyPress += ColorPickEditKeyPress;
            if (_createTableButton) _colorPickEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _colorPickEdit.Buttons.Add(_deleteButton);
            _colorPickEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            var skin = EditorsSkins.GetSkin(_lookAndFeel);
            var obj = EditorsSkins.SkinCheckBox;
            var images = skin[obj].Image.GetImages();
            _gridButtonTextEdit.AutoHeight = false;
            var editorButton = new EditorButton(ButtonPredefines.Glyph);
            editorButton.Image = images.Images[0];
            _gridButtonTextEdit.Buttons.Add(editorButton);
            _gridButtonTextEdit.Name = "repositoryGridButtonTextEdit";
            _gridButtonTextEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            _gridButtonTextEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _gridButtonTextEdit.CustomDisplayText += DisplayBoolText;
            _gridButtonTextEdit.KeyPress += ButtonEditKeyPress;
            if (_createTableButton) _gridButtonTextEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _gridButtonTextEdit.Buttons.Add(_deleteButton);
            _gridButtonMemoEdit.AutoHeight = false;
            var editorButton2 = new EditorButton(ButtonPredefines.Glyph);
            editorButton2.Image = images.Images[4];
            _gridButtonMemoEdit.Buttons.Add(editorButton2);
            _gridButtonMemoEdit.Name = "repositoryGridButtonMemoEdit";
            _gridButtonMemoEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            _gridButtonMemoEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _gridButtonMemoEdit.CustomDisplayText += DisplayBoolText;
            _gridButtonMemoEdit.KeyPress += ButtonEditKeyPress;
            if (_createTableButton) _gridButtonMemoEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _gridButtonMemoEdit.Buttons.Add(_deleteButton);
            _propertyTableTextEdit.AllowHtmlDraw = DefaultBoolean.True;
            _propertyTableTextEdit.AutoHeight = false;
            _propertyTableTextEdit.Name = "repositoryPropertyTableTextEdit";
            _propertyTableTextEdit.ReadOnly = true;
            _propertyTableTextEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            _propertyTableTextEdit.CustomDisplayText += DisplayPropertyTableText;
            _propertyTableTextEdit.KeyPress += PropertyTableEditKeyPress;
            if (_createTableButton) _propertyTableTextEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _propertyTableTextEdit.Buttons.Add(_deleteButton);
            _propertyTableTextEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _elementLookUpEdit.AutoExpandAllNodes = false;
            _elementLookUpEdit.AutoHeight = false;
            _elementLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _elementLookUpEdit.DisplayMember = "Name";
            _elementLookUpEdit.Name = "elementRepositoryTreeListLookUp";
            _elementLookUpEdit.NullText = "";
            _elementLookUpEdit.PopupFormMinSize = new Size(20, 20);
            _elementLookUpEdit.PopupFormSize = new Size(150, 150);
            _elementLookUpEdit.ShowFooter = false;
            _elementLookUpEdit.TreeList = _elementTreeList;
            _elementLookUpEdit.ValueMember = "GUID";
            _elementLookUpEdit.PopupFilterMode = PopupFilterMode.StartsWith;
            _elementLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            _elementLookUpEdit.ImmediatePopup = true;
            _elementLookUpEdit.AutoComplete = true;
            _elementLookUpEdit.CloseUp += TreeLookUpCloseUp;
            _elementLookUpEdit.QueryPopUp += TreeLookUpQueryPopUp;
            _elementLookUpEdit.Popup += SyncTreeLookUpSelection;
            _elementLookUpEdit.CustomDisplayText += DisplayTreeLookUpText;
            if (_createTableButton) _elementLookUpEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _elementLookUpEdit.Buttons.Add(_deleteButton);
            _elementLookUpEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _elementTreeList.Columns.AddRange(new[] {_nameColumn});
            _elementTreeList.Location = new Point(0, 0);
            _elementTreeList.Name = "unGUIDePersistentRepositoryTreeList";
            _elementTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
            _elementTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            _elementTreeList.RootValue = string.Empty;
            _elementTreeList.OptionsView.ShowColumns = false;
            _elementTreeList.OptionsView.ShowHorzLines = false;
            _elementTreeList.OptionsView.ShowIndentAsRowStyle = true;
            _elementTreeList.OptionsView.ShowIndicator = false;
            _elementTreeList.OptionsView.ShowVertLines = false;
            _elementTreeList.Size = new Size(200, 200);
            _elementTreeList.TabIndex = 0;
            _elementTreeList.CustomDrawNodeImages += DrawElementNodeImages;
            _elementTreeList.GetNodeDisplayValue += GetTreeNodeDisplayValue;
            _elementTreeList.CompareNodeValues += CompareTreeNodes;
            _needleTimeScheduleLookUpEdit.AutoExpandAllNodes = false;
            _needleTimeScheduleLookUpEdit.AutoHeight = false;
            _needleTimeScheduleLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _needleTimeScheduleLookUpEdit.DisplayMember = "Name";
            _needleTimeScheduleLookUpEdit.Name = "needleTimeScheduleRepositoryTreeListLookUp";
            _needleTimeScheduleLookUpEdit.NullText = "";
            _needleTimeScheduleLookUpEdit.PopupFormMinSize = new Size(20, 20);
            _needleTimeScheduleLookUpEdit.PopupFormSize = new Size(150, 150);
            _needleTimeScheduleLookUpEdit.ShowFooter = false;
            _needleTimeScheduleLookUpEdit.TreeList = _needleTimeScheduleTreeList;
            _needleTimeScheduleLookUpEdit.ValueMember = "GUID";
            _needleTimeScheduleLookUpEdit.PopupFilterMode = PopupFilterMode.StartsWith;
            _needleTimeScheduleLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            _needleTimeScheduleLookUpEdit.ImmediatePopup = true;
            _needleTimeScheduleLookUpEdit.AutoComplete = false;
            _needleTimeScheduleLookUpEdit.CloseUp += TreeLookUpCloseUp;
            _needleTimeScheduleLookUpEdit.QueryPopUp += TreeLookUpQueryPopUp;
            _needleTimeScheduleLookUpEdit.Popup += SyncTreeLookUpSelection;
            _needleTimeScheduleLookUpEdit.CustomDisplayText += DisplayTreeLookUpText;
            if (_createTableButton) _needleTimeScheduleLookUpEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _needleTimeScheduleLookUpEdit.Buttons.Add(_deleteButton);
            _needleTimeScheduleLookUpEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _needleTimeScheduleTreeList.Columns.AddRange(new[] {_nameColumn});
            _needleTimeScheduleTreeList.Location = new Point(0, 0);
            _needleTimeScheduleTreeList.Name = "needleTimeScheduleRepositoryTreeList";
            _needleTimeScheduleTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
            _needleTimeScheduleTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            _needleTimeScheduleTreeList.OptionsFind.FindDelay = 100;
            _needleTimeScheduleTreeList.RootValue = string.Empty;
            _needleTimeScheduleTreeList.OptionsView.ShowColumns = false;
            _needleTimeScheduleTreeList.OptionsView.ShowHorzLines = false;
            _needleTimeScheduleTreeList.OptionsView.ShowIndentAsRowStyle = true;
            _needleTimeScheduleTreeList.OptionsView.ShowIndicator = false;
            _needleTimeScheduleTreeList.OptionsView.ShowVertLines = false;
            _needleTimeScheduleTreeList.Size = new Size(200, 200);
            _needleTimeScheduleTreeList.TabIndex = 0;
            _needleTimeScheduleTreeList.CustomDrawNodeImages += DrawNeedleTimeScheduleNodeImages;
            _needleTimeScheduleTreeList.CompareNodeValues += CompareTreeNodes;
            _nameColumn.FieldName = "Name";
            _nameColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            _nameColumn.Name = "nameTreeListColumn";
            _nameColumn.OptionsColumn.FixedWidth = false;
            _nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            _nameColumn.SortOrder = SortOrder.Ascending;
            _nameColumn.Visible = true;
            _nameColumn.VisibleIndex = 0;
            _temperatureTimeScheduleLookUpEdit.AutoExpandAllNodes = false;
            _temperatureTimeScheduleLookUpEdit.AutoHeight = false;
            _temperatureTimeScheduleLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _temperatureTimeScheduleLookUpEdit.DisplayMember = "Name";
            _temperatureTimeScheduleLookUpEdit.Name = "temperatureTimeScheduleRepositoryTreeListLookUp";
            _temperatureTimeScheduleLookUpEdit.NullText = "";
            _temperatureTimeScheduleLookUpEdit.PopupFormMinSize = new Size(20, 20);
            _temperatureTimeScheduleLookUpEdit.PopupFormSize = new Size(150, 150);
            _temperatureTimeScheduleLookUpEdit.ShowFooter = false;
            _temperatureTimeScheduleLookUpEdit.TreeList = _temperatureTimeScheduleTreeList;
            _temperatureTimeScheduleLookUpEdit.ValueMember = "GUID";
            _temperatureTimeScheduleLookUpEdit.PopupFilterMode = PopupFilterMode.StartsWith;
            _temperatureTimeScheduleLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            _temperatureTimeScheduleLookUpEdit.ImmediatePopup = true;
            _temperatureTimeScheduleLookUpEdit.AutoComplete = true;
            _temperatureTimeScheduleLookUpEdit.CloseUp += TreeLookUpCloseUp;
            _temperatureTimeScheduleLookUpEdit.QueryPopUp += TreeLookUpQueryPopUp;
            _temperatureTimeScheduleLookUpEdit.Popup += SyncTreeLookUpSelection;
            _temperatureTimeScheduleLookUpEdit.CustomDisplayText += DisplayTreeLookUpText;
            if (_createTableButton) _temperatureTimeScheduleLookUpEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _temperatureTimeScheduleLookUpEdit.Buttons.Add(_deleteButton);
            _temperatureTimeScheduleLookUpEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _temperatureTimeScheduleTreeList.Columns.AddRange(new[] {_nameColumn});
            _temperatureTimeScheduleTreeList.Location = new Point(0, 0);
            _temperatureTimeScheduleTreeList.Name = "temperatureTimeScheduleRepositoryTreeList";
            _temperatureTimeScheduleTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
            _temperatureTimeScheduleTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            _temperatureTimeScheduleTreeList.OptionsFind.FindDelay = 100;
            _temperatureTimeScheduleTreeList.OptionsView.ShowColumns = false;
            _temperatureTimeScheduleTreeList.OptionsView.ShowHorzLines = false;
            _temperatureTimeScheduleTreeList.OptionsView.ShowIndentAsRowStyle = true;
            _temperatureTimeScheduleTreeList.OptionsView.ShowIndicator = false;
            _temperatureTimeScheduleTreeList.OptionsView.ShowVertLines = false;
            _temperatureTimeScheduleTreeList.Size = new Size(200, 200);
            _temperatureTimeScheduleTreeList.TabIndex = 0;
            _temperatureTimeScheduleTreeList.CustomDrawNodeImages += DrawTemperatureTimeScheduleNodeImages;
            _temperatureTimeScheduleTreeList.CompareNodeValues += CompareTreeNodes;
            _signalLookUpEdit.AutoExpandAllNodes = false;
            _signalLookUpEdit.AutoHeight = false;
            _signalLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _signalLookUpEdit.DisplayMember = "Name";
            _signalLookUpEdit.Name = "elementSignalTreeListLookUpEdit";
            _signalLookUpEdit.NullText = "";
            _signalLookUpEdit.PopupFormMinSize = new Size(20, 20);
            _signalLookUpEdit.PopupFormSize = new Size(150, 150);
            _signalLookUpEdit.ShowFooter = false;
            _signalLookUpEdit.TreeList = _signalTreeList;
            _signalLookUpEdit.ValueMember = "GUID";
            _signalLookUpEdit.PopupFilterMode = PopupFilterMode.StartsWith;
            _signalLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            _signalLookUpEdit.ImmediatePopup = true;
            _signalLookUpEdit.AutoComplete = true;
            _signalLookUpEdit.CloseUp += TreeLookUpCloseUp;
            _signalLookUpEdit.QueryPopUp += TreeLookUpQueryPopUp;
            _signalLookUpEdit.Popup += SyncTreeLookUpSelection;
            _signalLookUpEdit.CustomDisplayText += DisplayTreeLookUpText;
            if (_createTableButton) _signalLookUpEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _signalLookUpEdit.Buttons.Add(_deleteButton);
            _signalLookUpEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _signalTreeList.Columns.AddRange(new[] {_nameColumn});
            _signalTreeList.Location = new Point(0, 0);
            _signalTreeList.Name = "digitalSignalIdRepositoryTreeList";
            _signalTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
            _signalTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            _signalTreeList.OptionsFind.FindDelay = 100;
            _signalTreeList.OptionsView.ShowColumns = false;
            _signalTreeList.OptionsView.ShowHorzLines = false;
            _signalTreeList.OptionsView.ShowIndentAsRowStyle = true;
            _signalTreeList.OptionsView.ShowIndicator = false;
            _signalTreeList.OptionsView.ShowVertLines = false;
            _signalTreeList.Size = new Size(200, 200);
            _signalTreeList.TabIndex = 0;
            _signalTreeList.CustomDrawNodeImages += DrawSignalNodeImages;
            _signalTreeList.CompareNodeValues += CompareTreeNodes;
            _taskLookUpEdit.AutoExpandAllNodes = false;
            _taskLookUpEdit.AutoHeight = false;
            _taskLookUpEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _taskLookUpEdit.DisplayMember = "Name";
            _taskLookUpEdit.Name = "elementTaskTreeListLookUpEdit";
            _taskLookUpEdit.NullText = "";
            _taskLookUpEdit.PopupFormMinSize = new Size(20, 20);
            _taskLookUpEdit.PopupFormSize = new Size(150, 150);
            _taskLookUpEdit.ShowFooter = false;
            _taskLookUpEdit.TreeList = _taskTreeList;
            _taskLookUpEdit.ValueMember = "GUID";
            _taskLookUpEdit.PopupFilterMode = PopupFilterMode.StartsWith;
            _taskLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            _taskLookUpEdit.ImmediatePopup = true;
            _taskLookUpEdit.AutoComplete = true;
            _taskLookUpEdit.CloseUp += TreeLookUpCloseUp;
            _taskLookUpEdit.QueryPopUp += TreeLookUpQueryPopUp;
            _taskLookUpEdit.Popup += SyncTreeLookUpSelection;
            _taskLookUpEdit.CustomDisplayText += DisplayTreeLookUpText;
            if (_createTableButton) _taskLookUpEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _taskLookUpEdit.Buttons.Add(_deleteButton);
            _taskLookUpEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _taskTreeList.Columns.AddRange(new[] {_nameColumn});
            _taskTreeList.Location = new Point(0, 0);
            _taskTreeList.Name = "elementTaskRepositoryTreeList";
            _taskTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
            _taskTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            _taskTreeList.OptionsFind.FindDelay = 100;
            _taskTreeList.OptionsView.ShowColumns = false;
            _taskTreeList.OptionsView.ShowHorzLines = false;
            _taskTreeList.OptionsView.ShowIndentAsRowStyle = true;
            _taskTreeList.OptionsView.ShowIndicator = false;
            _taskTreeList.OptionsView.ShowVertLines = false;
            _taskTreeList.Size = new Size(200, 200);
            _taskTreeList.TabIndex = 0;
            _taskTreeList.CustomDrawNodeImages += DrawTaskNodeImages;
            _taskTreeList.CompareNodeValues += CompareTreeNodes;
            _readOnlyTextEdit.AutoHeight = false;
            _readOnlyTextEdit.Name = "unGUIDeRepositoryTreeListLookUp";
            _readOnlyTextEdit.ReadOnly = true;
            _readOnlyTextEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            _disabledButtonEdit.AutoHeight = false;
            _disabledButtonEdit.Buttons.Add(new EditorButton(ButtonPredefines.Right));
            _disabledButtonEdit.Name = "repositoryDisabledButtonEdit";
            _disabledButtonEdit.ReadOnly = true;
            _disabledButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            if (_createTableButton) _disabledButtonEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _disabledButtonEdit.Buttons.Add(_deleteButton);
            _disabledButtonEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _disabledButtonEdit.CustomDisplayText += DisplayBinaryDataName;
            _readOnlyButtonEdit.AutoHeight = false;
            _readOnlyButtonEdit.Buttons.Add(new EditorButton());
            _readOnlyButtonEdit.Name = "repositoryUNGUIDeButtonButtonEdit";
            _readOnlyButtonEdit.ReadOnly = true;
            _readOnlyButtonEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _dayOfWeekComboBoxEdit.Name = "elementListRepositoryItemCheckedComboBoxEdit";
            _dayOfWeekComboBoxEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            _dayOfWeekComboBoxEdit.SetFlags(typeof(FDayOfWeek));
            _dayOfWeekComboBoxEdit.Items.RemoveAt(_dayOfWeekComboBoxEdit.Items.Count - 1);
            _dayOfWeekComboBoxEdit.SelectAllItemVisible = false;
            for (int i = 0; i < 7; i++)
            {
                _dayOfWeekComboBoxEdit.Items[i].Description = _shortestDayNames[(i + _firstDayOfWeek) % 7];
                _dayOfWeekComboBoxEdit.Items[i].Value = (FDayOfWeek) (1 << ((i + _firstDayOfWeek) % 7));
            }

            _dayOfWeekComboBoxEdit.CustomDisplayText += DisplayDaysOfWeekText;
            if (_createTableButton) _dayOfWeekComboBoxEdit.Buttons.Add(_tableButton);
            if (_createDeleteButton) _dayOfWeekComboBoxEdit.Buttons.Add(_deleteButton);
            _dayOfWeekComboBoxEdit.ButtonClick += _valueColumnButtonClick.Invoke;
            _dayOfWeekComboBoxEdit.DrawListBoxItem += DrawDayOfWeekItem;
            ((ISupportInitialize) _typeImages).EndInit();
            ((ISupportInitialize) _typeImageComboBox).EndInit();
            ((ISupportInitialize) _propertyTableButtonEdit).EndInit();
            ((ISupportInitialize) _spinEdit).EndInit();
            ((ISupportInitialize) _dateEdit.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) _dateEdit).EndInit();
            ((ISupportInitialize) _timeEdit).EndInit();
            ((ISupportInitialize) _memoExEdit).EndInit();
            ((ISupportInitialize) _colorPickEdit).EndInit();
            ((ISupportInitialize) _gridButtonTextEdit).EndInit();
            ((ISupportInitialize) _gridButtonMemoEdit).EndInit();
            ((ISupportInitialize) _propertyTableTextEdit).EndInit();
            ((ISupportInitialize) _elementLookUpEdit).EndInit();
            ((ISupportInitialize) _needleTimeScheduleLookUpEdit).EndInit();
            ((ISupportInitialize) _temperatureTimeScheduleLookUpEdit).EndInit();
            ((ISupportInitialize) _signalLookUpEdit).EndInit();
            ((ISupportInitialize) _taskLookUpEdit).EndInit();
            ((ISupportInitialize) _elementTreeList).EndInit();
            ((ISupportInitialize) _needleTimeScheduleTreeList).EndInit();
            ((ISupportInitialize) _temperatureTimeScheduleTreeList).EndInit();
            ((ISupportInitialize) _signalTreeList).EndInit();
            ((ISupportInitialize) _taskTreeList).EndInit();
            ((ISupportInitialize) _readOnlyTextEdit).EndInit();
            ((ISupportInitialize) _disabledButtonEdit).EndInit();
            ((ISupportInitialize) _readOnlyButtonEdit).EndInit();
            ((ISupportInitialize) _dayOfWeekComboBoxEdit).EndInit();
            _elementTreeList.UpdateStyle();
            _elementTreeList.UpdateStyle();
            _temperatureTimeScheduleTreeList.UpdateStyle();
            _needleTimeScheduleTreeList.UpdateStyle();
            _signalTreeList.UpdateStyle();
            _taskTreeList.UpdateStyle();
        }

        /// <summary>
        /// f.Item is the item's FDayOfWeek value; weekend flags are drawn in red.
        /// </summary>
        private void DrawDayOfWeekItem(object e, ListBoxDrawItemEventArgs f)
        {
            var dayOfWeek = (FDayOfWeek) f.Item;
            if (dayOfWeek == FDayOfWeek.Saturday || dayOfWeek == FDayOfWeek.Sunday)
                f.Appearance.ForeColor = Color.Red;
        }

        /// <summary>
        /// Custom sort for the name column: nodes order by Type first, and ties are broken by name
        /// through StringExtenders.NumCompare.
        /// </summary>
        private void CompareTreeNodes(object e, CompareNodeValuesEventArgs f)
        {
            var treeList = (TreeList) e;
            var elementTreeListNode = treeList.GetDataRecordByNode(f.Node1) as ElementTreeListNode;
            var elementTreeListNode2 = treeList.GetDataRecordByNode(f.Node2) as ElementTreeListNode;
            int num = elementTreeListNode.Type.CompareTo(elementTreeListNode2.Type);
            if (num == 0)
                num = AGInterfaces.Extenders.StringExtenders.NumCompare(elementTreeListNode.Name,
                    elementTreeListNode2.Name);
            f.Result = num;
        }

        /// <summary>
        /// Wired only to the element tree; appends a non-blank Number in parentheses, e.g. "Pump
        /// (12)".
        /// </summary>
        private void GetTreeNodeDisplayValue(object e, GetNodeDisplayValueEventArgs f)
        {
            var elementTreeListNode = ((TreeList) e).GetDataRecordByNode(f.Node) as ElementTreeListNode;
            if (elementTreeListNode is null) return;
            string text = elementTreeListNode.Name;
            if (!string.IsNullOrWhiteSpace(elementTreeListNode.Number))
                text = text + " (" + elementTreeListNode.Number + ")";
            f.Value = text;
        }

        /// <summary>
        /// Subscribed only when _showTypeImages is false; attaches the images as the dropdown
        /// opens.
        /// </summary>
        private void ShowTypeImages(object e, CancelEventArgs f)
        {
            ((ImageComboBoxEdit) e).Properties.SmallImages = _typeImages;
        }

        /// <summary>
        /// Removes the images again when the dropdown closes, so the cell itself shows no image.
        /// </summary>
        private void HideTypeImages(object e, CancelEventArgs f)
        {
            ((ImageComboBoxEdit) e).Properties.SmallImages = null;
        }

        /// <summary>
        /// The first key typed into a closed memo cell opens the popup, focuses its window and
        /// re-sends the same character with SendKeys so it lands in the popup text. Marking the
        /// original handled stops it from being entered twice.
        /// </summary>
        private void MemoExEditKeyPress(object e, KeyPressEventArgs f)
        {
            var memoExEdit = e as MemoExEdit;
            if (memoExEdit is null || memoExEdit.IsPopupOpen) return;
            memoExEdit.ShowPopup();
            SetForegroundWindow(memoExEdit.Handle);
            char keyChar = f.KeyChar;
            SendKeys.SendWait(keyChar.ToString(CultureInfo.InvariantCulture));
            f.Handled = true;
        }

        /// <summary>
        /// Space clicks the first button, which for the boolean editors is the check-box glyph, so
        /// the press reaches the shared click callback.
        /// </summary>
        private void ButtonEditKeyPress(object e, KeyPressEventArgs f)
        {
            var buttonEdit = e as ButtonEdit;
            if (!(!(buttonEdit is null) & (f.KeyChar == ' '))) return;
            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            f.Handled = true;
        }

        /// <summary>
        /// Space clicks the first button of the property-table text editor, mirroring the boolean
        /// editors.
        /// </summary>
        private void PropertyTableEditKeyPress(object e, KeyPressEventArgs f)
        {
            var buttonEdit = e as ButtonEdit;
            if (!(!(buttonEdit is null) & (f.KeyChar == ' '))) return;
            buttonEdit.PerformClick(buttonEdit.Properties.Buttons[0]);
            f.Handled = true;
        }

        /// <summary>
        /// Space opens the color popup only when it is closed; every other key is left to the
        /// editor.
        /// </summary>
        private void ColorPickEditKeyPress(object e, KeyPressEventArgs f)
        {
            var colorPickEdit = e as ColorPickEdit;
            if (!((!(colorPickEdit is null)) && (!colorPickEdit.IsPopupOpen)) ||
                (f.KeyChar != ' ')) return;
            colorPickEdit.ShowPopup();
            f.Handled = true;
        }

        /// <summary>
        /// Loads every node of the element type from the shell, with an empty parent GUID.
        /// </summary>
        private void LoadNodes(ElementType e, List<ElementTreeListNode> f,
            RepositoryItemTreeListLookUpEdit g)
        {
            var elementNodes = _shellProvider.GetElementNodes(e, Guid.Empty, false);
            LoadNodes(e, f, g, elementNodes);
        }

        /// <summary>
        /// Loads the nodes from the shell's device-parameter task info for the given id.
        /// </summary>
        private void LoadNodes(ElementType e, List<ElementTreeListNode> f,
            RepositoryItemTreeListLookUpEdit g, Guid i)
        {
            var devPrmsTaskInfoArray = _shellProvider
               .GetDevPrmsTaskInfoArray(i);
            LoadNodes(e, f, g, devPrmsTaskInfoArray);
        }

        /// <summary>
        /// Hooks the tree's events, sets its images from the first module image collection, fills
        /// the node list and binds it. A null array keeps the list's current contents.
        /// </summary>
        private void LoadNodes(ElementType e, List<ElementTreeListNode> f,
            RepositoryItemTreeListLookUpEdit g, GroupOrElementInfo[] i)
        {
            if (_shellProvider is null) return;
            g.TreeList.BeforeFocusNode += TreeListBeforeFocusNode;
            if (g.TreeList is DisableRowTreeList disableRowTreeList)
            {
                // Enabled-state queries from this tree are forwarded to CheckNodeEnabled
                // subscribers.
                disableRowTreeList.DisableFocus = true;
                disableRowTreeList.CheckNodeEnabled += TreeListCheckNodeEnabled;
            }

            var imageCollection =
                _shellProvider.GetModuleImages(e)[0].ToDEImageCollection();
            g.TreeList.SelectImageList = imageCollection;
            if (i != null)
            {
                // The list is cleared and refilled rather than replaced, so the instance bound as
                // DataSource and searched by FormatPropertyValue stays the same object.
                f.Clear();
                int num = 1;
                f.AddRange(ElementTreeListNodeExtenders.CreateList(i, false, false, ref num, null, null, null, null,
                    null, true, null));
            }

            // Element nodes additionally get display names and numbers from the registry props and
            // serial numbers.
            if (e == ElementType.Element)
                ElementTreeListNodeExtenders.SetNamesAndNumbers(f, ElementType.Element,
                    _shellProvider.PropertiesRegistry.GetProps, _shellProvider.GetSerialNumber, null);
            g.DataSource = f;
        }

        /// <summary>
        /// A PropertyTable value takes precedence over the type argument. Its LastValue and
        /// CurrValue are reformatted with the table's own type, which mutates the value, before the
        /// read-only table editor is returned. Unknown returns null, and types not listed fall to
        /// the read-only text editor.
        /// </summary>
        public RepositoryItem GetRepositoryItem(PropType type, object value)
        {
            RepositoryItemName name;
            PropertyTable propertyTable = value as PropertyTable;
            if (!(propertyTable is null))
            {
                propertyTable.LastValue =
                    FormatPropertyValue(propertyTable.type, propertyTable.GetLastValue());
                propertyTable.CurrValue =
                    FormatPropertyValue(propertyTable.type, propertyTable.GetCurrentValue());
                name = RepositoryItemName.repositoryPropertyTableTextEdit;
                return Items[name.ToString()];
            }

            switch (type)
            {
                case PropType.Unknown:
                    return null;
                case PropType.String:
                case PropType.FilePath:
                    name = RepositoryItemName.repositoryPropertyTableButtonEdit;
                    break;
                case PropType.Int:
                case PropType.Double:
                case PropType.Long:
                    name = RepositoryItemName.repositoryItemPropTableButtonSpinEdit;
                    break;
                case PropType.Date:
                    name = RepositoryItemName.repositoryItemPropTableButtonDateEdit;
                    break;
                case PropType.PropertyTable:
                    // With the table button enabled, the read-only text editor is used; otherwise
                    // the read-only editor with a plain button.
                    name = _createTableButton
                        ? RepositoryItemName.repositoryPropertyTableTextEdit
                        : RepositoryItemName.repositoryUNGUIDeButtonButtonEdit;
                    break;
                case PropType.Time:
                    name = RepositoryItemName.repositoryItemPropTableButtonTimeEdit;
                    break;
                case PropType.Text:
                    name = RepositoryItemName.repositoryItemPropTableButtonMemoEdit;
                    break;
                case PropType.Color:
                    name = RepositoryItemName.repositoryItemPropTableButtonColorPickEdit;
                    break;
                case PropType.Boolean:
                    // A glyph belongs to a repository item, not a value, so null or false gets the
                    // editor with skin glyph 4 and true gets glyph 0.
                    name = value == null || value.Equals(false)
                        ? RepositoryItemName.repositoryGridButtonMemoEdit
                        : RepositoryItemName.repositoryGridButtonTextEdit;
                    break;
                case PropType.ByteArray:
                case PropType.Picture:
                case PropType.File:
                    name = RepositoryItemName.repositoryDisabledButtonEdit;
                    break;
                case PropType.Element:
                    name = RepositoryItemName.elementRepositoryTreeListLookUp;
                    break;
                case PropType.NeedleTimeSchedule:
                    name = RepositoryItemName.needleTimeScheduleRepositoryTreeListLookUp;
                    break;
                case PropType.TemperatureTimeSchedule:
                    name = RepositoryItemName.temperatureTimeScheduleRepositoryTreeListLookUp;
                    break;
                case PropType.Signal:
                    name = RepositoryItemName.elementSignalTreeListLookUpEdit;
                    break;
                case PropType.Task:
                    name = RepositoryItemName.elementTaskTreeListLookUpEdit;
                    break;
                case PropType.DaysOfWeek:
                    name = RepositoryItemName.elementListRepositoryItemCheckedComboBoxEdit;
                    break;
                default:
                    name = RepositoryItemName.unGUIDeRepositoryTreeListLookUp;
                    break;
            }

            return Items[name.ToString()];
        }

        private void TreeLookUpCloseUp(object e, CloseUpEventArgs f)
        {
            var treeListLookUpEdit = (TreeListLookUpEdit) e;
            if (f.AcceptValue) treeListLookUpEdit.SelectedText = string.Empty;
        }

        private void TreeLookUpQueryPopUp(object e, CancelEventArgs f)
        {
            var treeListLookUpEdit = (TreeListLookUpEdit) e;
            treeListLookUpEdit.Properties.PopupFormWidth = treeListLookUpEdit.Width;
        }

        private void MemoExEditQueryPopUp(object e, CancelEventArgs f)
        {
            var memoExEdit = (MemoExEdit) e;
            memoExEdit.Properties.PopupFormWidth = memoExEdit.Width;
        }

        private void DisplayPropertyTableText(object e, CustomDisplayTextEventArgs f)
        {
            var propertyTable = f.Value as PropertyTable;
            // Custom text appears only when CurrValue is null; it shows the entry count and the
            // formatted last value.
            if (propertyTable is null || propertyTable.CurrValue != null) return;
            f.DisplayText = string.Format(Resources.str_PropertySet, propertyTable.Entries.Length,
                propertyTable.LastValue);
        }

        /// <summary>
        /// Null gives an empty string. Each cast assumes the value matches the type: a Guid for
        /// lookup types, a DateTime for Time and Date, an int for Color and DaysOfWeek. A GUID that
        /// matches no node yields null. Example: Color -65536 is 0xFFFF0000, which fills
        /// str_colour_hue with R 255, G 0, B 0.
        /// </summary>
        internal string FormatPropertyValue(PropType e, object f)
        {
            if (f is null) return string.Empty;
            switch (e)
            {
                default:
                    return f.ToString();
                case PropType.Element:
                    return GetNodePath(_elementNodes, FindNode((Guid) f, _elementNodes));
                case PropType.NeedleTimeSchedule:
                    return GetNodePath(_needleTimeScheduleNodes, FindNode((Guid) f, _needleTimeScheduleNodes));
                case PropType.TemperatureTimeSchedule:
                    return GetNodePath(_temperatureTimeScheduleNodes,
                        FindNode((Guid) f, _temperatureTimeScheduleNodes));
                case PropType.Signal:
                    return GetNodePath(_signalNodes, FindNode((Guid) f, _signalNodes));
                case PropType.Task:
                    return GetNodePath(_taskNodes, FindNode((Guid) f, _taskNodes));
                case PropType.Time:
                {
                    var dateTime2 = (DateTime) f;
                    // 24-hour time with seconds, e.g. "14:05:09", independent of the culture's
                    // time pattern.
                    return dateTime2.ToString("HH:mm:ss");
                }
                case PropType.Date:
                {
                    var dateTime = (DateTime) f;
                    return dateTime.ToShortDateString();
                }
                case PropType.Color:
                {
                    var c = Color.FromArgb((int) f);
                    return string.Format(Resources.str_colour_hue, c.R, c.G, c.B);
                }
                case PropType.Boolean:
                {
                    // Any non-bool value is treated as false.
                    bool? flag = f as bool? ?? false;
                    return !flag.GetValueOrDefault()
                        ? GlobalSettings.CommonFields.str_false
                        : GlobalSettings.CommonFields.str_true;
                }
                case PropType.DaysOfWeek:
                {
                    var dayMask = (int) f;
                    return FormatDaysOfWeek(dayMask);
                }
            }
        }

        /// <summary>
        /// Only bool values get localized true/false text; anything else keeps its default display.
        /// </summary>
        private void DisplayBoolText(object e, CustomDisplayTextEventArgs f)
        {
            object value = f.Value;
            if (!(value is bool flag)) return;
            f.DisplayText = flag ? GlobalSettings.CommonFields.str_true : GlobalSettings.CommonFields.str_false;
        }

        /// <summary>
        /// Guid.Empty means no selection and returns null without scanning; if GUIDs repeat, the
        /// first match wins.
        /// </summary>
        private static ElementTreeListNode FindNode(Guid e, IEnumerable<ElementTreeListNode> f)
        {
            if (e == Guid.Empty) return null;
            return f.FirstOrDefault(t => t.GUID == e);
        }

        /// <summary>
        /// Climbs by ParentID until a node with ParentID 0 and prefixes each ancestor's name except
        /// that top node. Example: Root(ParentID 0) holds Group, which holds Pump; the result is
        /// "Group &gt; Pump". First throws if a ParentID is not in the list.
        /// </summary>
        private static string GetNodePath(IList<ElementTreeListNode> e,
            ElementTreeListNode f)
        {
            ElementTreeListNode elementTreeListNode = f;
            if (elementTreeListNode is null)
                return null;
            string text = elementTreeListNode.Name;
            while (elementTreeListNode.ParentID != 0)
            {
                elementTreeListNode = e.First(t => t.ID == elementTreeListNode.ParentID);
                if (elementTreeListNode.ParentID != 0)
                    text = elementTreeListNode.Name + " > " + text;
            }

            return text;
        }

        internal void DisplayBinaryDataName(object e, CustomDisplayTextEventArgs f)
        {
            var registryPropertyBinaryData = f.Value as RegistryPropertyBinaryData;
            if (!(registryPropertyBinaryData is null))
                f.DisplayText = registryPropertyBinaryData.name;
        }

        /// <summary>
        /// While the user is typing (AutoSearchText non-empty), the text is left alone. The sender
        /// may be the editor or the repository item. In check-box mode the text lists the checked
        /// paths; otherwise it is the path of the GUID value plus any number.
        /// </summary>
        internal void DisplayTreeLookUpText(object e, CustomDisplayTextEventArgs f)
        {
            RepositoryItemTreeListLookUpEdit repositoryItemTreeListLookUpEdit;
            if (e is TreeListLookUpEdit treeListLookUpEdit)
            {
                if (!string.IsNullOrEmpty(treeListLookUpEdit.AutoSearchText)) return;
                repositoryItemTreeListLookUpEdit = treeListLookUpEdit.Properties;
            }
            else
                repositoryItemTreeListLookUpEdit = e as RepositoryItemTreeListLookUpEdit;

            if (repositoryItemTreeListLookUpEdit is null) return;
            var list = repositoryItemTreeListLookUpEdit.DataSource as List<ElementTreeListNode>;
            if (list is null) return;
            if (repositoryItemTreeListLookUpEdit.TreeList.OptionsView.ShowCheckBoxes)
            {
                TreeList treeList = repositoryItemTreeListLookUpEdit.TreeList;
                f.DisplayText = GetCheckedNodesText(treeList, list);
                return;
            }

            if (!(f.Value is Guid needler)) return;
            var elementTreeListNode = FindNode(needler, list);
            if (elementTreeListNode is null) return;
            f.DisplayText = GetNodePath(list, elementTreeListNode);
            if (!string.IsNullOrWhiteSpace(elementTreeListNode.Number))
                f.DisplayText = f.DisplayText + " (" + elementTreeListNode.Number + ")";
        }

        /// <summary>
        /// Joins the paths of the checked nodes with " ; ", e.g. "A &gt; B ; C".
        /// </summary>
        private string GetCheckedNodesText(TreeList e, List<ElementTreeListNode> f)
        {
            string text = string.Empty;
            foreach (var elementTreeListNode in GetCheckedNodes(e))
            {
                ElementTreeListNode elementTreeListNode2 = elementTreeListNode;
                if (!(elementTreeListNode2 is null))
                {
                    if (!string.IsNullOrEmpty(text))
                        text += " ; ";
                    text += GetNodePath(f, elementTreeListNode2);
                }
            }

            return text;
        }

        /// <summary>
        /// GUIDs of the checked nodes, in the order GetCheckedNodes finds them.
        /// </summary>
        internal static List<Guid> GetCheckedGuids(TreeList e)
        {
            var list = GetCheckedNodes(e);
            return list.Select(e2 => e2.GUID).ToList();
        }

        /// <summary>
        /// Without a start node, a checked first root stands for the whole tree and is returned
        /// alone. Otherwise the start node's children are walked. A fully checked parent is added
        /// as one entry without its descendants, an indeterminate one is recursed into, and leaves
        /// are added when checked. Rows whose record is not an ElementTreeListNode are skipped
        /// together with their subtrees.
        /// </summary>
        private static List<ElementTreeListNode> GetCheckedNodes(TreeList e,
            TreeListNode f = null)
        {
            if (f is null)
            {
                f = e.Nodes.FirstNode;
                if (f.Checked)
                    return new List<ElementTreeListNode> {e.GetDataRecordByNode(f) as ElementTreeListNode};
            }

            List<ElementTreeListNode> result = new List<ElementTreeListNode>();
            foreach (TreeListNode treeListNode in f.Nodes)
            {
                if (!(e.GetDataRecordByNode(treeListNode) is ElementTreeListNode
                    elementTreeListNode)) continue;
                if (treeListNode.Nodes.Count > 0)
                {
                    CheckState checkState = treeListNode.CheckState;
                    switch (checkState)
                    {
                        case CheckState.Checked:
                            result.Add(elementTreeListNode);
                            break;
                        case CheckState.Indeterminate:
                            result.AddRange(GetCheckedNodes(e, treeListNode));
                            break;
                    }
                }
                else
                {
                    if (treeListNode.Checked) result.Add(elementTreeListNode);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs when the popup opens: it expands the first root, then, unless the user is typing,
        /// focuses and scrolls to the node whose GUID equals the edit value.
        /// </summary>
        internal void SyncTreeLookUpSelection(object e, EventArgs f)
        {
            var treeListLookUpEdit = (TreeListLookUpEdit) e;
            var firstNode = treeListLookUpEdit.Properties.TreeList.Nodes.FirstNode;
            if (firstNode != null) firstNode.Expand();
            if (!string.IsNullOrEmpty(treeListLookUpEdit.AutoSearchText)) return;
            object editValue = treeListLookUpEdit.EditValue;
            if (editValue is null) return;
            Guid needler;
            if (editValue is Guid)
                needler = (Guid) editValue;
            else
                return;
            ElementTreeListNode elementTreeListNode =
                FindNode(needler, (IEnumerable<ElementTreeListNode>) treeListLookUpEdit.Properties.DataSource);
            if (elementTreeListNode is null) return;
            // The tree's key is the node ID, so the GUID match is translated to its ID before the
            // lookup.
            treeListLookUpEdit.Properties.TreeList.SetFocusedNode(
                treeListLookUpEdit.Properties.TreeList.FindNodeByKeyID(elementTreeListNode.ID));
            treeListLookUpEdit.Properties.TreeList.MakeNodeVisible(
                treeListLookUpEdit.Properties.TreeList.FocusedNode);
        }

        private void DrawElementNodeImages(object e, CustomDrawNodeImagesEventArgs f)
        {
            DrawNodeImages(e, f, ElementType.Element);
        }

        private void DrawNeedleTimeScheduleNodeImages(object e, CustomDrawNodeImagesEventArgs f)
        {
            DrawNodeImages(e, f, ElementType.NTSchedule);
        }

        private void DrawTemperatureTimeScheduleNodeImages(object e, CustomDrawNodeImagesEventArgs f)
        {
            DrawNodeImages(e, f, ElementType.RampTimeSchedule);
        }

        private void DrawSignalNodeImages(object e, CustomDrawNodeImagesEventArgs f)
        {
            DrawNodeImages(e, f, ElementType.SignalSource);
        }

        private void DrawTaskNodeImages(object e, CustomDrawNodeImagesEventArgs f)
        {
            DrawNodeImages(e, f, ElementType.Task);
        }

        /// <summary>
        /// Root rows and rows without a node record keep default drawing. For other rows the shell
        /// supplies the image index and hue. A leaf draws the "wmm" base image, then the tinted
        /// icon inset in proportion to its width: a 32-px icon gives a scale of 1, an offset of (3,
        /// 5) and a 26×26 rectangle. A group draws the tinted icon at full size.
        /// </summary>
        private void DrawNodeImages(object e, CustomDrawNodeImagesEventArgs f, ElementType g)
        {
            var treeList = (TreeList) e;
            var elementTreeListNode = treeList.GetDataRecordByNode(f.Node) as ElementTreeListNode;
            if ((elementTreeListNode is null) || (elementTreeListNode.Type == GroupNodeType.Root))
            {
                return;
            }

            f.Handled = true;
            var mainImageProps = _shellProvider.GetImageProps(g, elementTreeListNode.GUID);
            var imageCollection = (ImageCollection) treeList.SelectImageList;
            if (imageCollection is null) return;
            var image = imageCollection.Images[mainImageProps.image];
            var color = Color.FromArgb(mainImageProps.hue);
            var type = elementTreeListNode.Type;
            if (type == GroupNodeType.Leaf)
            {
                var image2 = imageCollection.Images["wmm"];
                // Drawing of the shared base image is serialized by locking on the image object.
                lock (image2)
                {
                    f.Graphics.DrawImage(image2, f.SelectImageLocation);
                }

                if (image is null) return;
                var num = image.Width / 32f;
                // The hue becomes a color matrix on the shared attributes just before the draw
                // that uses it.
                _colorAttributes.SetColorMatrix(color.getColorMatrix());
                f.Graphics.DrawImage(image, new Rectangle(
                    (int) (f.SelectImageLocation.X + 3f * num),
                    (int) (f.SelectImageLocation.Y + 5f * num), (int) (image.Width - 6f * num),
                    (int) (image.Height - 6f * num)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel,
                    _colorAttributes);
            }
            else if (type == GroupNodeType.Group)
            {
                if (image is null) return;
                _colorAttributes.SetColorMatrix(color.getColorMatrix());
                f.Graphics.DrawImage(image, new Rectangle(f.SelectImageLocation.X, f.SelectImageLocation.Y, image.Width,
                    image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, _colorAttributes);
            }
        }

        public Image[] GetTypeImages()
        {
            // Returned in the order they were added, matching the PropType image indexes.
            return _typeImages.Images.ToArray();
        }

        private void TreeListBeforeFocusNode(object e, BeforeFocusNodeEventArgs f)
        {
        }

        protected virtual void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // Copying the delegate before the null check keeps an unsubscribe between the check
            // and the call from causing a null invocation.
            var eventHandler = BeforeFocusNode;
            if (eventHandler is null) return;
            eventHandler(sender, e);
        }

        private void TreeListCheckNodeEnabled(object e, NodeEnabledEventArgs f)
        {
            // Passes the tree list on as the sender, so subscribers can tell which lookup asked.
            OnCheckNodeEnabled(e, f);
        }

        protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            var eventHandler = CheckNodeEnabled;
            if (eventHandler is null) return;
            eventHandler(sender, e);
        }

        private bool IsAllowedType(LookUpEditItem e)
        {
            // Only called when _types is non-null; each item's Value is cast to PropType.
            return _types.Contains((PropType) e.Value);
        }
    }
}
