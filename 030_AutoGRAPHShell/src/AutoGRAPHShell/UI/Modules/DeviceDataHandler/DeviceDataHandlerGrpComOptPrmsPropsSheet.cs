/*
 * Holds the state of a DevExpress-based WinForms property sheet in the device data handler module:
 * a ModuleControl subclass that also implements IWebLookups. It declares constant display-format
 * strings, two address templates, static format and separator arrays, and links to a synchronizer,
 * the shell and a page-title map. It also declares the editor, grid, tree, layout, tab, bar and
 * FastColoredTextBox fields that make up the sheet. Two private properties wrap AddToTotal values.
 * A read runs a preparatory call before returning the backing field, and a write stores the value
 * and then runs a follow-up call, so callers should go through the properties rather than the
 * fields.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FastColoredTextBoxNS;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;

using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;

public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups {
		/// <summary>
		/// Each constant here is one format string, used by value. Some are .NET date/time or
		/// numeric patterns, and the rest are literal bracketed tokens.
		/// </summary>
		private const string CountFormat = "[count]";
		private const string ElapseFormat = "[elapse]";
		/// <summary>
		/// In .NET custom date/time syntax, "d" is the day without a leading zero, "MM" a two-digit
		/// month, "yy" a two-digit year and "HH" a 24-hour hour, so 14:07 stays 14:07.
		/// </summary>
		private const string DateShortFormat = "d.MM.yy - HH:mm";
		/// <summary>
		/// Same as the short pattern plus ":ss". A time of 9:05:03 renders its clock part as
		/// 09:05:03.
		/// </summary>
		private const string DateLongFormat = "d.MM.yy - HH:mm:ss";
		/// <summary>
		/// "M" drops the month's leading zero, "hh" is a 12-hour hour and "tt" the AM/PM
		/// designator, so 14:05 renders as 02:05 PM. The "/" is the culture's date separator, not a
		/// fixed slash.
		/// </summary>
		private const string UsDateTimeFormat = "M/dd/yyyy hh:mm tt";
		/// <summary>
		/// Year first with a 24-hour clock. As in the US pattern, each "/" is replaced by the
		/// current culture's date separator, so a culture that uses "." prints dots instead.
		/// </summary>
		private const string IsoDateTimeFormat = "yyyy/MM/dd HH:mm";
		/// <summary>
		/// Verbatim strings keep the backslashes, which .NET TimeSpan custom formats need to treat
		/// the space and colons as literals. The days part sits inside square brackets in the
		/// string itself.
		/// </summary>
		private const string DaysHoursMinutesFormat = @"[ddd\ ]hh\:mm";
		private const string DaysHoursMinutesSecondsFormat = @"[ddd\ ]hh\:mm\:ss";
		/// <summary>
		/// Hours-and-minutes variant without a days part. The hours field is bracketed, and its
		/// seconds sibling below adds an escaped ":ss".
		/// </summary>
		private const string HoursMinutesFormat = @"[hh]\:mm";
		private const string HoursMinutesSecondsFormat = @"[hh]\:mm\:ss";
		private const string StartDateFormat = "[sd]";
		private const string TimeDurationFormat = "[td]";
		private const string EndDateFormat = "[ed]";
		private const string CardFormat = "[card]";
		private const string MotionFormat = "[motion]";
		private const string IdFormat = "[id]";
		private const string OnOffFormat = "[onoff]";
		private const string YesNoFormat = "[yesno]";
		private const string WildcardFormat = "[*]";
		/// <summary>
		/// A single token holding "b:" followed by the nine digits 1 to 9, separated by spaces.
		/// </summary>
		private const string DigitListFormat = "[b:1 2 3 4 5 6 7 8 9]";
		/// <summary>
		/// Standard .NET numeric format with one decimal place. Under the invariant culture,
		/// 1234.56 becomes "1,234.6".
		/// </summary>
		private const string Numeric1Format = "n1";
		private const string UtmFormat = "[utm]";
		/// <summary>
		/// The three "sd" forms carry no axis marker, while the six "ud" forms below come in pairs,
		/// each ending in " lon" or " lat". The degree sign is a non-ASCII character, so the source
		/// file's encoding must keep it intact.
		/// </summary>
		private const string DecimalDegreesFormat = "[sd.ddddddd°]";
		private const string DegreesMinutesFormat = "[sd° mm.mmmmm']";
		/// <summary>
		/// The \" escape puts a literal double quote into the string for the seconds mark, so the
		/// stored value ends in ss.sss" followed by the closing bracket.
		/// </summary>
		private const string DegreesMinutesSecondsFormat = "[sd° mm' ss.sss\"]";
		/// <summary>
		/// Longitude forms in decimal, degrees-minutes and degrees-minutes-seconds styles; the
		/// latitude block below mirrors them with " lat".
		/// </summary>
		private const string LongitudeDecimalFormat = "[ud.ddddddd° lon]";
		private const string LongitudeDegreesMinutesFormat = "[ud° mm.mmmmm' lon]";
		private const string LongitudeDmsFormat = "[ud° mm' ss.sss\" lon]";
		private const string LatitudeDecimalFormat = "[ud.ddddddd° lat]";
		private const string LatitudeDegreesMinutesFormat = "[ud° mm.mmmmm' lat]";
		private const string LatitudeDmsFormat = "[ud° mm' ss.sss\" lat]";
		/// <summary>
		/// As the template reads, the ", " separator is emitted only when both Street and House are
		/// non-empty. Street "A" with House "7" gives "A, 7", and Street "A" with an empty House
		/// gives "A".
		/// </summary>
		private const string AddressStreetHouseTemplate =
			"{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}";
		/// <summary>
		/// Extends the street/house template: a space and the City in parentheses follow when
		/// either Street or House is non-empty. Street "A", House "7", City "C" gives "A, 7 (C)".
		/// If both are empty, only "(C)" remains, because the space is skipped.
		/// </summary>
		private const string AddressFullTemplate =
			"{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}" +
			"{%if ({{Street}} != \"\" or {{House}} != \"\")%}{{\" \"}}{%endif%}({{City}})";

		/// <summary>
		/// Public, static and not readonly, so any code can replace the array or its elements, and
		/// all instances see the same array.
		/// </summary>
		public static string[] formats;
		/// <summary>
		/// readonly fixes only the array reference; its elements can still be overwritten, and the
		/// array is shared by every instance.
		/// </summary>
		private static readonly string[] defaultFormats;

		/// <summary>
		/// Static, so one separator array is shared by all instances of the sheet.
		/// </summary>
		private static char[] searchSeparators;

		/// <summary>
		/// Internal fields that other types in the assembly may assign. Like any reference field,
		/// each stays null until something sets it.
		/// </summary>
		internal DeviceDataHandlerSynchronizer Synchronizer;
		internal IAutoGRAPHShell Shell;
		internal Dictionary<string, string> PageTitles;

		private Guid ElementId;
		/// <summary>
		/// Backing field for TotalAddInfo. Reading it directly skips the LoadPrevIfNeeded step the
		/// property runs first.
		/// </summary>
		private AddToTotal totalAddInfo;
		/// <summary>
		/// Compile-time constant; its value is copied into each use site.
		/// </summary>
		private const string ParamExchangeItemsName = "ParamExchangeItems";
		/// <summary>
		/// Backing field for SecondaryTotalAddInfo, despite its name. Direct reads bypass
		/// CollectAddToTotal and direct writes bypass ApplyAddToTotal.
		/// </summary>
		private AddToTotal totalFlags;
		private string savedTabName;
		private string hintText;
		/// <summary>
		/// A const int of 20, inlined wherever it is used.
		/// </summary>
		private const int MaxRows = 20;
		/// <summary>
		/// Written fully qualified so these fields use the FastColoredTextBox Style type.
		/// </summary>
		private FastColoredTextBoxNS.Style errorStyle;
		private FastColoredTextBoxNS.Style commentStyle;
		private FastColoredTextBoxNS.Style keywordStyle;
		private XtraTabPage settingsTabPage;
		private int currentRow;
		private string originalGroupName;
		/// <summary>
		/// Autocomplete menu type from the FastColoredTextBox library's namespace.
		/// </summary>
		private AutocompleteMenu CodeAutocomplete;
		/// <summary>
		/// These three name lists are static strings, shared across all instances rather than kept
		/// per sheet.
		/// </summary>
		private static string FieldNames;
		private static string PropertyNames;
		private static string MethodNames;
		/// <summary>
		/// Standard WinForms container field for designer-created components.
		/// </summary>
		private IContainer components;
		private CheckEdit panelQCheck;
		private LabelControl enableTotalLabel;
		private CheckEdit panelSCheck;
		private CheckEdit checkLimitsEnabled;
		private SpinEdit spinLimitValue;
		private LabelControl labelLimitValue;
		private CheckEdit panelWCheck;
		private LabelControl showSecondsLabel;
		private LabelControl unitsLabel;
		private CheckEdit panelZCheck;
		private SpinEdit resetHourSpin;
		private LabelControl resetHourLabel;
		private SpinEdit resetMinuteSpin;
		private TextEdit titleText;
		private TextEdit subtitleText;
		private SpinEdit minSpin;
		private LabelControl minLabel;
		private SpinEdit maxSpin;
		private LabelControl maxLabel;
		private CheckEdit checkUseDefaults;
		private SpinEdit spinDefaultValue;
		private LabelControl labelDefaultValue;
		private LabelControl labelUnit;
		private CheckEdit limitCheck;
		/// <summary>
		/// Several BindingSource fields follow. Each one is a separate binding source, so editors
		/// bound to different sources do not share a current item.
		/// </summary>
		private BindingSource ParamsBindingSource;
		private BindingSource detailSource;
		private PanelControl panelQ;
		private PanelControl displayPanel;
		private PanelControl panelS;
		private PanelControl coordinatesPanel;
		private PanelControl panelW;
		private PanelControl panelZ;
		private ButtonEdit buttonEditCaption;
		private ButtonEdit paramEdit;
		private TextEdit locationText;
		private LabelControl locationLabel;
		private BindingSource GroupsBindingSource;
		private PanelControl layoutPanel;
		private CheckEdit filterCheck;
		private BindingSource bindingSource;
		private LookUpEdit ReturnTypeEdit;
		private SpinEdit ColumnWidthEdit;
		private LabelControl filterLabel;
		private LabelControl filterHintLabel;
		private PanelControl sensorPanel;
		private CheckEdit gridCheck;
		private LabelControl sensorNoteLabel;
		private LabelControl sensorMinLabel;
		private SpinEdit sensorMinSpin;
		private LabelControl sensorMaxLabel;
		private CheckEdit sensorMaxCheck;
		private SpinEdit sensorMaxSpin;
		private LabelControl sensorMaxUnitLabel;
		private BindingSource totalsBindingSource;
		/// <summary>
		/// LeftPanel and RightPanel differ only in case from leftPanel and rightPanel below; C#
		/// treats them as four distinct fields.
		/// </summary>
		private PanelControl LeftPanel;
		private SpinEdit gaugeSpin;
		private LabelControl gaugeLabel;
		private TextEdit textEditCaptionFirst;
		private LabelControl gaugeTextLabel;
		private PanelControl RightPanel;
		private TextEdit textEditCaptionSecond;
		private LabelControl gaugeUnitLabel;
		private ButtonEdit fuelButton;
		private LabelControl fuelLabel;
		private ButtonEdit nameEdit;
		private LabelControl fuelTypeLabel;
		private XtraTabControl mainTabs;
		private XtraTabPage fuelPage;
		private ButtonEdit fuelUnitButton;
		private LabelControl fuelUnitLabel;
		private LabelControl fuelRateLabel;
		private TextEdit fuelRateText;
		private LabelControl fuelNoteLabel;
		private XtraTabPage dataTabPage;
		private ButtonEdit nameEditButton;
		private LabelControl nameLabel;
		private TextEdit nameEdit2;
		private LabelControl typeLabel;
		private LabelControl tariffUnitLabel;
		private GridControl dataGrid;
		private ButtonEdit zoneButton;
		private LabelControl zoneLabel;
		private BindingSource ColumnsBindingSource;
		private LookUpEdit HorizontalAlignEdit;
		private ColorEdit GraphColorEdit;
		private LookUpEdit ValueRowEdit;
		private LookUpEdit TotalValueTypeEdit;
		private CheckEdit dataCheck;
		private CheckEdit zoneVisibleCheck;
		private CheckEdit zoneLabelCheck;
		private CheckEdit dataControl;
		private LabelControl zoneBorderLabel;
		private ComboBoxEdit zoneAlignCombo;
		private ComboBoxEdit zoneFontCombo;
		private ComboBoxEdit zoneSizeCombo;
		private ComboBoxEdit groupTypeCombo;
		private ImageComboBoxEdit KindEdit;
		private GridControl iconGrid;
		private GridView gridViewParams;
		private GridColumn iconColumn;
		private RepositoryItemImageComboBox iconRepositoryCombo;
		private GridColumn nameColumn2;
		private RepositoryItemLookUpEdit nameRepositoryLookUp;
		private GridColumn valueColumn;
		private RepositoryItemSpinEdit valueRepositorySpin;
		private BindingSource iconSource;
		private GridColumn actionColumn;
		private RepositoryItemButtonEdit actionRepositoryButton;
		private GridColumn typeColumn2;
		private RepositoryItemLookUpEdit typeRepositoryLookUp;
		private GridColumn colorColumn;
		private RepositoryItemImageComboBox colorRepositoryCombo;
		private GridControl rulesGrid;
		private GridView OptionsGrid;
		private GridColumn ruleNameColumn;
		private RepositoryItemButtonEdit ruleRepositoryButton;
		private GridColumn ruleTypeColumn;
		private RepositoryItemImageComboBox ruleRepositoryCombo;
		private GridColumn ruleValueColumn;
		private RepositoryItemLookUpEdit ruleRepositoryLookUp;
		private GridColumn ruleUnitColumn;
		private RepositoryItemImageComboBox ruleIconRepositoryCombo;
		private BindingSource ruleSource;
		private GridColumn ruleFromColumn;
		private GridColumn ruleToColumn;
		private RepositoryItemColorEdit ruleColorRepository;
		private GridColumn ruleColorColumn;
		private RepositoryItemColorEdit ruleBorderRepository;
		private CheckEdit tabsCheck;
		private XtraTabControl SettingsTabs;
		private XtraTabPage GeneralTab;
		private LookUpEdit SourceLookUp;
		private XtraTabPage rulesDetailPage;
		private LookUpEdit rulesDetailLookUp;
		private ButtonEdit buttonEditOrdinateCaption;
		private PanelControl rulesDetailPanel;
		private LookUpEdit rulesDetailTypeLookUp;
		private LabelControl rulesDetailTypeLabel;
		private PanelControl rulesDetailSubPanel;
		private LookUpEdit rulesDetailSubLookUp;
		private LabelControl rulesDetailSubLabel;
		private LabelControl rulesDetailNoteLabel;
		private ImageComboBoxEdit rulesIconCombo;
		private LabelControl rulesIconLabel;
		private ComboBoxEdit rulesCombo;
		private PanelControl rulesFirstPanel;
		private PanelControl rulesSecondPanel;
		private CheckEdit checkEditLimitsExtra;
		private CheckEdit checkEditRelated;
		private SpinEdit DelaySpin;
		private CheckEdit rulesThirdCheck;
		private CheckEdit rulesFourthCheck;
		private CheckEdit rulesFifthCheck;
		private CheckEdit EnableDelayCheck;
		private ButtonEdit rulesPathButton;
		private LabelControl rulesPathLabel;
		private ButtonEdit rulesFileButton;
		private LabelControl rulesFileLabel;
		private LookUpEdit rulesFileLookUp;
		private LabelControl rulesFileNoteLabel;
		private CheckEdit rulesFileCheck;
		private CheckEdit rulesFileOptionCheck;
		private BindingSource rulesFileSource;
		private SpinEdit LineThicknessEdit;
		/// <summary>
		/// Two separate instances of the same popup container type, one held as valuePopup and one
		/// as reestrPopup.
		/// </summary>
		private ValueOrReestrPopupContainer valuePopup;
		private ValueOrReestrPopupContainer reestrPopup;
		private GridControl mapGrid;
		private GridView ParametersGrid;
		private GridColumn mapNameColumn;
		private RepositoryItemSpinEdit mapSpinRepository;
		private GridColumn mapKeyColumn;
		private GridColumn mapValueColumn;
		private RepositoryItemColorEdit mapColorRepository;
		private GridColumn mapIconColumn;
		private RepositoryItemImageComboBox mapIconRepository;
		private BindingSource mapSource;
		private GridColumn mapOrderColumn;
		private RepositoryItemCheckEdit mapCheckRepository;
		private GridColumn mapEnabledColumn;
		private RepositoryItemSpinEdit mapMinRepository;
		private LabelControl mapNoteLabel;
		private LabelControl mapHintLabel;
		private LayoutControl mainLayout;
		private LayoutControlGroup rootGroup;
		private LayoutControlItem generalItem;
		private LayoutControlItem timeItem;
		private LayoutControlItem addressItem;
		private LayoutControlItem gaugeItem;
		private LayoutControlItem zoneItem;
		private LayoutControlItem rulesItem;
		private LayoutControlItem mapItem;
		private ComboBoxEdit FormatEdit;
		private LayoutControlItem comboItem;
		/// <summary>
		/// Tree whose columns are declared right after it, plus aliasColumn further down.
		/// </summary>
		private TreeList ParamTree;
		private TreeListColumn captionColumn;
		private TreeListColumn nameColumn;
		private TreeListColumn expressionColumn;
		private TreeListColumn typeColumn;
		private TreeListColumn listColumn;
		private LayoutControl treeLayout;
		private LayoutControlGroup treeLayoutGroup;
		private SplitterItem treeSplitter;
		private PanelControl treeButtonsPanel;
		private SimpleButton DeleteButton;
		private SimpleButton ExpandButton;
		private LayoutControlItem addItem;
		private LayoutControlItem treeLayoutItem;
		private SimpleSeparator buttonSeparator;
		private RepositoryItemButtonEdit treeRepositoryButton;
		/// <summary>
		/// Repository editor that opens a popup container; treePopup and ExpressionBox are declared
		/// just after it.
		/// </summary>
		private RepositoryItemPopupContainerEdit ExpressionEditor;
		private PopupContainerControl treePopup;
		private MineFastColoredTextBox ExpressionBox;
		/// <summary>
		/// Written fully qualified so the field uses the WinForms ToolTip type.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private XtraTabControl scriptTabs;
		private XtraTabPage scriptPage;
		private XtraTabPage scriptHelpPage;
		private XtraTabPage scriptExamplePage;
		private XtraTabPage scriptErrorPage;
		private XtraTabPage scriptTemplatePage;
		private XtraTabPage scriptVariablePage;
		private XtraTabPage scriptFunctionPage;
		private XtraTabPage scriptOutputPage;
		private XtraTabPage scriptLogPage;
		private XtraTabPage scriptTestPage;
		private XtraTabPage scriptSamplePage;
		private XtraTabPage scriptNotesPage;
		private XtraTabPage scriptDebugPage;
		private XtraTabPage scriptSettingsPage;
		private LayoutControlItem scriptItem;
		private LabelControl scriptLabel;
		private LayoutControlItem scriptLabelItem;
		private LayoutControlItem scriptEditorItem;
		private RepositoryItemLookUpEdit TypeLookUpRepository;
		private RepositoryItemLookUpEdit UnitLookUpRepository;
		private RepositoryItemTextEdit ValueTextRepository;
		private SimpleButton CopyButton;
		/// <summary>
		/// The field name ContextMenu matches a WinForms type name, but its type is a DevExpress
		/// PopupMenu.
		/// </summary>
		private PopupMenu ContextMenu;
		/// <summary>
		/// DevExpress BarManager; the four BarDockControl fields after it are the top, bottom, left
		/// and right docking areas for its bars.
		/// </summary>
		private BarManager ToolbarManager;
		private BarDockControl dockTop;
		private BarDockControl dockBottom;
		private BarDockControl dockLeft;
		private BarDockControl dockRight;
		private BarSubItem GroupsMenuItem;
		/// <summary>
		/// copyItem2, copyItem and CopyItem are three separate BarButtonItem fields; the last two
		/// differ only in case.
		/// </summary>
		private BarButtonItem copyItem2;
		private TextEdit GroupNameEdit;
		private LayoutControlItem searchItem;
		private CheckEdit ConstantCheck;
		private CheckEdit ArrayCheck;
		private CheckEdit ScalarCheck;
		private LayoutControlItem caseItem;
		private LayoutControlItem wordItem;
		private LayoutControlItem regexItem;
		private PanelControl searchPanel;
		private SimpleButton findButton;
		private LayoutControlItem findItem;
		private PanelControl replacePanel;
		private RepositoryItemLookUpEdit replaceRepository;
		private PanelControl leftPanel;
		private PanelControl rightPanel;
		private PanelControl topPanel;
		private PanelControl bottomPanel;
		private PanelControl centerPanel;
		private PanelControl headerPanel;
		private PanelControl footerPanel;
		private PanelControl sidePanel;
		private PanelControl toolbarPanel;
		private PanelControl statusPanel;
		private PanelControl infoPanel;
		private PanelControl detailPanel;
		private PanelControl summaryPanel;
		private PanelControl previewPanel;
		private PanelControl helpPanel;
		private ImageCollection iconImages;
		private BarButtonItem newItem;
		private BarButtonItem openItem;
		private BarButtonItem saveItem;
		private BarButtonItem copyItem;
		private BarButtonItem cutItem;
		private BarButtonItem pasteItem;
		private BarButtonItem pasteSpecialItem;
		private BarButtonItem CopyItem;
		private BarButtonItem helpItem;
		private GridColumn logTimeColumn;
		private GridColumn logMessageColumn;
		private RepositoryItemLookUpEdit logLevelRepository;
		private RepositoryItemSpinEdit logCountRepository;
		private ImageComboBoxEdit logIconCombo;
		private LabelControl logLabel;
		private PanelControl PrimaryPanel;
		private XtraTabControl logTabs;
		private XtraTabPage logPage;
		private PanelControl logFilterPanel;
		private ButtonEdit aliasEditButton;
		private LabelControl aliasLabel;
		private TextEdit aliasEdit;
		private LabelControl secondTypeLabel;
		private ComboBoxEdit secondGroupTypeCombo;
		private LabelControl logFilterTypeLabel;
		private XtraTabPage parametersPage;
		private PanelControl logDetailPanel;
		private ButtonEdit expressionEditButton;
		private LabelControl expressionLabel;
		private TextEdit expressionEdit;
		private LabelControl thirdTypeLabel;
		private ComboBoxEdit thirdGroupTypeCombo;
		private LabelControl logDetailTypeLabel;
		private ButtonEdit pageEnableEdit;
		private LabelControl logExportLabel;
		private PanelControl SecondaryPanel;
		private SpinEdit TimeoutSpin;
		private CheckEdit TimeoutEnableCheck;
		private CheckEdit logExportHeaderCheck;
		private SpinEdit logExportRowSpin;
		private LabelControl logExportRowLabel;
		private ButtonEdit SearchEdit;
		private LayoutControlItem logExportItem;
		private CheckEdit logCompressCheck;
		private SpinEdit logSizeSpin;
		private SpinEdit logAgeSpin;
		private LabelControl logAgeLabel;
		private ButtonEdit logArchiveButton;
		private LabelControl logArchiveLabel;
		private ButtonEdit logArchiveFolderButton;
		private LabelControl logArchiveFolderLabel;
		private GridColumn archiveNameColumn;
		private RepositoryItemLookUpEdit archiveRepository;
		private ButtonEdit archiveButton;
		private LabelControl archiveLabel;
		private ButtonEdit archiveTargetButton;
		private LabelControl archiveTargetLabel;
		private LookUpEdit PackageUpdateEdit;
		private LayoutControlItem archiveItem;
		private LabelControl archiveNoteLabel;
		private LookUpEdit archiveSourceLookUp;
		private LookUpEdit archiveTargetLookUp;
		private LabelControl archiveSourceLabel;
		private LayoutControlGroup archiveGroup;
		private LayoutControlGroup archiveSubGroup;
		private LayoutControlGroup archiveMainGroup;
		private LookUpEdit archiveFormatLookUp;
		private LookUpEdit archiveModeLookUp;
		private LabelControl archiveModeLabel;
		private LabelControl archiveFormatLabel;
		private CheckEdit archiveEnabledCheck;
		private SpinEdit archiveKeepSpin;
		private LabelControl archiveKeepLabel;
		private LabelControl archiveDaysLabel;
		private SpinEdit archiveDaysSpin;
		private CheckEdit checkEditTotals;
		private PanelControl archiveButtonsPanel;
		private SpinEdit spinEditTotalA;
		private LabelControl labelTotal;
		private SpinEdit spinEditTotalB;
		private SimpleButton archiveRunButton;
		private LayoutControlItem archiveRunItem;
		private TreeListColumn aliasColumn;
		private RepositoryItemTextEdit ActionRepository;
		private ButtonEdit expressionEdit2;
		private LabelControl expressionLabel2;
		private ButtonEdit reestrEdit;
		private LabelControl reestrLabel;
		private CheckEdit byDesignerCheck;
		/// <summary>
		/// Banded grid view. Its GridBand fields group the columns, and the BandedGridColumn fields
		/// declared between them are the view's banded columns.
		/// </summary>
		private BandedGridView bandedView;
		private GridBand bandGeneral;
		private BandedGridColumn bandedNameColumn;
		private GridBand bandTime;
		private GridBand bandAddress;
		private BandedGridColumn columnTrip;
		private GridBand bandValue;
		private BandedGridColumn columnFinal;
		private GridBand bandTotal;
		private BandedGridColumn columnRow;
		private CheckEdit panelYCheck;
		private PanelControl panelY;
		private TextEdit bandedText;
		private LabelControl bandedLabel;

		/// <summary>
		/// Each read first calls LoadPrevIfNeeded and only then returns totalAddInfo, so a read can
		/// run that method's work. Each write stores the value and then calls ApplyTotalFlags, so
		/// assigning totalAddInfo directly skips that follow-up.
		/// </summary>
		private AddToTotal TotalAddInfo {
			get {
				LoadPrevIfNeeded();
				return totalAddInfo;
			}
			set {
				totalAddInfo = value;
				ApplyTotalFlags();
			}
		}

		/// <summary>
		/// Backed by totalFlags, not by totalAddInfo. The getter runs CollectAddToTotal before
		/// returning the field, and the setter stores the value and then calls ApplyAddToTotal. The
		/// name ApplyTotalFlags belongs to the other property's setter, so the method names do not
		/// map one-to-one onto the field names.
		/// </summary>
		private AddToTotal SecondaryTotalAddInfo {
			get {
				CollectAddToTotal();
				return totalFlags;
			}
			set {
				totalFlags = value;
				ApplyAddToTotal();
			}
		}
	}
}
