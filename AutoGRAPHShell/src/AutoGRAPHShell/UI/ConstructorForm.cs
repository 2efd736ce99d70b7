/*
 * The constructor reads the shared settings, configuration builder and constructor options from
 * AppState, then collapses the options row of the main layout while keeping its designed height so
 * it can be shown again. It then builds lookup editors from InstalledModule.PropertiesList and
 * registers them with the linked-modules grid. The translatable string fields hold the default
 * Russian display text for groups, column headers, questions and errors. The remaining fields are
 * the designer-created controls and collections that start empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : XtraForm
    {
        #region translatable properties
        /// <summary>
        /// Each [Translatable] field is a public instance field initialised with Russian text, so
        /// the text can be replaced per instance after construction.
        /// </summary>
        [Translatable]
        public string str_BuiltInModules = "Встроенные модули";
        [Translatable]
        public string str_BasicGroupName = "Основные";
        [Translatable]
        public string str_AdditionalGroupName = "Дополнительные";
        [Translatable]
        public string str_IntegrationGroupName = "Интеграция";
        [Translatable]
        public string str_ExternalGroupName = "Внешний";
        /// <summary>
        /// The four headers live in one array, so they are read by position rather than by name.
        /// </summary>
        [Translatable]
        public string[] arr_AvModulesHeaders = 
        { 
            "Название",   
            "Папка",     
            "Тип",    
            "Подпись"
        };
        [Translatable]
        public string str_Properties = "Свойства";
        [Translatable]
        public string str_Options = "Параметры";
        [Translatable]
        public string str_RemoveModulesQuestion = "Для обработки отчетов требуется задать группы и модули. Удалить текущие настройки?";
        [Translatable]
        public string str_InvalidModuleNameError = "Недопустимое имя модуля.";
        [Translatable]
        public string str_SameModuleNameError = "Повторяющиеся имена модулей.";
        /// <summary>
        /// The interpolation runs once per form instance, so the line breaks use
        /// Environment.NewLine of the running platform.
        /// </summary>
        [Translatable]
        public string str_CantHelpInformation = $"Для показа справки требуется установить программу {Environment.NewLine + Environment.NewLine}Adobe Acrobat Reader.{Environment.NewLine}Загрузите и установите программу, следуя инструкциям {Environment.NewLine}на сайте производителя.{Environment.NewLine}";

        [Translatable]
        public string str_none = "Отсутствует"; 
        #endregion

        #region Interface
        /// <summary>
        /// The constructor indexes RowStyles with the literal 2, which is the same value as
        /// ExpandedRowIndex.
        /// </summary>
        private const int ExpandedRowIndex = 2;
        private const int CollapsedRowIndex = 1;
        private const int MinimumPanelWidth = 40;
        #endregion

        #region Variables

        readonly GlobalSettings globalSettings;
        readonly GlobalSettingsConstructor globalSettingsConstructor;
        /// <summary>
        /// The capacity equals PropertiesList.Length because the constructor adds at most one
        /// editor per entry. Entries whose Property types repeat leave the dictionary smaller.
        /// </summary>
        readonly Dictionary<Type, RepositoryItemLookUpEdit> lookUpEditors = 
            new Dictionary<Type, RepositoryItemLookUpEdit>(InstalledModule.PropertiesList.Length);
        List<ModuleLink> moduleLinks = new List<ModuleLink>();
        List<ModulePanelProps> modulePanelProps = new List<ModulePanelProps>();
        ConstructorSettings constructorSettings = new ConstructorSettings();
        Dictionary<string, GroupSortKey> entries = new Dictionary<string, GroupSortKey>();
        InstalledModule currentModule;
        /// <summary>
        /// This holds the live RowStyle object of the layout, so setting its Height resizes the row
        /// directly.
        /// </summary>
        RowStyle optionsRowStyle;

        #region полезные переменные
        /// <summary>
        /// This keeps the designed height of the options row so the row can be restored after the
        /// constructor sets it to zero.
        /// </summary>
        float optionsRowHeight;
        Bitmap[] arrowIcons, hoverArrowIcons, checkIcons, linkIcons, errorIcons, infoIcons, disabledIcons, enabledIcons;
        bool buttonWasEnabled, isDirty, isInitialized;
        Color controlColor;
        bool isBusy;
        #endregion

        #region редакторы
        readonly RepositoryItem linkEditor = new RepositoryItem();
        #endregion

        #region элементы формы
        private IContainer components;
        private TableLayoutPanel mainLayoutPanel;
        private LabelControl headerLabel;
        private GroupControl basicGroupControl;
        private GroupControl additionalGroupControl;
        private GroupControl integrationGroupControl;
        private LabelControl moduleNameLabel;
        private ButtonEdit captionEdit;
        private LabelControl nameLabel;
        private LabelControl descriptionLabel;
        private LabelControl versionLabel;
        private LabelControl authorLabel;
        private MemoEdit descriptionMemo;
        private TextEdit nameTextEdit;
        private TextEdit assemblyPathBox;
        private TextEdit interfacesBox;
        private GroupControl optionsGroup;
        private XtraTabControl propertiesTabControl;
        private XtraTabPage modulesTabPage;
        private XtraTabPage optionsTabPage;
        private SimpleButton actionButton;
        private LookUpEdit schemeLookUp;
        private TreeList moduleTreeList;
        private TreeListColumn moduleNameColumn;
        private ImageCollection imageCollection;
        private GridControl groupsGridControl;
        private GridView installedModulesView;
        private GridColumn groupNameColumn;
        private GridColumn groupOrderColumn;
        private GridColumn groupVisibleColumn;
        private GridColumn groupEditColumn;
        private GridColumn groupDeleteColumn;
        private RepositoryItemButtonEdit groupBrowseRepositoryItem;
        private RepositoryItemButtonEdit groupDeleteRepositoryItem;
        private PopupMenu contextMenu;
        private BarManager barManager;
        private BarDockControl topBarDock;
        private BarDockControl bottomBarDock;
        private BarDockControl leftBarDock;
        private BarDockControl rightBarDock;
        private BarButtonItem addModuleBarButton;
        private GridControl autoLinkGrid;
        private GridView modulePanelView;
        private GridColumn moduleNameColumn2;
        private GridColumn captionColumn;
        private RepositoryItemButtonEdit moduleBrowseRepositoryItem;
        private GridControl linkedModulesGrid;
        private GridView linkedModulesView;
        private GridColumn linkNameColumn;
        private GridColumn interfaceColumn;
        private GridColumn linkColumn;
        private GridColumn autoLinkColumn;
        private RepositoryItemCheckEdit enabledRepositoryItem;
        private CheckEdit enabledCheckEdit;
        private TreeListColumn nameColumn;
        private GridColumn orderColumn;
        private GridColumn actionColumn;
        #endregion

        #endregion

        #region Main

        /// <summary>
        /// The setter is private. The constructor replaces the default ConstructorSettings created
        /// by the field initializer with AppState.ConstructorOptions.
        /// </summary>
        public ConstructorSettings ConstructorSettings { get => constructorSettings; private set => constructorSettings = value; }

        public ConstructorForm()
        {
            InitializeComponent();

            // The check comes after InitializeComponent, so the designer still gets every control.
            // When it returns early, globalSettings and globalSettingsConstructor stay null, and
            // ConstructorSettings keeps its default.
            if (DesignMode)
            {
                return;
            }

            globalSettings = AppState.AppSettings;
            globalSettingsConstructor = AppState.GlobalConfigBuilder;
            this.ConstructorSettings = AppState.ConstructorOptions;

            #region UI
            // The layout must have at least three rows, or this index throws. The designed height
            // is saved before being zeroed, so the row starts hidden and can be restored.
            optionsRowStyle = mainLayoutPanel.RowStyles[2];
            optionsRowHeight = optionsRowStyle.Height;
            optionsRowStyle.Height = 0;
            #endregion

            #region Data
            for (int i = 0; i < InstalledModule.PropertiesList.Length; i++)
            {
                var property = InstalledModule.PropertiesList[i];

                // An editor is created for every entry, even when its Property type is already in
                // the dictionary. For example, if entries 0 and 3 share a type, the editor built
                // for entry 3 is discarded.
                var look_up = CreateLookUpEditor(property);

                // Keying by Property type means the first entry of each type decides which editor
                // that type gets.
                if (!lookUpEditors.ContainsKey(property.Property))
                    lookUpEditors.Add(property.Property, look_up);
            }

            var li = linkedModulesGrid.RepositoryItems;
            // The values are copied into an array because AddRange takes an array. Adding them to
            // the grid's RepositoryItems lets columns of linkedModulesGrid use them as in-place
            // editors.
            var ruRepositories = lookUpEditors.Values.ToArray();
            li.AddRange(ruRepositories);
            #endregion
        }

        #endregion
    }
}
