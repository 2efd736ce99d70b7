/*
 * Sets up the fields, default display text and startup state of the constructor window. The
 * constructor runs the designer-generated setup first, then stops if the form is in design mode.
 * Otherwise it takes the shared settings objects from AppStartup and hides the layout panel's
 * third row, remembering its height for later. It then builds one lookup editor per distinct
 * property type in InstalledModule.PropertiesList and registers them with the links grid so its
 * cells can use them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Modules.USBDevices.Classes;
using AutoGRAPHShell.UI.Modules;
using AutoGRAPHShell.UI.Utilites;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using global::Maler;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;

namespace AutoGRAPHShell.UI
{
    public partial class ConstructorForm : XtraForm
    {
        #region Переменные

        private const int PanelRowIndex = 2;
        private const int DefaultRowIndex = 1;
        private const int ItemLimit = 40;

        /// <summary>
        /// Starts as a fresh instance so it is never null, even when the constructor returns early
        /// in design mode. Outside design mode it is replaced by the shared
        /// AppStartup.ConstructorSettings object.
        /// </summary>
        public ConstructorSettings ConstructorSettings { get; private set; } = new ConstructorSettings();
        private readonly GlobalSettings globalSettings;
        private readonly GlobalSettingsConstructor settingsConstructor;
        private InstalledModule currentModule;

        /// <summary>
        /// These translatable strings hold the default Russian display text. Being public,
        /// non-readonly fields, they can be overwritten from outside the form after construction.
        /// </summary>
        [Translatable] public string str_BuiltInModules = "Встроенные модули";
        [Translatable] public string str_BasicGroupName = "Основные";
        [Translatable] public string str_AdditionalGroupName = "Дополнительные";
        [Translatable] public string str_IntegrationGroupName = "Устройства сторонних производителей";
        [Translatable] public string str_ExternalGroupName = "Программы и эмуляторы";

        [Translatable]
        public string[] arr_AvModulesHeaders = { "Имя модуля", "Имя класса", "Сборка", "Группа модуля" };

        [Translatable] public string str_Properties = "Свойства";
        [Translatable] public string str_Options = "Опции";
        /// <summary>
        /// {0} is a composite-format placeholder, so the text must go through string formatting
        /// before it is shown.
        /// </summary>
        [Translatable] public string str_RemoveModulesQuestion = "Удалить модули {0} из конструктора?";
        [Translatable] public string str_InvalidModuleNameError = "Введено невалидное имя модуля. Допустимые символы: A-Z, a-z, А-Я, а-я, 0-9, '.', ' '";
        [Translatable] public string str_SameModuleNameError = "В конструкторе уже существует модуль с таким именем";

        /// <summary>
        /// The interpolation runs once, when the field is initialised, so the line breaks are those
        /// of Environment.NewLine on the running platform.
        /// </summary>
        [Translatable]
        public string str_CantHelpInformation = $"Невозможно получить информацию о справке для сборки {Environment.NewLine}{Environment.NewLine}Пожалуйста убедитесь что:{Environment.NewLine}1) Файл справки присутствует в каталоге с модулем{Environment.NewLine}2) AutoGRAPH имеет доступ на чтение к файлу справки";

        [Translatable] public string str_none = "(отсутствует)";

        /// <summary>
        /// Keyed by property type, with capacity preset to the descriptor count. When several
        /// descriptors share a type, the editor built for the first one is the one stored.
        /// </summary>
        private readonly Dictionary<Type, RepositoryItemLookUpEdit> lookUpEditors =
            new Dictionary<Type, RepositoryItemLookUpEdit>(InstalledModule.PropertiesList.Length);

        private readonly List<ModuleLink> moduleLinks = new List<ModuleLink>();

        private readonly List<ModulePanelProps> modulePanels = new List<ModulePanelProps>();
        /// <summary>
        /// Holds the layout panel's third row style and its original height. The row is collapsed
        /// to zero in the constructor, and expandedHeight keeps the value needed to show it again.
        /// </summary>
        private RowStyle detailRowStyle;
        private float expandedHeight;

        private Bitmap[] borderTopLeft;
        private Bitmap[] borderTop;
        private Bitmap[] borderTopRight;
        private Bitmap[] borderLeft;
        private Bitmap[] borderRight;
        private Bitmap[] borderBottomLeft;
        private Bitmap[] borderBottom;
        private Bitmap[] borderBottomRight;

        private bool hasSelectedModule;
        private bool isDragging;
        private bool isValid;
        private Color highlightColor;
        private bool isLocked;

        private Dictionary<string, ModuleGroup> groupsByTypeName = new Dictionary<string, ModuleGroup>();
        private readonly RepositoryItem badgeRepository = new RepositoryItem();

        private IContainer components;
        private TableLayoutPanel layoutPanel;
        private LabelControl titleLabel;
        private GroupControl basicGroup;
        private GroupControl additionalGroup;
        private GroupControl integrationGroup;
        private LabelControl externalLabel;
        private ButtonEdit captionEdit;
        private LabelControl nameLabel;
        private LabelControl versionLabel;
        private LabelControl authorLabel;
        private LabelControl descriptionLabel;
        private MemoEdit descriptionMemo;
        private TextEdit fullTypeNameBox;
        private TextEdit assemblyPathBox;
        private TextEdit authorEdit;
        private GroupControl propertiesGroup;
        private XtraTabControl modulePropertiesTabs;
        private XtraTabPage generalTab;
        private XtraTabPage advancedTab;
        private SimpleButton actionButton;
        private LookUpEdit moduleLookUp;
        private TreeList classTree;
        private TreeListColumn moduleNameColumn;
        private ImageCollection imageList;
        private GridControl installedGrid;
        private GridView installedGridView;
        private GridColumn linkNameColumn;
        private GridColumn linkTypeColumn;
        private GridColumn linkUrlColumn;
        private GridColumn linkOrderColumn;
        private GridColumn linkActionColumn;
        private RepositoryItemButtonEdit linkButtonEdit;
        private RepositoryItemButtonEdit linkDeleteEdit;
        private PopupMenu contextMenu;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem addItemButton;
        private GridControl panelsGrid;
        private GridView panelsView;
        private GridColumn panelNameColumn;
        private GridColumn panelActionColumn;
        private RepositoryItemButtonEdit panelButtonEdit;
        private GridControl linksGrid;
        private GridView linksView;
        private GridColumn propNameColumn;
        private GridColumn propValueColumn;
        private GridColumn linkColumn;
        private GridColumn propHiddenColumn;
        private RepositoryItemCheckEdit visibleCheckEdit;
        private CheckEdit forceUpdateCheckEdit;
        private TreeListColumn nameColumn;
        private GridColumn rowNumberColumn;
        private GridColumn orderColumn;

        public ConstructorForm()
        {
            // This must run first, because the code below reads layoutPanel.RowStyles and
            // linksGrid, which exist only after the designer setup has built them.
            InitializeComponent();
            // In the designer there is no AppStartup state to read, so the form keeps its default
            // field values and skips the rest of the setup.
            if (DesignMode)
                return;

            globalSettings = AppStartup.AppSettings;
            settingsConstructor = AppStartup.SettingsConstructor;
            ConstructorSettings = AppStartup.ConstructorSettings;

            // Needs at least three row styles, or the indexer throws. For example, if the row was
            // designed at 40, expandedHeight keeps 40 while the row shows at 0 until its height is
            // set back.
            detailRowStyle = layoutPanel.RowStyles[2];
            expandedHeight = detailRowStyle.Height;
            detailRowStyle.Height = 0f;

            // The editor is built before the duplicate check, so every descriptor gets an editor,
            // even one whose type is already in the dictionary. For a repeated type the newer
            // editor is simply discarded; for example, two entries with the same Property keep
            // only the first editor.
            var arr = InstalledModule.PropertiesList;
            for (int i = 0; i < arr.Length; i++)
            {
                var x = arr[i];
                var editor = CreateLookUpEditor(x);

                if (lookUpEditors.ContainsKey(x.Property))
                    continue;

                lookUpEditors.Add(x.Property, editor);
            }

            // Copies the dictionary's values into an array and adds them as repository items. This
            // makes each editor available to the grid's cells.
            linksGrid.RepositoryItems.AddRange(lookUpEditors.Values.ToArray());
        }

        #endregion
    }
}
