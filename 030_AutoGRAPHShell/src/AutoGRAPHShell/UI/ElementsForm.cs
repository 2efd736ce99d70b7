/*
 * Holds the state of a setup form for monitored elements and their options. This state includes
 * translatable interface strings, constant exchange-format names and file extensions, node
 * collections with a Guid index, current-selection and change flags, warning bitmaps with a timer,
 * and DevExpress layout, tree-list, menu and editor controls. The constructor builds the controls
 * first. It then derives a read-only spin editor from the editable value editor, so both editing
 * styles are available from then on.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// No assignment appears in the constructor, so this stays null until other code sets it.
        /// </summary>
        private IObjectExporterFactoryUI exporterFactory;

        /// <summary>
        /// The two format names differ, so data stored under one name is not found when read under
        /// the other.
        /// </summary>
        private const string exchangeItemFormatName = "ElementExchangeItems";
        private const string exchangeOptionsFormatName = "OptionsExchangeItems";

        /// <summary>
        /// Both values include the leading dot, so a comparison against a bare extension such as
        /// "plt" would not match.
        /// </summary>
        private const string gpsFile = ".plt";
        private const string geoFile = ".chp";

        /// <summary>
        /// These are public mutable instance fields rather than constants, so each value can be
        /// overwritten after construction; the initializer is only the starting text.
        /// </summary>
        [TranslatableAttribute]
        public string str_SerialNo = "SerialNo";
        /// <summary>
        /// The range 0 to 4294967295 is exactly the range of an unsigned 32-bit integer (2^32 - 1).
        /// </summary>
        [TranslatableAttribute]
        public string str_SerialNoHint = @"0 - 4294967295";
        [TranslatableAttribute]
        public string str_SerialNoWarning = "Имейте ввиду, что редактирование серийного номера может привести" + Environment.NewLine + "к изменению свойств оборудования, его прав доступа и конфигурации т.д.";

        [TranslatableAttribute]
        public string str_Identifier = "Device Id";
        /// <summary>
        /// The range 0 to 65535 is exactly the range of an unsigned 16-bit integer (2^16 - 1).
        /// </summary>
        [TranslatableAttribute]
        public string str_IdentifierHint = @"0 - 65535";

        [TranslatableAttribute]
        public string str_InvalidValue = "Введите поддерживаемое значение";
        [TranslatableAttribute]
        public string str_OutOfRange = "Введите корректное значение из допустимого диапазона";

        [TranslatableAttribute]
        public string str_Import = "Импорт";
        [TranslatableAttribute]
        public string str_Export = "Экспорт";
        [TranslatableAttribute]
        public string str_NoAccessibleDevices = "Подключенные по TCP/IP устройства не обнаружены в Сети";
        /// <summary>
        /// Each filter follows the FileDialog.Filter form "description|pattern". Joining several
        /// filters into one Filter string needs a further '|' between them, for example
        /// "A|*.a|B|*.b".
        /// </summary>
        [TranslatableAttribute]
        public string str_allFiles = "All files (*.*)|*.*";
        /// <summary>
        /// This pattern list holds ten extensions separated by semicolons, including the ".plt" and
        /// ".chp" kept in gpsFile and geoFile. A file matching any of them is shown under this
        /// single entry.
        /// </summary>
        [TranslatableAttribute]
        public string str_allSupported = "All supported |*.cgf;*.cge;*.plt;*.ddd;*.chp;*.kml;*.xlsx;*.csv;*.zgf;*.zge";
        [TranslatableAttribute]
        public string str_AtgFiles = "Groups of Objects (*.cgf)|*.cgf";
        [TranslatableAttribute]
        public string str_AgeFiles = "Vehicles (*.cge)|*.cge";
        [TranslatableAttribute]
        public string str_DDDFiles = "Tachograph cards (*.ddd)|*.ddd";
        [TranslatableAttribute]
        public string str_KmlFiles = "Vehicles (*.kml)|*.kml";
        [TranslatableAttribute]
        public string str_VehiclesGroupFiles = "Vehicles (*.csv)|*.csv";
        [TranslatableAttribute]
        public string str_ExcelWorkbooks = "Excel workbooks (*.csv)|*.csv";
        [TranslatableAttribute]
        public string str_CsvFiles = "Csv files (*.xlsx)|*.xlsx";
        [TranslatableAttribute]
        public string str_PLTFiles = "Языки описания плоттера (*.plt)|*.plt";
        [TranslatableAttribute]
        public string str_CheckPointsFiles = "Check points (*.chp)|*.chp";
        [TranslatableAttribute]
        public string str_GoogleEarthFiles = "Google Earth (*.kml)|*.kml";
        [TranslatableAttribute]
        public string str_GroupsAdded = "Группы добавлены";
        [TranslatableAttribute]
        public string str_elementsAdded = "Все элементы успешно добавлены";
        [TranslatableAttribute]
        public string str_Groups = "Группы";
        [TranslatableAttribute]
        public string str_MonitoringObjects = "Объекты наблюдения";
        [TranslatableAttribute]
        public string str_GeoFences = "Геозоны";
        [TranslatableAttribute]
        public string str_Drivers = "Водители";
        [TranslatableAttribute]
        public string str_Implements = "С/х орудия";
        [TranslatableAttribute]
        public string str_Tasks = "Задания";
        [TranslatableAttribute]
        public string str_settingsUpdated = "Настройки обновлены";
        [TranslatableAttribute]
        public string str_ImportFromFileError = "Во время импорта из файла произошла ошибка";
        [TranslatableAttribute]
        public string str_ExportToFileError = "Во время экспорта в файл произошла ошибка";
        [TranslatableAttribute]
        public string str_ExportWithHierarhy = "При экспорте элементов не сохраняется иерархия страниц";
        [TranslatableAttribute]
        public string str_WarningRemovePropsGeofenceTitle = "Недостающие параметры геозон будут добавлены автоматически";
        [TranslatableAttribute]
        public string str_WarningRemovePropsGeofenceText = @"Отсутствующие данные будут определены значениями по умолчанию. Общие данные (например, скорость и границы допустимых значений скоростей) будут определены в соответствии с конфигурацией устройств, к которым распространяется действие геозон.";
        [TranslatableAttribute]
        public string str_WarningRemovePropsText = "Недостающие параметры будут добавлены автоматически,\nбудут определены значениями по умолчанию.";
        [TranslatableAttribute]
        public string str_EmptyNameError = "Имена не должны содержать пустых ячеек";
        /// <summary>
        /// The text ends with a colon and a space, so it reads as a prefix to which further text
        /// can be appended.
        /// </summary>
        [TranslatableAttribute]
        public string str_CantPaste = "Вставка прервана. Элементы: ";

        /// <summary>
        /// Only the reference is readonly: the list exists from construction and is never replaced,
        /// but its contents can still change.
        /// </summary>
        private readonly List<OptionsTreeViewNode> allOptions = new List<OptionsTreeViewNode>();
        /// <summary>
        /// Both start as null. The dictionary allows one node per Guid, so adding a second node
        /// under the same key with Add throws rather than keeping both.
        /// </summary>
        private BindingList<ElementTreeViewNode> tvnodes;
        private Dictionary<Guid, ElementTreeViewNode> nodesIndex;

        private string defaultTab;
        /// <summary>
        /// This is assignable only in the constructor, where it becomes a read-only copy of
        /// valueSpinEdit.
        /// </summary>
        private readonly RepositoryItemSpinEdit readOnlySpinEdit;
        private readonly RepositoryItem unitedControl = new RepositoryItem();

        /// <summary>
        /// Created once per form instance with default settings; no color matrix is set on it here.
        /// </summary>
        private readonly ImageAttributes enabledIAttributes = new ImageAttributes();
        private Bitmap greenWarning;
        private Bitmap disabledWarning;
        private Bitmap redWarning;
        private Bitmap blinkWarning;

        /// <summary>
        /// Both selections start as null, the state before anything has been selected.
        /// </summary>
        private ElementTreeViewNode selectedNode = null;
        private OptionsTreeViewNode selectedOption = null;

        private object Reference4DriverValueType;
        private object selectedOptionValue;
        /// <summary>
        /// SortedDictionary enumerates entries in key order using the default string comparer, so
        /// iterating either map yields servers sorted by name rather than in insertion order.
        /// </summary>
        private SortedDictionary<string, ServerSecurityInfo> serverSecurityInfos = new SortedDictionary<string, ServerSecurityInfo>();
        private SortedDictionary<string, ServerSecurityInfo> changedSecurityInfos = new SortedDictionary<string, ServerSecurityInfo>();
        /// <summary>
        /// Created eagerly, so the field is non-null from construction.
        /// </summary>
        private Administration administration = new Administration();
        private bool WasSelectionWithinOneValueType;
        private TreeListNode hitT;
        private Guid destId;
        private int SelectedIndex;
        /// <summary>
        /// All of these flags start as false, since bool fields default to false.
        /// </summary>
        private bool nodeDescriptionChanged;
        private bool optionValueChanged;
        private bool serialNoChanged;
        private bool identifierChanged;
        private bool isUpdating;
        private bool isClosing;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handlers can touch controls
        /// without marshaling.
        /// </summary>
        private System.Windows.Forms.Timer warningTimer;
        private object treeView1Locker;
        private bool hasWarning;
        private bool needResetColor;

        private IAutoGRAPHSettings settings;

        /// <summary>
        /// Created elsewhere in the form's setup; it stays null until InitializeComponent assigns
        /// it.
        /// </summary>
        private IContainer components;
        private PopupMenu elementsPopupMenu;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection;
        private BarButtonItem barButtonItem3;
        private OpenFileDialog openFileDialog;
        private BackgroundWorkerWithToken importWorker;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private SaveFileDialog saveFileDialog;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BackgroundWorkerWithToken exportWorker;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private PopupMenu addPopupMenu;
        private BarButtonItem barButtonItem12;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private LayoutControl layoutControl;
        private DropDownButton addDropDownButton;
        private SimpleButton simpleButton4;
        private TreeList elementsTable;
        private TreeListColumn elementsColumn1;
        private TreeListColumn elementsColumn2;
        private TreeListColumn elementsColumn3;
        private TreeListColumn elementsColumn4;
        private TreeListColumn elementsColumn5;
        private RepositoryItemSpinEdit valueSpinEdit;
        private RepositoryItemTextEdit valueTextEdit;
        private ButtonEdit buttonEdit;
        private LookUpEdit lookUpEdit;
        private GroupControl groupControl;
        private ProgressPanel progressPanel;
        private LabelControl labelControl;
        private XtraTabControl propertiesTabControl;
        private TreeList optionsTable;
        private TreeListColumn optionsColumn1;
        private TreeListColumn optionsColumn2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem layoutControlItem1;
        private SplitterItem splitterItem1;
        private SplitterItem splitterItem2;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;

        public ElementsForm()
        {
            // This has to run first: valueSpinEdit is dereferenced on the next line, and the
            // controls and editors must exist before it is cloned.
            InitializeComponent();
            // Clone returns object, so a cast is required. Because the copy is a separate
            // instance, setting ReadOnly on it leaves valueSpinEdit editable.
            readOnlySpinEdit = (RepositoryItemSpinEdit)valueSpinEdit.Clone();
            readOnlySpinEdit.ReadOnly = true;
        }
    }
}
