/*
 * Holds the state of a Windows Forms user control built from DevExpress components: a shell
 * reference, a splitter collection, two identifiers, a pending-change flag and a remembered sharer
 * type, followed by the controls and editors that make up its screen. A LayoutControl arranges the
 * visible parts. There are nine GridControls, with one plain GridView and eight AdvBandedGridViews
 * whose columns use shared repository editors (button, look-up, time, spin, combo, date and color)
 * for in-place editing. Two BindingSource fields mediate between data and whatever is bound to
 * them, and a BarManager with four dock controls handles bar placement.
 */
#region Using Directives

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

using DevExpress.Data.Filtering; //CriteriaOperator

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using TripSplitters = AutoGRAPHShell.Modules.TripsSelector.TripSplitters;
using DevExpress.XtraLayout;

#endregion Using Directives

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Internal and writable, so any code in the assembly can assign it after construction;
		/// until then it is null, so any use has to come after that assignment.
		/// </summary>
		internal IAutoGRAPHShell Shell;
		/// <summary>
		/// Readonly fixes only the reference once construction ends; the splitter collection it
		/// points to can still change. The type name resolves through the using alias to the type
		/// in AutoGRAPHShell.Modules.TripsSelector, and an alias takes precedence over same-named
		/// types brought in by the namespace imports.
		/// </summary>
		private readonly TripSplitters splitters;

		/// <summary>
		/// Not readonly, unlike deviceGuid, so the element identifier can be replaced at any time
		/// during the control's life.
		/// </summary>
		private Guid elementGuid;
		/// <summary>
		/// Readonly, so it can be set only in a field initializer or a constructor and stays the
		/// same for the control's whole lifetime.
		/// </summary>
		private readonly Guid deviceGuid;
		/// <summary>
		/// Starts as false by C# default until something sets it.
		/// </summary>
		private bool typeChangePending;

		/// <summary>
		/// An enum field starts at the enum's zero value until assigned, so it holds that value
		/// before any sharer type has been recorded.
		/// </summary>
		private TripSharerType previousSharerType;

		/// <summary>
		/// An IContainer groups components so they can be disposed of together.
		/// </summary>
		private IContainer Components;
		private GridControl Grid1;
		/// <summary>
		/// A plain GridView shows flat columns, unlike the banded views declared further down.
		/// </summary>
		private GridView tripSharersView;
		private GridColumn PlainGridColumn1;
		/// <summary>
		/// Repository items hold editor settings and can be shared. A column refers to one item,
		/// and one item can serve several columns or views at once, so changing it affects every
		/// cell that uses it.
		/// </summary>
		private RepositoryItemButtonEdit ButtonEditor1;
		/// <summary>
		/// A BindingSource sits between a data source and bound controls, passing changes and the
		/// current position between them.
		/// </summary>
		private BindingSource splitterBindingSource;
		private GridColumn PlainGridColumn2;
		/// <summary>
		/// A look-up repository item shows a display value in the cell while storing a separate key
		/// value in the bound field.
		/// </summary>
		private RepositoryItemLookUpEdit LookUpEditor1;
		/// <summary>
		/// LayoutControl places its child controls through layout items, so controls are moved by
		/// editing items rather than control bounds.
		/// </summary>
		private LayoutControl LayoutHost;
		private LayoutControlGroup LayoutRoot;
		private LayoutControlItem LayoutItem1;
		/// <summary>
		/// A SplitterItem lets the user drag to resize the layout items on either side of it.
		/// </summary>
		private SplitterItem LayoutSplitter1;
		private PanelControl BottomPanel1;
		private GridControl Grid2;
		private LayoutControlItem LayoutItem2;
		private GridColumn PlainGridColumn3;
		private GridColumn PlainGridColumn4;
		/// <summary>
		/// Time editors edit the time part of a bound value through a masked text box with spin
		/// buttons.
		/// </summary>
		private RepositoryItemTimeEdit TimeEditor1;
		private RepositoryItemTimeEdit TimeEditor2;
		private GridControl Grid3;
		private RepositoryItemTimeEdit TimeEditor3;
		private RepositoryItemTimeEdit TimeEditor4;
		private GridControl Grid4;
		private RepositoryItemLookUpEdit LookUpEditor2;
		private RepositoryItemTimeEdit TimeEditor5;
		private RepositoryItemLookUpEdit LookUpEditor3;
		private RepositoryItemTimeEdit TimeEditor6;
		private GridControl Grid5;
		private BindingSource settingsBindingSource;
		private RepositoryItemLookUpEdit LookUpEditor4;
		/// <summary>
		/// Spin editors step a numeric value up or down and can restrict it to a minimum and
		/// maximum range.
		/// </summary>
		private RepositoryItemSpinEdit SpinEditor1;
		/// <summary>
		/// Each combo box repository item keeps its own Items list, so these two editors can offer
		/// different choices to the cells that use them.
		/// </summary>
		private RepositoryItemComboBox standardTypeEditor;
		private RepositoryItemComboBox specialTypeEditor;
		private RepositoryItemSpinEdit SpinEditor2;
		private RepositoryItemSpinEdit SpinEditor3;
		/// <summary>
		/// An advanced banded view places columns inside bands and lets a band's columns span
		/// several rows of a record, unlike a plain GridView.
		/// </summary>
		private AdvBandedGridView BandedView1;
		private BandedGridColumn BandedColumn1;
		/// <summary>
		/// A BandedGridColumn shows only while it is assigned to a band; a column with no band
		/// stays hidden.
		/// </summary>
		private BandedGridColumn typeColumn;
		private BandedGridColumn BandedColumn3;
		private BandedGridColumn BandedColumn4;
		private AdvBandedGridView BandedView2;
		private BandedGridColumn BandedColumn5;
		private BandedGridColumn BandedColumn6;
		private BandedGridColumn BandedColumn7;
		private AdvBandedGridView BandedView3;
		private BandedGridColumn BandedColumn8;
		private BandedGridColumn BandedColumn9;
		private BandedGridColumn BandedColumn10;
		private BandedGridColumn BandedColumn11;
		private BandedGridColumn BandedColumn12;
		private AdvBandedGridView BandedView4;
		private BandedGridColumn BandedColumn13;
		private BandedGridColumn BandedColumn14;
		private BandedGridColumn BandedColumn15;
		private BandedGridColumn BandedColumn16;
		private BandedGridColumn BandedColumn17;
		private RepositoryItemButtonEdit ButtonEditor2;
		private RepositoryItemButtonEdit ButtonEditor3;
		private RepositoryItemButtonEdit ButtonEditor4;
		private RepositoryItemButtonEdit ButtonEditor5;
		private BandedGridColumn BandedColumn18;
		private BandedGridColumn BandedColumn19;
		private BandedGridColumn BandedColumn20;
		private BandedGridColumn BandedColumn21;
		private BandedGridColumn BandedColumn22;
		private RepositoryItemLookUpEdit LookUpEditor5;
		private RepositoryItemSpinEdit SpinEditor4;
		private RepositoryItemTimeEdit TimeEditor7;
		private RepositoryItemComboBox ComboEditor3;
		private RepositoryItemComboBox ComboEditor4;
		/// <summary>
		/// Bands give columns a shared header and can nest, so one band may hold child bands
		/// instead of columns.
		/// </summary>
		private GridBand GridBand1;
		private GridBand customBand;
		private GridBand GridBand3;
		/// <summary>
		/// The names leftBand and rightBand say nothing about placement by themselves; their
		/// position comes from band order and nesting in the view.
		/// </summary>
		private GridBand leftBand;
		private GridBand rightBand;
		private GridBand GridBand6;
		private GridBand GridBand7;
		private BandedGridColumn BandedColumn23;
		private GridBand GridBand8;
		private BandedGridColumn BandedColumn24;
		private GridBand GridBand9;
		private BandedGridColumn BandedColumn25;
		private GridBand GridBand10;
		private GridBand GridBand11;
		private BandedGridColumn BandedColumn26;
		private GridBand GridBand12;
		private BandedGridColumn BandedColumn27;
		private RepositoryItemSpinEdit SpinEditor5;
		private RepositoryItemTimeEdit TimeEditor8;
		private RepositoryItemLookUpEdit LookUpEditor6;
		private RepositoryItemComboBox ComboEditor5;
		private RepositoryItemComboBox ComboEditor6;
		private BandedGridColumn BandedColumn28;
		private BandedGridColumn BandedColumn29;
		private BandedGridColumn BandedColumn30;
		private BandedGridColumn BandedColumn31;
		private BandedGridColumn BandedColumn32;
		private RepositoryItemSpinEdit SpinEditor6;
		private RepositoryItemTimeEdit TimeEditor9;
		private RepositoryItemLookUpEdit LookUpEditor7;
		private RepositoryItemComboBox ComboEditor7;
		private RepositoryItemComboBox ComboEditor8;
		private BandedGridColumn BandedColumn33;
		private BandedGridColumn BandedColumn34;
		private BandedGridColumn BandedColumn35;
		private BandedGridColumn BandedColumn36;
		private BandedGridColumn BandedColumn37;
		private RepositoryItemSpinEdit SpinEditor7;
		private RepositoryItemTimeEdit TimeEditor10;
		private RepositoryItemLookUpEdit LookUpEditor8;
		private RepositoryItemComboBox ComboEditor9;
		private RepositoryItemComboBox ComboEditor10;
		private GridColumn PlainGridColumn5;
		private RepositoryItemSpinEdit SpinEditor8;
		private GridColumn PlainGridColumn6;
		/// <summary>
		/// A color repository item shows a swatch in the cell and opens a palette for picking the
		/// value.
		/// </summary>
		private RepositoryItemColorEdit ColorEditor1;
		/// <summary>
		/// Field names do not follow one pattern (grid beside Grid1 to Grid9), so each grid has to
		/// be matched to its view by the settings applied to it.
		/// </summary>
		private GridControl grid;
		private AdvBandedGridView BandedView5;
		private BandedGridColumn BandedColumn38;
		private RepositoryItemButtonEdit ButtonEditor6;
		private BandedGridColumn BandedColumn39;
		/// <summary>
		/// Like typeColumn, this is a named banded column, which makes it easy to reach by name
		/// when its editor or visibility has to be switched.
		/// </summary>
		private BandedGridColumn typeGridColumn;
		private BandedGridColumn BandedColumn41;
		private RepositoryItemSpinEdit SpinEditor9;
		private BandedGridColumn BandedColumn42;
		private RepositoryItemTimeEdit TimeEditor11;
		private BandedGridColumn BandedColumn43;
		private RepositoryItemLookUpEdit LookUpEditor9;
		private BandedGridColumn BandedColumn44;
		private RepositoryItemComboBox ComboEditor11;
		private BandedGridColumn BandedColumn45;
		private RepositoryItemComboBox ComboEditor12;
		private BandedGridColumn BandedColumn46;
		private BandedGridColumn BandedColumn47;
		private GridBand GridBand13;
		private GridBand GridBand14;
		private GridBand GridBand15;
		private GridBand GridBand16;
		private GridBand GridBand17;
		private GridBand GridBand18;
		private GridBand GridBand19;
		private GridBand GridBand20;
		private GridBand GridBand21;
		private GridBand GridBand22;
		private GridBand GridBand23;
		private GridBand GridBand24;
		private GridBand GridBand25;
		private RepositoryItemSpinEdit SpinEditor10;
		private RepositoryItemLookUpEdit LookUpEditor10;
		private RepositoryItemLookUpEdit LookUpEditor11;
		private GridBand GridBand26;
		private GridBand GridBand27;
		private GridBand GridBand28;
		private GridBand GridBand29;
		private GridBand GridBand30;
		private GridBand GridBand31;
		private GridBand GridBand32;
		private GridBand GridBand33;
		private BandedGridColumn BandedColumn48;
		private GridBand GridBand34;
		private GridBand GridBand35;
		private GridBand GridBand36;
		private GridBand GridBand37;
		private GridBand GridBand38;
		private GridBand GridBand39;
		private GridBand GridBand40;
		private GridBand GridBand41;
		private GridBand GridBand42;
		private GridBand GridBand43;
		private GridBand GridBand44;
		private GridBand GridBand45;
		private GridBand GridBand46;
		private BandedGridColumn BandedColumn49;
		private GridBand GridBand47;
		private GridBand GridBand48;
		private GridBand GridBand49;
		private GridBand GridBand50;
		private GridBand GridBand51;
		private GridBand GridBand52;
		private GridBand GridBand53;
		private GridBand GridBand54;
		private GridBand GridBand55;
		private GridBand GridBand56;
		private GridBand GridBand57;
		private GridBand GridBand58;
		private GridBand GridBand59;
		private GridBand GridBand60;
		private GridBand GridBand61;
		private BandedGridColumn BandedColumn50;
		private GridBand GridBand62;
		private GridBand GridBand63;
		private GridBand GridBand64;
		private GridBand GridBand65;
		private GridBand GridBand66;
		private GridBand GridBand67;
		private GridBand GridBand68;
		private GridControl Grid7;
		private AdvBandedGridView BandedView6;
		private BandedGridColumn BandedColumn51;
		private RepositoryItemButtonEdit ButtonEditor7;
		private BandedGridColumn BandedColumn52;
		private RepositoryItemSpinEdit SpinEditor11;
		private BandedGridColumn BandedColumn53;
		private RepositoryItemTimeEdit TimeEditor12;
		private BandedGridColumn BandedColumn54;
		private RepositoryItemSpinEdit SpinEditor12;
		private BandedGridColumn BandedColumn55;
		private RepositoryItemTimeEdit TimeEditor13;
		private BandedGridColumn BandedColumn56;
		private BandedGridColumn BandedColumn57;
		private RepositoryItemSpinEdit SpinEditor13;
		private BandedGridColumn BandedColumn58;
		private RepositoryItemTimeEdit TimeEditor14;
		private BandedGridColumn BandedColumn59;
		private RepositoryItemLookUpEdit LookUpEditor12;
		private BandedGridColumn BandedColumn60;
		private RepositoryItemComboBox ComboEditor13;
		private BandedGridColumn BandedColumn61;
		private RepositoryItemComboBox ComboEditor14;
		private BandedGridColumn BandedColumn62;
		private BandedGridColumn BandedColumn63;
		private GridBand GridBand69;
		private GridBand GridBand70;
		private GridBand GridBand71;
		private GridBand GridBand72;
		private GridBand GridBand73;
		private GridBand GridBand74;
		private GridBand GridBand75;
		private GridBand GridBand76;
		private GridBand GridBand77;
		private GridBand GridBand78;
		private GridBand GridBand79;
		private GridBand GridBand80;
		private GridBand GridBand81;
		private GridBand GridBand82;
		private GridBand GridBand83;
		private GridBand GridBand84;
		private GridBand GridBand85;
		private RepositoryItemLookUpEdit LookUpEditor13;
		private RepositoryItemLookUpEdit LookUpEditor14;
		private GridControl Grid8;
		private AdvBandedGridView BandedView7;
		private GridBand GridBand86;
		private BandedGridColumn BandedColumn64;
		private RepositoryItemButtonEdit ButtonEditor8;
		private GridBand GridBand87;
		private GridBand GridBand88;
		private BandedGridColumn BandedColumn65;
		/// <summary>
		/// Date repository items edit the date part of a value through a drop-down calendar.
		/// </summary>
		private RepositoryItemDateEdit DateEditor1;
		private GridBand GridBand89;
		private GridBand GridBand90;
		private BandedGridColumn BandedColumn66;
		private RepositoryItemDateEdit DateEditor2;
		private GridBand GridBand91;
		private BandedGridColumn BandedColumn67;
		private GridBand GridBand92;
		private GridBand GridBand93;
		private BandedGridColumn BandedColumn68;
		private RepositoryItemSpinEdit SpinEditor14;
		private GridBand GridBand94;
		private BandedGridColumn BandedColumn69;
		private RepositoryItemTimeEdit TimeEditor15;
		private GridBand GridBand95;
		private BandedGridColumn BandedColumn70;
		private RepositoryItemLookUpEdit LookUpEditor15;
		private GridBand GridBand96;
		private GridBand GridBand97;
		private BandedGridColumn BandedColumn71;
		private RepositoryItemComboBox ComboEditor15;
		private GridBand GridBand98;
		private BandedGridColumn BandedColumn72;
		private RepositoryItemComboBox ComboEditor16;
		private GridControl Grid9;
		private AdvBandedGridView BandedView8;
		private BandedGridColumn BandedColumn73;
		private RepositoryItemButtonEdit ButtonEditor9;
		private BandedGridColumn BandedColumn74;
		private RepositoryItemLookUpEdit LookUpEditor16;
		private BandedGridColumn BandedColumn75;
		private RepositoryItemSpinEdit SpinEditor15;
		private BandedGridColumn BandedColumn76;
		private RepositoryItemTimeEdit TimeEditor16;
		private BandedGridColumn BandedColumn77;
		private RepositoryItemLookUpEdit LookUpEditor17;
		private BandedGridColumn BandedColumn78;
		private RepositoryItemComboBox ComboEditor17;
		private BandedGridColumn BandedColumn79;
		private RepositoryItemComboBox ComboEditor18;
		/// <summary>
		/// A BarManager owns toolbars and menus for a container and docks its bars into
		/// BarDockControl instances.
		/// </summary>
		private BarManager barManager;
		/// <summary>
		/// The four dock controls are where the bar manager can place bars along the control's
		/// edges; a bar docked to an edge with no dock control has no place to show.
		/// </summary>
		private BarDockControl BarDock1;
		private BarDockControl BarDock2;
		private BarDockControl BarDock3;
		private BarDockControl BarDock4;
		private GridBand GridBand99;
		private GridBand GridBand100;
		private GridBand GridBand101;
		private GridBand GridBand102;
		private BandedGridColumn BandedColumn80;
		private GridBand GridBand103;
		private GridBand GridBand104;
		private GridBand GridBand105;
		private GridBand GridBand106;
		private GridBand GridBand107;
		private GridBand GridBand108;
		/// <summary>
		/// Bands, columns and editors declared in bulk like these are hard to tell apart by name
		/// alone, so check their owning view before changing any of them.
		/// </summary>
		private GridBand GridBand109;
	}
}
