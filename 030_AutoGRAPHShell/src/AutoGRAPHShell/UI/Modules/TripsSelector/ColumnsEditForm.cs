/*
 * A DevExpress tool window that edits the bands and columns of an external banded grid view and
 * manages column presets. A TreeList bound to devicePrmsList shows device parameters, and the
 * nodes whose name equals a grid column caption are checked. Band and column dialogs change
 * bandedGridView directly. Preset and save actions are not carried out here: the buttons and the
 * per-preset submenus only raise events (OnChangePresets, OnSave, OnLoadPreset, OnNewPreset) for
 * the owner to handle. Preset submenus are rebuilt from presetsListCopy each time the form is
 * shown and removed when it is hidden, and a user close only hides the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class ColumnsEditForm : XtraForm
    {
        /// <summary>
        /// Supplies TwoLetterLang in Load and TranslateForm for every dialog, so it must be set
        /// before the form loads or any add button is clicked.
        /// </summary>
        public IAutoGRAPHShell baseShellProvider;
        /// <summary>
        /// Parallel to arr_AddValueTypeShort: Load reads both at the same index up to this array's
        /// length, so the two arrays must have equal length.
        /// </summary>
        private readonly string[] shortColumnsType = { "", "#", "[emh]", "[hm]" };
        /// <summary>
        /// The grid being edited; tree nodes and grid columns are matched only by comparing the
        /// node name with the column Caption.
        /// </summary>
        internal AdvBandedGridView bandedGridView;
        /// <summary>
        /// Tree data source; UpdateColumnsAndChecked appends a synthetic group to it for tagged
        /// grid columns that no node describes.
        /// </summary>
        private List<DevPrmTreeListNode> devicePrmsList;
        /// <summary>
        /// Parameter groups searched by getPrmInfoByName/getPrmInfoByAlias when a column is added,
        /// to get its width and alignment.
        /// </summary>
        private DevPrmsGroupInfo[] originalGroupsArray;
        /// <summary>
        /// Order matters: AddNewPreset turns a preset's position in this list into its position in
        /// the presets submenu.
        /// </summary>
        private List<PresetItem> presetsListCopy=new List<PresetItem>();
        private MultiCaption[] bandCaptions;
        /// <summary>
        /// When non-null, CustomDrawNodeCell tints this node's cells; null turns the tint off.
        /// </summary>
        private TreeListNode formListener=null;

        private IContainer components;
        private TreeList devTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn hiddenColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn captionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn suffixColumn;
        private PanelControl bottomPanel;
        private SimpleButton btnClose;
        private BarManager barManagerPresetsCurrentPopup;
        private Bar toolsBar;
        private BarButtonItem btnAddBand;
        private BarButtonItem btnAddColumn;
        private BarSubItem barButtonPresetsCurrent;
        private BarButtonItem btnResetPreset;
        private BarButtonItem btnUsedAllParams;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection;
        private DropDownButton btnApplyDropDown;
        private PopupMenu popupMenuApply;
        private BarButtonItem btnApply;
        private BarButtonItem btnApplyToGroup;
        private BarButtonItem btnInitiallyPreset;
        private BarButtonItem bApplyAllParams;
        private BarButtonItem btnApplyForAll;
        private BarButtonItem btnNewPreset;

        /// <summary>
        /// Caption and name of the synthetic group that UpdateColumnsAndChecked creates for columns
        /// with no matching parameter.
        /// </summary>
        [Translatable]
        public string str_UnknownParameters = "Незавершенные";

        public ColumnsEditForm()
        {
            InitializeComponent();
        }

        public event OnChangePresetsDelegate OnChangePresets;

        public event OnSaveDelegate OnSave;

        public event OnHighlightDelegate OnHighlight;

        public event OnChangeColumnDelegate OnChangeColumn;

        public event OnNewPresetDelegate OnNewPreset;

        public event OnRenamePresetDelegate OnRenamePreset;

        public event OnLoadPresetDelegate OnLoadPreset;

        public event OnDeletePresetDelegate OnDeletePreset;


        /// <summary>
        /// Indexed by (int)addValueType and appended to column captions, so every addValueType
        /// value needs an entry here.
        /// </summary>
        [Translatable]
        public string[] arr_AddValueTypeShort = { string.Empty, "#", "[emh]", "[hm]" };



        [Translatable]
        public string str_Apply = "Применить";
        [Translatable]
        public string str_Rename = "Переименовать";
        [Translatable]
        public string str_Replace = "Вставить";
        [Translatable]
        public string str_Delete = "Удалить";

        /// <summary>
        /// Pairs each untranslated suffix with its translated counterpart in a MultiCaption for the
        /// current shell language.
        /// </summary>
        private void ColumnsEditForm_Load(object sender, EventArgs e)
        {
            bandCaptions=new MultiCaption[shortColumnsType.Length];
            for (int i = 0; i < shortColumnsType.Length; i++)
            {
                bandCaptions[i] = new MultiCaption(baseShellProvider.TwoLetterLang, shortColumnsType[i], arr_AddValueTypeShort[i]);
            }
        }

        /// <summary>
        /// Call while the form is hidden, because the menus are built from this list on the next
        /// show and removed from it on hide.
        /// </summary>
        public void SetPresets(List<PresetItem> presetsList)
        {
            presetsListCopy = presetsList.CloneObject();
        }

        /// <summary>
        /// Rebinds the tree and keeps the user's view. Before rebinding it records the focused
        /// node's key text and the captions of collapsed top-level nodes. It then appends an
        /// unknown-parameters group for orphan columns, rebinds, expands all nodes, re-collapses
        /// the recorded ones and restores focus.
        /// </summary>
        public void UpdateColumnsAndChecked()
        {
            var focusedDevPrmsNode = devTreeList.GetFocusedRow() as DevPrmTreeListNode;
            // The key is the name, falling back to simpleCaption; the same expression is used to
            // find the node again after rebinding.
            var focusedText = focusedDevPrmsNode?.name ?? focusedDevPrmsNode?.simpleCaption;
            // Only root nodes that are collapsed now are kept, because ExpandAll below opens
            // everything and these are then closed again by simpleCaption.
            var visibleCaptions = new HashSet<string>(devTreeList.Nodes.Where(e => !e.Expanded)
                .Select(e => (devTreeList.GetDataRecordByNode(e) as DevPrmTreeListNode)?.simpleCaption));
            if (bandedGridView != null)
            {
                var unknownNodes = new List<DevPrmTreeListNode>();
                // Child IDs are counted from the group ID: the first orphan column gets 10001, the
                // next 10002, each with ParentID 10000.
                int num = 1;
                DevPrmTreeListNode devPrmTreeListNode = null;
                foreach (BandedGridColumn bandedGridColumn in (CollectionBase)bandedGridView.Columns)
                {
                    if (devicePrmsList != null)
                    {
                        // A column counts as an orphan only if its Tag is a TagObject and no
                        // node's name equals its caption.
                        if (bandedGridColumn.Tag is TagObject &&
                           devicePrmsList.FirstOrDefault( (n) => n.name == bandedGridColumn.Caption) == null)
                        {
                            var agFixedColumnInfo = ((TagObject)bandedGridColumn.Tag).agFixedColumnInfo;
                            if (agFixedColumnInfo != null)
                            {
                                // The group is created once and only when the first orphan column
                                // is found, so no empty group is ever added.
                                if (devPrmTreeListNode == null)
                                {
                                    devPrmTreeListNode = new DevPrmTreeListNode
                                    {
                                        ID = 10000,
                                        ParentID = 0,
                                        grpOrPrmInfo = new DevPrmsGroupInfo
                                        {
                                            name = str_UnknownParameters,
                                            caption = str_UnknownParameters
                                        }
                                    };
                                    unknownNodes.Add(devPrmTreeListNode);
                                }
                                // Columns defined by alias have no name, so the alias becomes the
                                // visible caption.
                                string str = string.IsNullOrEmpty(agFixedColumnInfo.name) ? agFixedColumnInfo.alias : agFixedColumnInfo.name;
                                var prmInfo = new DevPrmInfo
                                {
                                    caption = str,
                                    addValueType = agFixedColumnInfo.addValueType,
                                    columnWidth = agFixedColumnInfo.width,
                                    name = agFixedColumnInfo.name,
                                    alias = agFixedColumnInfo.alias
                                };
                                // An addValueType outside arr_AddValueTypeShort throws
                                // IndexOutOfRangeException here.
                                unknownNodes.Add(new DevPrmTreeListNode((DevPrmsGroupInfo)prmInfo, prmInfo.addValueType, arr_AddValueTypeShort[(int)prmInfo.addValueType], devPrmTreeListNode.ID + num++, devPrmTreeListNode.ID));

                            }
                        }
                    }
                }
                devicePrmsList?.AddRange(unknownNodes);
            }
            
            // Clearing first turns the next assignment into a real change even when devicePrmsList
            // is the same list object as before.
            devTreeList.DataSource = null;

            // BeginUpdate/EndUpdate group the rebind, expand, collapse and focus changes into one
            // repaint.
            devTreeList.BeginUpdate();
            devTreeList.DataSource = devicePrmsList;
            devTreeList.RefreshDataSource();
            devTreeList.ExpandAll();

            foreach (var node in visibleCaptions)
            {
                var prm = devicePrmsList?.FirstOrDefault(e => e.simpleCaption == node);
                if (prm != null)
                {
                    var treeListNode = devTreeList.FindNodeByKeyID(prm.ID);
                    if (treeListNode != null)
                        treeListNode.Expanded = false;
                }
            }

            if (focusedText != null)
            {
                var focusedPrm = devicePrmsList?.FirstOrDefault(e => (e?.name ?? e?.simpleCaption) == focusedText);
                if (focusedPrm != null)
                {
                    var nodeToShow = devTreeList.FindNodeByKeyID(focusedPrm.ID);
                    if (nodeToShow != null)
                        devTreeList.FocusedNode = nodeToShow;
                }
            }

            devTreeList.EndUpdate();
            // The handler is called by hand with OldNode null, so it only highlights the column of
            // the restored focus.
            devTree_FocusedNodeChanged(devTreeList, new FocusedNodeChangedEventArgs(null, devTreeList.FocusedNode));
        }

        /// <summary>
        /// NodesReloaded handler: re-applies the check marks after the tree reloads its nodes.
        /// </summary>
        private void UpdateCheckedInTreList(object sender, EventArgs e)
        {
            UpdateCheckedInTreList();
        }
        /// <summary>
        /// Only sets Checked to true and never clears it. It iterates bandedGridView directly, so
        /// that field must be set before the tree reloads.
        /// </summary>
        private void UpdateCheckedInTreList()
        {
            foreach (BandedGridColumn bandedGridColumn in (CollectionBase)bandedGridView.Columns)
            {
                var bandedGridColumn1 = bandedGridColumn;
                var dateTreeListNode = devicePrmsList?.FirstOrDefault(e => e.name == bandedGridColumn1.Caption);
                if (dateTreeListNode == null)
                    continue;

                var treeListNode = devTreeList.FindNodeByKeyID(dateTreeListNode.ID);
                if (treeListNode != null)
                    treeListNode.Checked = true;
            }
        }

        /// <summary>
        /// On OK, adds a top-level band with an empty caption and stores an AGFixedBandInfo in its
        /// Tag. An empty MultiCaption is stored as a null description.
        /// </summary>
        private void btnAddBand_Click(object sender, ItemClickEventArgs e)
        {
            AddNewBand addNewBand = new AddNewBand();
            baseShellProvider.TranslateForm(addNewBand);
            addNewBand.ShowDialog();
            if (!addNewBand.IsOK)
                return;
            if (bandedGridView == null)
                return;
            var bands = bandedGridView.Bands.AddBand(string.Empty);

            var agBandInfo = new AGFixedBandInfo
            {
                description = addNewBand.BandMultiCaption.IsEmpty() ? null : addNewBand.BandMultiCaption
            };
            // An individual caption is used only when the description asks for it; otherwise
            // GetBandCaption decides, with UseDefaultSubCaption treated as false when there is no
            // description.
            bands.Caption = ((agBandInfo.description != null) && agBandInfo.description.UseIndividualCaption) ? agBandInfo.caption : TripsSelectorPanel.GetBandCaption(bands, agBandInfo.description?.UseDefaultSubCaption ?? false);
            bands.Tag = agBandInfo;
        }

        /// <summary>
        /// The dialog offers only leaf bands. If none is chosen, a new band is created from
        /// bandText. The column is then built, sized and aligned from the parameter lookup, tagged,
        /// and its band caption recomputed. Finally the tree checks are refreshed and
        /// OnChangeColumn is raised.
        /// </summary>
        private void btnAddColumn_Click(object sender, ItemClickEventArgs e)
        {
            // GetAllChildBands dereferences bandedGridView, so unlike the band button this needs
            // the grid to be set.
            AddNewColumn addNewColumn = new AddNewColumn(GetAllChildBands(bandedGridView));
            var res= baseShellProvider.TranslateForm(addNewColumn);
            addNewColumn.ShowDialog();
            if (!addNewColumn.IsOK)
                return;
            AGFixedBandInfo agBandInfo;
            BandedGridColumn bandedGridColumn;
            GridBand band;
            if (addNewColumn.SelectedBand == null)
            {
                band = bandedGridView.Bands.AddBand(string.Empty);

                agBandInfo = new AGFixedBandInfo();
                MultiCaption multiCaption = new MultiCaption(null, addNewColumn.bandText, null);
                agBandInfo.description = multiCaption.CreateStore();
                band.Tag = agBandInfo;
            }
            else
            {
                band = addNewColumn.SelectedBand;
                agBandInfo = (AGFixedBandInfo)band.Tag;
            }

            bandedGridColumn = new BandedGridColumn();
            // The caption carries the type suffix: columnText "Speed" with the addValueType whose
            // suffix is "#" becomes "Speed#".
            bandedGridColumn.Caption = addNewColumn.columnText + arr_AddValueTypeShort[(int)addNewColumn.addValueType];
            string columnName = addNewColumn.columnText;
            // Name lookups strip a leading "#" and everything from the first "[": "#Fuel[hm]"
            // becomes "Fuel". Aliases are passed unchanged.
            if (!addNewColumn.byAlias)
            {
                if (columnName.StartsWith("#"))
                    columnName = columnName.Remove(0,1);
                if (columnName.IndexOf("[") != -1)
                    columnName = columnName.Remove(columnName.IndexOf("["));
            }
            // The lookup may return null; the column then keeps the default width and alignment,
            // and its TagObject holds a null parameter info.
            var agDevPrmInfo = addNewColumn.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnName, addNewColumn.addValueType, originalGroupsArray, out _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnName, addNewColumn.addValueType, originalGroupsArray, out _);

            // Exactly one of alias and name is set, depending on byAlias, which
            // UpdateColumnsAndChecked relies on when choosing a caption.
            var agFixedColumnInfo = new AGFixedColumnInfo
            {
                 alias = addNewColumn.byAlias ? addNewColumn.columnText : null,
                 name = addNewColumn.byAlias ? null : addNewColumn.columnText,
                 addValueType = addNewColumn.addValueType,
                 rowCount = addNewColumn.rowCount
            };
            if (agDevPrmInfo != null)
            {
                int width;
                bandedGridColumn.Width = width = agDevPrmInfo.columnWidth;
                agFixedColumnInfo.width = width;
                switch (agDevPrmInfo.hAlignment)
                {
                    // Auto alignment works as follows: Enumerated values are centred. SByte and
                    // Single values, and formats enclosed in square brackets such as "[hm]", are
                    // left-aligned. Everything else is right-aligned, for example an Int32 with
                    // format "0.00".
                    case HAlignment.Auto:
                        bandedGridColumn.AppearanceCell.TextOptions.HAlignment =
                        agDevPrmInfo.returnType == ReturnType.Enumerated
                            ? HorzAlignment.Center
                            : (agDevPrmInfo.returnType != ReturnType.SByte &&
                               agDevPrmInfo.returnType != ReturnType.Single &&
                               (string.IsNullOrEmpty(agDevPrmInfo.format) ||
                               agDevPrmInfo.format.First() != '[' || agDevPrmInfo.format.Last() != ']')
                                ? HorzAlignment.Far
                                : HorzAlignment.Near);
                        break;

                    case HAlignment.Left:
                        bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }

            }
            // Without UseTextOptions the grid ignores the HAlignment set above.
            bandedGridColumn.AppearanceCell.Options.UseTextOptions = true;
            bandedGridColumn.Visible = true;
            band.Columns.Add(bandedGridColumn);

            // UpdateColumnsAndChecked reads agFixedColumnInfo back from this TagObject to rebuild
            // orphan nodes.
            bandedGridColumn.Tag = new TagObject(agDevPrmInfo,agFixedColumnInfo);
            bandedGridColumn.RowCount = addNewColumn.rowCount;
            // Recomputed after the column is added, with the same rule as in btnAddBand_Click.
            band.Caption = ((agBandInfo.description != null) && agBandInfo.description.UseIndividualCaption) ? agBandInfo.caption : TripsSelectorPanel.GetBandCaption(band, agBandInfo.description?.UseDefaultSubCaption ?? false);
            UpdateCheckedInTreList();
            if (OnChangeColumn != null)
                OnChangeColumn();
        }

        /// <summary>
        /// Collects the leaf bands under every top-level band not fixed to the left. For a band A
        /// with children B and C, where C has child D, the result is [B, D].
        /// </summary>
        public static List<GridBand> GetAllChildBands(AdvBandedGridView view)
        {

            List<GridBand> toReturn = new List<GridBand>();
            foreach (GridBand band in view.Bands)
            {
                if (band.Fixed != FixedStyle.Left)
                {
                    toReturn.AddRange(RecurseChildrens(band));
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Depth-first: a band without children is itself the leaf, otherwise each child's leaves
        /// are gathered in order.
        /// </summary>
        static List<GridBand> RecurseChildrens(GridBand band)
        {
            List<GridBand> toReturn = new List<GridBand>();
            if (band.Children.Any())
            {
                foreach (GridBand childband in band.Children)
                {
                    toReturn.AddRange(RecurseChildrens(childband));
                }
            }
            else
            {
                toReturn.Add(band);
            }
            return toReturn;
        }

        /// <summary>
        /// Alpha 50 makes the red a translucent tint over the node's normal background.
        /// </summary>
        private void devTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (formListener == null)
                return;
            if (e.Node != formListener)
                return;
            e.Appearance.BackColor = Color.FromArgb(50,Color.Red);
        }

        /// <summary>
        /// Tells the owner which grid column to highlight. It raises OnHighlight(column, true) for
        /// the previous node and OnHighlight(column, false) for the new one. Group nodes are
        /// skipped. The column is null when no caption matches, and handlers receive that null.
        /// </summary>
        private void devTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.OldNode != null)
            {
                var nodeRecord = devTreeList.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
                if (nodeRecord != null && !nodeRecord.IsGroup)
                {
                    BandedGridColumn column =
                        bandedGridView.Columns.FirstOrDefault(
                            c => c.Caption == nodeRecord.name) as BandedGridColumn;
                    OnHighlight?.Invoke(column, true);
                }
            }

            var focusedNodeTree = devTreeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (focusedNodeTree != null)
            {
                if (!focusedNodeTree.IsGroup)
                {
                    var res = bandedGridView.Columns.FirstOrDefault((column) => column.Caption == focusedNodeTree.name) as BandedGridColumn;
                    if(OnHighlight != null)
                        OnHighlight(res,false);
                }
            }
        }

        /// <summary>
        /// Hiding keeps the instance, its tree and its preset menus for the next show.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Setting Handled suppresses the check box for groups and for records that are not
        /// DevPrmTreeListNode; parameter nodes draw normally.
        /// </summary>
        private void devTreeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var focusedNodeTree = devTreeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
            if (focusedNodeTree == null || focusedNodeTree.IsGroup)
            {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// The three preset buttons only raise OnChangePresets with a ColumnsPresets value; with no
        /// subscriber they do nothing.
        /// </summary>
        private void btnResetPreset_Click(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.FixedColumns);
        }

        private void btnUsedAllParams_Click(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.AllParametertsColumns);
        }

        private void btnInitiallyPreset_Click(object sender, ItemClickEventArgs e)
        {
            OnChangePresets?.Invoke(ColumnsPresets.Empty);
        }

        /// <summary>
        /// Each apply choice raises OnSave with its scope; btnApply_Click2 handles the drop-down
        /// button's own click and uses the same Apply scope as this menu item.
        /// </summary>
        private void btnApply_Click(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.Apply);
        }

        private void btnApplyToGroup_Click(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToGroup);
        }

        private void btnApply_Click2(object sender, EventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.Apply);
        }

        private void bApplyAllParams_Click(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToAllParams);
        }

        private void btnApplyForAll_Click(object sender, ItemClickEventArgs e)
        {
            OnSave?.Invoke(ApplyPresets.ApplyToGroupAndToAllParams);
        }

        /// <summary>
        /// A user close is cancelled and turned into Hide so the form survives; other close
        /// reasons, such as application exit, proceed.
        /// </summary>
        private void ColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    e.Cancel = true;
                    this.Hide();
                    break;
            }
        }

        /// <summary>
        /// Builds one submenu per preset with four actions, each tagged with PresetGuid so handlers
        /// and RemovePresetItem can find the preset. The submenu initially has four fixed links, so
        /// the new one goes before link 3 + index. With no presets yet, index 0 picks link 3
        /// (btnNewPreset), and the separator is set only when exactly four links exist, which is
        /// the first insertion.
        /// </summary>
        private void AddNewPreset(PresetItem preset,int index = -1)
        {
            var barManager = barManagerPresetsCurrentPopup;
            var barButtonItem3 = new BarButtonItem(barManager, str_Apply);
            var barButtonItem5 = new BarButtonItem(barManager, str_Rename);
            var barButtonItem4 = new BarButtonItem(barManager, str_Replace);
            var barButtonItem6 = new BarButtonItem(barManager, str_Delete);
            var subItem77 = new BarSubItem(barManager, preset.caption, new BarItem[]
            {
                barButtonItem3,
                barButtonItem5,
                barButtonItem4,
                barButtonItem6
            });
            subItem77.Tag = preset.PresetGuid;

            // Image indexes 3 to 6 refer to the gallery images inserted into imageCollection in
            // InitializeComponent.
            barButtonItem3.ImageIndex = 3;
            barButtonItem3.Tag = preset.PresetGuid;
            barButtonItem3.ItemClick += ApplyPresetItem_Click;
            barButtonItem4.ImageIndex = 4;
            barButtonItem4.Tag = preset.PresetGuid;
            barButtonItem4.ItemClick += StorePresetItem_Click;

            barButtonItem5.ImageIndex = 6;
            barButtonItem5.Tag = preset.PresetGuid;
            barButtonItem5.ItemClick += RenamePresetItem_Click;
            barButtonItem6.ImageIndex = 5;
            barButtonItem6.Tag = preset.PresetGuid;
            barButtonItem6.ItemClick += DeletePresetItem_Click;
            bool insertSeparator = barButtonPresetsCurrent.LinksPersistInfo.Count == 4;
            barButtonPresetsCurrent.InsertItem(barButtonPresetsCurrent.LinksPersistInfo[3+  (index == -1 ? presetsListCopy.Count : index)].Link, subItem77).BeginGroup = insertSeparator;
        }

        /// <summary>
        /// Loads the preset whose Guid is in the clicked item's Tag.
        /// </summary>
        private void ApplyPresetItem_Click(object sender, ItemClickEventArgs e)
        {
            var barItem = e.Item as BarButtonItem;
            if (barItem == null)
                return;
            if (!(barItem.Tag is Guid))
                return;
            Guid guid = (Guid)barItem.Tag;
            if (OnLoadPreset != null)
                OnLoadPreset(guid);
        }

        /// <summary>
        /// Raises OnNewPreset with the preset's existing Guid and a null caption, unlike
        /// btnNewPreset, which passes a fresh Guid and the entered caption; the returned item is
        /// ignored here.
        /// </summary>
        private void StorePresetItem_Click(object sender, ItemClickEventArgs e)
        {
            var barItem = e.Item as BarButtonItem;
            if (barItem == null)
                return;
            if (!(barItem.Tag is Guid))
                return;
            Guid guid = (Guid)barItem.Tag;
            if (OnNewPreset != null)
                OnNewPreset(guid, null);
        }

        /// <summary>
        /// Finds the top-level link whose item Tag equals the preset's Guid, then removes its child
        /// links and their items, the link itself, and the submenu item from the manager.
        /// </summary>
        private void RemovePresetItem(PresetItem preset)
        {
            BarItemLink child = barButtonPresetsCurrent.ItemLinks.FirstOrDefault(e => e.Item.Tag is Guid && (Guid)e.Item.Tag == preset.PresetGuid);
            if (child == null)
                return;
            BarSubItem barSubItem = child.Item as BarSubItem;
            if (barSubItem == null)
                return;

            // Child links are taken from the end backward, so the indexes of those not yet removed
            // stay valid as the collection shrinks.
            int childCount = barSubItem.ItemLinks.Count - 1;
            while (childCount != 0)
            {
                BarItemLink childLink=barSubItem.ItemLinks[childCount];
                BarItem childBarItem= childLink.Item;
                barSubItem.ItemLinks.Remove(childLink);

                // The item is removed from the manager as well as the link, so it is no longer
                // registered with the manager.
                barManagerPresetsCurrentPopup.Items.Remove(childBarItem);

                childCount--;
            }
            barButtonPresetsCurrent.ItemLinks.Remove(child);
            barManagerPresetsCurrentPopup.Items.Remove(barSubItem);
        }

        /// <summary>
        /// With no subscriber, or when the subscriber returns null, no menu entry is added.
        /// AddNewPreset runs before the list grows, so index -1 resolves to the old count, which is
        /// the new preset's position.
        /// </summary>
        private void btnNewPreset_ItemClick(object sender, ItemClickEventArgs e)
        {
            var addForm = new AddPresetForm();
            baseShellProvider.TranslateForm(addForm);
            addForm.ShowDialog();
            if (!addForm.IsOK)
                return;

            PresetItem presetItem=null;
            if (OnNewPreset != null)
                presetItem = OnNewPreset(System.Guid.NewGuid(), addForm.PresetMultiCaption);
            if (presetItem == null)
                return;
            AddNewPreset(presetItem);
            presetsListCopy.Add(presetItem);
        }

        /// <summary>
        /// Showing rebuilds the submenus from presetsListCopy with explicit positions, and hiding
        /// removes them, so items added or removed while the form is hidden appear on the next
        /// show.
        /// </summary>
        private void ColumnsEditForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                int index = 0;
                foreach (var preset in presetsListCopy)
                    AddNewPreset(preset, index++);
            }
            else
            {
                foreach (var preset in presetsListCopy)
                    RemovePresetItem(preset);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The presets submenu is given exactly four fixed links, which
        /// AddNewPreset's index arithmetic depends on. The tree's NodesReloaded event is wired to
        /// re-apply the check marks.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnsEditForm));
            devTreeList = new TreeList();
            hiddenColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            captionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            suffixColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            bottomPanel = new PanelControl();
            btnApplyDropDown = new DropDownButton();
            popupMenuApply = new PopupMenu(components);
            btnApply = new BarButtonItem();
            btnApplyToGroup = new BarButtonItem();
            bApplyAllParams = new BarButtonItem();
            btnApplyForAll = new BarButtonItem();
            barManagerPresetsCurrentPopup = new BarManager(components);
            toolsBar = new Bar();
            btnAddBand = new BarButtonItem();
            btnAddColumn = new BarButtonItem();
            barButtonPresetsCurrent = new BarSubItem();
            btnResetPreset = new BarButtonItem();
            btnUsedAllParams = new BarButtonItem();
            btnInitiallyPreset = new BarButtonItem();
            btnNewPreset = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection = new ImageCollection(components);
            btnClose = new SimpleButton();
            ((ISupportInitialize)devTreeList).BeginInit();
            ((ISupportInitialize)bottomPanel).BeginInit();
            bottomPanel.SuspendLayout();
            ((ISupportInitialize)popupMenuApply).BeginInit();
            ((ISupportInitialize)barManagerPresetsCurrentPopup).BeginInit();
            ((ISupportInitialize)imageCollection).BeginInit();
            SuspendLayout();

            devTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { hiddenColumn, captionColumn, suffixColumn });
            devTreeList.Cursor = Cursors.Default;
            devTreeList.DataSource = null;
            devTreeList.Dock = DockStyle.Fill;
            devTreeList.Location = new Point(0, 31);
            devTreeList.Name = "devTreeList";
            devTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            devTreeList.OptionsLayout.AddNewColumns = false;
            devTreeList.OptionsMenu.EnableColumnMenu = false;
            devTreeList.OptionsMenu.EnableFooterMenu = false;
            devTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
            devTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            devTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            devTreeList.OptionsView.ShowCheckBoxes = true;
            devTreeList.OptionsView.ShowHorzLines = false;
            devTreeList.OptionsView.ShowIndicator = false;
            devTreeList.OptionsView.ShowVertLines = false;
            devTreeList.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            devTreeList.Size = new Size(308, 280);
            devTreeList.TabIndex = 15;
            devTreeList.AfterCheckNode += devTreeList_AfterCheckNode;
            devTreeList.FocusedNodeChanged += devTree_FocusedNodeChanged;
            devTreeList.CustomDrawNodeCell += devTreeList_CustomDrawNodeCell;
            devTreeList.CustomDrawNodeCheckBox += devTreeList_CustomDrawNodeCheckBox;
            devTreeList.NodesReloaded += UpdateCheckedInTreList;

            hiddenColumn.Caption = "";
            hiddenColumn.FieldName = "";
            hiddenColumn.Name = "hiddenColumn";
            hiddenColumn.OptionsColumn.AllowEdit = false;
            hiddenColumn.OptionsColumn.AllowMove = false;
            hiddenColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            hiddenColumn.OptionsColumn.AllowSort = false;

            captionColumn.Caption = "";
            captionColumn.FieldName = "";
            captionColumn.MinWidth = 34;
            captionColumn.Name = "captionColumn";
            captionColumn.OptionsColumn.AllowEdit = false;
            captionColumn.OptionsColumn.AllowMove = false;
            captionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            captionColumn.OptionsColumn.AllowSort = false;
            captionColumn.Visible = true;
            captionColumn.VisibleIndex = 0;
            captionColumn.Width = 137;

            suffixColumn.Caption = "";
            suffixColumn.FieldName = "";
            suffixColumn.Name = "suffixColumn";
            suffixColumn.OptionsColumn.AllowEdit = false;
            suffixColumn.OptionsColumn.AllowMove = false;
            suffixColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            suffixColumn.OptionsColumn.AllowSort = false;
            suffixColumn.Visible = true;
            suffixColumn.VisibleIndex = 1;

            bottomPanel.Controls.Add(btnApplyDropDown);
            bottomPanel.Controls.Add(btnClose);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(0, 311);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(308, 35);
            bottomPanel.TabIndex = 17;

            btnApplyDropDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApplyDropDown.DropDownControl = popupMenuApply;
            btnApplyDropDown.Location = new Point(84, 5);
            btnApplyDropDown.MenuManager = barManagerPresetsCurrentPopup;
            btnApplyDropDown.Name = "btnApplyDropDown";
            btnApplyDropDown.Size = new Size(125, 23);
            btnApplyDropDown.TabIndex = 2;
            btnApplyDropDown.Text = "";
            btnApplyDropDown.Click += btnApply_Click2;

            popupMenuApply.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnApply),
                new LinkPersistInfo(btnApplyToGroup),
                new LinkPersistInfo(bApplyAllParams),
                new LinkPersistInfo(btnApplyForAll)
            });
            popupMenuApply.Manager = barManagerPresetsCurrentPopup;
            popupMenuApply.Name = "popupMenuApply";

            btnApply.AllowHtmlText = DefaultBoolean.True;
            btnApply.Caption = "";
            btnApply.Id = 6;
            btnApply.Name = "btnApply";
            btnApply.ItemClick += btnApply_Click;

            btnApplyToGroup.Caption = "";
            btnApplyToGroup.Id = 7;
            btnApplyToGroup.Name = "btnApplyToGroup";
            btnApplyToGroup.ItemClick += btnApplyToGroup_Click;

            bApplyAllParams.Caption = "";
            bApplyAllParams.Id = 9;
            bApplyAllParams.Name = "bApplyAllParams";
            bApplyAllParams.ItemClick += bApplyAllParams_Click;

            btnApplyForAll.Caption = "";
            btnApplyForAll.Id = 10;
            btnApplyForAll.Name = "btnApplyForAll";
            btnApplyForAll.ItemClick += btnApplyForAll_Click;

            barManagerPresetsCurrentPopup.AllowMoveBarOnToolbar = false;
            barManagerPresetsCurrentPopup.AllowQuickCustomization = false;
            barManagerPresetsCurrentPopup.Bars.AddRange(new Bar[] { toolsBar });
            barManagerPresetsCurrentPopup.DockControls.Add(barDockControlTop);
            barManagerPresetsCurrentPopup.DockControls.Add(barDockControlBottom);
            barManagerPresetsCurrentPopup.DockControls.Add(barDockControlLeft);
            barManagerPresetsCurrentPopup.DockControls.Add(barDockControlRight);
            barManagerPresetsCurrentPopup.Form = this;
            barManagerPresetsCurrentPopup.Images = imageCollection;
            barManagerPresetsCurrentPopup.Items.AddRange(new BarItem[]
            {
                btnAddBand,
                btnAddColumn,
                barButtonPresetsCurrent,
                btnResetPreset,
                btnUsedAllParams,
                btnApply,
                btnApplyToGroup,
                btnInitiallyPreset,
                bApplyAllParams,
                btnApplyForAll,
                btnNewPreset
            });
            barManagerPresetsCurrentPopup.MaxItemId = 19;
            barManagerPresetsCurrentPopup.ShowFullMenusAfterDelay = false;
            barManagerPresetsCurrentPopup.ShowShortcutInScreenTips = false;

            toolsBar.BarName = "";
            toolsBar.DockCol = 0;
            toolsBar.DockRow = 0;
            toolsBar.DockStyle = BarDockStyle.Top;
            toolsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnAddBand),
                new LinkPersistInfo(btnAddColumn),
                new LinkPersistInfo(barButtonPresetsCurrent)
            });
            toolsBar.OptionsBar.AllowQuickCustomization = false;
            toolsBar.OptionsBar.DrawDragBorder = false;
            toolsBar.OptionsBar.UseWholeRow = true;
            toolsBar.Text = "";

            btnAddBand.Hint = "";
            btnAddBand.Id = 0;
            btnAddBand.ImageOptions.ImageIndex = 0;
            btnAddBand.Name = "btnAddBand";
            btnAddBand.ItemClick += btnAddBand_Click;

            btnAddColumn.Hint = "";
            btnAddColumn.Id = 1;
            btnAddColumn.ImageOptions.ImageIndex = 1;
            btnAddColumn.Name = "btnAddColumn";
            btnAddColumn.ItemClick += btnAddColumn_Click;

            barButtonPresetsCurrent.Hint = "";
            barButtonPresetsCurrent.Id = 2;
            barButtonPresetsCurrent.ImageOptions.ImageIndex = 2;
            barButtonPresetsCurrent.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(btnResetPreset),
                new LinkPersistInfo(btnUsedAllParams),
                new LinkPersistInfo(btnInitiallyPreset),
                new LinkPersistInfo(btnNewPreset, true)
            });
            barButtonPresetsCurrent.Name = "barButtonPresetsCurrent";
            barButtonPresetsCurrent.PaintStyle = BarItemPaintStyle.CaptionGlyph;

            btnResetPreset.Caption = "";
            btnResetPreset.Id = 3;
            btnResetPreset.Name = "btnResetPreset";
            btnResetPreset.ItemClick += btnResetPreset_Click;

            btnUsedAllParams.Caption = "";
            btnUsedAllParams.Id = 4;
            btnUsedAllParams.Name = "btnUsedAllParams";
            btnUsedAllParams.ItemClick += btnUsedAllParams_Click;

            btnInitiallyPreset.Caption = "";
            btnInitiallyPreset.Id = 8;
            btnInitiallyPreset.Name = "btnInitiallyPreset";
            btnInitiallyPreset.ItemClick += btnInitiallyPreset_Click;

            btnNewPreset.Caption = "";
            btnNewPreset.Id = 18;
            btnNewPreset.Name = "btnNewPreset";
            btnNewPreset.ItemClick += btnNewPreset_ItemClick;

            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManagerPresetsCurrentPopup;
            barDockControlTop.Size = new Size(308, 31);

            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 346);
            barDockControlBottom.Manager = barManagerPresetsCurrentPopup;
            barDockControlBottom.Size = new Size(308, 0);

            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Manager = barManagerPresetsCurrentPopup;
            barDockControlLeft.Size = new Size(0, 315);

            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(308, 31);
            barDockControlRight.Manager = barManagerPresetsCurrentPopup;
            barDockControlRight.Size = new Size(0, 315);

            imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
            imageCollection.Images.SetKeyName(0, "");
            imageCollection.Images.SetKeyName(1, "");
            imageCollection.Images.SetKeyName(2, "");
            imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 3);
            imageCollection.Images.SetKeyName(3, "");
            imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 4);
            imageCollection.Images.SetKeyName(4, "");
            imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 5);
            imageCollection.Images.SetKeyName(5, "");
            imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 6);
            imageCollection.Images.SetKeyName(6, "");

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(215, 6);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(85, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "";
            btnClose.Click += btnClose_Click;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(308, 346);
            ControlBox = false;
            Controls.Add(devTreeList);
            Controls.Add(bottomPanel);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColumnsEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "";
            TopMost = true;
            FormClosing += ColumnsEditForm_FormClosing;
            Load += ColumnsEditForm_Load;
            VisibleChanged += ColumnsEditForm_VisibleChanged;
            ((ISupportInitialize)devTreeList).EndInit();
            ((ISupportInitialize)bottomPanel).EndInit();
            bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)popupMenuApply).EndInit();
            ((ISupportInitialize)barManagerPresetsCurrentPopup).EndInit();
            ((ISupportInitialize)imageCollection).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
