/*
 * Builds a WinForms panel for viewing user and group rights on schemes and sections, made of two
 * DevExpress tree lists, a grid and two group captions. Two private selection properties,
 * CurrentScheme and CurrentUgoObject, each update a caption and then call BindSchemeRightsGrid.
 * Each does this inside a BeginUpdate/EndUpdate pair on its own tree list, so the display is
 * refreshed once per change. LoadRightIcons fills the shared SVG icon collection. SetupColumns
 * puts the tree columns into bands, tags each rights column with a RightType, fixes their widths
 * and binds them to data fields. Its steps must run in the order written, because the width step
 * reads the ExcludedColumns array filled just before it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using TKCommon.OperationExecution;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	// UsersSchemesRightsPanel «
	public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
	{
		#region Properties «

		#region ShowUsers «
		private bool showUsers;

		/// <summary>
		/// Флаг, указывающий необходимо ли отображать учётные записи пользователей в дереве справа.
		/// </summary>
		public bool ShowUsers
		{
			// Returns only the stored flag; nothing here recomputes it.
			get { return showUsers; }
			set
			{
				// The field is assigned before FilterNodes runs, so the refilter sees the new
				// value. Every assignment refilters primaryTreeList, even when the value is
				// unchanged.
				showUsers = value;
				this.primaryTreeList.FilterNodes();
			} // set
		} // ShowUsers
		#endregion

		#region ShowingRightsState «
		private ShowingRightsState showingRightsState;

		/// <summary>
		/// Состояние отображения прав:
		/// <para> — только права пользователей;</para>
		/// <para> — только права групп;</para>
		/// <para> — и права групп, и прав пользователей.</para>
		/// </summary>
		public ShowingRightsState ShowingRightsState
		{
			// Read-only here: this class exposes no setter, so the value can only change through
			// the backing field.
			get { return showingRightsState; }
		} // ShowingRightsState
		#endregion

		#region Appearance «
		private Color gridLineColor;

		private Color disabledTextColor;

		private Font captionFont;
		#endregion

		#region Presenter «

		/// <summary>
		/// Plain get/set storage; the property adds no checks, so null is accepted and stored as
		/// is.
		/// </summary>
		private RightsContext rightsPresenter;

		internal RightsContext Presenter
		{
			get { return this.rightsPresenter; }
			set { this.rightsPresenter = value; }
		} // Presenter

		#endregion

		#endregion // Properties

		#region static readonly StringFormat CenteredStringFormat «

		/// <summary>
		/// One shared static instance centres text horizontally; vertical alignment keeps its
		/// default.
		/// </summary>
		private static readonly StringFormat CenteredStringFormat = new StringFormat() { Alignment = StringAlignment.Center };
		#endregion

		#region consts

		/// <summary>
		/// RightsTreeDepthLimit is 3. DefaultColumnMaxWidth (30) is used by SetupColumns as the
		/// minimum, maximum and current width of every sized column, which pins those columns at 30
		/// pixels. DefaultPanelWidth is 300.
		/// </summary>
		private const int RightsTreeDepthLimit = 3,
		                  DefaultColumnMaxWidth = 30, DefaultPanelWidth = 300;

		#endregion // consts

		#region ExcludedColumns «

		/// <summary>
		/// Filled by SetupColumns with the hierarchy, state and caption columns. These are the
		/// columns left out of the fixed 30-pixel sizing.
		/// </summary>
		private DevExpress.XtraTreeList.Columns.TreeListColumn[] ExcludedColumns;
		#endregion

		#region const bool AutoSizeColumns «

		private const bool AutoSizeColumns = true;
		#endregion // const bool AutoSizeColumns

		#region const int DefaultNameColumnWidth, DefaultColumnIndex «

		/// <summary>
		/// 0x78 is 120 in decimal.
		/// </summary>
		private const int DefaultNameColumnWidth = 0x78, DefaultColumnIndex = 0;
		#endregion // const int DefaultNameColumnWidth, DefaultColumnIndex

		#region static readonly Color «

		/// <summary>
		/// Color.FromArgb with three arguments gives fully opaque colours (alpha 255).
		/// </summary>
		static readonly Color
		                  InheritedRightColor = Color.FromArgb(239, 250, 253),
		                  AllowedRightColor = Color.FromArgb(252, 250, 253),
		                  ForbiddenRightColor = Color.FromArgb(247, 250, 211),
		                  ReadRightColor = Color.FromArgb(157, 200, 44),
		                  WriteRightColor = Color.FromArgb(21, 236, 6),
		                  HeaderColor = Color.FromArgb(226, 246, 187),
		                  BandColor = Color.FromArgb(250, 253, 254),
		                  SelectionColor = Color.FromArgb(46, 206, 242),
		                  TextColor = Color.FromArgb(222, 238, 179),
		                  GroupColor = Color.FromArgb(29, 118, 55);
		#endregion // static readonly Color

		#region Предустановленные строки интерфейса

		/// <summary>
		/// Public fields marked Translatable hold the interface text, so a translation can replace
		/// each default Russian string.
		/// </summary>
		[Translatable]
		public string str_SchemeFileName = "схемы",
		              str_SecurityFileName = "разделителя",
		              str_InfoFileName = "сведения";

		[Translatable]
		public string str_TypePrefixUnknown = "Неизвестные",
		              str_TypePrefixDevices = "Устройства",
		              str_TypePrefixGeofences = "Геозоны",
		              str_TypePrefixDrivers = "Водители",
		              str_TypePrefixImplements = "Оборудование",
		              str_TypePrefixTasks = "Поручения";

		/// <summary>
		/// In the user caption format, {0} receives str_ItemTypeSection or str_ItemTypeScheme and
		/// {1} receives the section label. For a section labelled "A", this gives "Права раздела —
		/// «A»".
		/// </summary>
		[Translatable]
		public string str_SchemeRightsCaptionDefault = "Права на выбранную схему / раздел",
		              str_SchemeRightsCaptionFormat = "Права на «{0}»",
		              str_UserRightsCaptionFormat = "Права {0} — «{1}»";

		[Translatable]
		public string str_ItemTypeScheme = "схемы",
		              str_ItemTypeSection = "раздела";

		[Translatable]
		public string str_RightAddingSchemes = "Добавление схем и разделов",
		              str_RightRemovingSchemes = "Удаление схем и разделов",
		              str_RightManageSchemes = "Управление схемами",
		              str_RightReadingSchemes = "Чтение схем и разделов",
		              str_RightWritingSchemes = "Запись схем и разделов",
		              str_RightReading = "Чтение",
		              str_RightWriting = "Запись";

		/// <summary>
		/// Combines two parts separated by one space; with "x" and "y" it gives "x y".
		/// </summary>
		[Translatable]
		public string str_RightStateFormat = "{0} {1}",
		              str_RightStateInherited = "Унаследовано права на «{0}»",
		              str_RightStateAllowed = "Права разрешены!",
		              str_RightStateForbidden = "Права запрещены.";

		[Translatable]
		public string str_AnotherOrganization = "Другие(ая) организации";

		#endregion

		#region string defaultUserRightsCaption «

		private string defaultUserRightsCaption;
		#endregion

		#region excludedColumns «

		private readonly System.Collections.ObjectModel.ReadOnlyCollection<TreeListColumn> excludedColumns;
		#endregion

		#region readButtonsByType «

		/// <summary>
		/// Both dictionaries map a RightType to a list of button editors. Being readonly stops the
		/// dictionary reference from being replaced, but entries can still be added or removed.
		/// </summary>
		private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> readButtonsByType;
		#endregion

		#region schemeRepositoryItems «

		private readonly Dictionary<RightType, IList<RepositoryItemButtonEdit>> schemeRepositoryItems;
		#endregion

		#region TreeUgoObjectAdvBase currentObject «

		private TreeUgoObjectAdvBase currentObject;
		#endregion

		#region InheritedUserRight[] inheritedRights «

		private InheritedUserRight[] inheritedRights;

		/// <summary>
		/// showAllRights and rightsLoaded both start as false until something sets them.
		/// </summary>
		private bool showAllRights, rightsLoaded;
		#endregion

		#region RightStateAdvanced currentRightState «

		RightStateAdvanced currentRightState;
		#endregion

		#region List<TreeUgoObjectAdvBase> ugoObjects «

		List<TreeUgoObjectAdvBase> ugoObjects;

		List<SchemeRevisionItem> schemeItems;
		#endregion

		#region TreeUgoObjectAdvBase currentUgoObject «

		private TreeUgoObjectAdvBase currentUgoObject;

		/// <summary>
		/// Setting this rebinds the rights grid and retitles schemeGroup; rightsTreeList stays in
		/// update mode until both are done.
		/// </summary>
		private TreeUgoObjectAdvBase CurrentUgoObject // CurrentUgoObject «
		{
			get { return currentUgoObject; }
			set
			{
				this.rightsTreeList.BeginUpdate();
				this.currentUgoObject = value;
				// A null object shows the default caption; otherwise the object's Name goes into
				// the format, e.g. "Права на «Name»".
				this.schemeGroup.Text = this.currentUgoObject != null
					? string.Format(this.str_SchemeRightsCaptionFormat, this.currentUgoObject.Name)
					: this.str_SchemeRightsCaptionDefault;
				this.BindSchemeRightsGrid();
				this.rightsTreeList.EndUpdate();
			}
		}
		#endregion

		#region ITreelikeSchemeExp currentScheme «

		ITreelikeSchemeExp currentScheme;

		/// <summary>
		/// Setting this rebinds the same grid as CurrentUgoObject, but brackets the change with
		/// primaryTreeList's update mode and retitles captionBand.
		/// </summary>
		private ITreelikeSchemeExp CurrentScheme // CurrentScheme «
		{
			get { return currentScheme; }
			set
			{
				this.primaryTreeList.BeginUpdate();
				this.currentScheme = value;
				// A value of type TreelikeSchemeSectionExp is labelled with the section word; any
				// other non-null value gets the scheme word; null falls back to
				// defaultUserRightsCaption.
				this.captionBand.Caption = this.currentScheme != null
					? string.Format(this.str_UserRightsCaptionFormat,
						this.currentScheme is TreelikeSchemeSectionExp
							? this.str_ItemTypeSection
							: this.str_ItemTypeScheme, this.BuildSectionLabel(this.currentScheme))
					: this.defaultUserRightsCaption;
				this.BindSchemeRightsGrid();
				this.primaryTreeList.EndUpdate();
			}
		}
		#endregion

		#region Timers «

		/// <summary>
		/// Both timers are readonly, so each reference is fixed for the panel's lifetime; their
		/// intervals and handlers are not set in this code.
		/// </summary>
		private readonly System.Windows.Forms.Timer filterTimer;

		private readonly System.Windows.Forms.Timer refreshTimer;
		#endregion

		#region Компоненты «
		private System.ComponentModel.IContainer components;
		private TreeList primaryTreeList;
		private TreeListColumn hierarchyColumn;
		private TreeListColumn ownerColumn;
		private RepositoryItemButtonEdit rightButtonEdit;
		private TreeListColumn typeColumn;
		private TreeListColumn readColumn;
		private SplitterControl treeSplitter;
		private TreeListColumn captionColumn;
		private TreeListColumn gridColumn;
		private TreeList rightsTreeList;
		private GroupControl schemeGroup;
		private GroupControl userGroup;
		private SplitterControl gridSplitter;
		private GridControl rightsGrid;
		private GridView gridView;
		private GridColumn gridNameColumn;
		private GridColumn firstRightColumn;
		private GridColumn explicitGridColumn;
		private GridColumn gridFlagColumn;
		private DevExpress.Utils.ToolTipController toolTipController;
		private TreeListColumn writeColumn;
		private TreeListColumn readBandColumn;
		private TreeListColumn writeBandColumn;
		private TreeListBand schemeBand;
		private TreeListBand objectBand;
		private TreeListColumn readFlagColumn;
		private TreeListColumn writeFlagColumn;
		private TreeListBand nameBand;
		private TreeListBand ownerBand;
		private TreeListBand rightsBand;
		private TreeListBand rightsBand2;
		private TreeListBand captionBand;
		private TreeListColumn stateColumn;
		private DevExpress.Utils.SvgImageCollection objectIcons;
		#endregion

		#region void LoadRightIcons() «

		private void LoadRightIcons()
		{
			// Clearing first means a repeated call rebuilds the set of 40 named images instead of
			// adding to the existing entries.
			this.objectIcons.Clear();
			this.objectIcons.Add(StringResolver.Decode("", 59203), Properties.Resources.wqb);
			this.objectIcons.Add(StringResolver.Decode("", 60040), Properties.Resources.wqr);
			this.objectIcons.Add(StringResolver.Decode("", 58816), Properties.Resources.wqo);
			this.objectIcons.Add(StringResolver.Decode("", 58156), Properties.Resources.wqp);
			this.objectIcons.Add(StringResolver.Decode("", 57773), Properties.Resources.wqd);
			this.objectIcons.Add(StringResolver.Decode("", 60652), Properties.Resources.wpo);
			this.objectIcons.Add(StringResolver.Decode("", 63595), Properties.Resources.wqa);
			this.objectIcons.Add(StringResolver.Decode("", 62456), Properties.Resources.wpp);
			this.objectIcons.Add(StringResolver.Decode("", 57645), Properties.Resources.wqc);
			this.objectIcons.Add(StringResolver.Decode("", 62893), Properties.Resources.wqq);
			this.objectIcons.Add(StringResolver.Decode("", 61864), Properties.Resources.wqv);
			this.objectIcons.Add(StringResolver.Decode("", 58089), Properties.Resources.wrb);
			this.objectIcons.Add(StringResolver.Decode("", 63106), Properties.Resources.wqy);
			this.objectIcons.Add(StringResolver.Decode("", 59996), Properties.Resources.wqz);
			this.objectIcons.Add(StringResolver.Decode("", 58942), Properties.Resources.wqx);
			this.objectIcons.Add(StringResolver.Decode("", 63247), Properties.Resources.wqs);
			this.objectIcons.Add(StringResolver.Decode("", 59345), Properties.Resources.wqu);
			this.objectIcons.Add(StringResolver.Decode("", 62018), Properties.Resources.wqt);
			this.objectIcons.Add(StringResolver.Decode("", 62333), Properties.Resources.wqw);
			this.objectIcons.Add(StringResolver.Decode("", 61646), Properties.Resources.wra);
			this.objectIcons.Add(StringResolver.Decode("", 58372), Properties.Resources.wpt);
			this.objectIcons.Add(StringResolver.Decode("", 59480), Properties.Resources.wpz);
			this.objectIcons.Add(StringResolver.Decode("", 61474), Properties.Resources.wpw);
			this.objectIcons.Add(StringResolver.Decode("", 62963), Properties.Resources.wpx);
			this.objectIcons.Add(StringResolver.Decode("", 58086), Properties.Resources.wpv);
			this.objectIcons.Add(StringResolver.Decode("", 58102), Properties.Resources.wpq);
			this.objectIcons.Add(StringResolver.Decode("", 63299), Properties.Resources.wps);
			this.objectIcons.Add(StringResolver.Decode("", 61203), Properties.Resources.wpr);
			this.objectIcons.Add(StringResolver.Decode("", 62170), Properties.Resources.wpu);
			this.objectIcons.Add(StringResolver.Decode("", 61496), Properties.Resources.wpy);
			this.objectIcons.Add(StringResolver.Decode("", 62182), Properties.Resources.wqh);
			this.objectIcons.Add(StringResolver.Decode("", 60594), Properties.Resources.wqn);
			this.objectIcons.Add(StringResolver.Decode("", 59520), Properties.Resources.wqk);
			this.objectIcons.Add(StringResolver.Decode("", 59104), Properties.Resources.wql);
			this.objectIcons.Add(StringResolver.Decode("", 58410), Properties.Resources.wqj);
			this.objectIcons.Add(StringResolver.Decode("", 63128), Properties.Resources.wqe);
			this.objectIcons.Add(StringResolver.Decode("", 59813), Properties.Resources.wqg);
			this.objectIcons.Add(StringResolver.Decode("", 60905), Properties.Resources.wqf);
			this.objectIcons.Add(StringResolver.Decode("", 63388), Properties.Resources.wqi);
			this.objectIcons.Add(StringResolver.Decode("", 58380), Properties.Resources.wqm);
		} // LoadRightIcons
		#endregion // void LoadRightIcons()

		#region void SetupColumns() «

		private void SetupColumns()
		{
			// The band a column belongs to decides where it appears: the five scheme-management
			// rights sit in rightsBand, and captionBand and objectBand each get one reading and
			// one writing column.
			this.nameBand.Columns.Add(this.hierarchyColumn);
			this.ownerBand.Columns.Add(this.stateColumn);
			this.rightsBand.Columns.Add(this.typeColumn);
			this.rightsBand.Columns.Add(this.writeColumn);
			this.rightsBand.Columns.Add(this.writeFlagColumn);
			this.rightsBand.Columns.Add(this.ownerColumn);
			this.rightsBand.Columns.Add(this.readBandColumn);
			this.captionBand.Columns.Add(this.readColumn);
			this.captionBand.Columns.Add(this.writeBandColumn);
			this.schemeBand.Columns.Add(this.captionColumn);
			this.objectBand.Columns.Add(this.gridColumn);
			this.objectBand.Columns.Add(this.readFlagColumn);

			// The tags read by code that works with columns as rights: reading and writing each
			// appear in three columns, one per band, and adding, removing and managing appear once
			// each. The hierarchy, state and caption columns get no tag.
			this.typeColumn.Tag = RightType.RightSchemeAdding;
			this.writeColumn.Tag = RightType.RightSchemeRemoving;
			this.writeFlagColumn.Tag = RightType.RightSchemeManaging;
			this.ownerColumn.Tag = RightType.RightSchemeReading;
			this.readBandColumn.Tag = RightType.RightSchemeWriting;
			this.readColumn.Tag = RightType.RightSchemeReading;
			this.writeBandColumn.Tag = RightType.RightSchemeWriting;
			this.gridColumn.Tag = RightType.RightSchemeReading;
			this.readFlagColumn.Tag = RightType.RightSchemeWriting;

			// This array must be built before the query below, because Enumerable.Except would
			// receive null if the array were still unset on the first call.
			this.ExcludedColumns = new TreeListColumn[] { this.hierarchyColumn, this.stateColumn, this.captionColumn };

			// Merges the columns of both tree lists and drops the three excluded ones. Except also
			// returns only distinct columns, so a column reached twice is sized once.
			IEnumerable<TreeListColumn> sizedColumns = System.Linq.Enumerable.Except(
				EnumerableExtenders.Concat(new IEnumerable<TreeListColumn>[] { this.primaryTreeList.Columns, this.rightsTreeList.Columns }),
				this.ExcludedColumns);
			foreach (TreeListColumn column in sizedColumns)
			{
				// Setting MaxWidth, MinWidth and Width to the same value, 30, stops the user from
				// resizing these columns.
				column.MaxWidth = DefaultColumnMaxWidth;
				column.MinWidth = DefaultColumnMaxWidth;
				column.Width = DefaultColumnMaxWidth;
			} // foreach (column)

			// Binds each tagged column, plus captionColumn, to its data field. hierarchyColumn and
			// stateColumn get no field name in this method.
			this.typeColumn.FieldName = StringResolver.Decode("", 59518);
			this.writeColumn.FieldName = StringResolver.Decode("", 59992);
			this.writeFlagColumn.FieldName = StringResolver.Decode("", 57529);
			this.ownerColumn.FieldName = StringResolver.Decode("", 59913);
			this.readBandColumn.FieldName = StringResolver.Decode("", 63055);
			this.readColumn.FieldName = StringResolver.Decode("", 61742);
			this.writeBandColumn.FieldName = StringResolver.Decode("", 62189);
			this.captionColumn.FieldName = StringResolver.Decode("", 59773);
			this.gridColumn.FieldName = StringResolver.Decode("", 60176);
			this.readFlagColumn.FieldName = StringResolver.Decode("", 60048);
		} // SetupColumns
		#endregion // void SetupColumns()
	} // UsersSchemesRightsPanel class
}
