/*
 * Keeps the element tree's lazy loading, focus, scroll position and tracking lists in step as
 * nodes expand and collapse, and walks the tree to read, set and roll up check states. Each tree
 * node's Id indexes the List<ElementTreeListNode> data source, which gives every method the node's
 * type and GUID. Expanding any node adds a key to SelectorItems, and an Element node is also
 * repopulated and added to TreeNodes; collapsing removes it from both. Element nodes hold the
 * check values, and CountCheckedNodes derives group states from them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NLog;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
  public partial class ElementSelectorPanel : ModuleControl
  {
    /// <summary>
    /// The for loop runs at most once, only when the data source is the expected list. Nodes other
    /// than Element are recorded in SelectorItems but not repopulated.
    /// </summary>
    private void HandleBeforeExpand(object sender, BeforeExpandEventArgs e)
    {
      List<ElementTreeListNode> list = this.ElementTree.DataSource as List<ElementTreeListNode>;
      for (; list != null; list = null)
      {
        ElementTreeListNode element = list[e.Node.Id];
        this.SelectorItems.Add(new ElementKey(element));
        if (element.Type != GroupNodeType.Element)
          return;
        this.ElementTree.BeginUpdate();
        // Remembers the first visible row before the children are rebuilt, so it can be scrolled
        // back to the top afterwards.
        SourceNodeKey scrollKey = new SourceNodeKey(this.ElementTree.GetNodeByVisibleIndex(this.ElementTree.TopVisibleNodeIndex), list, false);
        TreeListNode focusedNode = null;
        // When a SubElement outside the expanding node has focus, focus is parked on its parent
        // during repopulation, with three handlers detached so these focus moves don't run
        // OnFocusedNodeChanged or re-enter expand and collapse handling.
        if (this.ElementTree.FocusedNode != null && !this.ElementTree.FocusedNode.HasAsParent(e.Node) && list[this.ElementTree.FocusedNode.Id].Type == GroupNodeType.SubElement)
        {
          this.ElementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
          this.ElementTree.BeforeExpand -= new BeforeExpandEventHandler(this.HandleBeforeExpand);
          this.ElementTree.AfterCollapse -= new NodeEventHandler(this.HandleAfterCollapse);
          focusedNode = this.ElementTree.FocusedNode;
          this.ElementTree.FocusedNode = this.ElementTree.FocusedNode.ParentNode;
        }
        PopulateElementNodes(list, e.Node, this.IncludeHidden, this.IncludeDisabled, this.Depth, this.Shell);
        // Focus is restored before the handlers are reattached, so the restore raises none of them
        // either.
        if (focusedNode != null)
        {
          this.ElementTree.FocusedNode = focusedNode;
          this.ElementTree.AfterCollapse += new NodeEventHandler(this.HandleAfterCollapse);
          this.ElementTree.BeforeExpand += new BeforeExpandEventHandler(this.HandleBeforeExpand);
          this.ElementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
        }
        // If FindLatestNode finds no row, the scroll position is left as repopulation set it.
        TreeListNode topNode = scrollKey.FindLatestNode;
        if (topNode != null)
          this.ElementTree.TopVisibleNodeIndex = this.ElementTree.GetVisibleIndexByNode(topNode);
        this.ElementTree.EndUpdate();
        this.TreeNodes.Add(element);
      }
    }

    /// <summary>
    /// Moves focus up to the collapsing node when the focused node lies inside it.
    /// </summary>
    private void HandleBeforeCollapse(object sender, BeforeCollapseEventArgs e)
    {
      TreeListNode focusedNode = this.ElementTree.FocusedNode;
      for (; focusedNode != null; focusedNode = null)
      {
        if (this.ElementTree.FocusedNode.HasAsParent(e.Node))
          this.ElementTree.FocusedNode = e.Node;
      }
    }

    private void HandleAfterCollapse(object sender, NodeEventArgs e)
    {
      // The matcher carries the collapsed element so MatchesElementKeyValue can act as the
      // RemoveAll predicate, dropping every matching key, duplicates included.
      ElementSelectorPanel.ElementKeyMatcher matcher = new ElementSelectorPanel.ElementKeyMatcher();
      List<ElementTreeListNode> list = this.ElementTree.DataSource as List<ElementTreeListNode>;
      for (; list != null; list = null)
      {
        UpdateExpansion(list, e.Node);
        matcher.element = list[e.Node.Id];
        this.SelectorItems.RemoveAll(new Predicate<ElementKey>(matcher.MatchesElementKeyValue));
        this.TreeNodes.Remove(matcher.element);
      }
    }

    /// <summary>
    /// Adds the GUID of every Element node reached through nested groups, whatever its check state;
    /// other node types and their children are skipped.
    /// </summary>
    private static void CollectSelectedGuids(List<ElementTreeListNode> items, TreeListNodes nodes, List<Guid> guids)
    {
      IEnumerator enumerator = nodes.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          TreeListNode current = (TreeListNode) enumerator.Current;
          ElementTreeListNode element = items[current.Id];
          GroupNodeType type = element.Type;
          if (type == GroupNodeType.Group)
            ElementSelectorPanel.CollectSelectedGuids(items, current.Nodes, guids);
          else if (type == GroupNodeType.Element)
            guids.Add(element.GUID);
        }
      }
      finally
      {
        if (enumerator is IDisposable disposable)
          disposable.Dispose();
      }
    }

    /// <summary>
    /// Checks an Element node exactly when its GUID is in checkedGuids, recursing through groups;
    /// group check states are left for CountCheckedNodes to recalculate.
    /// </summary>
    private static void ApplyCheckedState(List<ElementTreeListNode> items, TreeListNodes nodes, HashSet<Guid> checkedGuids)
    {
      IEnumerator enumerator = nodes.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          TreeListNode current = (TreeListNode) enumerator.Current;
          ElementTreeListNode element = items[current.Id];
          switch (element.Type)
          {
            case GroupNodeType.Group:
              ElementSelectorPanel.ApplyCheckedState(items, current.Nodes, checkedGuids);
              break;
            case GroupNodeType.Element:
              current.Checked = checkedGuids.Contains(element.GUID);
              break;
          }
        }
      }
      finally
      {
        if (enumerator is IDisposable disposable)
          disposable.Dispose();
      }
    }

    /// <summary>
    /// Adds each touched element's GUID to guids whether isChecked is true or false.
    /// </summary>
    private static void SetCheckedRecursive(List<ElementTreeListNode> items, TreeListNodes nodes, bool isChecked, HashSet<Guid> guids)
    {
      IEnumerator enumerator = nodes.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          TreeListNode current = (TreeListNode) enumerator.Current;
          ElementTreeListNode element = items[current.Id];
          switch (element.Type)
          {
            case GroupNodeType.Group:
              ElementSelectorPanel.SetCheckedRecursive(items, current.Nodes, isChecked, guids);
              break;
            case GroupNodeType.Element:
              current.Checked = isChecked;
              guids.Add(element.GUID);
              break;
          }
        }
      }
      finally
      {
        if (enumerator is IDisposable disposable)
          disposable.Dispose();
      }
    }

    /// <summary>
    /// Rolls element check states up into groups: a group is Unchecked when all its elements are
    /// unchecked, including an empty group (0 equals 0), Checked when all are checked, and
    /// Indeterminate otherwise. For example, Checked, Unchecked and Unchecked elements give 2
    /// unchecked, 1 checked and 3 total, so the group becomes Indeterminate.
    /// </summary>
    private static void CountCheckedNodes(
      List<ElementTreeListNode> items,
      TreeListNodes nodes,
      ref int uncheckedCount,
      ref int checkedCount,
      ref int totalCount)
    {
      IEnumerator enumerator = nodes.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          TreeListNode current = (TreeListNode) enumerator.Current;
          ElementTreeListNode element = items[current.Id];
          // Fresh counters per node keep each group's tally separate, and adding them to the
          // caller's totals lets parent groups count all nested elements.
          int cnt = 0;
          int cntEnabled = 0;
          int cntAll = 0;
          switch (element.Type)
          {
            case GroupNodeType.Group:
              ElementSelectorPanel.CountCheckedNodes(items, current.Nodes, ref cnt, ref cntEnabled, ref cntAll);
              if (cnt != cntAll)
              {
                if (cntEnabled == cntAll)
                {
                  current.CheckState = CheckState.Checked;
                  break;
                }
                current.CheckState = CheckState.Indeterminate;
                break;
              }
              current.CheckState = CheckState.Unchecked;
              break;
            case GroupNodeType.Element:
              // An Indeterminate element counts only towards the total, which makes its group
              // Indeterminate.
              switch (current.CheckState)
              {
                case CheckState.Unchecked:
                  ++cnt;
                  break;
                case CheckState.Checked:
                  ++cntEnabled;
                  break;
              }
              ++cntAll;
              break;
          }
          uncheckedCount += cnt;
          checkedCount += cntEnabled;
          totalCount += cntAll;
        }
      }
      finally
      {
        if (enumerator is IDisposable disposable)
          disposable.Dispose();
      }
    }
  }
}
