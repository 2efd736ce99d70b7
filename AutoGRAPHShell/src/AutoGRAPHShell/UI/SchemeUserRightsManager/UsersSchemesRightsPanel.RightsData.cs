/*
 * Merges rights data and builds the rights columns of a panel. Static routines merge several lists
 * of RightTreeItem into one RightStatesTreeItem per distinct tree entry, and prune entries that
 * have no TreeObject. Instance methods add to RightsTreeList a band with a table column and a file
 * column for each scheme revision, all nested under forbiddenBand; ResetRightsTree undoes this and
 * clears both trees' data sources. A language change refreshes captions, tooltips and colours and
 * then resets the tree, so data has to be bound again afterwards. A timer tick copies the
 * secondary tree's focused row into CurrentScheme.
 */
using ServerProtocol;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
  public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
  {
    /// <summary>
    /// Maps Scheme to 0, Folder to 1 and None to 2; any other ObjectType throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static int ClassifyObjectType(ObjectType type)
    {
      switch (type)
      {
        case ObjectType.None:
          return 2;
        case ObjectType.Scheme:
          return 0;
        case ObjectType.Folder:
          return 1;
        default:
          throw
            new System.ArgumentOutOfRangeException(
              nameof(type), type, null);
      }
    }

    /// <summary>
    /// Each item of the head list becomes one row holding its own Right and State, plus those of
    /// the matching item in every later list. Matches are removed from those later lists, so the
    /// recursive call on the tail emits only items that had no match earlier. Example: A=[x:Read]
    /// and B=[x:Write, y:Write] give x{Read,Write} and then, from B=[y], y{Write}. The caller's
    /// lists are changed.
    /// </summary>
    private static List<RightStatesTreeItem> BuildSchemeRights(
      IList<List<RightTreeItem>> lists)
    {
      // An empty list of lists ends the recursion.
      if (!lists.Any())
      {
        return new List<RightStatesTreeItem>();
      }

      List<RightStatesTreeItem> result = new List<RightStatesTreeItem>();

      foreach (RightTreeItem rightInfo in lists[0])
      {
        RightStatesTreeItem extRightInfo =
          new RightStatesTreeItem(rightInfo.TreeObject, rightInfo.SourceType,
            rightInfo.ItemId, rightInfo.SectionType, rightInfo.ParentId, false);

        extRightInfo.RightStates.Add(rightInfo.Right, rightInfo.State);

        foreach (var currentList in lists.Skip(1))
        {
          const int notFound = -1;

          // Matching uses the identity fields only, so items that differ only in Right or State
          // count as the same entry.
          int index =
            currentList.FindIndex(item => AreRightsEqual(item, rightInfo));

          if (index > notFound)
          {
            RightTreeItem infoCandidate = currentList[index];
            
            extRightInfo.RightStates.Add(
              infoCandidate.Right, infoCandidate.State);

            // Removing the match keeps it from becoming a second row when this list heads the
            // recursive call.
            currentList.RemoveAt(index);
          }
        }

        result.Add(extRightInfo);
      }
      
      // Recursion on the tail shrinks the list count by one on each call, down to the empty case
      // above.
      if (lists.Count > 0)
      {
        result.AddRange(
          BuildSchemeRights(lists.Skip(1).ToArray()));
      }

      return result;
    }

    /// <summary>
    /// Right and State are left out on purpose because they are the values being merged. Static
    /// Equals also handles a null TreeObject on either side.
    /// </summary>
    private static bool AreRightsEqual(RightTreeItem first, RightTreeItem second)
    {
      return
        Equals(first.TreeObject, second.TreeObject) &&
        first.SourceType == second.SourceType &&
        first.ItemId == second.ItemId &&
        first.SectionType == second.SectionType &&
        first.ParentId == second.ParentId;
    }

    /// <summary>
    /// Walks from the end and keeps only the last entry whose TreeObject is null, removing every
    /// earlier one. Example: [nullA, X, nullB] becomes [X, nullB]. Entries with a TreeObject are
    /// untouched.
    /// </summary>
    private static void RemoveEmptyEntries(List<RightTreeItem> extRightInfoList)
    {
      const bool isFounded = true;

      bool isFirstEmpty = isFounded;

      int count = extRightInfoList.Count - 1;

      // Going backwards lets RemoveAt run without shifting the indices that are still to be
      // visited.
      for (int i = count; i >= 0; i--)
      {
        TreeUgoObjectAdvBase treeObjectAdv =
          extRightInfoList[i].TreeObject;

        if (treeObjectAdv != null)
        {
          continue;
        }

        if (!isFirstEmpty)
        {
          extRightInfoList.RemoveAt(i);
        }

        isFirstEmpty = false;
      }
    }

    /// <summary>
    /// Drops every entry without a TreeObject, but only if at least one entry has a TreeObject. A
    /// list that is empty or has only null entries is left as it is.
    /// </summary>
    private static void RemoveUnassignedRights(List<RightTreeItem> extRightInfoList)
    {
      bool areTreeObjects =
        extRightInfoList.Any(item => item.TreeObject != null);

      if (areTreeObjects)
      {
        int count = extRightInfoList.Count - 1;

        for (int i = count; i >= 0; i--)
        {
          TreeUgoObjectAdvBase treeObjectAdv = extRightInfoList[i].TreeObject;

          if (treeObjectAdv == null)
          {
            extRightInfoList.RemoveAt(i);
          }
        }
      }
    }

    private void OnLanguageChanged(object sender, System.EventArgs e)
    {
      // Read after the language switch so the default caption follows the band's newly localised
      // text.
      DefaultUserCaption = SecondaryBand.Caption;

      SetRightButtonTooltips();
      InitializeRightButtonsColor();
      UpdateStyle();
      // Clears the tree, so the rights data has to be loaded again after the language change.
      ResetRightsTree();
    }

    private void SetRightButtonTooltips()
    {
      // Primary editors get tooltips for five rights. The secondary editors below get only the
      // table and file rights.
      SetToolTipsForButtons(PrimaryRightEditors[RightType.AddSchemes],
        str_RightAddingSchemes);
      SetToolTipsForButtons(PrimaryRightEditors[RightType.DeleteSchemes],
        str_RightRemovingSchemes);
      SetToolTipsForButtons(PrimaryRightEditors[RightType.ManageRightsSchemes],
        str_RightManageSchemes);
      SetToolTipsForButtons(PrimaryRightEditors[RightType.SchemeTable],
        str_RightReadingSchemes);
      SetToolTipsForButtons(PrimaryRightEditors[RightType.SchemeFile],
        str_RightWritingSchemes);


      SetToolTipsForButtons(SecondaryRightEditors[RightType.SchemeTable],
        str_RightReading);
      SetToolTipsForButtons(SecondaryRightEditors[RightType.SchemeFile],
        str_RightWriting);
    }

    public void InitializeRightButtonsColor()
    {
      // Both editor sets get the same palette, so primary and secondary buttons look alike.
      SetButtonsColor(PrimaryRightEditors.Values.ToList(),
        true, InheritedColor, SelectedColor, BackgroundColor,
        HeaderColor, BorderColor, TextColor,
        LinkColor, DisabledColor);
      SetButtonsColor(SecondaryRightEditors.Values.ToList(),
        true, InheritedColor, SelectedColor, BackgroundColor,
        HeaderColor, BorderColor, TextColor,
        LinkColor, DisabledColor);
    }

    /// <summary>
    /// Fills in the shared format and the allowed, forbidden and inherited texts, so callers pass
    /// only the right's name.
    /// </summary>
    protected void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits, string right)
    {
      SetToolTipsForButtons(buttonEdits, str_RightStateFormat, right, str_RightStateAllowed,
        str_RightStateForbidden, str_RightStateInherited);
    }

    internal void ResetRightsTree()
    {
      List<TreeUgoObjectAdvBase> buffer = null;
      SelectedUgoObjects = buffer;

      // Unbinding both trees first means no row refers to columns that are about to be removed.
      RightsTreeList.DataSource = null;
      secondaryTreeList.DataSource = null;

      // ToList takes a snapshot of the revision columns before any of them are removed from
      // RightsTreeList.
      foreach (TreeListColumn column in
        forbiddenBand.Bands.SelectMany(item => item.Columns).ToList())
      {
        RightsTreeList.Columns.Remove(column);
      }

      forbiddenBand.Bands.Clear();
      forbiddenBand.Columns.Clear();

      CurrentUgoObject = null;
      CurrentScheme = null;
    }

    /// <summary>
    /// A null sequence adds nothing at all, not even the placeholder column. An empty sequence adds
    /// one untitled placeholder column to forbiddenBand.
    /// </summary>
    private void BuildRightsColumns(IEnumerable<SchemeRevisionInfo> schemeRevisions)
    {
      if (schemeRevisions == null)
      {
        return;
      }

      foreach (SchemeRevisionInfo schemeRevision in schemeRevisions)
      {
        TreeListColumn unboundColumn =
          new TreeListColumn();
        TreeListColumn firstUnboundColumn =
          new TreeListColumn();

        unboundColumn.Visible = firstUnboundColumn.Visible = true;
        unboundColumn.UnboundType = firstUnboundColumn.UnboundType =
          DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;

        unboundColumn.OptionsColumn.AllowSort =
          firstUnboundColumn.OptionsColumn.AllowSort = false;
        unboundColumn.OptionsFilter.AllowAutoFilter =
          firstUnboundColumn.OptionsFilter.AllowAutoFilter = false;
        unboundColumn.OptionsFilter.AllowFilter =
          firstUnboundColumn.OptionsFilter.AllowFilter = false;

        // Width, MinWidth and MaxWidth are all 30, so the user cannot resize these columns.
        unboundColumn.Width = unboundColumn.
          MinWidth = unboundColumn.MaxWidth = 30;
        firstUnboundColumn.Width =
          firstUnboundColumn.MinWidth = firstUnboundColumn.MaxWidth = 30;

        unboundColumn.Tag = RightType.SchemeTable;
        firstUnboundColumn.Tag = RightType.SchemeFile;

        // The field name is the revision Id followed by the right's text, so a revision's two
        // columns never share a name, and neither do columns of different revisions.
        unboundColumn.FieldName = schemeRevision.Id.ToString() + RightType.SchemeTable;
        firstUnboundColumn.FieldName = schemeRevision.Id.ToString() + RightType.SchemeFile;

        unboundColumn.Caption = schemeRevision.Id.ToString();
        firstUnboundColumn.Caption = schemeRevision.Id.ToString();

        RightsTreeList.Columns.Add(unboundColumn);
        RightsTreeList.Columns.Add(firstUnboundColumn);

        TreeListBand treeListBandUser = new TreeListBand();
        // Each revision's band shows its Path above two columns that both show the revision Id.
        treeListBandUser.Caption = schemeRevision.Path;
        treeListBandUser.AppearanceHeader.TextOptions.HAlignment =
          DevExpress.Utils.HorzAlignment.Center;

        treeListBandUser.AppearanceHeader.TextOptions.VAlignment =
          DevExpress.Utils.VertAlignment.Center;

        treeListBandUser.OptionsBand.AllowSize = false;
        treeListBandUser.OptionsBand.FixedWidth = true;

        treeListBandUser.Columns.Add(unboundColumn);
        treeListBandUser.Columns.Add(firstUnboundColumn);

        forbiddenBand.Bands.Add(treeListBandUser);
      }

      // Runs only when forbiddenBand still has no bands, so a band without any columns is never
      // left on screen.
      if (!forbiddenBand.Bands.Any())
      {
        TreeListColumn unboundColumn =
          new TreeListColumn()
          {
            Visible = true,
            FieldName = string.Empty,
            Caption = string.Empty
          };
        unboundColumn.OptionsColumn.AllowSort = false;
        unboundColumn.OptionsFilter.AllowFilter = false;
        RightsTreeList.Columns.Add(unboundColumn);
        forbiddenBand.Columns.Add(unboundColumn);
      }
    }

    private void FocusRightNodeByKey(string id)
    {
      DevExpress.XtraTreeList.Nodes.TreeListNode searchedNode =
        secondaryTreeList.FindNodeByKeyID(id);

      if (searchedNode == null)
      {
        return;
      }

      // Collapsing everything first leaves only the branch of the found node expanded. An unknown
      // key changes nothing.
      secondaryTreeList.CollapseAll();

      secondaryTreeList.FocusedNode =
        searchedNode;

      secondaryTreeList.FocusedNode.Expand();
    }

    private TreeUgoObjectAdvBase GetRowForNode(
      DevExpress.XtraTreeList.Nodes.TreeListNode node)
    {
      // Returns null when the row is not a TreeUgoObjectAdvBase. The node's Id is looked up in
      // RightsTreeList.
      return
        RightsTreeList.GetRow(node.Id) as TreeUgoObjectAdvBase;
    }

    private void OnRefreshTimerTick(object sender, System.EventArgs e)
    {
      // Stopping the timer first makes each start give exactly one tick.
      FocusedRowTimer.Stop();

      if (Disposing || IsDisposed)
      {
        return;
      }

      // With no focused node CurrentScheme becomes null. Otherwise the row is cast directly, which
      // throws if it is not an ITreelikeSchemeExp.
      CurrentScheme = secondaryTreeList.FocusedNode is null ? null :
        (ITreelikeSchemeExp)secondaryTreeList.
          GetRow(secondaryTreeList.FocusedNode.Id);
    }
  }
}
