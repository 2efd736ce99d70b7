/*
 * Holds the state of a DevExpress form that shows system elements in a tree next to an options
 * tree. Its parts are translatable message strings, working flags and cached settings, the nodes
 * and role maps it works on, and the bar, tree list, tab and layout controls that make up its
 * interface. The constructor builds the controls through InitializeComponent first, because it
 * then clones spinEditTemplate into a separate read-only spin editor. That means the template must
 * already be assigned at that point, or the clone call fails with a null reference.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI;
using System.ComponentModel;
using DevExpress.XtraTreeList.Columns;
using System.IO;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using ClosedXML.Excel;
using System.Diagnostics.CodeAnalysis;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// It is intended for displaying various elements of the system
    /// and managing elements of the system (such as: Vehicles, etc).
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        private IObjectExporterFactoryUI ExporterFactory;

        private const string ElementExchangeFormat = "ElementExchangeItems";
        private const string OptionsExchangeFormat = "OptionsExchangeItems";
        /// <summary>
        /// +PLT-file extension with dot.
        /// </summary>
        private const string PltExtension = ".plt";
        /// <summary>
        /// +CHP-file extension with dot.
        /// </summary>
        private const string ChpExtension = ".chp";

        /// <summary>
        /// These fields are marked Translatable and kept as public instance fields rather than
        /// constants, so their text can be replaced after construction; each initializer is only
        /// the default English wording.
        /// </summary>
        [Translatable]
        public string str_SerialNo = "SerialNo";
        [Translatable]
        public string str_SerialNoHint = "Hint: Format of the Serial number XXX-XXXXXXXX.";
        [Translatable]
        public string str_Identifier = "Identifier";
        [Translatable]
        public string str_IdentifierHint = "Hint: A 24-character name that contains: two hexadecimal " +
            "characters (named AA) and 18 alphanumeric characters (named XXXXXXXXXXXXXXXXXX).";
        [Translatable]
        public string str_InvalidValue = "Invalid value!";
        [Translatable]
        public string str_OutOfRange = "Value out of range!";
        [Translatable]
        public string str_Import = "Import";
        [Translatable]
        public string str_Export = "Export";
        [Translatable]
        public string str_NoAccessibleDevices = "No accessible devices!";
        [Translatable]
        public string str_allFiles = "All files";
        [Translatable]
        public string str_allSupported = "All supported";
        [Translatable]
        public string str_AtgFiles = "AutoGRAPH Task files";
        [Translatable]
        public string str_AgeFiles = "AutoGRAPH Export files";
        [Translatable]
        public string str_DDDFiles = "DDD files";
        [Translatable]
        public string str_KmlFiles = "KML files";
        [Translatable]
        public string str_VehiclesGroupFiles = "VEHICLE GROUP files";
        [Translatable]
        public string str_ExcelWorkbooks = "Excel workbooks";
        [Translatable]
        public string str_CsvFiles = "CSV files";
        [Translatable]
        public string str_PLTFiles = "PLT files";
        [Translatable]
        public string str_CheckPointsFiles = "CHP files";
        [Translatable]
        public string str_GoogleEarthFiles = "Google Earth XML files";
        [Translatable]
        public string str_GroupsAdded = "Groups added";
        [Translatable]
        public string str_elementsAdded = "Elements added";
        [Translatable]
        public string str_Groups = "Groups";
        [Translatable]
        public string str_MonitoringObjects = "Monitoring objects";
        [Translatable]
        public string str_GeoFences = "Geo-fences";
        [Translatable]
        public string str_Drivers = "Drivers";
        [Translatable]
        public string str_Implements = "Implements";
        [Translatable]
        public string str_Tasks = "Tasks";
        [Translatable]
        public string str_settingsUpdated = "Settings updated.";
        [Translatable]
        public string str_ImportFromFileError = "Import elements from file caused error";
        [Translatable]
        public string str_ExportToFileError = "Export to file caused error";
        [Translatable]
        public string str_ExportWithHierarhy = "Export with hierarchy";
        [Translatable]
        public string str_WarningRemovePropsGeofenceTitle = "Warning!";
        /// <summary>
        /// The embedded \n splits the warning into a title-like question over two lines when shown
        /// as a single message string.
        /// </summary>
        [Translatable]
        public string str_WarningRemovePropsGeofenceText =
            "Some geo-fence properties are incompatible with selected server version\n" +
            "Do you really want to remove them from these geo-fences?";
        /// <summary>
        /// The text carries the literal token &lt;File types&gt;; nothing here replaces it, so any
        /// caller that needs a concrete type name must substitute that exact spelling.
        /// </summary>
        [Translatable]
        public string str_WarningRemovePropsText =
            "Some properties are incompatible with selected server version\n" +
            "Do you really want to remove them from corresponding " +
            "<File types> elements?";
        /// <summary>
        /// Like the message above, &lt;Type&gt; is plain text in the default and stays visible
        /// unless a caller replaces it.
        /// </summary>
        [Translatable]
        public string str_EmptyNameError = "<Type> should have non-empty name";
        [Translatable]
        public string str_CantPaste = "Can't paste element";
        /// <summary>
        /// Uses Environment.NewLine rather than \n, so the line break follows the platform
        /// convention; the value is built once per form instance as a field initializer.
        /// </summary>
        [Translatable]
        public string str_SerialNoWarning = "This element will not be correctly determined" + Environment.NewLine +
            "during GPS data decoding in special software, if its serial number is empty.";

        /// <summary>
        /// These readonly fields are created once per instance; the references can't be reassigned,
        /// but the list contents and image attributes can still change.
        /// </summary>
        private readonly List<OptionsTreeViewNode> optionsNodes = new List<OptionsTreeViewNode>();
        private readonly RepositoryItem defaultEditItem = new RepositoryItem();
        private readonly ImageAttributes grayImageAttributes = new ImageAttributes();

        /// <summary>
        /// Both role maps keep their keys sorted with the default string comparer, so enumeration
        /// is in key order: keys added as "b" then "a" come back as "a", "b". Adding a key that
        /// already exists throws.
        /// </summary>
        private SortedDictionary<string, ServerSecurityInfo> serverRoles = new SortedDictionary<string, ServerSecurityInfo>();
        private SortedDictionary<string, ServerSecurityInfo> activeRoles = new SortedDictionary<string, ServerSecurityInfo>();
        private Administration administration = new Administration();
        /// <summary>
        /// elementNodes and nodesByGuid have no initializer and stay null until assigned, so code
        /// reading them must run after they are filled.
        /// </summary>
        private BindingList<ElementTreeViewNode> elementNodes;
        private Dictionary<Guid, ElementTreeViewNode> nodesByGuid;
        private string currentCaption;

        /// <summary>
        /// Readonly and assigned only in the constructor, so every use of this editor sees the same
        /// read-only copy for the form's lifetime.
        /// </summary>
        private readonly RepositoryItemSpinEdit readOnlySpinEdit;

        /// <summary>
        /// The four bitmaps start as null and stay null until something assigns them.
        /// </summary>
        private Bitmap iconNormal;
        private Bitmap iconHot;
        private Bitmap iconPressed;
        private Bitmap iconDisabled;
        private ElementTreeViewNode CurrentElementNode;
        private OptionsTreeViewNode CurrentOptionsNode;
        private object cachedSettings;
        private object cachedElementSettings;
        private bool dragLocked;
        private TreeListNode anchorNode;
        private Guid selectedElementId;
        /// <summary>
        /// Starts at zero like every other int field.
        /// </summary>
        private int pendingCount;
        private bool changeRejected;
        private bool isDirty;
        private bool closeAfterSave;
        private bool isLayoutLocked;
        private bool isSearchActive;
        private bool canPaste;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported, and
        /// a bare Timer would be ambiguous. A Windows Forms timer raises Tick on the UI thread, so
        /// its handler can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private object clipboardItem;
        private bool SuppressRefresh;
        private bool IsUpdating;
        private IAutoGRAPHSettings CurrentSettings;

        /// <summary>
        /// The remaining fields start as null and must be filled by InitializeComponent before the
        /// form is shown or used.
        /// </summary>
        private IContainer components;
        private PopupMenu elementContextMenu;
        private BarButtonItem addElementItem;
        private BarButtonItem addGroupItem;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private ImageCollection barImages;
        private BarButtonItem exportItem;
        private OpenFileDialog fileDialog;
        private BackgroundWorkerWithToken importWorker;
        private BarButtonItem groupItem;
        private BarButtonItem importItem;
        private SaveFileDialog saveDialog;
        private BarButtonItem copyItem;
        private BarButtonItem duplicateItem;
        private BackgroundWorkerWithToken backgroundWorker;
        private BarButtonItem copyItem2;
        private BarButtonItem deleteMenuItem;
        private BarButtonItem copyItem3;
        private BarButtonItem pasteItem;
        private PopupMenu contextMenu;
        private BarButtonItem clearGroupItem;
        private SimpleButton browseButton;
        private SimpleButton applyButton;
        private SimpleButton cancelButton;
        private CheckEdit autosaveCheckBox;
        private CheckEdit autoExpandCheck;
        private LayoutControl mainLayout;
        private DropDownButton exportDropDown;
        private SimpleButton closeButton;
        private TreeList elementTree;
        private TreeListColumn nameColumn;
        private TreeListColumn addressColumn;
        private TreeListColumn elementValueColumn;
        private TreeListColumn serialNoColumn;
        private TreeListColumn elementFlagColumn;
        private RepositoryItemSpinEdit spinEditTemplate;
        private RepositoryItemTextEdit textEditTemplate;
        private ButtonEdit pathEdit;
        private LookUpEdit moduleLookUp;
        private GroupControl detailsGroup;
        private ProgressPanel loadingPanel;
        private LabelControl messageLabel;
        private XtraTabControl optionsTabs;
        private TreeList optionsTree;
        private TreeListColumn optionNameColumn;
        private TreeListColumn OptionsColumn;
        private RepositoryItemCheckEdit checkEditItem;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem treeItem;
        private SplitterItem firstSplitter;
        private SplitterItem secondSplitter;
        private LayoutControlItem middleLayoutItem;
        private LayoutControlItem buttonsItem;
        private LayoutControlItem statusItem;
        private LayoutControlItem leftLayoutItem;
        private EmptySpaceItem spacerItem;
        private LayoutControlItem labelItem;
        private LayoutControlItem progressItem;

        public ElementsForm()
        {
            // Must run before the clone below, since spinEditTemplate is only referenced, never
            // created, in this constructor.
            InitializeComponent();

            // Cloning gives an independent repository item, so the ReadOnly change below applies
            // only to the copy while the template stays editable. The cast brings the clone back
            // to the spin-edit type.
            readOnlySpinEdit = (RepositoryItemSpinEdit)spinEditTemplate.Clone();
            // Cells bound to this copy display numbers with the template's formatting but reject
            // edits, which means one template serves both editable and locked values.
            readOnlySpinEdit.ReadOnly = true;
        }
    }
}
