/*
 * A partial WinForms module control, derived from ModuleControl and implementing IWebLookups, that
 * holds the state, format tokens and DevExpress, FastColoredTextBox and BindingSource fields of a
 * property sheet. The two total properties store AddToTotal bit flags. Reading PrimaryTotal
 * rebuilds its flags from the nullable Trip value of each element in addGridControlArray, where
 * the element at index i sets bit i. Writing stores the value and then calls
 * ApplyPrimaryTotalFlags. SecondaryTotal follows the same read-recompute and write-then-apply
 * pattern over finalFlags. The bracketed tokens, the date and time patterns and two
 * street-and-house templates are constants and static arrays shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Classes;
using ClosedXML.Excel;
using FastColoredTextBoxNS;
using DevExpress.XtraGrid.Columns;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraTreeList.Data;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Internal so that other types in the assembly can assign it. With no initializer it stays
        /// null until something sets it, so code that reads Synchronizer or Shell depends on that
        /// assignment happening first.
        /// </summary>
        internal DeviceDataHandlerSynchronizer Synchronizer;
        internal IAutoGRAPHShell Shell;

        /// <summary>
        /// A string-to-string map with no initializer, so it is null rather than empty until it is
        /// assigned.
        /// </summary>
        internal Dictionary<string, string> LookupTable;
        /// <summary>
        /// Starts as Guid.Empty, which holds until a real element id is stored. Comparing against
        /// Guid.Empty is how an unassigned value can be told apart.
        /// </summary>
        Guid ElementGuid = Guid.Empty;

        /// <summary>
        /// The getter never returns a stale field: each read runs ComputeTotalFlags first, which
        /// overwrites primaryTotal from the grid rows. A value written through the setter therefore
        /// survives only until the next read rebuilds it from the rows. Code that needs the written
        /// flags to persist has to rely on ApplyPrimaryTotalFlags pushing them back into those
        /// rows.
        /// </summary>
        private AddToTotal PrimaryTotal
        {
            set
            {
                // The field is stored before ApplyPrimaryTotalFlags runs, so that method sees the
                // new flags when it reads primaryTotal.
                primaryTotal = value;
                ApplyPrimaryTotalFlags();
            }
            get
            {
                ComputeTotalFlags();
                return primaryTotal;
            }
        }

        /// <summary>
        /// Backing field for PrimaryTotal. Its value is current only right after a read or a write
        /// of the property, because ComputeTotalFlags rewrites it.
        /// </summary>
        AddToTotal primaryTotal;

        /// <summary>
        /// Rebuilds primaryTotal as a bit mask, with bit i set when addGridControlArray[i].Trip is
        /// true. For example, three rows with Trip values true, null and true give bits 1 and 4, so
        /// the result is (AddToTotal)5. A null Trip counts as false through the ?? operator, so
        /// rows that are unset or unchecked leave their bit clear.
        /// </summary>
        void ComputeTotalFlags()
        {
            // Clearing to None first means flags from an earlier call never carry over. Rows that
            // are now unchecked therefore drop out of the result.
            primaryTotal = AddToTotal.None;

            // flag holds the bit for the current index: 1 for index 0, 2 for index 1, 4 for index
            // 2, and so on.
            int flag = 1;
            // N is read once before the loop, so the array length is taken at the start of the
            // pass.
            for (int i = 0, N = addGridControlArray.Length; i < N; i++)
            {
                if (addGridControlArray[i].Trip ?? false)
                    primaryTotal |= (AddToTotal)flag;
                // The shift happens on every iteration, checked or not, so a row's position alone
                // fixes its bit.
                flag <<= 1;
            }
        }

        /// <summary>
        /// A constant key string. Keeping it in one place means every use refers to the same
        /// spelling.
        /// </summary>
        private const string ParamExchangeItemsKey = "ParamExchangeItems";

        /// <summary>
        /// Neither string has an initializer, so both are null until assigned.
        /// </summary>
        string selectedGroupName;
        string SelectedParameterList;

        /// <summary>
        /// Backing field for SecondaryTotal. Like primaryTotal, it is overwritten on each read of
        /// the property by ComputeSecondaryTotalFlags.
        /// </summary>
        AddToTotal finalFlags;
        /// <summary>
        /// Same contract as PrimaryTotal: a read recomputes before returning, and a write stores
        /// the value and then calls ApplyTotalFlags. The setter assigns finalFlags before the apply
        /// call, so the applied value is the new one.
        /// </summary>
        private AddToTotal SecondaryTotal
        {
            set
            {
                finalFlags = value;
                ApplyTotalFlags();
            }
            get
            {
                ComputeSecondaryTotalFlags();
                return finalFlags;
            }
        }

        /// <summary>
        /// A fixed default count of 20.
        /// </summary>
        private const int DefaultRowLimit = 20;
        /// <summary>
        /// Three FastColoredTextBox Style fields with no initializers. They remain null until
        /// created, so any code that applies them to text must run after they are set.
        /// </summary>
        Style keywordStyle;
        Style greenStyle;
        Style aquaStyle;

        /// <summary>
        /// SelectedTabPage, TreeHeight and OriginalGroupName have no initializers. They start as
        /// null, 0 and null.
        /// </summary>
        XtraTabPage SelectedTabPage;
        int TreeHeight;
        string OriginalGroupName;

        /// <summary>
        /// An AutocompleteMenu from FastColoredTextBoxNS, null until created.
        /// </summary>
        AutocompleteMenu autocompleteMenu;

        /// <summary>
        /// These three mutable statics start equal to the CountFormat, ElapsedFormat and CardFormat
        /// literals. Because they are static, an assignment through one instance changes the value
        /// seen by every instance of this control.
        /// </summary>
        private static string cachedTitle = "[count]";
        private static string cachedCaption = "[elapse]";
        private static string cachedHint = "[card]";


        /// <summary>
        /// Bracketed tokens such as [count] and [elapse] share the '[' and ']' delimiters listed in
        /// separators, so text can be split on those two characters to isolate a token's inner
        /// name.
        /// </summary>
        const string CountFormat = "[count]";
        const string ElapsedFormat = "[elapse]";
        /// <summary>
        /// A .NET custom date and time pattern: day without a leading zero, two-digit month and
        /// year, then 24-hour hours and minutes. DateTimeLongFormat adds seconds.
        /// </summary>
        const string DateTimeShortFormat = "d.MM.yy - HH:mm";
        const string DateTimeLongFormat = "d.MM.yy - HH:mm:ss";
        /// <summary>
        /// Uses 12-hour hours (hh) with the AM/PM designator (tt), unlike the 24-hour HH used by
        /// the neighbouring patterns.
        /// </summary>
        const string UsDateTimeFormat = "M/dd/yyyy hh:mm tt";
        /// <summary>
        /// Puts the four-digit year first, followed by month, day and 24-hour time.
        /// </summary>
        const string YearFirstDateTimeFormat = "yyyy/MM/dd HH:mm";
        /// <summary>
        /// Verbatim strings keep each backslash in the text, where it escapes the following space
        /// or colon as a literal character. The bracketed part marks the leading day count, and the
        /// second pattern adds seconds.
        /// </summary>
        const string DayHourMinuteFormat = @"[ddd\ ]hh\:mm";
        const string DayHourMinuteSecondFormat = @"[ddd\ ]hh\:mm\:ss";
        /// <summary>
        /// Same escaping as above, but with the hours in brackets and no day field. The second form
        /// adds seconds.
        /// </summary>
        const string HourMinuteFormat = @"[hh]\:mm";
        const string HourMinuteSecondFormat = @"[hh]\:mm\:ss";
        const string SdFormat = "[sd]";
        const string TdFormat = "[td]";
        const string EdFormat = "[ed]";
        const string CardFormat = "[card]";
        const string MotionFormat = "[motion]";
        const string IdFormat = "[id]";
        const string OnOffFormat = "[onoff]";
        const string YesNoFormat = "[yesno]";
        const string AnyFormat = "[*]";
        /// <summary>
        /// A token listing bit positions 1 through 9 after the b: prefix.
        /// </summary>
        const string BinaryDigitsFormat = "[b:1 2 3 4 5 6 7 8 9]";
        /// <summary>
        /// The standard .NET numeric format n1, which writes group separators and exactly one
        /// decimal place. For example, 1234.56 is written with a group separator and rounds to one
        /// decimal, as in 1,234.6 under an invariant culture.
        /// </summary>
        const string NumberFormat = "n1";
        const string UtmFormat = "[utm]";
        /// <summary>
        /// Coordinate tokens with three precisions: seven fractional digits of degrees, degrees
        /// plus minutes with five fractional digits, or degrees, minutes and seconds with three
        /// fractional digits of seconds.
        /// </summary>
        const string SdDecimalFormat = "[sd.ddddddd°]";
        const string SdMinutesFormat = "[sd° mm.mmmmm']";
        /// <summary>
        /// In a verbatim string a doubled quote ("") produces one literal double quote, which
        /// serves as the seconds mark.
        /// </summary>
        const string SdSecondsFormat = @"[sd° mm' ss.sss""]";
        /// <summary>
        /// The ud variants repeat the three precisions with a trailing lon or lat word. That gives
        /// six tokens, one per precision and axis.
        /// </summary>
        const string UdDecimalLonFormat = "[ud.ddddddd° lon]";
        const string UdMinutesLonFormat = "[ud° mm.mmmmm' lon]";
        const string UdSecondsLonFormat = @"[ud° mm' ss.sss"" lon]";
        const string UdDecimalLatFormat = "[ud.ddddddd° lat]";
        const string UdMinutesLatFormat = "[ud° mm.mmmmm' lat]";
        const string UdSecondsLatFormat = @"[ud° mm' ss.sss"" lat]";
        /// <summary>
        /// A template where {{Street}} and {{House}} are placeholders and {%if%}...{%endif%} guards
        /// a literal. The ", " separator is emitted only when both parts are non-empty. With Street
        /// "A" and House "B" the result is "A, B". With Street "A" and House empty it is just "A".
        /// </summary>
        const string StreetHouseTemplate = @"{{Street}}{%if ({{Street}} != """" and {{House}} != """")%}{{"", ""}}{%endif%}{{House}}";
        /// <summary>
        /// Extends the street-and-house template with a space, emitted when either part is
        /// non-empty, followed by the city in parentheses. Street "A", House "B" and City "C" give
        /// "A, B (C)". With both Street and House empty, only "(C)" remains.
        /// </summary>
        const string FullAddressTemplate = @"{{Street}}{%if ({{Street}} != """" and {{House}} != """")%}{{"", ""}}{%endif%}{{House}}{%if ({{Street}} != """" or {{House}} != """")%}{{"" ""}}{%endif%}({{City}})";

        /// <summary>
        /// A public static array that starts with zero elements. Being public and non-readonly, it
        /// can be replaced from outside, and the replacement is shared by all instances.
        /// </summary>
        public static string[] formats = {
        };

        /// <summary>
        /// Readonly, so the reference cannot be reassigned. It holds exactly four date and time
        /// patterns, in short, long, US and year-first order.
        /// </summary>
        static readonly string[] namedFormats =
            {
              DateTimeShortFormat
              , DateTimeLongFormat
              , UsDateTimeFormat
              , YearFirstDateTimeFormat
            };

        /// <summary>
        /// The two bracket characters that delimit every token constant above.
        /// </summary>
        static char[] separators = { '[', ']' };


        /// <summary>
        /// The IContainer that owns components added to it. Such components are disposed together
        /// with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit showCountCheck;
        private DevExpress.XtraEditors.LabelControl showCountLabel;
        private DevExpress.XtraEditors.CheckEdit showElapseCheck;
        private DevExpress.XtraEditors.CheckEdit FirstCheckEdit;
        private DevExpress.XtraEditors.SpinEdit FirstSpinEdit;
        private DevExpress.XtraEditors.LabelControl FirstLabel;
        private DevExpress.XtraEditors.CheckEdit showCardCheck;
        private DevExpress.XtraEditors.LabelControl elapseCaptionLabel;
        private DevExpress.XtraEditors.LabelControl dateCaptionLabel;
        private DevExpress.XtraEditors.CheckEdit showMotionCheck;
        private DevExpress.XtraEditors.SpinEdit motionSpin;
        private DevExpress.XtraEditors.LabelControl motionCaptionLabel;
        private DevExpress.XtraEditors.SpinEdit elapseSpin;
        private DevExpress.XtraEditors.TextEdit dateFormatText;
        private DevExpress.XtraEditors.TextEdit timeFormatText;
        private DevExpress.XtraEditors.SpinEdit dayCountSpin;
        private DevExpress.XtraEditors.LabelControl dayCountLabel;
        private DevExpress.XtraEditors.SpinEdit hourCountSpin;
        private DevExpress.XtraEditors.LabelControl hourCountLabel;
        private DevExpress.XtraEditors.CheckEdit SecondCheckEdit;
        private DevExpress.XtraEditors.SpinEdit SecondSpinEdit;
        private DevExpress.XtraEditors.LabelControl SecondLabel;
        private DevExpress.XtraEditors.LabelControl ThirdLabel;
        private DevExpress.XtraEditors.CheckEdit showOnOffCheck;
        /// <summary>
        /// BindingSource fields act as go-betweens for data-bound editors. Controls bound to one of
        /// them follow its current item, so replacing a source's DataSource moves all of those
        /// editors together.
        /// </summary>
        private BindingSource ParameterBindingSource;
        private BindingSource itemBindingSource;
        private DevExpress.XtraEditors.PanelControl generalPanel;
        private DevExpress.XtraEditors.PanelControl countPanel;
        private DevExpress.XtraEditors.PanelControl elapsePanel;
        private DevExpress.XtraEditors.PanelControl datePanel;
        private DevExpress.XtraEditors.PanelControl cardPanel;
        private DevExpress.XtraEditors.PanelControl motionPanel;
        private DevExpress.XtraEditors.ButtonEdit UnitCaptionEdit;
        private DevExpress.XtraEditors.ButtonEdit targetPathEdit;
        private DevExpress.XtraEditors.TextEdit nameText;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        private BindingSource GroupBindingSource;
        private DevExpress.XtraEditors.PanelControl unitPanel;
        private DevExpress.XtraEditors.CheckEdit showUnitCheck;
        private BindingSource bindingSource;
        private DevExpress.XtraEditors.LookUpEdit ReturnTypeEdit;
        private DevExpress.XtraEditors.SpinEdit ColumnWidthEdit;
        private DevExpress.XtraEditors.LabelControl precisionLabel;
        private DevExpress.XtraEditors.LabelControl scaleLabel;
        private DevExpress.XtraEditors.PanelControl ratioPanel;
        private DevExpress.XtraEditors.CheckEdit showRatioCheck;
        private DevExpress.XtraEditors.LabelControl ratioLabel;
        private DevExpress.XtraEditors.LabelControl ratioUnitLabel;
        private DevExpress.XtraEditors.SpinEdit ratioSpin;
        private DevExpress.XtraEditors.LabelControl ratioCaptionLabel;
        private DevExpress.XtraEditors.CheckEdit showScaleCheck;
        private DevExpress.XtraEditors.SpinEdit scaleSpin;
        private DevExpress.XtraEditors.LabelControl scaleCaptionLabel;
        private BindingSource TotalSettingsBinding;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.SpinEdit valueSpin;
        private DevExpress.XtraEditors.LabelControl valueCaptionLabel;
        private DevExpress.XtraEditors.TextEdit TitleTextEdit;
        private DevExpress.XtraEditors.LabelControl valueUnitLabel;
        private DevExpress.XtraEditors.PanelControl footerPanel;
        private DevExpress.XtraEditors.TextEdit DescriptionTextEdit;
        private DevExpress.XtraEditors.LabelControl linkLabel;
        private DevExpress.XtraEditors.ButtonEdit linkTargetEdit;
        private DevExpress.XtraEditors.LabelControl linkTargetLabel;
        private DevExpress.XtraEditors.ButtonEdit linkSourceEdit;
        private DevExpress.XtraEditors.LabelControl linkSourceLabel;
        /// <summary>
        /// Nested XtraTabControl instances. Each page field belongs to exactly one of these
        /// controls, so moving a page changes which control owns it.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage firstTab;
        private DevExpress.XtraEditors.ButtonEdit addressEdit;
        private DevExpress.XtraEditors.LabelControl addressLabel;
        private DevExpress.XtraEditors.LabelControl streetLabel;
        private DevExpress.XtraEditors.TextEdit streetText;
        private DevExpress.XtraEditors.LabelControl houseLabel;
        private DevExpress.XtraTab.XtraTabPage secondTab;
        private DevExpress.XtraEditors.ButtonEdit cityEdit;
        private DevExpress.XtraEditors.LabelControl cityLabel;
        private DevExpress.XtraEditors.TextEdit postCodeText;
        private DevExpress.XtraEditors.LabelControl postCodeLabel;
        private DevExpress.XtraEditors.LabelControl countryLabel;
        private DevExpress.XtraGrid.GridControl addGridControl;
        private DevExpress.XtraEditors.ButtonEdit itemPathEdit;
        private DevExpress.XtraEditors.LabelControl itemPathLabel;
        private BindingSource ExpressionBindingSource;
        private DevExpress.XtraEditors.LookUpEdit HAlignmentEdit;
        private DevExpress.XtraEditors.ColorEdit GraphColorEdit;
        private DevExpress.XtraEditors.LookUpEdit RowEdit;
        private DevExpress.XtraEditors.LookUpEdit TotalValueTypeEdit;
        private DevExpress.XtraEditors.CheckEdit showItemCheck;
        private DevExpress.XtraEditors.CheckEdit showItemTotalCheck;
        private DevExpress.XtraEditors.CheckEdit showItemDetailCheck;
        private DevExpress.XtraEditors.CheckEdit showItemVisibleCheck;
        private DevExpress.XtraEditors.LabelControl itemCaptionLabel;
        private DevExpress.XtraEditors.ComboBoxEdit itemFormatCombo;
        private DevExpress.XtraEditors.ComboBoxEdit itemAlignCombo;
        private DevExpress.XtraEditors.ComboBoxEdit itemSortCombo;
        private DevExpress.XtraEditors.ComboBoxEdit itemDisplayCombo;
        private DevExpress.XtraEditors.ImageComboBoxEdit ImagePreviewComboBox;
        private DevExpress.XtraGrid.GridControl itemsGridControl;
        /// <summary>
        /// Repository items and grid columns declared below are paired with these views. A
        /// repository item assigned as a column editor controls how that column's cells are edited.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView ParamsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn itemNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox PrimaryImageRepository;
        private DevExpress.XtraGrid.Columns.GridColumn itemTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit operatorRepository;
        private DevExpress.XtraGrid.Columns.GridColumn itemUnitColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit unitSpinEdit;
        private BindingSource columnBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn itemColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit colorButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn itemGroupColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit groupLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn itemIconColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox iconImageComboEdit;
        private DevExpress.XtraGrid.GridControl secondItemsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView propsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn secondNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit secondButtonEdit;
        private DevExpress.XtraGrid.Columns.GridColumn secondTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecondaryImageRepository;
        private DevExpress.XtraGrid.Columns.GridColumn secondUnitColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit positionRepository;
        private DevExpress.XtraGrid.Columns.GridColumn secondColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox alignmentImageRepository;
        private BindingSource propsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn secondGroupColumn;
        private DevExpress.XtraGrid.Columns.GridColumn secondIconColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit secondColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn thirdColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit thirdColorEdit;
        private DevExpress.XtraEditors.CheckEdit showTotalCheck;
        private DevExpress.XtraTab.XtraTabControl optionsTabControl;
        private DevExpress.XtraTab.XtraTabPage thirdTab;
        private DevExpress.XtraEditors.LookUpEdit detectionTypeLookUp;
        private DevExpress.XtraTab.XtraTabPage fourthTab;
        private DevExpress.XtraEditors.LookUpEdit detectionTypeEdit;
        private DevExpress.XtraEditors.ButtonEdit OrdinateCaptionEdit;
        private DevExpress.XtraEditors.PanelControl fourthPanel;
        private DevExpress.XtraEditors.LookUpEdit fourthLookUpEdit;
        private DevExpress.XtraEditors.LabelControl fourthLabel;
        private DevExpress.XtraEditors.PanelControl fifthPanel;
        private DevExpress.XtraEditors.LookUpEdit fifthLookUp;
        private DevExpress.XtraEditors.LabelControl fifthLabel;
        private DevExpress.XtraEditors.LabelControl sixthLabel;
        private DevExpress.XtraEditors.ImageComboBoxEdit alignmentImageCombo;
        private DevExpress.XtraEditors.LabelControl seventhLabel;
        private DevExpress.XtraEditors.ComboBoxEdit ParameterNameComboBox;
        private DevExpress.XtraEditors.PanelControl eighthPanel;
        private DevExpress.XtraEditors.PanelControl ninthPanel;
        private DevExpress.XtraEditors.CheckEdit ThirdCheckEdit;
        private DevExpress.XtraEditors.CheckEdit FourthCheckEdit;
        private DevExpress.XtraEditors.SpinEdit intervalSpin;
        private DevExpress.XtraEditors.CheckEdit showThirdCheck;
        private DevExpress.XtraEditors.CheckEdit showFourthCheck;
        private DevExpress.XtraEditors.CheckEdit showFifthCheck;
        private DevExpress.XtraEditors.CheckEdit intervalCheck;
        private DevExpress.XtraEditors.ButtonEdit fifthButtonEdit;
        private DevExpress.XtraEditors.LabelControl fifthButtonLabel;
        private DevExpress.XtraEditors.ButtonEdit sixthButtonEdit;
        private DevExpress.XtraEditors.LabelControl sixthButtonLabel;
        private DevExpress.XtraEditors.LookUpEdit proportionLookUp;
        private DevExpress.XtraEditors.LabelControl seventhButtonLabel;
        private DevExpress.XtraEditors.CheckEdit showSeventhCheck;
        private DevExpress.XtraEditors.CheckEdit showEighthCheck;
        private BindingSource fourthBindingSource;
        private DevExpress.XtraEditors.SpinEdit LineThicknessEdit;
        /// <summary>
        /// Two separate instances of the same popup container type, used as distinct popups.
        /// </summary>
        private ValueOrReestrPopupContainer ValuePopupContainer;
        private ValueOrReestrPopupContainer ReestrPopupContainer;
        private DevExpress.XtraGrid.GridControl dataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView reestrGridView;
        private DevExpress.XtraGrid.Columns.GridColumn reestrNameColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit reestrSpinEdit;
        private DevExpress.XtraGrid.Columns.GridColumn reestrValueColumn;
        private DevExpress.XtraGrid.Columns.GridColumn reestrColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit reestrColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn reestrIconColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox reestrIconComboEdit;
        private BindingSource dataBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn reestrTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reestrCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn reestrEnabledColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit reestrSpinEditTwo;
        private DevExpress.XtraEditors.LabelControl reestrLabel;
        private DevExpress.XtraEditors.LabelControl reestrCaptionLabel;
        /// <summary>
        /// Layout items bind a control into the layout group tree rooted at rootLayoutGroup. A
        /// control sized by the layout should be changed through its layout item, not directly.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem countLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem elapseLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem dateLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem cardLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem motionLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem idLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem onOffLayoutItem;
        private DevExpress.XtraEditors.ComboBoxEdit FormatEdit;
        private DevExpress.XtraLayout.LayoutControlItem comboLayoutItem;
        /// <summary>
        /// A TreeList with caption, name, expression, type, list and alias columns. The repository
        /// editors further down can be attached to these columns for in-place editing.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList ParamTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn captionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn expressionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn typeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn listColumn;
        private DevExpress.XtraLayout.LayoutControl bottomLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup bottomRootGroup;
        private DevExpress.XtraLayout.SplitterItem bottomSplitter;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.SimpleButton ExpandButton;
        private DevExpress.XtraEditors.SimpleButton CollapseButton;
        private DevExpress.XtraLayout.LayoutControlItem okLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutItem;
        private DevExpress.XtraLayout.SimpleSeparator buttonSeparator;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit popupButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit listPopupEditor;
        private DevExpress.XtraEditors.PopupContainerControl popupContainer;
        /// <summary>
        /// MineFastColoredTextBox is the script text editor that the Style fields and the
        /// AutocompleteMenu above can be applied to.
        /// </summary>
        private MineFastColoredTextBox scriptEditor;
        private ToolTip toolTip;
        /// <summary>
        /// Fourteen script tab pages are declared for SettingsTabControl.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl SettingsTabControl;
        private DevExpress.XtraTab.XtraTabPage scriptTab;
        private DevExpress.XtraTab.XtraTabPage scriptTabTwo;
        private DevExpress.XtraTab.XtraTabPage scriptTabThree;
        private DevExpress.XtraTab.XtraTabPage scriptTabFour;
        private DevExpress.XtraTab.XtraTabPage scriptTabFive;
        private DevExpress.XtraTab.XtraTabPage scriptTabSix;
        private DevExpress.XtraTab.XtraTabPage scriptTabSeven;
        private DevExpress.XtraTab.XtraTabPage scriptTabEight;
        private DevExpress.XtraTab.XtraTabPage scriptTabNine;
        private DevExpress.XtraTab.XtraTabPage scriptTabTen;
        private DevExpress.XtraTab.XtraTabPage scriptTabEleven;
        private DevExpress.XtraTab.XtraTabPage scriptTabTwelve;
        private DevExpress.XtraTab.XtraTabPage scriptTabThirteen;
        private DevExpress.XtraTab.XtraTabPage scriptTabFourteen;
        private DevExpress.XtraLayout.LayoutControlItem scriptLayoutItem;
        private DevExpress.XtraEditors.LabelControl scriptLabel;
        private DevExpress.XtraLayout.LayoutControlItem scriptEditorItem;
        private DevExpress.XtraLayout.LayoutControlItem scriptButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit scriptLookUpRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit listLookupEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit expressionEditor;
        private DevExpress.XtraEditors.SimpleButton ResetButton;
        /// <summary>
        /// DevExpress bars need a BarManager plus four BarDockControl fields, one per edge, for
        /// toolbars to dock. The PopupMenu and the BarButtonItem and BarSubItem fields are
        /// registered with that manager.
        /// </summary>
        private PopupMenu contextMenu;
        private BarManager BarManager;
        private BarDockControl barDockTop;
        private BarDockControl barDockBottom;
        private BarDockControl barDockLeft;
        private BarDockControl barDockRight;
        private BarSubItem GroupsMenu;
        private BarButtonItem editMenuItem;
        private DevExpress.XtraEditors.TextEdit GroupNameEdit;
        private DevExpress.XtraLayout.LayoutControlItem searchLayoutItem;
        private DevExpress.XtraEditors.CheckEdit parameterCheck;
        private DevExpress.XtraEditors.CheckEdit complexTypeCheck;
        private DevExpress.XtraEditors.CheckEdit listTypeCheck;
        private DevExpress.XtraLayout.LayoutControlItem hiddenLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem lockedLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem readOnlyLayoutItem;
        private DevExpress.XtraEditors.PanelControl filterPanel;
        private DevExpress.XtraEditors.SimpleButton filterButton;
        private DevExpress.XtraLayout.LayoutControlItem filterLayoutItem;
        private DevExpress.XtraEditors.PanelControl sortPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rowRepository;
        private DevExpress.XtraEditors.PanelControl sortPanelTwo;
        private DevExpress.XtraEditors.PanelControl leftPanel;
        private DevExpress.XtraEditors.PanelControl rightPanel;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl centerPanel;
        private DevExpress.XtraEditors.PanelControl headerPanel;
        private DevExpress.XtraEditors.PanelControl footerPanel2;
        private DevExpress.XtraEditors.PanelControl extraPanelOne;
        private DevExpress.XtraEditors.PanelControl extraPanelTwo;
        private DevExpress.XtraEditors.PanelControl extraPanelThree;
        private DevExpress.XtraEditors.PanelControl extraPanelFour;
        private DevExpress.XtraEditors.PanelControl extraPanelFive;
        private DevExpress.XtraEditors.PanelControl extraPanelSix;
        private DevExpress.XtraEditors.PanelControl extraPanelSeven;
        /// <summary>
        /// An ImageCollection that can supply images by index to image combo boxes and bar items.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection;
        private BarButtonItem newItemButton;
        private BarButtonItem openItemButton;
        private BarButtonItem saveItemButton;
        private BarButtonItem copyItem;
        private BarButtonItem copyItemButton;
        private BarButtonItem pasteItem;
        private BarButtonItem moveUpButton;
        /// <summary>
        /// PasteItem and pasteItem differ only in letter case. C# treats them as two separate
        /// fields.
        /// </summary>
        private BarButtonItem PasteItem;
        private BarButtonItem refreshButton;
        /// <summary>
        /// Grid columns and repository editors for the value grid. valueSpinRepository and
        /// operatorRepositoryB are editor definitions, separate from operatorRepository above.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
        private DevExpress.XtraGrid.Columns.GridColumn valueTypeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit operatorRepositoryB;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit valueSpinRepository;
        private DevExpress.XtraEditors.ImageComboBoxEdit ImageComboBox;
        private DevExpress.XtraEditors.LabelControl valueHintLabel;
        private DevExpress.XtraEditors.PanelControl firstTabPanel;
        private DevExpress.XtraTab.XtraTabControl valueTabControl;
        private DevExpress.XtraTab.XtraTabPage valueTab;
        private DevExpress.XtraEditors.PanelControl valueButtonPanel;
        private DevExpress.XtraEditors.ButtonEdit valueButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueButtonLabel;
        private DevExpress.XtraEditors.TextEdit valueTextEdit;
        private DevExpress.XtraEditors.LabelControl valueTextLabel;
        private DevExpress.XtraEditors.ComboBoxEdit valueComboEdit;
        private DevExpress.XtraEditors.LabelControl valueComboLabel;
        private DevExpress.XtraTab.XtraTabPage valueSecondTab;
        private DevExpress.XtraEditors.PanelControl valueSecondPanel;
        private DevExpress.XtraEditors.ButtonEdit expressionEdit;
        private DevExpress.XtraEditors.LabelControl expressionLabel;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.LabelControl valueLabel;
        private DevExpress.XtraEditors.ComboBoxEdit typeComboBox;
        private DevExpress.XtraEditors.LabelControl valueSecondComboLabel;
        private DevExpress.XtraEditors.ButtonEdit valueSecondButton;
        private DevExpress.XtraEditors.LabelControl valueSecondButtonTwoLabel;
        private DevExpress.XtraEditors.PanelControl secondTabPanel;
        private DevExpress.XtraEditors.SpinEdit thresholdSpin;
        private DevExpress.XtraEditors.CheckEdit thresholdCheck;
        private DevExpress.XtraEditors.CheckEdit valueThirdCheck;
        private DevExpress.XtraEditors.SpinEdit valueThirdSpin;
        private DevExpress.XtraEditors.LabelControl valueThirdLabel;
        private DevExpress.XtraEditors.ButtonEdit SearchEdit;
        private DevExpress.XtraLayout.LayoutControlItem valueThirdLayoutItem;
        private DevExpress.XtraEditors.CheckEdit valueFourthCheck;
        private DevExpress.XtraEditors.SpinEdit valueFourthSpin;
        private DevExpress.XtraEditors.SpinEdit valueFifthSpin;
        private DevExpress.XtraEditors.LabelControl valueFifthLabel;
        private DevExpress.XtraEditors.ButtonEdit valueFifthButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueFifthButtonLabel;
        private DevExpress.XtraEditors.ButtonEdit valueSixthButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueSixthButtonLabel;
        private DevExpress.XtraGrid.Columns.GridColumn valueSixthColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit valueRepository;
        private DevExpress.XtraEditors.ButtonEdit valueSeventhButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueSeventhButtonLabel;
        private DevExpress.XtraEditors.ButtonEdit valueEighthButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueEighthButtonLabel;
        private DevExpress.XtraEditors.LookUpEdit PackageUpdateEdit;
        private DevExpress.XtraLayout.LayoutControlItem valueEighthLayoutItem;
        private DevExpress.XtraEditors.LabelControl valueEighthLabel;
        private DevExpress.XtraEditors.LookUpEdit tolerantLoweringLookUp;
        private DevExpress.XtraEditors.LookUpEdit tolerantRaisingLookUp;
        private DevExpress.XtraEditors.LabelControl valueTenthLabel;
        /// <summary>
        /// Layout groups that nest inside the value layout. Each LayoutControlItem belongs to one
        /// group in this tree.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup valueRootGroup;
        private DevExpress.XtraLayout.LayoutControlGroup valueGroupTwo;
        private DevExpress.XtraLayout.LayoutControlGroup valueGroupThree;
        private DevExpress.XtraEditors.LookUpEdit stickingLookUp;
        private DevExpress.XtraEditors.LookUpEdit stickingAfterSwitchLookUp;
        private DevExpress.XtraEditors.LabelControl valueEleventhLabel;
        private DevExpress.XtraEditors.LabelControl valueTwelfthLabel;
        private DevExpress.XtraEditors.CheckEdit valueFlagCheck;
        private DevExpress.XtraEditors.SpinEdit valueFlagSpin;
        private DevExpress.XtraEditors.LabelControl valueFlagLabel;
        private DevExpress.XtraEditors.LabelControl valueFlagTwoLabel;
        private DevExpress.XtraEditors.SpinEdit valueFlagTwoSpin;
        private DevExpress.XtraEditors.CheckEdit DesignerCheckEdit;
        private DevExpress.XtraEditors.PanelControl valueFlagPanel;
        private DevExpress.XtraEditors.SpinEdit DesignerSpinEdit;
        private DevExpress.XtraEditors.LabelControl DesignerLabel;
        private DevExpress.XtraEditors.SpinEdit DesignerSecondSpinEdit;
        private DevExpress.XtraEditors.SimpleButton valueFlagButton;
        private DevExpress.XtraLayout.LayoutControlItem valueFlagLayoutItem;
        /// <summary>
        /// An alias column for the parameter tree, edited in place through aliasEditor.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn aliasColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit aliasEditor;
        private DevExpress.XtraEditors.ButtonEdit valueFlagButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueFlagButtonLabel;
        private DevExpress.XtraEditors.ButtonEdit valueFlagSecondButtonEdit;
        private DevExpress.XtraEditors.LabelControl valueFlagSecondButtonLabel;
        private DevExpress.XtraEditors.CheckEdit valueFlagSecondCheck;
        /// <summary>
        /// A banded view whose GridBand objects group the BandedGridColumn fields under shared
        /// headers. Each banded column is placed inside one band.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupOne;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedColumnOne;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupTwo;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupThree;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn TripColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupFour;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn FinalColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupFive;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn RowColumn;
        /// <summary>
        /// A check edit, panel, text edit and label grouped under the banded prefix. They are
        /// separate controls from the banded grid view above.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit showBandedCheck;
        private DevExpress.XtraEditors.PanelControl bandedPanel;
        private DevExpress.XtraEditors.TextEdit bandedTextEdit;
        private DevExpress.XtraEditors.LabelControl bandedLabel;
    }
}
