/*
 * Lets the user edit which trip-parameter columns an AdvBandedGridView shows, and manage saved
 * column presets, from a small tool window. A TreeList is bound to allColumnsList, a list of
 * DevPrmTreeListNode rows. Checking a row adds a new band holding one column, and unchecking it
 * removes that column. Toolbar dialogs add bands or columns by hand. The tree and the grid are
 * matched only by comparing a row's name with a column's Caption. Preset and apply commands are
 * passed on through events. ChangeColumns must run first, because it supplies the grid view and
 * parameter info that the other handlers read.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using DevExpress.Data;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class ColumnsEditForm : XtraForm
    {
        /// <summary>
        /// Caption suffixes, indexed by the integer value of an addValueType. Index 0 is empty, so
        /// plain values get no suffix, and for example value 1 appends "_e". Column captions are
        /// built with these suffixes, so tree rows and grid columns only match when both sides use
        /// the same suffix.
        /// </summary>
        [Translatable]
        public string[] arr_AddValueTypeShort = new string[] { 
            string.Empty, 
            "_e",
            "_k",
            "p"
        };

        [Translatable]
        public string str_Apply = "Apply";

        [Translatable]
        public string str_Rename = "Rename";

        [Translatable]
        public string str_Replace = "Replace";

        [Translatable]
        public string str_Delete = "Delete";

        [Translatable]
        public string str_UnknownParameters = "Unknown Parameters";

        private readonly string[] arrAddValueTypeShort = new[]
        {
            string.Empty,
            "_e",
            "_k",
            "p"
        };

        /// <summary>
        /// Preset list kept by the form. Its order and count set where each preset's submenu is
        /// placed in the presets menu.
        /// </summary>
        private List<PresetItem> presets = new List<PresetItem>();

        #region Events
        public event OnChangePresetsDelegate OnChangePresets;
        public event OnSaveDelegate OnSave;
        public event OnHighlightDelegate OnHighlight;
        public event OnChangeColumnDelegate OnChangeColumn;

        /// <summary>
        /// Preset events carry the preset's Guid. OnNewPreset returns the PresetItem it creates, or
        /// null to cancel adding it.
        /// </summary>
        public event OnNewPresetDelegate OnNewPreset;
        public event OnRenamePresetDelegate OnRenamePreset;
        public event OnLoadPresetDelegate OnLoadPreset;
        public event OnDeletePresetDelegate OnDeletePreset;
        #endregion

        /// <summary>
        /// Cast to the UI shell interface to translate every dialog before it is shown, so it must
        /// be set before any toolbar or preset command is used.
        /// </summary>
        public AGInterfaces.IAutoGRAPHShell baseShellProvider;

        /// <summary>
        /// Set by ChangeColumns. The check, focus and update handlers read it without a null check.
        /// </summary>
        internal AdvBandedGridView gridView;

        /// <summary>
        /// Tree data source. It holds group rows and parameter rows, and also any extra "unknown"
        /// rows that UpdateColumnsAndChecked appends.
        /// </summary>
        List<DevPrmTreeListNode> allColumnsList;
        DevPrmsGroupInfo[] tripsInfo;
        MultiCaption[] arrMCaption;

        /// <summary>
        /// Tree node that OnCustomDrawNodeCell paints as highlighted; null means no node is
        /// highlighted.
        /// </summary>
        TreeListNode lastHighlightedNode;

        private IContainer components;
        private TreeList treeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private PanelControl panelControlBottom;
        private SimpleButton simpleButtonClose;
        private BarManager barManager;
        private Bar barMain;
        private BarButtonItem barButtonItemAddBand;
        private BarButtonItem barButtonItemAddColumn;
        private BarSubItem barSubItemPresets;
        private BarButtonItem barButtonItemApplyColumnsPreset;
        private BarButtonItem barButtonItemAllColumnsPreset;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection;
        private DropDownButton dropDownButtonApply;
        private PopupMenu popupMenuApply;
        private BarButtonItem barButtonItemApplyPreset;
        private BarButtonItem barButtonItemApplyPresetToAllBands;
        private BarButtonItem barButtonItemEmptyColumnsPreset;
        private BarButtonItem barButtonItemApplyPresetToAllParams;
        private BarButtonItem barButtonItemApplyPresetToAllBandsAndAllParams;
        private BarButtonItem barButtonItemSaveNewPreset;

        public ColumnsEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the result of CloneObject on the given list as the form's preset list.
        /// </summary>
        public void SetPresets(List<PresetItem> presetsList)
        {
            presets = presetsList.CloneObject();
        }

        /// <summary>
        /// Starts a new editing session. It replaces the tree's rows with the given array, or null
        /// when the array is null, remembers the view and parameter info, and rebuilds the tree.
        /// Two of the apply menu items are shown only when showAdditionalSaveMenu is true.
        /// </summary>
        public void ChangeColumns(AdvBandedGridView view, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] tripPrmsInfo, bool showAdditionalSaveMenu = false)
        {
            allColumnsList = columnsArray?.ToList();

            gridView = view;
            tripsInfo = tripPrmsInfo;

            UpdateColumnsAndChecked();

            barButtonItemApplyPresetToAllParams.Visibility = barButtonItemApplyPresetToAllBandsAndAllParams.Visibility = showAdditionalSaveMenu ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Rebuilds the tree from allColumnsList and the grid's current columns, keeping the user's
        /// view state. First it records the focused row's key (name, or simpleCaption when name is
        /// null) and the captions of root nodes that are currently collapsed. It then appends rows
        /// for unknown grid columns, rebinds the tree, expands every node and collapses the
        /// remembered ones again. It restores focus by key, then reports focus so the grid
        /// highlight follows.
        /// </summary>
        public void UpdateColumnsAndChecked()
        {
            DevPrmTreeListNode focusRow = treeList.GetFocusedRow() as DevPrmTreeListNode;
            string focusedNodeCaption = focusRow?.name ?? focusRow?.simpleCaption;

            // Collects root nodes that are not expanded, so they can be collapsed again after
            // ExpandAll below.
            var expandedNodesCaption = treeList.Nodes.Where(n => !n.Expanded).Select(n => (treeList.GetDataRecordByNode(n) as DevPrmTreeListNode)?.simpleCaption).ToHashSet();

            if (gridView != null)
            {
                if (allColumnsList != null)
                {
                    List<DevPrmTreeListNode> newColumns = new List<DevPrmTreeListNode>();
                    DevPrmTreeListNode parentNode = null;
                    int j = 1;
                    // Grid columns tagged with a TagObject whose Caption matches no row name are
                    // added under one shared "Unknown Parameters" group, so every shown column
                    // appears in the tree.
                    foreach (BandedGridColumn column in gridView.Columns)
                    {
                        if (allColumnsList != null)
                        {
                            if (column.Tag is TagObject)
                            {
                                if (allColumnsList.FirstOrDefault(c => c.name == column.Caption) == null)
                                {
                                    var agColumn = ((TagObject)column.Tag)?.agFixedColumnInfo;
                                    if (agColumn != null)
                                    {
                                        // The group row is created only once, on the first unknown
                                        // column, with ID 10000 and ParentID 0.
                                        if (parentNode == null)
                                        {
                                            parentNode = new DevPrmTreeListNode { ID = 10000, ParentID = 0, grpOrPrmInfo = new DevPrmsGroupInfo { name = str_UnknownParameters, caption = str_UnknownParameters } };
                                            newColumns.Add(parentNode);
                                        }

                                        DevPrmInfo prmInfo = new DevPrmInfo
                                        {
                                            caption = string.IsNullOrEmpty(agColumn.name) ? agColumn.alias : agColumn.name,
                                            addValueType = agColumn.addValueType,
                                            columnWidth = agColumn.width,
                                            name = agColumn.name,
                                            alias = agColumn.alias
                                        };
                                        // Child IDs run on from the group ID. For example, the
                                        // first unknown column gets 10000 + 1 = 10001 and the
                                        // second gets 10002, each with ParentID 10000. The display
                                        // caption falls back to the alias when the name is empty.
                                        newColumns.Add(new DevPrmTreeListNode(prmInfo, prmInfo.addValueType, arr_AddValueTypeShort[(int)prmInfo.addValueType], parentNode.ID + j++, parentNode.ID));
                                    }

                                }
                            }
                        }
                    }

                    allColumnsList?.AddRange(newColumns);
                }
            }

            // Clearing the source before assigning it again makes the tree rebind even when
            // allColumnsList is the same list instance as before.
            treeList.DataSource = null;

            treeList.BeginUpdate();

            treeList.DataSource = allColumnsList;

            treeList.RefreshDataSource();

            treeList.ExpandAll();

            foreach (var strCaption in expandedNodesCaption)
            {
                var dataRow = allColumnsList?.FirstOrDefault(c => c.simpleCaption == strCaption);

                var node = dataRow != null ? treeList.FindNodeByKeyID(dataRow.ID) : null;
                if (node != null)
                    node.Expanded = false;
            }

            if (focusedNodeCaption != null)
            {
                // Looks for the previously focused row by the same key used to record it. If no
                // row matches, or the list is null, focus is left where the rebinding put it.
                var focusedNodeId = allColumnsList?.FirstOrDefault(c => (c?.name ?? c?.simpleCaption) == focusedNodeCaption)?.ID;

                if (focusedNodeId != null)
                {
                    var findedFocusedNode = treeList.FindNodeByKeyID(focusedNodeId);
                    if (findedFocusedNode != null)
                        treeList.FocusedNode = findedFocusedNode;
                }
            }


            treeList.EndUpdate();

            // Passing a null old node means only the newly focused row's column is reported
            // through OnHighlight.
            OnFocusedNodeChanged(treeList, new FocusedNodeChangedEventArgs(null, treeList.FocusedNode));
        }

        /// <summary>
        /// Runs after every rebind, because rebinding creates new nodes whose check states must be
        /// set from the grid again.
        /// </summary>
        private void OnNodesReloaded(object sender, EventArgs e)
        {
            UpdateChecks();
        }

        /// <summary>
        /// Checks each tree node whose row name equals a grid column's Caption. It only sets
        /// checks; nodes with no matching column keep whatever state rebinding gave them.
        /// </summary>
        void UpdateChecks()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView.Columns)
            {
                DevPrmTreeListNode prm = allColumnsList?.FirstOrDefault(c => c.name == col.Caption);
                if (prm == null)
                    continue;

                TreeListNode treeListNode = treeList.FindNodeByKeyID(prm.ID);
                if (treeListNode == null)
                    continue;

                treeListNode.Checked = true;
            }
        }

        /// <summary>
        /// Shows the add-band dialog and, if it is confirmed, appends an empty root band to the
        /// grid. An empty multi-caption is stored as null. The band caption then comes either from
        /// the individual caption or from TripsSelectorPanel.GetBandCaption.
        /// </summary>
        private void barButtonItemAddBand_ItemClick(object sender, ItemClickEventArgs e)
        {

            var f = new AddNewBand();

            ((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider).TranslateForm(f);

            f.ShowDialog();

            if (!f.IsOK)
                return;

            if (gridView != null)
            {
                var band = gridView.Bands.AddBand(string.Empty);
                AGFixedBandInfo bandInfo = new AGFixedBandInfo();
                bandInfo.description = f.BandMultiCaption.IsEmpty() ? null : f.BandMultiCaption;

                band.Caption = bandInfo.description != null && bandInfo.description.UseIndividualCaption
                    ? bandInfo.caption
                    : TripsSelectorPanel.GetBandCaption(band, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);

                band.Tag = bandInfo;
            }
        }

        /// <summary>
        /// Adds a column typed into the dialog, either into the band the user chose or into a new
        /// root band captioned with the typed band text. The parameter is looked up by alias or by
        /// name to get its width and alignment, and the result is stored in the column's TagObject.
        /// Afterwards the band caption is recomputed, tree checks are refreshed and OnChangeColumn
        /// fires.
        /// </summary>
        private void barButtonItemAddColumn_ItemClick(object sender, ItemClickEventArgs e)
        {
            string bandName;
            MultiCaption mCaption;
            var f = new AddNewColumn(GetAllChildBands(gridView));

            ((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider).TranslateForm(f);

            f.ShowDialog();

            if (!f.IsOK) return;

            AGFixedBandInfo bandInfo;

            GridBand band;

            if (f.SelectedBand != null)
            {
                band = f.SelectedBand;
                bandInfo = (AGFixedBandInfo)band.Tag;
            }
            else
            {
                band = gridView.Bands.AddBand(string.Empty);
                mCaption = new MultiCaption(null, f.bandText, null);
                bandInfo = new AGFixedBandInfo();
                bandInfo.description = mCaption.CreateStore();
                band.Tag = bandInfo;
            }

            BandedGridColumn column = new BandedGridColumn();

            bandName = f.columnText;

            // The caption gets the suffix for the chosen value type. For example, text "X" with
            // value type 1 gives "X_e", and that caption is what the tree later matches against.
            column.Caption = f.columnText + arr_AddValueTypeShort[(int)f.addValueType];

            // For alias input, the lookup key drops a leading '[' and everything from the first
            // '='. For example "[A=B]" becomes "A". The column info keeps the full typed text.
            if (f.byAlias)
            {
                if (bandName.StartsWith("["))
                {
                    bandName = bandName.Remove(0, 1);
                }

                if (bandName.IndexOf('=') != -1)
                {
                    bandName = bandName.Remove(bandName.IndexOf('='));
                }
            }

            DevPrmInfo prmInfo = f.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, bandName, f.addValueType, tripsInfo, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, bandName, f.addValueType, tripsInfo, out _);

            AGFixedColumnInfo columnInfo = new AGFixedColumnInfo { alias = f.byAlias ? f.columnText : null, name = f.byAlias ? null : f.columnText, addValueType = f.addValueType, rowCount = f.rowCount};
            if (prmInfo != null)
            {
                column.Width = columnInfo.width = prmInfo.columnWidth;

                // Alignment rule: Default puts times in the center. It aligns right any value that
                // is neither a string nor a param type and whose format is not wrapped in square
                // brackets, and it aligns left everything else. For example, a numeric value with
                // format "[x]" is aligned left, and one with no format is aligned right. When the
                // parameter is not found, the alignment is left unchanged.
                switch(prmInfo.hAlignment)
                {
                    case AGInterfaces.HAlignment.Default:
                        column.AppearanceCell.TextOptions.HAlignment = prmInfo.returnType == AGInterfaces.ReturnType.AG_BIN_TIME
                            ? DevExpress.Utils.HorzAlignment.Center
                            : prmInfo.returnType != AGInterfaces.ReturnType.AG_BIN_STRING && prmInfo.returnType != AGInterfaces.ReturnType.AG_BIN_PARAM
                            && (string.IsNullOrEmpty(prmInfo.format) || prmInfo.format.First() != '[' || prmInfo.format.Last() != ']')
                                ? DevExpress.Utils.HorzAlignment.Far
                                : DevExpress.Utils.HorzAlignment.Near;
                        break;
                    case AGInterfaces.HAlignment.Left:
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                        break;
                    case AGInterfaces.HAlignment.Right:
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case AGInterfaces.HAlignment.Center:
                        column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                }
            }
            // Needed so that the alignment set above takes effect for the cells.
            column.AppearanceCell.Options.UseTextOptions = true;

            column.Tag = new TagObject(prmInfo, columnInfo);
            column.RowCount = f.rowCount;
            column.Visible = true;

            band.Columns.Add(column);

            band.Caption = bandInfo.description != null && bandInfo.description.UseIndividualCaption
                ? bandInfo.caption
                : TripsSelectorPanel.GetBandCaption(band, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);

            UpdateChecks();

            OnChangeColumn?.Invoke();
        }

        /// <summary>
        /// Mirrors a check-box change into the grid; group rows and rows without data are ignored.
        /// Checking a row always creates a new band with one unbound column captioned with the row
        /// name. Unchecking removes the first column with that caption, and also removes its band
        /// when that column is the band's only column.
        /// </summary>
        private void OnAfterCheckNode(object sender, NodeEventArgs e)
        {
            DevPrmTreeListNode checkedRow = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

            if (checkedRow == null || checkedRow.IsGroup)
                return;

            bool isChecked = e.Node.Checked;

            if (isChecked)
            {
                GridBand band = gridView.Bands.AddBand(string.Empty);

                AGFixedBandInfo bandInfo = new AGFixedBandInfo();

                // Value type 0 uses the default sub-caption. Other types start from a copy of the
                // row's own description, or from a caption built from the row caption, and then
                // add the postfix for that value type.
                if ((int)checkedRow.addValueType == 0)
                {
                    bandInfo.description = new StoreMultiCaption(){UseDefaultSubCaption = true};
                }
                else
                {
                    if (checkedRow.grpOrPrmInfo.description != null)
                    {
                        bandInfo.description = new StoreMultiCaption(checkedRow.grpOrPrmInfo.description);
                    }
                    else
                    {
                        var mCaption = new MultiCaption(null, checkedRow.caption, null);
                        bandInfo.description = mCaption.CreateStore();
                    }
                    bandInfo.description = arrMCaption[(int)checkedRow.addValueType].CombinePostfix(bandInfo.description);
                }
                
                band.Tag = bandInfo;

                BandedGridColumn column = new BandedGridColumn();
                DevPrmInfo prmInfo = checkedRow.grpOrPrmInfo as DevPrmInfo;
                
                column.UnboundType = UnboundColumnType.Object;
                column.Caption = checkedRow.name;
                // Assumes every non-group row holds a DevPrmInfo; width and lookup keys are read
                // from it.
                column.Width = prmInfo.columnWidth;

                DevPrmInfo devPrmInfo;
                DevPrmsGroupInfo devPrmsGroupInfo;

                // The lookup may return null. The column then keeps default alignment, and its
                // TagObject holds a null parameter info beside the column info.
                devPrmInfo = checkedRow.ByAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmInfo.alias, prmInfo.addValueType, tripsInfo, out devPrmsGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmInfo.name, prmInfo.addValueType, tripsInfo, out devPrmsGroupInfo);

                AGFixedColumnInfo columnInfo = new AGFixedColumnInfo { alias = checkedRow.ByAlias ? prmInfo.alias : null, name = checkedRow.ByAlias ? null : prmInfo.name, width = prmInfo.columnWidth, addValueType = prmInfo.addValueType};

                if (devPrmInfo != null)
                {
                    switch (devPrmInfo.hAlignment)
                    {
                        case AGInterfaces.HAlignment.Default:
                            column.AppearanceCell.TextOptions.HAlignment = devPrmInfo.returnType == AGInterfaces.ReturnType.AG_BIN_TIME
                                ? DevExpress.Utils.HorzAlignment.Center
                                : devPrmInfo.returnType != AGInterfaces.ReturnType.AG_BIN_STRING && devPrmInfo.returnType != AGInterfaces.ReturnType.AG_BIN_PARAM
                                && (string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']')
                                    ? DevExpress.Utils.HorzAlignment.Far
                                    : DevExpress.Utils.HorzAlignment.Near;
                            break;
                        case AGInterfaces.HAlignment.Left:
                            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                            break;
                        case AGInterfaces.HAlignment.Right:
                            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                        case AGInterfaces.HAlignment.Center:
                            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                            break;
                    }
                }
                column.AppearanceCell.Options.UseTextOptions = true;

                column.Tag = new TagObject(devPrmInfo, columnInfo);
                column.Visible = true;

                band.Columns.Add(column);

                band.Caption = bandInfo.description != null && bandInfo.description.UseIndividualCaption
                    ? bandInfo.caption
                    : TripsSelectorPanel.GetBandCaption(band, bandInfo.description != null && bandInfo.description.UseDefaultSubCaption);
            }
            else
            {
                BandedGridColumn column = gridView.Columns.FirstOrDefault(c => c.Caption == checkedRow.name) as BandedGridColumn;
                if (column != null)
                {
                    // A band is removed from its parent's children when it is nested, or from the
                    // view's root bands otherwise, so no empty band is left behind.
                    if (column.OwnerBand != null && column.OwnerBand.Columns.Count == 1)
                    {
                        if (column.OwnerBand.ParentBand != null)
                        {
                            column.OwnerBand.ParentBand.Children.Remove(column.OwnerBand);
                        }
                        else
                        {
                            gridView.Bands.Remove(column.OwnerBand);
                        }
                    }
                    gridView.Columns.Remove(column);
                }
            }

            OnChangeColumn?.Invoke();
        }

        /// <summary>
        /// Returns leaf bands, the only ones that hold columns, under every root band except those
        /// fixed to the left. For example, a root band with children B1 and B2, where B2 has child
        /// C, yields B1 and C.
        /// </summary>
        public static List<GridBand> GetAllChildBands(AdvBandedGridView view)
        {
            var bands = new List<GridBand>();
            foreach (GridBand band in view.Bands)
            {
                if (band.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.Left)
                    bands.AddRange(GetAllChildBands(band));
            }

            return bands;
        }

        /// <summary>
        /// A band with no children is itself a leaf; otherwise its children are searched depth
        /// first, in order.
        /// </summary>
        private static List<GridBand> GetAllChildBands(GridBand band)
        {
            var bands = new List<GridBand>();

            if (!band.Children.Any())
                bands.Add(band);
            else
                foreach (GridBand item in band.Children)
                {
                    bands.AddRange(GetAllChildBands(item));
                }

            return bands;
        }

        /// <summary>
        /// Marks the tree row whose name matches the column's Caption, or clears the mark when the
        /// column is null or unmatched. Refresh repaints the tree so OnCustomDrawNodeCell applies
        /// the change.
        /// </summary>
        public void HighlightColumn(BandedGridColumn column)
        {
            lastHighlightedNode = null;
            if (column != null)
            {
                DevPrmTreeListNode prm = allColumnsList?.FirstOrDefault(c => c.name == column.Caption);
                if (prm != null)
                {
                    TreeListNode node = treeList.FindNodeByKeyID(prm.ID);
                    if (node != null)
                    {
                        lastHighlightedNode = node;
                    }
                }
            }
            treeList.Refresh();
        }

        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (lastHighlightedNode == null || e.Node != lastHighlightedNode)
                return;
            // Alpha 50 over red gives a light translucent tint instead of hiding the text.
            e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
        }

        /// <summary>
        /// Reports focus moves to the owner of the grid. The column of the previously focused row
        /// is sent with true, and the column of the newly focused row with false. Either column is
        /// null when no grid column has that row's name, and group rows are not reported.
        /// </summary>
        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var f = e.OldNode;

            if (f != null)
            {
                DevPrmTreeListNode row = treeList.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
                if (row != null)
                {
                    if (!row.IsGroup)
                    {
                        var column = gridView.Columns.FirstOrDefault(n => n.Caption == row.name) as BandedGridColumn;
                        OnHighlight?.Invoke(column, true);
                    }
                }
            }

            DevPrmTreeListNode focusedRow = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;

            if (focusedRow == null)
                return;

            if (focusedRow.IsGroup)
                return;

            BandedGridColumn oldColumn = gridView.Columns.FirstOrDefault(n => n.Caption == focusedRow.name) as BandedGridColumn;

            OnHighlight?.Invoke(oldColumn, false);
        }

        /// <summary>
        /// Wired to the Close button; it only hides the form, so its state and handlers stay alive
        /// for the next showing.
        /// </summary>
        private void barButtonItemRefresh_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Marking the event handled suppresses check-box drawing, so group rows and rows without
        /// data show no check box.
        /// </summary>
        private void OnCustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            DevPrmTreeListNode row = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (row == null || row.IsGroup)
                e.Handled = true;
        }

        private void barButtonItemApplyColumnsPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.FixedColumns);
        }

        private void barButtonItemAllColumnsPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.AllParametertsColumns);
        }

        private void barButtonItemEmptyColumnsPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.Empty);
        }

        private void barButtonItemApplyPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.Apply);
        }

        private void barButtonItemApplyPresetToAllBands_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToGroup);
        }

        /// <summary>
        /// Click on the main part of the apply drop-down button; it does the same as the plain
        /// Apply menu item.
        /// </summary>
        private void OnSwitchAllParameters(object sender, EventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.Apply);
        }

        private void BarButtonItemApplyPresetToAllParams_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToAllParams);
        }

        private void barButtonItemApplyPresetToAllBandsAndAllParams_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToGroupAndToAllParams);
        }

        /// <summary>
        /// Closing by the user is turned into hiding, so the form can be shown again. Other close
        /// reasons are let through.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    Hide();
                    break;
            }
        }

        /// <summary>
        /// Builds a submenu for one preset, with Apply, Rename, Replace and Delete entries. The
        /// submenu and each entry carry the preset Guid in Tag for the click handlers. Image
        /// indices 3 to 6 refer to the gallery images added in InitializeComponent.
        /// </summary>
        void AddNewPresetItem(PresetItem presetItem, int number = -1)
        {

            BarButtonItem itemApply = new BarButtonItem(barManager, str_Apply);
            BarButtonItem itemReplace = new BarButtonItem(barManager, str_Replace);
            BarButtonItem itemRename = new BarButtonItem(barManager, str_Rename);
            BarButtonItem itemDelete = new BarButtonItem(barManager, str_Delete);
            BarSubItem item = new BarSubItem(barManager, presetItem.caption, new BarItem[] { itemApply, itemRename, itemReplace, itemDelete });
            item.Tag = presetItem.PresetGuid;

            itemApply.ItemClick += new ItemClickEventHandler(OnApplyItem);
            itemApply.ImageIndex = 3;
            itemApply.Tag = presetItem.PresetGuid;

            itemRename.ItemClick += new ItemClickEventHandler(OnRenameItem);
            itemRename.ImageIndex = 6;
            itemRename.Tag = presetItem.PresetGuid;

            itemDelete.ItemClick += new ItemClickEventHandler(OnDeleteItem);
            itemDelete.ImageIndex = 5;
            itemDelete.Tag = presetItem.PresetGuid;

            itemReplace.ItemClick += new ItemClickEventHandler(OnReplaceItem);
            itemReplace.ImageIndex = 4;
            itemReplace.Tag = presetItem.PresetGuid;

            // A separator is placed before the preset when the presets menu holds only its four
            // designer entries.
            var beginGroup = barSubItemPresets.LinksPersistInfo.Count == 4;

            // Inserts ahead of the link at index 3 plus the preset's position; with no number
            // given, the current preset count is used. For example, the first saved preset (count
            // 0) goes before index 3, the save-new-preset entry. The caller must add the preset to
            // presets only after this call.
            barSubItemPresets.InsertItem(barSubItemPresets.LinksPersistInfo[3 + (number == -1 ? presets.Count : number)].Link, item).BeginGroup = beginGroup;
        }

        /// <summary>
        /// Replace reuses OnNewPreset with the existing Guid and a null caption.
        /// </summary>
        private void OnReplaceItem(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null)
                return;

            BarButtonItem itemLink = (BarButtonItem)item;
            if (itemLink == null)
                return;
            if (itemLink.Tag is Guid)
            {
                Guid guid = (Guid)itemLink.Tag;
                OnNewPreset?.Invoke(guid, null);
            }
        }

        private void OnApplyItem(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null)
                return;

            BarButtonItem itemLink = (BarButtonItem)item;
            if (itemLink == null)
                return;
            if (itemLink.Tag is Guid)
            {
                Guid guid = (Guid)itemLink.Tag;
                OnLoadPreset?.Invoke(guid);
            }
        }

        /// <summary>
        /// Asks for a caption, then lets the OnNewPreset handler create the preset under a fresh
        /// Guid. Nothing is added when there is no handler or the handler returns null.
        /// </summary>
        private void barButtonItemSaveNewPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddPresetForm f = new AddPresetForm();

            ((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider).TranslateForm(f);

            f.ShowDialog();

            if (!f.IsOK)
                return;

            PresetItem p = null;
            if (OnNewPreset != null)
            {
                p = OnNewPreset(Guid.NewGuid(), f.PresetMultiCaption);
            }
            if (p == null)
                return;

            AddNewPresetItem(p);
            presets.Add(p);
        }

        /// <summary>
        /// Preset submenus exist only while the form is visible. Showing the form inserts one per
        /// preset, in list order, and hiding it removes them. This keeps the menu from filling with
        /// duplicates across repeated showings.
        /// </summary>
        void ReloadPresetsToForm()
        {
            if (Visible)
            {
                int i = 0;
                foreach (var p in presets)
                {
                    AddNewPresetItem(p, i++);
                }
            }
            else
            {
                foreach (var p in presets)
                {
                    RemovePresetItemFromBarMenu(p);
                }
            }


        }

        /// <summary>
        /// Finds the submenu by its Guid tag and removes its entry links from last to first, so
        /// indices stay valid during removal. Each item is also removed from the bar manager before
        /// the submenu itself.
        /// </summary>
        void RemovePresetItemFromBarMenu(PresetItem presetItem)
        {
            BarItemLink link = barSubItemPresets.ItemLinks.FirstOrDefault(
                l => l.Item.Tag is Guid && (Guid)l.Item.Tag == presetItem.PresetGuid);
            if (link != null)
            {
                BarSubItem sItem = link.Item as BarSubItem;
                if (sItem != null)
                {
                    int i = sItem.ItemLinks.Count - 1;
                    while (i >= 0)
                    {
                        BarItemLink l = sItem.ItemLinks[i];
                        BarItem item = l.Item;
                        sItem.ItemLinks.Remove(l);
                        barManager.Items.Remove(item);
                        i--;
                    }
                    barSubItemPresets.ItemLinks.Remove(link);
                    barManager.Items.Remove(sItem);
                }
            }
        }

        private void ColumnsEditForm_VisibleChanged(object sender, EventArgs e)
        {
            ReloadPresetsToForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree list with check boxes, a top toolbar with the add-band, add-column and
        /// presets items, and the apply drop-down with its four entries. It registers every item
        /// with the bar manager and subscribes the handlers above. The form is a topmost tool
        /// window, placed by its owner, with no control box or taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnsEditForm));
            treeList = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            treeListColumn3 = new TreeListColumn();
            panelControlBottom = new PanelControl();
            dropDownButtonApply = new DropDownButton();
            popupMenuApply = new PopupMenu(components);
            barButtonItemApplyPreset = new BarButtonItem();
            barButtonItemApplyPresetToAllBands = new BarButtonItem();
            barButtonItemApplyPresetToAllParams = new BarButtonItem();
            barButtonItemApplyPresetToAllBandsAndAllParams = new BarButtonItem();
            barManager = new BarManager(components);
            barMain = new Bar();
            barButtonItemAddBand = new BarButtonItem();
            barButtonItemAddColumn = new BarButtonItem();
            barSubItemPresets = new BarSubItem();
            barButtonItemApplyColumnsPreset = new BarButtonItem();
            barButtonItemAllColumnsPreset = new BarButtonItem();
            barButtonItemEmptyColumnsPreset = new BarButtonItem();
            barButtonItemSaveNewPreset = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection = new ImageCollection(components);
            simpleButtonClose = new SimpleButton();
            ((ISupportInitialize)treeList).BeginInit();
            ((ISupportInitialize)panelControlBottom).BeginInit();
            panelControlBottom.SuspendLayout();
            ((ISupportInitialize)popupMenuApply).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)imageCollection).BeginInit();
            SuspendLayout();
            // 
            // treeList
            // 
            treeList.Columns.AddRange(new TreeListColumn[] { treeListColumn1, treeListColumn2, treeListColumn3 });
            treeList.Cursor = Cursors.Default;
            treeList.DataSource = null;
            treeList.Dock = DockStyle.Fill;
            treeList.Location = new Point(0, 31);
            treeList.Name = StringDecoder.DecodeString("", 63731);
            treeList.OptionsCustomization.AllowQuickHideColumns = false;
            treeList.OptionsLayout.AddNewColumns = false;
            treeList.OptionsMenu.EnableColumnMenu = false;
            treeList.OptionsMenu.EnableFooterMenu = false;
            treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeList.OptionsView.ShowCheckBoxes = true;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowVertLines = false;
            treeList.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            treeList.Size = new Size(308, 280);
            treeList.TabIndex = 15;
            treeList.AfterCheckNode += new NodeEventHandler(OnAfterCheckNode);
            treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(OnCustomDrawNodeCell);
            treeList.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(OnCustomDrawNodeCheckBox);
            treeList.NodesReloaded += new EventHandler(OnNodesReloaded);
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = StringDecoder.DecodeString("", 62419);
            treeListColumn1.FieldName = StringDecoder.DecodeString("", 62419);
            treeListColumn1.Name = StringDecoder.DecodeString("", 63080);
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn1.OptionsColumn.AllowSort = false;
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = StringDecoder.DecodeString("", 59980);
            treeListColumn2.FieldName = StringDecoder.DecodeString("", 58189);
            treeListColumn2.MinWidth = 34;
            treeListColumn2.Name = StringDecoder.DecodeString("", 57442);
            treeListColumn2.OptionsColumn.AllowEdit = false;
            treeListColumn2.OptionsColumn.AllowMove = false;
            treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn2.OptionsColumn.AllowSort = false;
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 0;
            treeListColumn2.Width = 137;
            // 
            // treeListColumn3
            // 
            treeListColumn3.Caption = StringDecoder.DecodeString("", 61612);
            treeListColumn3.FieldName = StringDecoder.DecodeString("", 61223);
            treeListColumn3.Name = StringDecoder.DecodeString("", 60639);
            treeListColumn3.OptionsColumn.AllowEdit = false;
            treeListColumn3.OptionsColumn.AllowMove = false;
            treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn3.OptionsColumn.AllowSort = false;
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 1;
            // 
            // panelControlBottom
            // 
            panelControlBottom.Controls.Add(dropDownButtonApply);
            panelControlBottom.Controls.Add(simpleButtonClose);
            panelControlBottom.Dock = DockStyle.Bottom;
            panelControlBottom.Location = new Point(0, 311);
            panelControlBottom.Name = StringDecoder.DecodeString("", 60875);
            panelControlBottom.Size = new Size(308, 35);
            panelControlBottom.TabIndex = 17;
            // 
            // dropDownButtonApply
            // 
            dropDownButtonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            dropDownButtonApply.DropDownControl = popupMenuApply;
            dropDownButtonApply.Location = new Point(84, 5);
            dropDownButtonApply.MenuManager = barManager;
            dropDownButtonApply.Name = StringDecoder.DecodeString("", 63365);
            dropDownButtonApply.Size = new Size(125, 23);
            dropDownButtonApply.TabIndex = 2;
            dropDownButtonApply.Text = StringDecoder.DecodeString("", 57909);
            dropDownButtonApply.Click += new EventHandler(OnSwitchAllParameters);
            // 
            // popupMenuApply
            // 
            popupMenuApply.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItemApplyPreset),
                new LinkPersistInfo(barButtonItemApplyPresetToAllBands),
                new LinkPersistInfo(barButtonItemApplyPresetToAllParams),
                new LinkPersistInfo(barButtonItemApplyPresetToAllBandsAndAllParams)});
            popupMenuApply.Manager = barManager;
            popupMenuApply.Name = StringDecoder.DecodeString("", 58063);
            // 
            // barButtonItemApplyPreset
            // 
            barButtonItemApplyPreset.AllowHtmlText = DefaultBoolean.True;
            barButtonItemApplyPreset.Caption = StringDecoder.DecodeString("", 58618);
            barButtonItemApplyPreset.Id = 6;
            barButtonItemApplyPreset.Name = StringDecoder.DecodeString("", 57538);
            barButtonItemApplyPreset.ItemClick += new ItemClickEventHandler(barButtonItemApplyPreset_ItemClick);
            // 
            // barButtonItemApplyPresetToAllBands
            // 
            barButtonItemApplyPresetToAllBands.Caption = StringDecoder.DecodeString("", 62474);
            barButtonItemApplyPresetToAllBands.Id = 7;
            barButtonItemApplyPresetToAllBands.Name = StringDecoder.DecodeString("", 62595);
            barButtonItemApplyPresetToAllBands.ItemClick += new ItemClickEventHandler(barButtonItemApplyPresetToAllBands_ItemClick);
            // 
            // barButtonItemApplyPresetToAllParams
            // 
            barButtonItemApplyPresetToAllParams.Caption = StringDecoder.DecodeString("", 61033);
            barButtonItemApplyPresetToAllParams.Id = 9;
            barButtonItemApplyPresetToAllParams.Name = StringDecoder.DecodeString("", 60779);
            barButtonItemApplyPresetToAllParams.ItemClick += new ItemClickEventHandler(BarButtonItemApplyPresetToAllParams_ItemClick);
            // 
            // barButtonItemApplyPresetToAllBandsAndAllParams
            // 
            barButtonItemApplyPresetToAllBandsAndAllParams.Caption = StringDecoder.DecodeString("", 61007);
            barButtonItemApplyPresetToAllBandsAndAllParams.Id = 10;
            barButtonItemApplyPresetToAllBandsAndAllParams.Name = StringDecoder.DecodeString("", 58819);
            barButtonItemApplyPresetToAllBandsAndAllParams.ItemClick += new ItemClickEventHandler(barButtonItemApplyPresetToAllBandsAndAllParams_ItemClick);
            // 
            // barManager
            // 
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.Bars.AddRange(new Bar[] { barMain });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Images = imageCollection;
            barManager.Items.AddRange(new BarItem[] {
                barButtonItemAddBand,
                barButtonItemAddColumn,
                barSubItemPresets,
                barButtonItemApplyColumnsPreset,
                barButtonItemAllColumnsPreset,
                barButtonItemApplyPreset,
                barButtonItemApplyPresetToAllBands,
                barButtonItemEmptyColumnsPreset,
                barButtonItemApplyPresetToAllParams,
                barButtonItemApplyPresetToAllBandsAndAllParams,
                barButtonItemSaveNewPreset});
            barManager.MaxItemId = 19;
            barManager.ShowFullMenusAfterDelay = false;
            barManager.ShowShortcutInScreenTips = false;
            // 
            // barMain
            // 
            barMain.BarName = StringDecoder.DecodeString("", 58298);
            barMain.DockCol = 0;
            barMain.DockRow = 0;
            barMain.DockStyle = BarDockStyle.Top;
            barMain.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItemAddBand),
                new LinkPersistInfo(barButtonItemAddColumn),
                new LinkPersistInfo(barSubItemPresets)});
            barMain.OptionsBar.AllowQuickCustomization = false;
            barMain.OptionsBar.DrawDragBorder = false;
            barMain.OptionsBar.UseWholeRow = true;
            barMain.Text = StringDecoder.DecodeString("", 58298);
            // 
            // barButtonItemAddBand
            // 
            barButtonItemAddBand.Hint = StringDecoder.DecodeString("", 62823);
            barButtonItemAddBand.Id = 0;
            barButtonItemAddBand.ImageOptions.ImageIndex = 0;
            barButtonItemAddBand.Name = StringDecoder.DecodeString("", 60234);
            barButtonItemAddBand.ItemClick += new ItemClickEventHandler(barButtonItemAddBand_ItemClick);
            // 
            // barButtonItemAddColumn
            // 
            barButtonItemAddColumn.Hint = StringDecoder.DecodeString("", 62681);
            barButtonItemAddColumn.Id = 1;
            barButtonItemAddColumn.ImageOptions.ImageIndex = 1;
            barButtonItemAddColumn.Name = StringDecoder.DecodeString("", 59129);
            barButtonItemAddColumn.ItemClick += new ItemClickEventHandler(barButtonItemAddColumn_ItemClick);
            // 
            // barSubItemPresets
            // 
            barSubItemPresets.Hint = StringDecoder.DecodeString("", 61645);
            barSubItemPresets.Id = 2;
            barSubItemPresets.ImageOptions.ImageIndex = 2;
            barSubItemPresets.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItemApplyColumnsPreset),
                new LinkPersistInfo(barButtonItemAllColumnsPreset),
                new LinkPersistInfo(barButtonItemEmptyColumnsPreset),
                new LinkPersistInfo(barButtonItemSaveNewPreset, true)});
            barSubItemPresets.Name = StringDecoder.DecodeString("", 62059);
            barSubItemPresets.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemApplyColumnsPreset
            // 
            barButtonItemApplyColumnsPreset.Caption = StringDecoder.DecodeString("", 63493);
            barButtonItemApplyColumnsPreset.Id = 3;
            barButtonItemApplyColumnsPreset.Name = StringDecoder.DecodeString("", 59920);
            barButtonItemApplyColumnsPreset.ItemClick += new ItemClickEventHandler(barButtonItemApplyColumnsPreset_ItemClick);
            // 
            // barButtonItemAllColumnsPreset
            // 
            barButtonItemAllColumnsPreset.Caption = StringDecoder.DecodeString("", 61467);
            barButtonItemAllColumnsPreset.Id = 4;
            barButtonItemAllColumnsPreset.Name = StringDecoder.DecodeString("", 60805);
            barButtonItemAllColumnsPreset.ItemClick += new ItemClickEventHandler(barButtonItemAllColumnsPreset_ItemClick);
            // 
            // barButtonItemEmptyColumnsPreset
            // 
            barButtonItemEmptyColumnsPreset.Caption = StringDecoder.DecodeString("", 58814);
            barButtonItemEmptyColumnsPreset.Id = 8;
            barButtonItemEmptyColumnsPreset.Name = StringDecoder.DecodeString("", 62760);
            barButtonItemEmptyColumnsPreset.ItemClick += new ItemClickEventHandler(barButtonItemEmptyColumnsPreset_ItemClick);
            // 
            // barButtonItemSaveNewPreset
            // 
            barButtonItemSaveNewPreset.Caption = StringDecoder.DecodeString("", 61624);
            barButtonItemSaveNewPreset.Id = 18;
            barButtonItemSaveNewPreset.Name = StringDecoder.DecodeString("", 61911);
            barButtonItemSaveNewPreset.ItemClick += new ItemClickEventHandler(barButtonItemSaveNewPreset_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(308, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 346);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(308, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 315);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(308, 31);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 315);
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringDecoder.DecodeString("", 59613));
            imageCollection.Images.SetKeyName(0, StringDecoder.DecodeString("", 58319));
            imageCollection.Images.SetKeyName(1, StringDecoder.DecodeString("", 62476));
            imageCollection.Images.SetKeyName(2, StringDecoder.DecodeString("", 62262));
            imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62106), StringDecoder.DecodeString("", 58726), ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58726)), 3);
            imageCollection.Images.SetKeyName(3, StringDecoder.DecodeString("", 62106));
            imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 57728), StringDecoder.DecodeString("", 62839), ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62839)), 4);
            imageCollection.Images.SetKeyName(4, StringDecoder.DecodeString("", 57728));
            imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59513), StringDecoder.DecodeString("", 58663), ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58663)), 5);
            imageCollection.Images.SetKeyName(5, StringDecoder.DecodeString("", 59513));
            imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58075), StringDecoder.DecodeString("", 62020), ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62020)), 6);
            imageCollection.Images.SetKeyName(6, StringDecoder.DecodeString("", 58075));
            // 
            // simpleButtonClose
            // 
            simpleButtonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButtonClose.DialogResult = DialogResult.Cancel;
            simpleButtonClose.Location = new Point(215, 6);
            simpleButtonClose.Name = StringDecoder.DecodeString("", 58236);
            simpleButtonClose.Size = new Size(85, 23);
            simpleButtonClose.TabIndex = 1;
            simpleButtonClose.Text = StringDecoder.DecodeString("", 58082);
            simpleButtonClose.Click += new EventHandler(barButtonItemRefresh_Click);
            // 
            // ColumnsEditForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonClose;
            ClientSize = new Size(308, 346);
            ControlBox = false;
            Controls.Add(treeList);
            Controls.Add(panelControlBottom);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.DecodeString("", 62521);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = StringDecoder.DecodeString("", 60964);
            TopMost = true;
            FormClosing += new FormClosingEventHandler(OnClosing);
            Load += new EventHandler(ColumnsEditForm_Load);
            VisibleChanged += new EventHandler(ColumnsEditForm_VisibleChanged);
            ((ISupportInitialize)treeList).EndInit();
            ((ISupportInitialize)panelControlBottom).EndInit();
            panelControlBottom.ResumeLayout(false);
            ((ISupportInitialize)popupMenuApply).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)imageCollection).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
