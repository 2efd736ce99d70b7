/*
 * Holds the state of a Windows Forms user control that shows several DevExpress grids inside a
 * layout control, with a bar manager docked around them. Its first fields are non-visual: a shell
 * reference, a TripSplitters instance, two Guids, a load flag and a pending TripSharerType value.
 * The rest are grid controls and their views, the bands and columns of those views, and repository
 * items that give the columns their in-place editors. Most views are AdvBandedGridView, so columns
 * are grouped under GridBand headers, and a band can sit inside another band.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using AutoGRAPHShell.Modules.TripsSelector;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// Internal, not private, so other code in this assembly can read or replace the shell
        /// reference directly. Nothing here forces it to be set, so a member that uses it must
        /// handle the case where it is still null.
        /// </summary>
        internal IAutoGRAPHShell Shell;
        /// <summary>
        /// Readonly, so it can be assigned only in a field initializer or a constructor of this
        /// class. After construction the reference stays fixed, though the object it points to can
        /// still change.
        /// </summary>
        private readonly TripSplitters Splitters;
        /// <summary>
        /// Not readonly, unlike DeviceGuid, so the control can point at a different element after
        /// it is built. Until it is assigned it holds Guid.Empty.
        /// </summary>
        private Guid ElementGuid;
        /// <summary>
        /// Readonly, so the device identity is fixed once construction ends. If no constructor sets
        /// it, it stays Guid.Empty.
        /// </summary>
        private readonly Guid DeviceGuid;
        /// <summary>
        /// Starts false, as every bool field does. It is a separate flag, so it can be read apart
        /// from the state of the grids or the layout.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Starts at the default value of TripSharerType until some code assigns it. It is kept
        /// apart from any editor value, so a chosen type can be held in the control even when no
        /// grid row stores it.
        /// </summary>
        private TripSharerType pendingType;
        /// <summary>
        /// An IContainer groups IComponent instances so they can be handled as one set. Non-visual
        /// components such as binding sources and the bar manager are usually added to such a
        /// container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Each GridControl hosts one or more views that draw its rows. This control declares
        /// several GridControl fields, each paired with a view declared near it.
        /// </summary>
        private GridControl gridControl8;
        private GridView gridView9;
        private GridColumn gridColumn10;
        /// <summary>
        /// A button edit shows a text box with buttons inside it. A click on one of them raises
        /// ButtonClick rather than changing the cell value.
        /// </summary>
        private RepositoryItemButtonEdit buttonEdit11;
        /// <summary>
        /// A WinForms BindingSource sits between a data source and the controls bound to it. It
        /// tracks the current item and passes list change notifications on, so a grid bound through
        /// it refreshes when the list changes.
        /// </summary>
        private BindingSource SplittersBindingSource;
        private GridColumn gridColumn13;
        /// <summary>
        /// A look-up edit shows a drop-down list of rows from its own data source. It stores the
        /// value member of the chosen row and displays the matching display member, so the cell can
        /// show a name while it holds a key.
        /// </summary>
        private RepositoryItemLookUpEdit lookUpEdit14;
        /// <summary>
        /// The layout control arranges its child controls through a tree of layout groups and
        /// items, not through fixed coordinates. Each hosted control is wrapped by a
        /// LayoutControlItem.
        /// </summary>
        private LayoutControl layoutControl15;
        private LayoutControlGroup layoutGroup16;
        private LayoutControlItem layoutItem17;
        /// <summary>
        /// A splitter item inside the layout lets the user drag to resize the layout items on
        /// either side of it.
        /// </summary>
        private SplitterItem splitterItem18;
        private PanelControl panelControl19;
        private GridControl gridControl20;
        private LayoutControlItem layoutItem21;
        private GridColumn gridColumn22;
        private GridColumn gridColumn23;
        /// <summary>
        /// A time edit edits the time-of-day part of a DateTime value, using a spin box with an
        /// optional drop-down.
        /// </summary>
        private RepositoryItemTimeEdit timeEdit24;
        private RepositoryItemTimeEdit timeEdit25;
        private GridControl gridControl26;
        private RepositoryItemTimeEdit timeEdit27;
        private RepositoryItemTimeEdit timeEdit28;
        private GridControl gridControl29;
        private RepositoryItemLookUpEdit lookUpEdit30;
        private RepositoryItemTimeEdit timeEdit31;
        private RepositoryItemLookUpEdit lookUpEdit32;
        private RepositoryItemTimeEdit timeEdit33;
        private GridControl gridControl34;
        private BindingSource bindingSource35;
        private RepositoryItemLookUpEdit lookUpEdit36;
        /// <summary>
        /// A spin edit edits a number with up and down buttons. Its minimum, maximum and increment
        /// limit what the user can enter by spinning.
        /// </summary>
        private RepositoryItemSpinEdit spinEdit37;
        /// <summary>
        /// A combo box item offers a fixed list of items in a drop-down. Unlike a look-up edit, it
        /// stores the chosen item itself, not a key taken from a separate data source.
        /// </summary>
        private RepositoryItemComboBox comboBox38;
        private RepositoryItemComboBox comboBox39;
        private RepositoryItemSpinEdit spinEdit40;
        private RepositoryItemSpinEdit spinEdit41;
        /// <summary>
        /// In an AdvBandedGridView, columns sit under bands and can span or stack across several
        /// rows inside a band, so one record can take more than one visual line.
        /// </summary>
        private AdvBandedGridView bandedView42;
        private BandedGridColumn bandedColumn43;
        private BandedGridColumn bandedColumn44;
        private BandedGridColumn bandedColumn45;
        private BandedGridColumn bandedColumn46;
        private AdvBandedGridView bandedView47;
        private BandedGridColumn bandedColumn48;
        private BandedGridColumn bandedColumn49;
        private BandedGridColumn bandedColumn50;
        private AdvBandedGridView bandedView51;
        private BandedGridColumn bandedColumn52;
        private BandedGridColumn bandedColumn53;
        private BandedGridColumn bandedColumn54;
        private BandedGridColumn bandedColumn55;
        private BandedGridColumn bandedColumn56;
        private AdvBandedGridView bandedView57;
        private BandedGridColumn bandedColumn58;
        private BandedGridColumn bandedColumn59;
        private BandedGridColumn bandedColumn60;
        private BandedGridColumn bandedColumn61;
        private BandedGridColumn bandedColumn62;
        private RepositoryItemButtonEdit buttonEdit63;
        private RepositoryItemButtonEdit buttonEdit64;
        private RepositoryItemButtonEdit buttonEdit65;
        private RepositoryItemButtonEdit buttonEdit66;
        private BandedGridColumn bandedColumn67;
        private BandedGridColumn bandedColumn68;
        private BandedGridColumn bandedColumn69;
        private BandedGridColumn bandedColumn70;
        private BandedGridColumn bandedColumn71;
        private RepositoryItemLookUpEdit lookUpEdit72;
        private RepositoryItemSpinEdit spinEdit73;
        private RepositoryItemTimeEdit timeEdit74;
        private RepositoryItemComboBox comboBox75;
        private RepositoryItemComboBox comboBox76;
        /// <summary>
        /// A GridBand is a header over a group of banded columns. Bands can contain child bands,
        /// and each column belongs to one band at a time.
        /// </summary>
        private GridBand gridBand77;
        /// <summary>
        /// This band and conditionBand carry descriptive names, unlike the numbered bands around
        /// them, so code can reach them by name.
        /// </summary>
        private GridBand dateBand;
        private GridBand gridBand79;
        private GridBand gridBand80;
        private GridBand conditionBand;
        private GridBand gridBand82;
        private GridBand gridBand83;
        private BandedGridColumn bandedColumn84;
        private GridBand gridBand85;
        private BandedGridColumn bandedColumn86;
        private GridBand gridBand87;
        private BandedGridColumn bandedColumn88;
        private GridBand gridBand89;
        private GridBand gridBand90;
        private BandedGridColumn bandedColumn91;
        private GridBand gridBand92;
        private BandedGridColumn bandedColumn93;
        private RepositoryItemSpinEdit spinEdit94;
        private RepositoryItemTimeEdit timeEdit95;
        private RepositoryItemLookUpEdit lookUpEdit96;
        private RepositoryItemComboBox comboBox97;
        private RepositoryItemComboBox comboBox98;
        private BandedGridColumn bandedColumn99;
        private BandedGridColumn bandedColumn100;
        private BandedGridColumn bandedColumn101;
        private BandedGridColumn bandedColumn102;
        private BandedGridColumn bandedColumn103;
        private RepositoryItemSpinEdit spinEdit104;
        private RepositoryItemTimeEdit timeEdit105;
        private RepositoryItemLookUpEdit lookUpEdit106;
        private RepositoryItemComboBox comboBox107;
        private RepositoryItemComboBox comboBox108;
        private BandedGridColumn bandedColumn109;
        private BandedGridColumn bandedColumn110;
        private BandedGridColumn bandedColumn111;
        private BandedGridColumn bandedColumn112;
        private BandedGridColumn bandedColumn113;
        private RepositoryItemSpinEdit spinEdit114;
        private RepositoryItemTimeEdit timeEdit115;
        private RepositoryItemLookUpEdit lookUpEdit116;
        private RepositoryItemComboBox comboBox117;
        private RepositoryItemComboBox comboBox118;
        private GridColumn gridColumn119;
        private RepositoryItemSpinEdit spinEdit120;
        private GridColumn gridColumn121;
        /// <summary>
        /// A color edit shows a color swatch and opens a palette to pick a Color value for the
        /// cell.
        /// </summary>
        private RepositoryItemColorEdit colorEdit122;
        /// <summary>
        /// Named, unlike most grids here, so code can refer to it directly, for example to bind
        /// data or to read the focused row.
        /// </summary>
        private GridControl TripsGrid;
        private AdvBandedGridView bandedView124;
        private BandedGridColumn bandedColumn125;
        private RepositoryItemButtonEdit buttonEdit126;
        private BandedGridColumn bandedColumn127;
        /// <summary>
        /// A named banded column, so code can look it up without searching the view's column
        /// collection.
        /// </summary>
        private BandedGridColumn TypeColumn;
        private BandedGridColumn bandedColumn129;
        private RepositoryItemSpinEdit spinEdit130;
        private BandedGridColumn bandedColumn131;
        private RepositoryItemTimeEdit timeEdit132;
        private BandedGridColumn bandedColumn133;
        private RepositoryItemLookUpEdit lookUpEdit134;
        private BandedGridColumn bandedColumn135;
        private RepositoryItemComboBox comboBox136;
        private BandedGridColumn bandedColumn137;
        private RepositoryItemComboBox comboBox138;
        private BandedGridColumn bandedColumn139;
        private BandedGridColumn bandedColumn140;
        private GridBand gridBand141;
        private GridBand gridBand142;
        private GridBand gridBand143;
        private GridBand gridBand144;
        private GridBand gridBand145;
        private GridBand gridBand146;
        private GridBand gridBand147;
        private GridBand gridBand148;
        private GridBand gridBand149;
        private GridBand gridBand150;
        private GridBand gridBand151;
        private GridBand gridBand152;
        private GridBand gridBand153;
        private RepositoryItemSpinEdit spinEdit154;
        private RepositoryItemLookUpEdit lookUpEdit155;
        private RepositoryItemLookUpEdit lookUpEdit156;
        private GridBand gridBand157;
        private GridBand gridBand158;
        private GridBand gridBand159;
        private GridBand gridBand160;
        private GridBand gridBand161;
        private GridBand gridBand162;
        private GridBand gridBand163;
        private GridBand gridBand164;
        private BandedGridColumn bandedColumn165;
        private GridBand gridBand166;
        private GridBand gridBand167;
        private GridBand gridBand168;
        private GridBand gridBand169;
        private GridBand gridBand170;
        private GridBand gridBand171;
        private GridBand gridBand172;
        private GridBand gridBand173;
        private GridBand gridBand174;
        private GridBand gridBand175;
        private GridBand gridBand176;
        private GridBand gridBand177;
        private GridBand gridBand178;
        private BandedGridColumn bandedColumn179;
        private GridBand gridBand180;
        private GridBand gridBand181;
        private GridBand gridBand182;
        private GridBand gridBand183;
        private GridBand gridBand184;
        private GridBand gridBand185;
        private GridBand gridBand186;
        private GridBand gridBand187;
        private GridBand gridBand188;
        private GridBand gridBand189;
        private GridBand gridBand190;
        private GridBand gridBand191;
        private GridBand gridBand192;
        private GridBand gridBand193;
        private GridBand gridBand194;
        private BandedGridColumn bandedColumn195;
        private GridBand gridBand196;
        private GridBand gridBand197;
        private GridBand gridBand198;
        private GridBand gridBand199;
        private GridBand gridBand200;
        private GridBand gridBand201;
        private GridBand gridBand202;
        private GridControl gridControl203;
        private AdvBandedGridView bandedView204;
        private BandedGridColumn bandedColumn205;
        private RepositoryItemButtonEdit buttonEdit206;
        private BandedGridColumn bandedColumn207;
        private RepositoryItemSpinEdit spinEdit208;
        private BandedGridColumn bandedColumn209;
        private RepositoryItemTimeEdit timeEdit210;
        private BandedGridColumn bandedColumn211;
        private RepositoryItemSpinEdit spinEdit212;
        private BandedGridColumn bandedColumn213;
        private RepositoryItemTimeEdit timeEdit214;
        private BandedGridColumn bandedColumn215;
        private BandedGridColumn bandedColumn216;
        private RepositoryItemSpinEdit spinEdit217;
        private BandedGridColumn bandedColumn218;
        private RepositoryItemTimeEdit timeEdit219;
        private BandedGridColumn bandedColumn220;
        private RepositoryItemLookUpEdit lookUpEdit221;
        private BandedGridColumn bandedColumn222;
        private RepositoryItemComboBox comboBox223;
        private BandedGridColumn bandedColumn224;
        private RepositoryItemComboBox comboBox225;
        private BandedGridColumn bandedColumn226;
        private BandedGridColumn bandedColumn227;
        private GridBand gridBand228;
        private GridBand gridBand229;
        private GridBand gridBand230;
        private GridBand gridBand231;
        private GridBand gridBand232;
        private GridBand gridBand233;
        private GridBand gridBand234;
        private GridBand gridBand235;
        private GridBand gridBand236;
        private GridBand gridBand237;
        private GridBand gridBand238;
        private GridBand gridBand239;
        private GridBand gridBand240;
        private GridBand gridBand241;
        private GridBand gridBand242;
        private GridBand gridBand243;
        private GridBand gridBand244;
        private RepositoryItemLookUpEdit lookUpEdit245;
        private RepositoryItemLookUpEdit lookUpEdit246;
        private GridControl gridControl247;
        private AdvBandedGridView bandedView248;
        private GridBand gridBand249;
        private BandedGridColumn bandedColumn250;
        private RepositoryItemButtonEdit buttonEdit251;
        private GridBand gridBand252;
        private GridBand gridBand253;
        private BandedGridColumn bandedColumn254;
        /// <summary>
        /// A date edit opens a calendar drop-down for picking a DateTime. Its range settings stop
        /// the user from choosing dates outside the allowed bounds.
        /// </summary>
        private RepositoryItemDateEdit dateEdit255;
        private GridBand gridBand256;
        private GridBand gridBand257;
        private BandedGridColumn bandedColumn258;
        private RepositoryItemDateEdit dateEdit259;
        private GridBand gridBand260;
        private BandedGridColumn bandedColumn261;
        private GridBand gridBand262;
        private GridBand gridBand263;
        private BandedGridColumn bandedColumn264;
        private RepositoryItemSpinEdit spinEdit265;
        private GridBand gridBand266;
        private BandedGridColumn bandedColumn267;
        private RepositoryItemTimeEdit timeEdit268;
        private GridBand gridBand269;
        private BandedGridColumn bandedColumn270;
        private RepositoryItemLookUpEdit lookUpEdit271;
        private GridBand gridBand272;
        private GridBand gridBand273;
        private BandedGridColumn bandedColumn274;
        private RepositoryItemComboBox comboBox275;
        private GridBand gridBand276;
        private BandedGridColumn bandedColumn277;
        private RepositoryItemComboBox comboBox278;
        private GridControl gridControl279;
        private AdvBandedGridView bandedView280;
        private BandedGridColumn bandedColumn281;
        private RepositoryItemButtonEdit buttonEdit282;
        private BandedGridColumn bandedColumn283;
        private RepositoryItemLookUpEdit lookUpEdit284;
        private BandedGridColumn bandedColumn285;
        private RepositoryItemSpinEdit spinEdit286;
        private BandedGridColumn bandedColumn287;
        private RepositoryItemTimeEdit timeEdit288;
        private BandedGridColumn bandedColumn289;
        private RepositoryItemLookUpEdit lookUpEdit290;
        private BandedGridColumn bandedColumn291;
        private RepositoryItemComboBox comboBox292;
        private BandedGridColumn bandedColumn293;
        private RepositoryItemComboBox comboBox294;
        /// <summary>
        /// The bar manager owns toolbars and menus for this control. Its bars attach to the
        /// BarDockControl instances declared next.
        /// </summary>
        private BarManager barManager295;
        /// <summary>
        /// Four dock controls are declared, one per form edge as a BarManager usually sets them up.
        /// A bar docked to an edge is drawn inside the dock control for that edge.
        /// </summary>
        private BarDockControl barDock296;
        private BarDockControl barDock297;
        private BarDockControl barDock298;
        private BarDockControl barDock299;
        private GridBand gridBand300;
        private GridBand gridBand301;
        private GridBand gridBand302;
        private GridBand gridBand303;
        private BandedGridColumn bandedColumn304;
        private GridBand gridBand305;
        private GridBand gridBand306;
        private GridBand gridBand307;
        private GridBand gridBand308;
        private GridBand gridBand309;
        private GridBand gridBand310;
        /// <summary>
        /// This is the last band in the field list. Bands declared next to each other are not
        /// always siblings, since any band may be the child of another.
        /// </summary>
        private GridBand gridBand311;
    }
}
