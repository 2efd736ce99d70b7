/*
 * Shows one device's inspection history in a read-only DevExpress grid, lets the user delete the
 * checked entries, and exports the grid to several file formats. On load the grid is bound to a
 * DataTable that OnBeginEndDataViewerUpdate rebuilds from the TechControl history. FillDataTable
 * gives each row a hidden Id that keys the _ids map, and that map lets the delete handler turn
 * checked rows back into InspectionHistory records; each delete then rebuilds the table. Export
 * goes through a PrintingSystem whose page settings are restored from AppState.ProtectedData and
 * written back after a successful export, so the last page setup carries over to the next export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using IDataViewerFormatters = AGInterfaces.IDataViewerFormatters;
using PopupMenuShowingEventArgs = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public class InspectionHistoryForm : XtraForm
    {
        /// <summary>
        /// Holds each row's position in the current fill and keys _ids; MappingType.Hidden keeps it
        /// out of the grid.
        /// </summary>
        private const string IdColumn = "Id";
        private const string DateTimeColumn = "DateTime";

        /// <summary>
        /// DateStr, NameStr, ObjectsStr and DescriptionStr also serve as DataTable column names and
        /// grid FieldNames, so a translated value changes the keys every lookup below uses. They
        /// must differ from each other, from IdColumn and from parameter aliases, because DataTable
        /// rejects duplicate column names.
        /// </summary>
        [Translatable]
        public string NoItemsStr = "Нет элементов";
        [Translatable]
        public string DeleteText = "Вы действительно хотите удалить выбранные сохраненные состояния?";
        [Translatable]
        public string DateStr = "Дата";
        [Translatable]
        public string NameStr = "Название";
        [Translatable]
        public string ObjectsStr = "Объекты";
        [Translatable]
        public string DescriptionStr = "Описание";
        [Translatable]
        public string TechControlStr = "Техуправление";
        [Translatable]
        public string PageStr = "Страница";
        [Translatable]
        public string OfStr = "из";

        /// <summary>
        /// Fetched from the shell provider on every access; used only to format parameter values.
        /// </summary>
        private IDataViewerFormatters Formatters => _shellProvider.GetFormatters();

        private readonly Type _stringType = typeof(string);
        private readonly Type _int32Type = typeof(Int32);
        private readonly global::AutoGRAPHShell.Modules.TechControl.TechControl _techControl;
        private readonly DataTable _dt = new DataTable();
        /// <summary>
        /// Maps a row's Id to its record; it is cleared and refilled together with _dt so that ids
        /// always match the current rows.
        /// </summary>
        private readonly Dictionary<int, InspectionHistory> _ids = new Dictionary<int, InspectionHistory>();
        /// <summary>
        /// One shared read-only memo editor for the Objects and Description cells, so their
        /// multi-line text wraps and RowAutoHeight can grow the row.
        /// </summary>
        private readonly RepositoryItemMemoEdit _memoEdit = new RepositoryItemMemoEdit
                                                                {
                                                                    ReadOnly = true,
                                                                    AutoHeight = true,
                                                                    WordWrap = true
                                                                };
        private readonly Guid _device;
        /// <summary>
        /// May be null; FillDataTable then adds only the fixed columns and no parameter columns.
        /// </summary>
        private readonly DevPrmInfo[] _devPrmInfos;
        private readonly TimeZoneInfo _timeZone;
        private readonly string _deviceInfo;
        private readonly IAutoGRAPHShell _shellProvider;

        private IContainer _components;
        private GridControl _gridControl;
        private GridView _gridView;
        private LayoutControl _layoutControl;
        private LayoutControlGroup _layoutControlGroup;
        private LayoutControlItem _gridLayoutItem;
        private SimpleButton _copyButton;
        private LayoutControlItem _copyButtonLayoutItem;
        private EmptySpaceItem _emptySpaceItem;
        private PopupMenu _popupMenu;
        private BarSubItem _copySubItem;
        private BarButtonItem _copyXLSXButton;
        private BarButtonItem _copyHTMLButton;
        private BarButtonItem _copyCSVButton;
        private BarButtonItem _copyPDFButton;
        private BarButtonItem _copyRTFButton;
        private BarButtonItem _copyXLSButton;
        private BarButtonItem _copyDOCXButton;
        private BarButtonItem _hiddenExportButton;
        private BarButtonItem _copyTextButton;
        private BarManager _barManager;
        private BarDockControl _barDockControlTop;
        private BarDockControl _barDockControlBottom;
        private BarDockControl _barDockControlLeft;
        private BarDockControl _barDockControlRight;

        /// <summary>
        /// The error flag makes any call a compile error; if it did run, only InitializeComponent
        /// would run and the dependency fields would stay unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public InspectionHistoryForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the dependencies and builds the controls, then attaches the popup and export item
        /// handlers; data is loaded only later, in OnLoad.
        /// </summary>
        public InspectionHistoryForm(IAutoGRAPHShell shellProvider, global::AutoGRAPHShell.Modules.TechControl.TechControl tc, Guid device, DevPrmInfo[] devPrmInfos, TimeZoneInfo timeZone, string deviceInfo)
        {
            _shellProvider = shellProvider;
            _techControl = tc;
            _device = device;
            _devPrmInfos = devPrmInfos;
            _timeZone = timeZone;
            _deviceInfo = deviceInfo;

            InitializeComponent();

            _gridView.PopupMenuShowing += OnGridViewPopupMenuShowing;
            InitEvents();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The table is bound while it is still empty, and OnBeginEndDataViewerUpdate fills it
            // afterwards through the same instance.
            var gridControl = _gridControl;
            var dt = _dt;
            gridControl.DataSource = dt;

            // Pins the first visible column at a fixed 30 pixel width; if there is no such column
            // yet, nothing changes.
            var idColumn = _gridView.VisibleColumns.FirstOrDefault();

            if (idColumn != null)
            {
                idColumn.Fixed = FixedStyle.Left;

                idColumn.OptionsColumn.FixedWidth = true;
                idColumn.OptionsColumn.AllowSize = false;
                idColumn.Width = 30;
            }

            OnBeginEndDataViewerUpdate();
        }

        /// <summary>
        /// Clears the columns, rows and id map, refills them, then repopulates the grid columns and
        /// applies pinning and minimum widths again. It runs on load and after each delete, and it
        /// disables the delete button because the old selection no longer applies.
        /// </summary>
        private void OnBeginEndDataViewerUpdate()
        {
            _copyButton.Enabled = false;

            _dt.Columns.Clear();
            _dt.Rows.Clear();
            _ids.Clear();


            FillDataTable();

            // PopulateColumns recreates the grid columns from the table, so all the per-column
            // settings below must be applied again after each call.
            _gridView.PopulateColumns(_dt);

            // An empty history adds no columns, so the headers are hidden and only the empty-grid
            // text is drawn.
            _gridView.OptionsView.ShowColumnHeaders = _dt.Columns.Count > 0;

            var colTime = _gridView.Columns[DateStr];
            if (colTime != null)
            {
                colTime.Fixed = FixedStyle.Left;
            }
            
            var colObjects = _gridView.Columns[ObjectsStr];
            if (colObjects != null)
            {
                colObjects.AppearanceCell.TextOptions.WordWrap = WordWrap.NoWrap;
            }
            
            var colDescription = _gridView.Columns[DescriptionStr];
            if (colDescription != null)
            {
                colDescription.AppearanceCell.TextOptions.WordWrap = WordWrap.NoWrap;
            }

            // When parameter columns follow Description, Name, Objects and Description are also
            // pinned left, so they stay in view while the parameter columns scroll. With no
            // parameter columns, Description is last and these stay unpinned.
            if (_gridView.Columns.Any() && _gridView.Columns.Last().FieldName != DescriptionStr)
            {
                var nameColumn = _gridView.Columns[NameStr];
                if (nameColumn != null)
                {
                    nameColumn.Fixed = FixedStyle.Left;
                }

                if (colObjects != null)
                {
                    colObjects.Fixed = FixedStyle.Left;
                }

                if (colDescription != null)
                {
                    colDescription.Fixed = FixedStyle.Left;
                }
            }

            // Minimum width is the best-fit width capped at 300 pixels; for example, a best width
            // of 420 gives 300, and 120 stays 120.
            foreach (GridColumn gridColumn in _gridView.Columns)
            {
                var bestWidth = gridColumn.GetBestWidth();
                gridColumn.MinWidth = bestWidth > 300 ? 300 : bestWidth;
            }
        }

        /// <summary>
        /// Adds the fixed columns only when there is at least one inspection. Each parameter column
        /// is added the first time its alias appears, so columns follow first-appearance order, and
        /// rows without that parameter leave the cell unset.
        /// </summary>
        private void FillDataTable()
        {
            var inspections = _techControl.GetInspectionsHistory(_device);

            if (inspections.Length == 0)
                return;

            _dt.Columns.Add(IdColumn, _int32Type).ColumnMapping = MappingType.Hidden;
            _dt.Columns.Add(DateStr, _stringType);
            _dt.Columns.Add(NameStr, _stringType);
            _dt.Columns.Add(ObjectsStr, _stringType);
            _dt.Columns.Add(DescriptionStr, _stringType);

            // i and id advance together, so each row's id equals its inspection's index in the
            // returned array.
            var i = 0;

            int id = 0;

            while (i < inspections.Length)
            {
                var ins = inspections[i];

                var row = _dt.NewRow();

                _ids[id] = ins;

                // Dates are taken as UTC and shown in the form's time zone using the current
                // culture's short date and time ("g") pattern.
                row[DateStr] = TimeZoneInfo.ConvertTimeFromUtc(ins.Date, _timeZone).ToString("g");
                row[NameStr] = ins.Name;
                row[IdColumn] = id;

                // Joins the objects with ";" and a line break, so {"A","B"} becomes "A;" then "B"
                // on the next line; a null or empty list gives null.
                row[ObjectsStr] = ins.Objects != null && ins.Objects.Any() ? ins.Objects.Aggregate((s1, s2) => s1 + ";" + Environment.NewLine + s2) : null;
                row[DescriptionStr] = ins.Comment;

                if (_devPrmInfos == null)
                {
                    _dt.Rows.Add(row);
                    i += 1;
                    id += 1;
                    continue;
                }

                // Skips the one excluded alias and any parameter with no matching DevPrmInfo; when
                // several match by alias, the first wins.
                foreach (var pm in ins.PrmMileages)
                {
                    if (pm.Name == ArchiveKeysHelper.DevicePrmHack7)
                        continue;
                    var dpi = _devPrmInfos.FirstOrDefault(dp => dp.alias == pm.Name);

                    if (dpi == null)
                        continue;

                    if (!_dt.Columns.Contains(pm.Name))
                    {
                        var col = _dt.Columns.Add(pm.Name, _stringType);

                        // The caption is the parameter caption, followed by " (" and the unit when
                        // the unit is not blank; the column name stays the alias, and row values
                        // are set by that alias.
                        var tgc = dpi.caption;

                        if (!string.IsNullOrWhiteSpace(dpi.unit))
                            tgc += " (" + dpi.unit;

                        col.Caption = tgc;
                    }

                    // Each value is stored as text, formatted with that parameter's own format.
                    row[pm.Name] = Formatters.ToCustomString(pm.Value, dpi.format);
                }

                _dt.Rows.Add(row);

                i += 1;

                id += 1;
            }
        }

        /// <summary>
        /// After a Yes answer, reads the hidden Id of every checked row, looks up the records,
        /// deletes them in one call, and rebuilds the table. If any row resolves to null, the whole
        /// delete is abandoned and nothing is removed.
        /// </summary>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(this, DeleteText, Text, MessageBoxButtons.YesNo) !=
                DialogResult.Yes)
                return;

            var dv = _gridView.DataSource as DataView;
            if (dv == null)
                return;

            var list = new List<InspectionHistory>(_gridView.SelectedRowsCount);
            var handles = _gridView.GetSelectedRows();
            var length = handles.Length;
            for (var i = 0; i < length; i++)
            {
                var handle = handles[i];
                // Converts the view's row handle, whose order can differ from the table's, into
                // the row's index in the underlying DataTable.
                var visibleIndex = _gridView.GetDataSourceRowIndex(handle);
                var dr = dv.Table.Rows[visibleIndex];
                if (dr == null)
                    return;
                list.Add(_ids[(int)dr[IdColumn]]);
            }

            _techControl.DeleteInspections(_device, list.ToArray());
            OnBeginEndDataViewerUpdate();
        }

        /// <summary>
        /// The delete button is enabled only while at least one row is checked.
        /// </summary>
        private void OnGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var view = (GridView)sender;
            _copyButton.Enabled = view.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Cancelling every editor keeps cells view-only, on top of the view's ReadOnly option.
        /// </summary>
        private void OnShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Right-aligns every column except Name, Objects and Description, which leaves the date
        /// and parameter value columns right-aligned.
        /// </summary>
        private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var fiendName = e.Column.FieldName;
            if (fiendName == NameStr || fiendName == ObjectsStr || fiendName == DescriptionStr)
                return;

            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// Draws NoItemsStr centred over the grid area when the view has no rows.
        /// </summary>
        private void OnGridViewCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            int rowCount = ((GridView)sender).RowCount;

            if (rowCount != 0)
                return;

            // Prepare for drawing the text
            StringFormat sf = new StringFormat();
            sf.Alignment = sf.LineAlignment = StringAlignment.Center;


            e.Graphics.DrawString(NoItemsStr,
                e.Appearance.Font, SystemBrushes.ControlDark,
                new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
        }

        private void OnGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == ObjectsStr || 
                e.Column.FieldName == DescriptionStr)
            {
                e.RepositoryItem = _memoEdit;
            }
        }

        /// <summary>
        /// Shows the export menu at the click point, converted from grid coordinates to screen
        /// coordinates, for every popup the grid raises.
        /// </summary>
        private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _popupMenu.ShowPopup(_gridView.GridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Each export item passes its own format to InitAndShowLink; the hidden extra-format item
        /// gets no handler.
        /// </summary>
        private void InitEvents()
        {
            _copyXLSXButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Xlsx);
            _copyHTMLButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Html);
            _copyDOCXButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Docx);

            _copyRTFButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Rtf);
            _copyXLSButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Xls);
            _copyCSVButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Csv);

            _copyPDFButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Pdf);
            _copyTextButton.ItemClick += (sender, e) => InitAndShowLink(AGInterfaces.Extension.Txt);
        }

        /// <summary>
        /// Builds a printable link over the grid, applies saved or default page settings, adds the
        /// header and footer, creates the document and exports it. The page settings are saved only
        /// if the export completes, because any exception in that block is caught before the save
        /// runs.
        /// </summary>
        private void InitAndShowLink(AGInterfaces.Extension extension)
        {
            var dt = _dt;
            if (dt == null)
                return;

            foreach (GridColumn column in _gridView.Columns)
            {
                if (_gridView.VisibleColumns.Contains(column))
                    column.UnboundType = UnboundColumnType.Object;
            }

            var ps = new PrintingSystem();

            PrintableComponentLink link;

            // Scales the document to fit one page wide.
            ps.Document.AutoFitToPagesWidth = 1;

            link = new PrintableComponentLink(ps) { Component = _gridControl };

            // Defaults apply only when there are no saved settings or they fail to restore;
            // otherwise the restored page settings are used as they are.
            if (AppState.ProtectedData != null)
            {
                try
                {
                    using (var mem = new System.IO.MemoryStream(AppState.ProtectedData))
                    {
                        ps.PageSettings.RestoreFromStream(mem);
                    }
                }
                catch
                {
                    SetDefaultDocSettings(link);
                }
            }
            else
                SetDefaultDocSettings(link);

            link.CreateMarginalHeaderArea += OnCreateMarinalHeaderArea;

            link.CreateMarginalFooterArea += OnCreateMarinalFooterArea;

            link.CreateDocument();

            try
            {
                // The temporary file name is the temp folder path followed directly by the current
                // local time as text.
                var tempFileName =
                    string.Format("{0}{1}",
                        System.IO.Path.GetTempPath(),
                        DateTime.Now);

                PrintableComponentLinkExtenders.Export(link, extension, tempFileName, this);

                using (var mem = new System.IO.MemoryStream())
                {
                    ps.PageSettings.SaveToStream(mem);

                    AppState.ProtectedData = mem.ToArray();
                }
            }
            catch (Exception) { }

        }
        /// <summary>
        /// Landscape A4 with margins of 5, 5, 70 and 40 (left, right, top, bottom, in hundredths of
        /// an inch), which leaves room at the top and bottom for the header and footer.
        /// </summary>
        private static void SetDefaultDocSettings(LinkBase link) 
        {
            link.Landscape = true;

            link.PaperKind = System.Drawing.Printing.PaperKind.A4;

            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
        }
    
        /// <summary>
        /// Header text is TechControlStr, the current local time and the device description, for
        /// example "&lt;TechControlStr&gt;: &lt;now&gt;. &lt;deviceInfo&gt;"; it is skipped when
        /// the sender is not a PrintableComponentLink.
        /// </summary>
        private void OnCreateMarinalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            if (_device == Guid.Empty)
                return;

            string timeInfo = string.Format("{0}: {1}. {2}", TechControlStr, DateTime.Now, _deviceInfo);

            var pcl = sender as PrintableComponentLink;

            if (pcl == null)
                return;

            PrintableComponentLinkExtenders.SetMarginalHeaderArea(pcl, e, timeInfo);
        }

        private void OnCreateMarinalFooterArea(object sender, CreateAreaEventArgs e)
        {
            var pcl = sender as PrintableComponentLink;

            if (pcl == null)
                return;

            // The footer pattern is built from PageStr and OfStr around the bracketed page text
            // and passed on unchanged.
            PrintableComponentLinkExtenders.SetMarginalFooterArea(pcl, e, PageStr+": [Page # "+OfStr+" ######]");
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid is read-only with checkbox multi-select and auto row height; _copyButton is wired
        /// to OnDeleteButtonClick, and the popup menu holds a submenu of file formats plus the text
        /// item, with the bar manager attached to this form.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();
            _gridControl = new GridControl();
            _gridView = new GridView();
            _layoutControl = new LayoutControl();
            _copyButton = new SimpleButton();
            _layoutControlGroup = new LayoutControlGroup();
            _gridLayoutItem = new LayoutControlItem();
            _copyButtonLayoutItem = new LayoutControlItem();
            _emptySpaceItem = new EmptySpaceItem();
            _popupMenu = new PopupMenu(_components);
            _copySubItem = new BarSubItem();
            _copyXLSXButton = new BarButtonItem();
            _copyHTMLButton = new BarButtonItem();
            _copyCSVButton = new BarButtonItem();
            _copyPDFButton = new BarButtonItem();
            _copyRTFButton = new BarButtonItem();
            _copyXLSButton = new BarButtonItem();
            _copyDOCXButton = new BarButtonItem();
            _hiddenExportButton = new BarButtonItem();
            _copyTextButton = new BarButtonItem();
            _barManager = new BarManager(_components);
            _barDockControlTop = new BarDockControl();
            _barDockControlBottom = new BarDockControl();
            _barDockControlLeft = new BarDockControl();
            _barDockControlRight = new BarDockControl();
            ((ISupportInitialize)_gridControl).BeginInit();
            ((ISupportInitialize)_gridView).BeginInit();
            ((ISupportInitialize)_layoutControl).BeginInit();
            _layoutControl.SuspendLayout();
            ((ISupportInitialize)_layoutControlGroup).BeginInit();
            ((ISupportInitialize)_gridLayoutItem).BeginInit();
            ((ISupportInitialize)_copyButtonLayoutItem).BeginInit();
            ((ISupportInitialize)_emptySpaceItem).BeginInit();
            ((ISupportInitialize)_popupMenu).BeginInit();
            ((ISupportInitialize)_barManager).BeginInit();
            SuspendLayout();

            _gridControl.Location = new Point(2, 2);
            _gridControl.MainView = _gridView;
            _gridControl.Name = "gridControl";
            _gridControl.Size = new Size(716, 269);
            _gridControl.TabIndex = 0;
            _gridControl.ViewCollection.AddRange(new BaseView[] { _gridView });

            _gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            _gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            _gridView.FocusRectStyle = DrawFocusRectStyle.None;
            _gridView.GridControl = _gridControl;
            _gridView.Name = "gridView";
            _gridView.OptionsBehavior.ReadOnly = true;
            _gridView.OptionsCustomization.AllowColumnMoving = false;
            _gridView.OptionsCustomization.AllowColumnResizing = false;
            _gridView.OptionsCustomization.AllowQuickHideColumns = false;
            _gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gridView.OptionsSelection.MultiSelect = true;
            _gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            _gridView.OptionsView.RowAutoHeight = true;
            _gridView.OptionsView.ShowColumnHeaders = false;
            _gridView.OptionsView.ShowGroupPanel = false;
            _gridView.OptionsView.ShowIndicator = false;
            _gridView.CustomDrawCell += OnGridViewCustomDrawCell;
            _gridView.CustomRowCellEdit += OnGridViewCustomRowCellEdit;
            _gridView.SelectionChanged += OnGridViewSelectionChanged;
            _gridView.CustomDrawEmptyForeground += OnGridViewCustomDrawEmptyForeground;
            _gridView.ShowingEditor += OnShowingEditor;

            _layoutControl.AllowCustomization = false;
            _layoutControl.Controls.Add(_copyButton);
            _layoutControl.Controls.Add(_gridControl);
            _layoutControl.Dock = DockStyle.Fill;
            _layoutControl.Location = new Point(0, 0);
            _layoutControl.Name = "layoutControl";
            _layoutControl.Root = _layoutControlGroup;
            _layoutControl.Size = new Size(720, 299);
            _layoutControl.TabIndex = 1;

            _copyButton.Enabled = false;
            _copyButton.Location = new Point(620, 275);
            _copyButton.Name = "copyButton";
            _copyButton.Size = new Size(98, 22);
            _copyButton.StyleController = _layoutControl;
            _copyButton.TabIndex = 4;
            _copyButton.Text = "Удалить";
            _copyButton.Click += OnDeleteButtonClick;

            _layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            _layoutControlGroup.GroupBordersVisible = false;
            _layoutControlGroup.Items.AddRange(new BaseLayoutItem[] { _gridLayoutItem, _copyButtonLayoutItem, _emptySpaceItem });
            _layoutControlGroup.Location = new Point(0, 0);
            _layoutControlGroup.Name = "layoutControlGroup";
            _layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            _layoutControlGroup.Size = new Size(720, 299);
            _layoutControlGroup.TextVisible = false;

            _gridLayoutItem.Control = _gridControl;
            _gridLayoutItem.Location = new Point(0, 0);
            _gridLayoutItem.Name = "gridLayoutItem";
            _gridLayoutItem.Size = new Size(720, 273);
            _gridLayoutItem.TextSize = new Size(0, 0);
            _gridLayoutItem.TextVisible = false;

            _copyButtonLayoutItem.Control = _copyButton;
            _copyButtonLayoutItem.Location = new Point(618, 273);
            _copyButtonLayoutItem.MaxSize = new Size(102, 26);
            _copyButtonLayoutItem.MinSize = new Size(102, 26);
            _copyButtonLayoutItem.Name = "copyButtonLayoutItem";
            _copyButtonLayoutItem.Size = new Size(102, 26);
            _copyButtonLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            _copyButtonLayoutItem.TextSize = new Size(0, 0);
            _copyButtonLayoutItem.TextVisible = false;

            _emptySpaceItem.AllowHotTrack = false;
            _emptySpaceItem.Location = new Point(0, 273);
            _emptySpaceItem.Name = "emptySpaceItem";
            _emptySpaceItem.Size = new Size(618, 26);
            _emptySpaceItem.TextSize = new Size(0, 0);

            _popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(_copySubItem),
                new LinkPersistInfo(_copyTextButton)
            });
            _popupMenu.Manager = _barManager;
            _popupMenu.Name = "popupMenu";

            _copySubItem.Caption = "Копировать в";
            _copySubItem.Id = 33;
            _copySubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(_copyXLSXButton),
                new LinkPersistInfo(_copyHTMLButton),
                new LinkPersistInfo(_copyCSVButton),
                new LinkPersistInfo(_copyPDFButton),
                new LinkPersistInfo(_copyRTFButton),
                new LinkPersistInfo(_copyXLSButton),
                new LinkPersistInfo(_copyDOCXButton),
                new LinkPersistInfo(_hiddenExportButton)
            });
            _copySubItem.Name = "copySubItem";

            _copyXLSXButton.Caption = "XLSX";
            _copyXLSXButton.Id = 35;
            _copyXLSXButton.Name = "copyXLSXButton";

            _copyHTMLButton.Caption = "HTML";
            _copyHTMLButton.Id = 36;
            _copyHTMLButton.Name = "copyHTMLButton";

            _copyCSVButton.Caption = "CSV";
            _copyCSVButton.Id = 37;
            _copyCSVButton.Name = "copyCSVButton";

            _copyPDFButton.Caption = "PDF";
            _copyPDFButton.Id = 38;
            _copyPDFButton.Name = "copyPDFButton";

            _copyRTFButton.Caption = "RTF";
            _copyRTFButton.Id = 39;
            _copyRTFButton.Name = "copyRTFButton";

            _copyXLSButton.Caption = "XLS";
            _copyXLSButton.Id = 40;
            _copyXLSButton.Name = "copyXLSButton";

            _copyDOCXButton.Caption = "DOCX";
            _copyDOCXButton.Id = 41;
            _copyDOCXButton.Name = "copyDOCXButton";

            _hiddenExportButton.Caption = "Другой формат";
            _hiddenExportButton.Id = 42;
            _hiddenExportButton.Name = "hiddenExportButton";
            _hiddenExportButton.Visibility = BarItemVisibility.Never;

            _copyTextButton.Caption = "Текст";
            _copyTextButton.Id = 25;
            _copyTextButton.Name = "copyTextButton";

            _barManager.AllowShowToolbarsPopup = false;
            _barManager.DockControls.Add(_barDockControlTop);
            _barManager.DockControls.Add(_barDockControlBottom);
            _barManager.DockControls.Add(_barDockControlLeft);
            _barManager.DockControls.Add(_barDockControlRight);
            _barManager.Form = this;
            _barManager.Items.AddRange(new BarItem[]
            {
                _copyTextButton,
                _copySubItem,
                _copyXLSXButton,
                _copyHTMLButton,
                _copyCSVButton,
                _copyPDFButton,
                _copyRTFButton,
                _copyXLSButton,
                _copyDOCXButton,
                _hiddenExportButton
            });
            _barManager.MaxItemId = 51;

            _barDockControlTop.CausesValidation = false;
            _barDockControlTop.Dock = DockStyle.Top;
            _barDockControlTop.Location = new Point(0, 0);
            _barDockControlTop.Manager = _barManager;
            _barDockControlTop.Size = new Size(720, 0);

            _barDockControlBottom.CausesValidation = false;
            _barDockControlBottom.Dock = DockStyle.Bottom;
            _barDockControlBottom.Location = new Point(0, 299);
            _barDockControlBottom.Manager = _barManager;
            _barDockControlBottom.Size = new Size(720, 0);

            _barDockControlLeft.CausesValidation = false;
            _barDockControlLeft.Dock = DockStyle.Left;
            _barDockControlLeft.Location = new Point(0, 0);
            _barDockControlLeft.Manager = _barManager;
            _barDockControlLeft.Size = new Size(0, 299);

            _barDockControlRight.CausesValidation = false;
            _barDockControlRight.Dock = DockStyle.Right;
            _barDockControlRight.Location = new Point(720, 0);
            _barDockControlRight.Manager = _barManager;
            _barDockControlRight.Size = new Size(0, 299);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(720, 299);
            Controls.Add(_layoutControl);
            Controls.Add(_barDockControlLeft);
            Controls.Add(_barDockControlRight);
            Controls.Add(_barDockControlBottom);
            Controls.Add(_barDockControlTop);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "InspectionHistoryForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "История техконтроля";
            Load += OnLoad;

            ((ISupportInitialize)_gridControl).EndInit();
            ((ISupportInitialize)_gridView).EndInit();
            ((ISupportInitialize)_layoutControl).EndInit();
            _layoutControl.ResumeLayout(false);
            ((ISupportInitialize)_layoutControlGroup).EndInit();
            ((ISupportInitialize)_gridLayoutItem).EndInit();
            ((ISupportInitialize)_copyButtonLayoutItem).EndInit();
            ((ISupportInitialize)_emptySpaceItem).EndInit();
            ((ISupportInitialize)_popupMenu).EndInit();
            ((ISupportInitialize)_barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
