/*
 * Moves values between XML attributes and the form's editors, loads small icons from base64
 * attributes, searches the element tree in both directions, and switches the layout of the find
 * panel. Each load method fills two editors. While it sets the second editor, it detaches
 * OnTreeSelectionChanged from that editor's TextChanged, so loading a node does not run that
 * handler, and then attaches it again. Each save method writes an editor's text only when it is
 * non-blank, so an empty editor leaves the element's existing attribute as it was. Search moves
 * with getPrevTreeNode/getNextTreeNode, tests nodes with IsSearchMatch and shows the result
 * through RefreshNodeDetails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using NLog;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.Utils;

using AutoGRAPHShell.Classes;
using AGInterfaces.UI.Extenders;
using AGInterfaces.Extenders;

namespace AutoGRAPHShell.UI
{
  public partial class TranslatorForm : XtraForm
  {
    #region Методы закрытые
    /// <summary>
    /// Fills the icon box from iconAttribute, lets the matching attribute in languageDocument
    /// replace it, then fills the preview box; decode failures are swallowed and leave the box
    /// empty.
    /// </summary>
    private void LoadImages(XmlAttribute iconAttribute, XmlAttribute previewAttribute)
    {
      // The old image is disposed to release its GDI+ resources before the reference is dropped.
      iconPictureBox.Image?.Dispose();
      iconPictureBox.Image = null;
      iconPictureBox.Tag = null;
      try
      {
        MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(iconAttribute.Value));
        try
        {
          // A Bitmap read from a stream needs that stream for its lifetime, so a copy is stored
          // and the original and the stream can be disposed; images larger than 16x16 are ignored.
          using (Bitmap bitmap = new Bitmap(memoryStream))
          if (bitmap.Width <= 16 && bitmap.Height <= 16)
          {
            iconPictureBox.Image = new Bitmap(bitmap);
            // Tag keeps the base64 text of the accepted image, so a save can write back the same
            // string without re-encoding.
            iconPictureBox.Tag = iconAttribute.Value;
          }
        }
        finally
        {
          if (memoryStream != null)
            memoryStream.Dispose();
        }
      }
      catch
      {
      }
      // The attribute at the same XPath in languageDocument takes priority; if it is oversized or
      // invalid, the icon loaded above stays.
      if (languageDocument != null)
      {
        XmlAttribute selectSingleNode = this.languageDocument.SelectSingleNode(iconAttribute.getAttributeXPath()) as XmlAttribute;
        if (selectSingleNode != null)
        {
          try
          {
            Bitmap bitmap = new Bitmap(new MemoryStream(System.Convert.FromBase64String(selectSingleNode.Value)));
            if (bitmap.Width <= 16 && bitmap.Height <= 16)
            {
              iconPictureBox.Image?.Dispose();
              iconPictureBox.Image = bitmap;
              iconPictureBox.Tag = selectSingleNode.Value;
            }
            else
              bitmap.Dispose();
          }
          catch
          {
          }
        }
      }
      iconPreview.Image?.Dispose();
      iconPreview.Image = null;
      iconPreview.Tag = null;
      // With no preview attribute, the preview stays cleared.
      if (previewAttribute == null)
        return;
      try
      {
        Bitmap bitmap = new Bitmap(new System.IO.MemoryStream(System.Convert.FromBase64String(previewAttribute.Value)));
        if (bitmap.Width <= 16 && bitmap.Height <= 16)
        {
          iconPreview.Image = bitmap;
          iconPreview.Tag = previewAttribute.Value;
        }
        else
          bitmap.Dispose();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Tag is set only when a preview was accepted at load, so a missing or rejected preview writes
    /// nothing.
    /// </summary>
    private void SavePreviewAttribute(string attributeName, XmlElement element)
    {
      if (iconPreview.Tag == null)
        return;
      element.SetAttribute(attributeName, iconPreview.Tag.ToString());
    }

    private void SaveTitleAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(iconEdit.Text))
        return;
      element.SetAttribute(attributeName, iconEdit.Text);
    }

    /// <summary>
    /// The label text comes through ResolveAttributeText, and the value comes through
    /// GetAttributeValueOrEmpty.
    /// </summary>
    private void LoadLabelAndValue(XmlAttribute labelAttribute, XmlAttribute valueAttribute)
    {
      labelTextEdit.Text = ResolveAttributeText(labelAttribute);
      // Detached so that loading the value is not seen as a user edit.
      parametersEdit.TextChanged -= new EventHandler(OnTreeSelectionChanged);
      parametersEdit.Text = GetAttributeValueOrEmpty(valueAttribute);
      parametersEdit.TextChanged += new EventHandler(OnTreeSelectionChanged);
    }

    private void SaveValueAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(parametersEdit.Text))
        return;
      element.SetAttribute(attributeName, parametersEdit.Text);
    }

    private void LoadNoteAndDescription(XmlAttribute noteAttribute, XmlAttribute descriptionAttribute)
    {
      noteMemo.Text = ResolveAttributeText(noteAttribute);
      descriptionMemo.TextChanged -= new EventHandler(OnTreeSelectionChanged);
      descriptionMemo.Text = GetAttributeValueOrEmpty(descriptionAttribute);
      descriptionMemo.TextChanged += new EventHandler(OnTreeSelectionChanged);
    }

    private void SaveDescriptionAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(descriptionMemo.Text))
        return;
      element.SetAttribute(attributeName, descriptionMemo.Text);
    }

    private void LoadTooltipAndRemarks(
      XmlAttribute tooltipAttribute,
      XmlAttribute remarksAttribute)
    {
      shellParametersMemo.Text = ResolveAttributeText(tooltipAttribute);
      remarksMemo.TextChanged -= new EventHandler(OnTreeSelectionChanged);
      remarksMemo.Text = GetAttributeValueOrEmpty(remarksAttribute);
      remarksMemo.TextChanged += new EventHandler(OnTreeSelectionChanged);
    }

    private void SaveRemarksAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(remarksMemo.Text))
        return;
      element.SetAttribute(attributeName, remarksMemo.Text);
    }

    private void LoadExampleAndHelp(XmlAttribute exampleAttribute, XmlAttribute helpAttribute)
    {
      exampleMemo.Text = ResolveAttributeText(exampleAttribute);
      helpMemo.TextChanged -= new EventHandler(OnTreeSelectionChanged);
      helpMemo.Text = GetAttributeValueOrEmpty(helpAttribute);
      helpMemo.TextChanged += new EventHandler(OnTreeSelectionChanged);
    }

    private void SaveHelpAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(helpMemo.Text))
        return;
      element.SetAttribute(attributeName, helpMemo.Text);
    }

    private void LoadFormatAndUnit(
      XmlAttribute formatAttribute,
      XmlAttribute unitAttribute)
    {
      formatTextEdit.Text = ResolveAttributeText(formatAttribute);
      fontFamilyCombo.TextChanged -= new EventHandler(OnTreeSelectionChanged);
      fontFamilyCombo.Text = GetAttributeValueOrEmpty(unitAttribute);
      fontFamilyCombo.TextChanged += new EventHandler(OnTreeSelectionChanged);
    }

    private void SaveUnitAttribute(string attributeName, XmlElement element)
    {
      if (string.IsNullOrWhiteSpace(fontFamilyCombo.Text))
        return;
      element.SetAttribute(attributeName, fontFamilyCombo.Text);
    }

    /// <summary>
    /// Walks backward from the selected node until IsSearchMatch succeeds or the walk returns to
    /// where it started.
    /// </summary>
    private void SelectPreviousMatch(object sender, EventArgs e)
    {
      TreeNode startNode = elementTree.SelectedNode;
      if (startNode == null)
      {
        if (elementTree.Nodes.Count <= 0)
          return;
        // With nothing selected, the start is the node before the first root, so the walk begins
        // from there.
        startNode = this.elementTree.Nodes[0].getPrevTreeNode();
      }
      bool found = false;
      // BeginUpdate suppresses redraws while the tree is walked; EndUpdate follows once the
      // selection is set.
      elementTree.BeginUpdate();
      TreeNode treeNode = startNode;
      // The first step moves off the start node, so the start node is tested last. If nothing
      // matches, treeNode ends equal to startNode and the selection stays put.
      do
      {
        if (IsSearchMatch(treeNode = treeNode.getPrevTreeNode()))
        {
          found = true;
          break;
        }
      }
      while (treeNode != startNode);
      // AfterSelect is detached so OnTreeViewAfterSelect does not run; RefreshNodeDetails is
      // called directly instead.
      elementTree.AfterSelect -= new TreeViewEventHandler(OnTreeViewAfterSelect);
      elementTree.SelectedNode = treeNode;
      elementTree.SelectedNode.EnsureVisible();
      elementTree.AfterSelect += new TreeViewEventHandler(OnTreeViewAfterSelect);
      RefreshNodeDetails(elementTree.SelectedNode);
      elementTree.EndUpdate();
      if (!found)
        DevExpress.XtraEditors.XtraMessageBox.Show(this.str_ElementsNotFoundWarning, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
    }

    private void SelectNextMatch(object sender, EventArgs e)
    {
      TreeNode startNode = elementTree.SelectedNode;
      if (startNode == null)
      {
        if (elementTree.Nodes.Count <= 0)
          return;
        // With nothing selected, the walk starts at the first root; that root is tested only after
        // every other node.
        startNode = this.elementTree.Nodes[0];
      }
      bool found = false;
      elementTree.BeginUpdate();
      TreeNode treeNode = startNode;
      do
      {
        if (IsSearchMatch(treeNode = treeNode.getNextTreeNode()))
        {
          found = true;
          break;
        }
      }
      while (treeNode != startNode);
      elementTree.AfterSelect -= new TreeViewEventHandler(OnTreeViewAfterSelect);
      elementTree.SelectedNode = treeNode;
      elementTree.SelectedNode.EnsureVisible();
      elementTree.AfterSelect += new TreeViewEventHandler(OnTreeViewAfterSelect);
      RefreshNodeDetails(elementTree.SelectedNode);
      elementTree.EndUpdate();
      if (!found)
        DevExpress.XtraEditors.XtraMessageBox.Show(this.str_ElementsNotFoundWarning, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Resizes the tree and bottom panel for the given mode and centres progressPanel vertically
    /// over the tree. For example, in OnShow with editGroup.Height 400, the panel is 54 high at Top
    /// 341, and the tree height is 400 minus its Top minus 64.
    /// </summary>
    private void ApplyViewMode(
      FormViewMode mode)
    {
      if (mode == FormViewMode.AlwaysOpen)
      {
        // AlwaysOpen uses collapsedGroupHeight with a 5-pixel bottom margin, and the tree takes
        // the remaining height minus 35.
        removeButton.Text = this.str_HideParametersButtonText;
        leftPanelGroup.Height = collapsedGroupHeight;
        leftPanelGroup.Top = editGroup.Height - leftPanelGroup.Height - 5;
        elementTree.Height = editGroup.Height - leftPanelGroup.Height - 35;
        progressPanel.Top = this.elementTree.Location.Y + this.elementTree.Height / 2 - this.progressPanel.Height / 2;
      }
      else if (mode == FormViewMode.OnShow)
      {
        removeButton.Text = this.str_ShowParametersButtonText;
        elementTree.Height = editGroup.Height - elementTree.Top - 54 - 10;
        leftPanelGroup.Height = 54;
        leftPanelGroup.Top = this.editGroup.Height - 54 - 5;
        progressPanel.Top = this.elementTree.Location.Y + this.elementTree.Height / 2 - this.progressPanel.Height / 2;
      }
      // Stored in settings because ToggleViewMode reads the current mode from there.
      this.TranslatorSettings.FindViewMode = mode;
    }

    /// <summary>
    /// Any mode other than OnShow switches to OnShow.
    /// </summary>
    private void ToggleViewMode(object sender, EventArgs e) => ApplyViewMode(TranslatorSettings.FindViewMode == FormViewMode.OnShow ? FormViewMode.AlwaysOpen : FormViewMode.OnShow);

    /// <summary>
    /// Enter clicks exportButton even when it is disabled; Handled stops the key from reaching the
    /// control.
    /// </summary>
    private void OnEnterKeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        case '\r':
          exportButton.PerformClick();
          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Ctrl+Enter arrives in KeyPress as '\n'. Unlike the Enter handler, this one checks Enabled
    /// first.
    /// </summary>
    private void OnSearchKeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        case '\n':
          if (exportButton.Enabled)
            exportButton.PerformClick();
          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Each find-mode check box carries its TranslatorFindMode as an integer in Tag; int.Parse
    /// throws if Tag holds anything else.
    /// </summary>
    private void OnAdvancedCheckChanged(object sender, EventArgs e)
    {
      CheckEdit checkEdit = (CheckEdit) sender;
      // Only checking sets the mode; unchecking a box leaves findMode unchanged.
      if (checkEdit.Checked)
        this.findMode = (TranslatorFindMode) int.Parse(checkEdit.Tag.ToString());
      // The text box and option groups follow the third check box, so they are usable only in that
      // mode.
      if (checkEdit == FindModeThirdCheck)
      {
        FindTextBox.Enabled = FindModeThirdCheck.Checked;
        advancedGroup.Enabled = FindModeThirdCheck.Checked;
        optionsGroup.Enabled = FindModeThirdCheck.Checked;
      }
    }
    #endregion
  }
}
