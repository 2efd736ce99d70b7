/*
 * Guards edits made through the element and options trees in this form. A change is cancelled
 * unless the focused element and option nodes match the tracked selection and every options tab
 * grants at least read-only access. The same code also closes the form on Ctrl+W, applies settings
 * before accepting a change, and disposes the form's components.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
  public partial class ElementsForm : CustomSetupForm
  {
    private void ValidateElementChange(object sender, ChangingEventArgs e)
    {
      // While dragLocked is set, changes pass through with no checks at all.
      if (dragLocked)
        return;
      ElementTreeViewNode node = GetElementNode(elementTree.FocusedNode);
      OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(optionsTree.FocusedNode);
      if (IsMatchingOptionsNode(node, optionsTreeViewNode))
      {
        // The lowest level across all tabs decides, so a single tab below ReadOnly blocks the
        // change.
        if (GetMinimumSecurityLevel(CurrentOptionsNode.iModule, ((IEnumerable<string>) activeRoles.Keys).ToArray<string>(), CurrentOptionsNode.Type) < SecurityLevel.ReadOnly)
        {
          // changeRejected is set alongside Cancel so the rejection can still be seen after the
          // event returns.
          changeRejected = true;
          ((CancelEventArgs) e).Cancel = true;
        }
      }
      else
      {
        changeRejected = true;
        ((CancelEventArgs) e).Cancel = true;
      }
    }

    private bool IsMatchingOptionsNode(ElementTreeViewNode e, OptionsTreeViewNode f)
    {
      // A null node on either side, or an element ID other than selectedElementId, fails the
      // match. Otherwise the option node's ID must equal pendingCount.
      if (e == null || e.ID != selectedElementId || f == null)
        return false;
      return f.ID == pendingCount;
    }

    private bool IsNodeIncluded(DevExpress.XtraTreeList.Nodes.TreeListNode e)
    {
      // Non-template selections include every node. Templates defer to CanIncludeElement, which
      // returns true for any node.
      if (SelectedElementType != ElementType.Template)
        return true;
      ElementTreeViewNode elementTreeViewNode = GetElementNode(e);
      return CanIncludeElement(elementTreeViewNode);
    }

    private bool CanIncludeElement(ElementTreeViewNode e)
    {
      return true;
    }

    private SecurityLevel GetMinimumSecurityLevel(
      InstalledModule e,
      string[] f,
      SettingsType g)
    {
      // Each tab page reports a level for the module, role names and settings type, and Min keeps
      // the lowest. With no tab pages, Enumerable.Min throws InvalidOperationException.
      return optionsTabs.TabPages.Select<XtraTabPage, SecurityLevel>((Func<XtraTabPage, SecurityLevel>) (i => i.GetSecurityLevel(e, f, g))).Min<SecurityLevel, SecurityLevel>((Func<SecurityLevel, SecurityLevel>) (h => h));
    }

    private void CloseOnControlW(object sender, KeyEventArgs e)
    {
      // Only Ctrl+W is handled; other keys are left untouched.
      if (e.KeyCode != Keys.W || !e.Control)
        return;
      Close();
      e.Handled = true;
    }

    /// <summary>
    /// The change goes through only if ApplySettings(false, false) succeeds; a false result cancels
    /// it.
    /// </summary>
    private void ConfirmChange(object sender, ChangingEventArgs e)
    {
      ((CancelEventArgs) e).Cancel = !ApplySettings(false, false);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
