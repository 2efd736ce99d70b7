/*
 * The partial class is a DevExpress module panel that lists report templates in a tree and offers
 * a period picker, a source type filter and template edit and clone buttons. On Load it reads the
 * communal settings from shell and resolves the user and module template folders. It fills the
 * static ReportsList only when that list is still empty, then applies settings, styles and export
 * options and subscribes to list changes so the tree follows them. Static fields are shared by
 * every panel instance, so settings applied by one panel are seen by all. Grid colours are
 * recalculated whenever the tree's look-and-feel style changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using FastReport;
using FastReport.Utils;
using Ionic.Zip;
using MsgPack;
using static System.String;
using Color = System.Drawing.Color;

namespace LorneDor.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        private Report ReportDocument;
        /// <summary>
        /// Static maps from parameter name to Type, shared by all panel instances rather than held
        /// per panel.
        /// </summary>
        public static Dictionary<string, Type> tripParameters;
        public static Dictionary<string, Type> tabularParameters;
        public static Dictionary<string, Type> finalParameters;
        /// <summary>
        /// Backing delegates for the two events below; the explicit add/remove accessors combine
        /// subscribers into these fields.
        /// </summary>
        private OperativeReportsListWasChangedDelegate operativeListChangedHandler;
        private ReportTemplateWasChangedDelegate reportTemplateChanged;

        public event OperativeReportsListWasChangedDelegate OperativeReportsListWasChanged
        {
            add { operativeListChangedHandler += value; }
            remove { operativeListChangedHandler -= value; }
        }

        public event ReportTemplateWasChangedDelegate ReportTemplateWasChanged
        {
            add { reportTemplateChanged += value; }
            remove { reportTemplateChanged -= value; }
        }

        /// <summary>
        /// Static Translatable strings are shared, so a translation applied once affects every
        /// panel; OnPanelLoad copies several of them into ReportsList before filling it.
        /// </summary>
        [AGInterfaces.Translatable]
        public static string str_Error = "Error";

        [AGInterfaces.Translatable]
        public static string str_ReportAlreadyExists =
                        "The report already exists. ";

        [AGInterfaces.Translatable]
        public static string str_GroupAlreadyExists =
            "The group already exists. ";

        [AGInterfaces.Translatable]
        public static string str_DynamicTripReport = "Dynamic Trip";

        [AGInterfaces.Translatable]
        public static string str_DynamicTabularReport = "Dynamic Tabular";

        [AGInterfaces.Translatable]
        public static string str_DynamicFinalReport = "Dynamic Final Report";

        [AGInterfaces.Translatable]
        public static string str_Filter = "Filter";

        [AGInterfaces.Translatable]
        public static string str_SelectAll = "Select all";

        [AGInterfaces.Translatable]
        public static string str_ClearAll = "Clear all";

        [AGInterfaces.Translatable]
        public static string str_Cancel = "Cancel";

        /// <summary>
        /// Unlike the static strings above, these Translatable strings belong to each panel
        /// instance.
        /// </summary>
        [AGInterfaces.Translatable]
        public string str_Confirmation = "Confirmation";

        [AGInterfaces.Translatable]
        public string str_SureConfirmation = "Are you sure ?";

        [AGInterfaces.Translatable]
        public string str_AdditionalFormCaption = "Input Data for the report";

        /// <summary>
        /// Thirteen period choices, with captions looked up in ResourceStringTable when the panel
        /// is constructed; their order matches PeriodActions position by position, so Custom lines
        /// up with the null entry there.
        /// </summary>
        [AGInterfaces.Translatable]
        public LookUpEditItem[] timeSpanComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TimeSpanMode.Custom, ResourceStringTable.GetString(30683)),
            new LookUpEditItem(TimeSpanMode.DayFromNow, ResourceStringTable.GetString(30685)),
            new LookUpEditItem(TimeSpanMode.Today, ResourceStringTable.GetString(30658)),
            new LookUpEditItem(TimeSpanMode.ThisWeek, ResourceStringTable.GetString(30704)),
            new LookUpEditItem(TimeSpanMode.PeriodFour, ResourceStringTable.GetString(30693)),
            new LookUpEditItem(TimeSpanMode.Recent, ResourceStringTable.GetString(30729)),
            new LookUpEditItem(TimeSpanMode.PeriodSix, ResourceStringTable.GetString(30727)),
            new LookUpEditItem(TimeSpanMode.LastSevenDays, ResourceStringTable.GetString(30782)),
            new LookUpEditItem(TimeSpanMode.LastMonth, ResourceStringTable.GetString(30772)),
            new LookUpEditItem(TimeSpanMode.PeriodNine, ResourceStringTable.GetString(30753)),
            new LookUpEditItem(TimeSpanMode.Yesterday, ResourceStringTable.GetString(30803)),
            new LookUpEditItem(TimeSpanMode.PreviousWeek, ResourceStringTable.GetString(30798)),
            new LookUpEditItem(TimeSpanMode.ThisMonth, ResourceStringTable.GetString(30840))
        };

        /// <summary>
        /// Resource captions resolved in the field initializers; OnPanelLoad later writes
        /// str_EditTemplate and str_Clone onto the editor buttons.
        /// </summary>
        [AGInterfaces.Translatable]
        public string str_ChooseElements = ResourceStringTable.GetString(30825);

        [AGInterfaces.Translatable]
        public string str_Clone = ResourceStringTable.GetString(30848);

        [AGInterfaces.Translatable]
        public string str_EditTemplate = ResourceStringTable.GetString(30899);

        [AGInterfaces.Translatable] public static string str_Trip = "Trip";
        [AGInterfaces.Translatable] public static string str_NoData = "No Data";
        [AGInterfaces.Translatable] public static string str_TripInfo = "Info about trips";
        [AGInterfaces.Translatable] public static string str_Model = "Model";
        [AGInterfaces.Translatable] public static string str_Created = "Created";
        [AGInterfaces.Translatable] public static string str_Version = "Version";
        [AGInterfaces.Translatable] public static string str_StageDesc = "Description";
        [AGInterfaces.Translatable] public static string str_Status = "Status";


        /// <summary>
        /// OnPanelLoad dereferences shell right away, so it must be assigned before the Load event
        /// fires.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell shell;
        private List<string> visibleList;
        private readonly RepositoryItem groupEditor = new RepositoryItem();

        private string moduleTemplatesPath;
        private string userTemplatesPath;
        private Guid focusedGuid;

        private bool isClosing;
        private string lastReportId;
        /// <summary>
        /// Readonly and assigned only in the constructor, and only outside design mode; in the
        /// designer it stays null.
        /// </summary>
        private readonly Action[] PeriodActions;
        private UCWait progressWait;
        /// <summary>
        /// Green is only the starting value; UpdateGridColors replaces both colours once a look and
        /// feel is known.
        /// </summary>
        private Color gridRowColor = Color.Green;
        private Color itemForeColor = Color.Green;
        /// <summary>
        /// Static values shared across all instances of the panel.
        /// </summary>
        private static float additionalFloatOne;
        private static float additionalFloatTwo;
        private static float additionalFloatThree;
        private static float additionalFloatFour;
        private static float additionalFloatFive;
        private static float additionalFloatSix;
        private static List<string> primaryNameList;
        private static List<string> secondaryNameList;
        private static bool hasNeededParams;
        /// <summary>
        /// Static, so whichever panel last calls ApplyStyleSettings or ApplyExportSettings sets the
        /// styles and export options used by all panels.
        /// </summary>
        internal static AGStyleCollection selectedStyles;
        internal static ExportTrackSettings exportTrackSettings;
        private ReportTimeSpan timeSpan;
        private System.Windows.Forms.Timer refreshTimer;
        private bool allowRefresh;
        private TreeListNode lastFocusedNode;
        private TreeListNode baselineNode;
        /// <summary>
        /// Designer-built controls, created by BuildControls in the constructor.
        /// </summary>
        private IContainer components;
        public TreeList tlReportsList;
        private GroupControl reportsGroup;
        private TreeListColumn displayColumn;
        private TreeListColumn dateColumn;
        private GroupControl filterGroup;
        private CheckEdit applyOffsetCheck;
        private LabelControl filterLabel;
        private LabelControl statusLabel;
        private LayoutControl layoutControl;
        internal PanelControl topPanel;
        private PanelControl bottomPanel;
        private LayoutControlGroup rootLayoutGroup;
        private LayoutControlItem reportsListItem;
        private LayoutControlItem filterItem;
        private SplitterItem splitterItem;
        private LayoutControlItem previewItem;
        private LayoutControlItem statusItem;
        private SimpleButton closeButton;
        private TreeListColumn descriptionColumn;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem FilterButton;
        private BarButtonItem editButton;
        private BarButtonItem deleteButton;
        private BarButtonItem designItem;
        private RepositoryItemCheckEdit checkEditor;
        private TreeListColumn detailColumn;
        private RepositoryItemButtonEdit editTemplateButtonRepository;
        private RepositoryItemButtonEdit cloneButtonRepository;
        private BarButtonItem exportButton;
        private LookUpEdit PeriodLookUp;
        private DateEdit StartDateEdit;
        private TimeEdit StartTimeEdit;
        private DateEdit EndDateEdit;
        private TimeEdit EndTimeEdit;
        private LabelControl timeLabel;
        private ComboBoxEdit sourceTypeCombo;
        private DeviceSelectorControl deviceSelector;
        private BackgroundWorkerWithToken backgroundWorker;
        private EnvironmentSettings environmentSettings;
        private XtraTabControl mainTabs;
        private XtraTabPage defaultTabPage;
        private XtraTabPage additionalTabPage;
        private PanelControl filterPanel;
        private CheckEdit keepSourceCheck;
        private SplitterItem secondSplitterItem;
        private BarButtonItem previewButton;
        private TreeListColumn actionColumn;
        private BarButtonItem pinItem;
        private FolderBrowserDialog folderBrowser;
        private SpinEdit intervalSpin;

        public ReporterPanel()
        {
            // Controls are built first so the rest of construction and OnPanelLoad can reach them.
            BuildControls();
            if (!DesignMode)
            {
                // The null first entry means choosing Custom runs no preset range and leaves the
                // date and time editors as the user set them.
                PeriodActions = new Action[]
                {
                    null, SetDayRangeFromNow, SetTodayRange, SetThisWeekRange, SetPeriodFourRange,
                    SetRecentRange, SetPeriodSixRange, SetLastSevenDaysRange, SetLastMonthRange,
                    SetPeriodNineRange, SetYesterdayRange, SetPreviousWeekRange, SetThisMonthRange
                };
            }
        }

        /// <summary>
        /// Stores the styles in the shared static field, then calls the list-updated handler with
        /// the tree as sender and a null argument to redraw it with the new styles.
        /// </summary>
        internal void ApplyStyleSettings(ModComSettings settings)
        {
            selectedStyles = Reporter.GetSelectedStyle(settings);
            OnReportsListUpdated(tlReportsList, null);
        }

        internal void ApplyExportSettings(ModComSettings settings)
        {
            // Keeps the settings' ExportTrackSettings object in the static field shared by all
            // panels.
            exportTrackSettings = settings.ExportTrackSettings;
        }

        private void OnPanelLoad(object sender, EventArgs e)
        {
            // Takes the first communal system settings entry and casts it with as; if that entry
            // is not a ModComSettings, mySettings is null and the next line throws a
            // NullReferenceException.
            ModComSettings mySettings = shell.GetMySettings(SettingsType.Communal,
                ElementType.System, Guid.Empty, InheritType.InheritAVGData)[0] as ModComSettings;
            userTemplatesPath = shell.GetAbsoluteFileName(shell.UserDataFolder, mySettings.UserTemplatesPath, true);
            // For example, with TwoLetterLang "en" this gives ModulesFolder\Reports\Templates\en.
            moduleTemplatesPath =
                Path.Combine(new string[]
                    {shell.ModulesFolder, "Reports", "Templates", shell.TwoLetterLang});
            // ReportsList is static, so only the first panel to load fills it; the strings are
            // copied before ReFillReportsList so it already holds the translated messages and
            // group names while it builds the list.
            if (ReportsList.reports == null || ReportsList.reports.Count == 0)
            {
                ReportsList.str_ReportAlreadyExists = str_ReportAlreadyExists;
                ReportsList.str_GroupAlreadyExists = str_GroupAlreadyExists;
                ReportsList.str_DynamicTripReport = str_DynamicTripReport;
                ReportsList.str_DynamicTabularReport = str_DynamicTabularReport;
                ReportsList.str_DynamicFinalReport = str_DynamicFinalReport;
                ReportsList.ReFillReportsList(moduleTemplatesPath, userTemplatesPath);
            }

            // Applies the settings first, then the styles, which redraw the tree, then the export
            // options.
            SettingsChanged(mySettings);
            ApplyStyleSettings(mySettings);
            ApplyExportSettings(mySettings);

            // Fills the tree before applying the visible settings and before subscribing, so the
            // first fill does not wait for a change event.
            tlReportsListRefresh(1);
            ReportsList.SetVisibleSettings(visibleList);
            OnToggleItemClick(null, null);
            // From here on, every change to the shared list refreshes this panel's tree.
            ReportsList.OnChangeReportsList += tlReportsListRefresh;
            PeriodLookUp.Properties.DataSource = timeSpanComboBoxItems;

            // One dropdown row per item (13) shows every period without scrolling.
            PeriodLookUp.Properties.DropDownRows = timeSpanComboBoxItems.Length;
            String[]
                myArr = Enum.GetNames(typeof(AGInterfaces.SourceType));

            // Only enum names that FilterCache accepts as selectable are added, and they are added
            // as plain strings.
            foreach (String v in myArr.Where(FilterCache.Instance.IsSelectableSourceType))
                sourceTypeCombo.Properties.Items.Add(v);

            // Sets colours from the current skin now; the StyleChanged subscription keeps them
            // current afterwards.
            UpdateGridColors(tlReportsList.LookAndFeel);
            tlReportsList.LookAndFeel.StyleChanged += OnLookAndFeelStyleChanged;
            // Detaches itself so a later Load cannot run this setup again and repeat the
            // subscriptions above.
            this.Load -= OnPanelLoad;
            // editorButton1 is the same object as Buttons[0], so the chained assignment below
            // gives the tooltip and the caption the same text.
            EditorButton editorButton1 = editTemplateButtonRepository.Buttons[0];
            string editCaption;
            editTemplateButtonRepository.Buttons[0].ToolTip =
                editCaption = str_EditTemplate;
            editorButton1.Caption = editCaption;

            EditorButton editorButton2 = cloneButtonRepository.Buttons[0];
            string cloneCaption;
            cloneButtonRepository.Buttons[0].ToolTip =
                cloneCaption = str_Clone;
            editorButton2.Caption = cloneCaption;
        }

        private void OnReportProgress(object sender, FastReport.ProgressEventArgs e)
        {
            // Passes -1 as the progress value with FastReport's message to ForwardReportProgress.
            ForwardReportProgress(-1, e.Message);
        }

        private void UpdateWaitProgress(object sender, FastReport.ProgressEventArgs e)
        {
            // Skips the update once the panel is closing or when no wait control is shown.
            if (progressWait != null && !isClosing)
                progressWait.Progress(-1, e.Message, true);
        }

        private void IgnoreEventA(object sender, EventArgs e)
        {
        }

        private void IgnoreEventB(object sender, EventArgs e)
        {
        }

        private void OnLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            // The cast is valid because this handler is attached only to
            // tlReportsList.LookAndFeel.StyleChanged in OnPanelLoad.
            UpdateGridColors((UserLookAndFeel) sender);
        }

        private void UpdateGridColors(UserLookAndFeel provider)
        {
            // Reads the highlight text colour from the common skin and the grid row fore colour
            // from the grid skin.
            var skin = CommonSkins.GetSkin(provider);
            Color highlightColor = skin.Colors[CommonColors.HighlightText];
            Color color = GridSkins.GetSkin(provider)[GridSkins.SkinGridRow].Color.ForeColor;
            // A white row fore colour is kept as it is; any other value is replaced by the skin's
            // WindowText colour before mixing.
            if (color != Color.White)
            {
                color = skin.Colors[CommonColors.WindowText];
            }

            // Both colours are blended with green using a weight of 40 and stored for later
            // drawing of rows and items.
            gridRowColor = ColorExtenders.mixedColor(color, Color.Green, 40);
            itemForeColor = ColorExtenders.mixedColor(highlightColor, Color.Green, 40);
        }
    }
}
