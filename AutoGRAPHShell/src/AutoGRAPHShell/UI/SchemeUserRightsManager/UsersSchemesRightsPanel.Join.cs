using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    /// <summary>
    /// What the element and the panel's own parts call that the panel's files lack: taking in the loaded data,
    /// the image index of a tree object and the right buttons' click.
    /// </summary>
    public partial class UsersSchemesRightsPanel
    {
        /// <summary>
        /// Neither copy holds the constructor: it builds the panel's controls (its designer part) and the right buttons of
        /// each right the panel shows (the user's rights on schemes and, by scheme and section, the scheme rights), and the
        /// timers that follow the focus in the two trees once it rests.
        /// </summary>
        public UsersSchemesRightsPanel()
        {
            InitializeComponent();
            // the schemes tree's columns as 030's copy sets its own up (SetupColumns): the name under the first band, the
            // read and write rights under the rights band, a button wide, their values (the rules) given by the data handler
            readBand.Columns.Add(rightTypeColumn);
            foreach (TreeListColumn column in new[] { rightStateColumn, readColumn })
            {
                writeBand.Columns.Add(column);
                column.Width = column.MinWidth = column.MaxWidth = ButtonWidth;
                column.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Object;
            }
            rightStateColumn.Tag = RightType.SchemeReading;
            readColumn.Tag = RightType.SchemeWriting;
            ReadOnlyColumns = new ReadOnlyCollection<TreeListColumn>(new TreeListColumn[0]);
            FocusedNodeTimer = new Timer(components) { Interval = 250 };
            FocusedNodeTimer.Tick += OnFocusTimerTick;
            FocusedRowTimer = new Timer(components) { Interval = 250 };
            FocusedRowTimer.Tick += OnRefreshTimerTick;
            PrimaryRightEditors = CloneButtonEditForRights(rightButtonEdit, new[] { RightType.AddSchemes, RightType.DeleteSchemes, RightType.ManageRightsSchemes, RightType.SchemeTable, RightType.SchemeFile });
            SecondaryRightEditors = CloneButtonEditForRights(rightButtonEdit, new[] { RightType.SchemeTable, RightType.SchemeFile });
        }

        /// <summary>
        /// Shows the loaded data: the objects of the user structure (the signed-in user's own is the root object,
        /// whose own rights cannot be changed here), the rights the user holds, and the schemes with their sections.
        /// </summary>
        internal void UpdateRightsData(string userName, InheritedUserRight[] rights, List<SchemeRevisionInfo> schemeInfos, List<TreeUgoObjectAdvBase> ugoObjects)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => UpdateRightsData(userName, rights, schemeInfos, ugoObjects)));
                return;
            }

            ResetRightsTree();

            InheritedRights = rights ?? new InheritedUserRight[0];
            // A user manager sees all rights; others see them as far as they may manage rights in schemes.
            RightState = SchemeItemRightsHolderImplements.May(InheritedRights, RightType.UserManagement) == RightStateAdvanced.Allow
                ? RightStateAdvanced.Allow
                : SchemeItemRightsHolderImplements.May(InheritedRights, RightType.ManageRightsSchemes);
            SchemeRightEntries = schemeInfos ?? new List<SchemeRevisionInfo>();
            SelectedUgoObjects = ugoObjects ?? new List<TreeUgoObjectAdvBase>();
            rootUgoObject = SelectedUgoObjects.FirstOrDefault(o => string.Equals(o.Name, userName, StringComparison.InvariantCultureIgnoreCase));
            if (RightsSource == null)
                RightsSource = new RightStateResolver();
            isFiltering = true;

            RightsTreeList.BeginUpdate();
            secondaryTreeList.BeginUpdate();

            BuildRightsColumns(SchemeRightEntries);

            RightsTreeList.DataSource = SelectedUgoObjects;
            secondaryTreeList.DataSource = SchemeRightEntries.Select(CreateSchemeExp).Cast<ITreelikeSchemeExp>()
                .Concat(SchemeRightEntries.SelectMany(GetSectionExps))
                .ToList();

            secondaryTreeList.EndUpdate();
            RightsTreeList.EndUpdate();
        }

        /// <summary>Index of the object's image in the ugo image list: containers, groups, then the other objects.</summary>
        private static int getImagesIndexStart(TreeUgoObjectAdvBase ugoObject)
        {
            if (ugoObject is ContainerNode)
                return 0;
            if (ugoObject is RightsUser)
                return 1;
            return 2;
        }

        private static int GetObjectImageIndex(TreeUgoObjectAdvBase ugoObject)
        {
            return getImagesIndexStart(ugoObject);
        }

        private static int getUgoSectionImageIndex(TreeUgoObjectAdvBase ugoObject)
        {
            return getImagesIndexStart(ugoObject);
        }

        /// <summary>A right button in a cell was clicked: the cell's right moves to its next state.</summary>
        private void OnRightButtonClick(object sender, ButtonPressedEventArgs e)
        {
            TreeList treeList = secondaryTreeList.ContainsFocus ? secondaryTreeList : RightsTreeList;
            var rightItem = treeList.GetRowCellValue(treeList.FocusedNode, treeList.FocusedColumn) as IRightItem;
            if (rightItem == null || !rightItem.TryApply())
                return;

            RightsTreeList.Refresh();
            secondaryTreeList.Refresh();
            RefreshRights();
        }
    }
}
