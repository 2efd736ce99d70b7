/*
 * Walks WinForms tool-strip items and DevExpress bar items and builds two parallel XML trees, one
 * holding each item's current text and tooltip, the other the item's name plus any translation
 * found for it in an earlier XML element, together with a tree of TreeNodes for display. Both
 * methods match the earlier translation by element type name and Name attribute, attach each
 * item's elements to the parent only after its children are processed, and return how many
 * translatable entries the subtree holds.
 */
namespace AutoGRAPHShell.UI {
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using AutoGRAPHShell.UI.Language;

    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Recurses into drop-down items and delegates combo-box lists to BuildListElements;
		/// unnamed items and separators are ignored, and oldElement may be null when no earlier
		/// translation exists.
		/// </summary>
		private int AddToolStripItems(XmlElement element, XmlElement newElement, XmlElement oldElement, TreeNode treenode, ToolStripItemCollection items) {
			TreeNode treeNode;
			Int32 validCount;
			Int32 retval = 0;
			foreach (ToolStripItem item in items) {
				if (String.IsNullOrWhiteSpace(item.Name) == false) {
					if (item is ToolStripSeparator == false) {
						XmlElement itemNode = element.OwnerDocument.CreateElement(item.GetType().Name);
						XmlElement newItemNode = newElement.OwnerDocument.CreateElement(item.GetType().Name);
						// Only the first element with the same type name and Name is used; with no
						// old element every translation stays blank.
						XmlElement oldItemNode = oldElement != null ? oldElement.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;
						treeNode = new TreeNode(itemNode.Name + "-" + item.Name, 5, 5);
						validCount = 0;
						// Children are processed first so validCount is known before deciding
						// whether this item is kept.
						if (item is ToolStripDropDownItem)
							validCount += this.AddToolStripItems(itemNode, newItemNode, oldItemNode, treeNode, ((ToolStripDropDownItem)item).DropDownItems);
						if (item is ToolStripComboBox)
							validCount += this.BuildListElements(itemNode, newItemNode, oldItemNode, treeNode, ((ToolStripComboBox)item).Items);
						Boolean isEmpty = String.IsNullOrWhiteSpace(item.Text) && String.IsNullOrWhiteSpace(item.ToolTipText);
						// An item with no text and no tooltip is dropped unless a descendant is
						// translatable; its created elements and tree node are then discarded.
						if (isEmpty) {
							if (validCount == 0)
								continue;
						}
						itemNode.SetAttribute("Name", item.Name);
						newItemNode.SetAttribute("Name", item.Name);
						if (isEmpty == false) {
							++retval;
							if (String.IsNullOrWhiteSpace(item.Text) == false) {
								itemNode.SetAttribute(Constants.XmlAttribute.Text, item.Text);
								// An earlier translation is copied only when the source value
								// exists and the earlier one is not blank, so translations of text
								// the item no longer has are not carried over.
								if (oldItemNode != null) {
									String attribute = oldItemNode.GetAttribute(Constants.XmlAttribute.Text);
									if (String.IsNullOrWhiteSpace(attribute) == false)
										newItemNode.SetAttribute(Constants.XmlAttribute.Text, attribute);
								}
							}
							if (String.IsNullOrWhiteSpace(item.ToolTipText) == false) {
								itemNode.SetAttribute(Constants.XmlAttribute.ToolTip, item.ToolTipText);
								if (oldItemNode != null) {
									String attribute = oldItemNode.GetAttribute(Constants.XmlAttribute.ToolTip);
									if (String.IsNullOrWhiteSpace(attribute) == false)
										newItemNode.SetAttribute(Constants.XmlAttribute.ToolTip, attribute);
								}
							}
						}
						element.AppendChild(itemNode);
						newElement.AppendChild(newItemNode);
						treeNode.Tag = new NodeTag(itemNode, newItemNode, validCount);
						// Called on the finished subtree before it is attached to the parent tree
						// node.
						this.AggregateNodeCounts(treeNode);
						treenode.Nodes.Add(treeNode);
						// For example, a captioned drop-down with two captioned children returns 1
						// from ++retval plus 2 from validCount, so 3.
						retval += validCount;
					}
				}
			}
			return retval;
		}
		/// <summary>
		/// Same scheme as AddToolStripItems, but reads Caption and Hint, and the only children come
		/// from lookup-edit columns.
		/// </summary>
		private int AddBarItems(XmlElement element, XmlElement newElement, XmlElement oldElement, TreeNode treenode, BarItems items) {
			TreeNode treeNode;
			Int32 validCount;
			Int32 retval = 0;
			foreach (BarItem item in items) {
				if (String.IsNullOrWhiteSpace(item.Name) == false) {
					XmlElement itemNode = element.OwnerDocument.CreateElement(item.GetType().Name);
					XmlElement newItemNode = newElement.OwnerDocument.CreateElement(item.GetType().Name);
					XmlElement oldItemNode = oldElement != null ? oldElement.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']") as XmlElement : null;
					treeNode = new TreeNode(itemNode.Name + "-" + item.Name, 5, 5);
					validCount = 0;
					// Bar items other than a BarEditItem whose editor is a
					// RepositoryItemLookUpEdit contribute no children, so validCount stays 0.
					if (item is BarEditItem) {
						if (((BarEditItem)item).Edit is RepositoryItemLookUpEdit)
							validCount += this.AddLookUpColumns(itemNode, newItemNode, oldItemNode, treeNode, ((RepositoryItemLookUpEdit)((BarEditItem)item).Edit).Columns);
					}
					Boolean isEmpty = String.IsNullOrWhiteSpace(item.Caption) && String.IsNullOrWhiteSpace(item.Hint);
					if (isEmpty) {
						if (validCount == 0)
							continue;
					}
					itemNode.SetAttribute("Name", item.Name);
					newItemNode.SetAttribute("Name", item.Name);
					if (isEmpty == false) {
						++retval;
						if (String.IsNullOrWhiteSpace(item.Caption) == false) {
							itemNode.SetAttribute(Constants.XmlAttribute.Text, item.Caption);
							if (oldItemNode != null) {
								String attribute = oldItemNode.GetAttribute(Constants.XmlAttribute.Text);
								if (String.IsNullOrWhiteSpace(attribute) == false)
									newItemNode.SetAttribute(Constants.XmlAttribute.Text, attribute);
							}
						}
						if (String.IsNullOrWhiteSpace(item.Hint) == false) {
							itemNode.SetAttribute(Constants.XmlAttribute.ToolTip, item.Hint);
							if (oldItemNode != null) {
								String attribute = oldItemNode.GetAttribute(Constants.XmlAttribute.ToolTip);
								if (String.IsNullOrWhiteSpace(attribute) == false)
									newItemNode.SetAttribute(Constants.XmlAttribute.ToolTip, attribute);
							}
						}
					}
					element.AppendChild(itemNode);
					newElement.AppendChild(newItemNode);
					treeNode.Tag = new NodeTag(itemNode, newItemNode, validCount);
					this.AggregateNodeCounts(treeNode);
					treenode.Nodes.Add(treeNode);
					retval += validCount;
				}
			}
			return retval;
		}
	}
}
