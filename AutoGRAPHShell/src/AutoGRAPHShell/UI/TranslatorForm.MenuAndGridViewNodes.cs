/*
 * Walks the lookup edits, grid views, bar items and tool strip items of a form being translated,
 * and mirrors each translatable one as a tree node and as XML elements in two documents. The
 * element under LinkedXmlElement records the form's current strings. The parallel element under
 * XmlAddElement receives a translated string only when the matching element under XmlMatchElement
 * holds a non-blank value for it. Most items are matched by element type name plus Name attribute,
 * but bar items are matched by their position among siblings. Each method returns how many
 * translatable items lie beneath it, and a branch with none is left out of both documents and the
 * tree, except for positional placeholders among bar items. Nested levels are handled by each
 * method passing its new elements and node to itself or to a helper as the next parents.
 */
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using AGInterfaces.UI;
using DevExpress.XtraGrid.Views.BandedGrid;
using AGInterfaces;
using AutoGRAPHShell.Properties;
using TKCommon;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Form used for translating strings in a form using an XML file containing translated strings.
    /// </summary>
    public partial class TranslatorForm : XtraForm
    {
        #region Methods
		/// <summary>
		/// Only lookup edits with a non-blank Name are considered, and the edit itself adds nothing
		/// to the count. It is kept only when ExportLookUpColumns reports at least one translatable
		/// column beneath it. Elements are created in both owner documents first and appended only
		/// after that check, so an edit without translatable columns leaves no trace.
		/// </summary>
		private int AppendRepositoryItems(System.Xml.XmlElement LinkedXmlElement, System.Xml.XmlElement XmlAddElement, System.Xml.XmlElement XmlMatchElement,
            TreeNode ParentNode, DevExpress.XtraEditors.Repository.RepositoryItemCollection cltItems)
		{
		    TreeNode CurrentNode;
            int subcount;
		    int count = 0;

            foreach (RepositoryItem ritem in cltItems)
            {
                RepositoryItemLookUpEdit cb = ritem as RepositoryItemLookUpEdit; //Used for LUE column items

                if (cb == null)
                    continue;
                if (string.IsNullOrWhiteSpace(cb.Name))
                    continue;

                XmlElement linkeditem = LinkedXmlElement.OwnerDocument.CreateElement(cb.GetType().Name);
                XmlElement xmlitem = XmlAddElement.OwnerDocument.CreateElement(cb.GetType().Name);
                // SelectSingleNode returns the first child in document order with this type name
                // and Name that lacks Matched='true', so duplicate entries already flagged are
                // passed over. With no match parent, match stays null and nothing below gets a
                // translation.
                XmlElement match = XmlMatchElement != null ? XmlMatchElement.SelectSingleNode(cb.GetType().Name + @"[@Name=""" + cb.Name + @""" and not(@Matched='true')]") as XmlElement : null;

                CurrentNode = new TreeNode(linkeditem.Name + ": " + cb.Name, 0, 0);
                // The matched element, possibly null, becomes the match parent, so columns are
                // looked up only inside this edit's own entry.
                subcount = ExportLookUpColumns(linkeditem, xmlitem, match, CurrentNode, cb.Columns);
                if (subcount > 0)
                {
                    linkeditem.SetAttribute("Name", cb.Name);
                    LinkedXmlElement.AppendChild(linkeditem);
                    xmlitem.SetAttribute("Name", cb.Name);
                    XmlAddElement.AppendChild(xmlitem);
                    // The tag ties the tree node to both new elements and to the number of
                    // translatable items beneath it.
                    CurrentNode.Tag = new NodeTag(linkeditem, xmlitem, subcount);
                    ApplyNodeStatus(CurrentNode);
                    ParentNode.Nodes.Add(CurrentNode);
                    count += subcount;
                }
            }
            return count;
		}

        /// <summary>
        /// Outputs count of all translatable items that match, for the specified nodes (used recursively).
        /// </summary>
        /// <param name="LinkedXmlElement">Linked Xml node.</param>
        /// <param name="XmlAddElement">Xml node to link to (if match found).</param>
        /// <param name="XmlMatchElement">Unmatched linked Xml node.</param>
        /// <param name="ParentNode">Parent tree node of this node.</param>
        /// <param name="cltItems">Items to match Xml nodes against.</param>
        /// <returns>Count of matches found.</returns>
		private int AppendGridViews(System.Xml.XmlElement LinkedXmlElement, System.Xml.XmlElement XmlAddElement, System.Xml.XmlElement XmlMatchElement, 
            TreeNode ParentNode, ViewRepositoryCollection cltItems)
        {
            TreeNode CurrentNode;
            int subcount;
            int count = 0;

            foreach (BaseView vitem in cltItems)
            {
                ColumnView v = vitem as ColumnView; //Used for tables with columns (Grid Views)

                if (v == null)
                    continue;
                if (string.IsNullOrWhiteSpace(v.Name))
                    continue;

                XmlElement linkeditem = LinkedXmlElement.OwnerDocument.CreateElement(v.GetType().Name);
                XmlElement xmlitem = XmlAddElement.OwnerDocument.CreateElement(v.GetType().Name);
                XmlElement match = XmlMatchElement != null ? XmlMatchElement.SelectSingleNode(v.GetType().Name + @"[@Name=""" + v.Name + @""" and not(@Matched='true')]") as XmlElement : null;

                CurrentNode = new TreeNode(linkeditem.Name + ": " + v.Name, 0, 0);
                // Bands are counted before columns, and a plain ColumnView contributes columns
                // only.
                if (v is BandedGridView)
                    subcount = BuildGridBandNodes(linkeditem, xmlitem, match, CurrentNode, ((BandedGridView)v).Bands);
                else
                    subcount = 0;
                subcount += BuildGridColumnNodes(linkeditem, xmlitem, match, CurrentNode, v.Columns);
                // A view with neither a caption nor any translatable band or column gets no
                // element and no node.
                if (string.IsNullOrWhiteSpace(v.ViewCaption) && (subcount == 0))
                    continue;

                linkeditem.SetAttribute("Name", v.Name);
                xmlitem.SetAttribute("Name", v.Name);
                if (!string.IsNullOrWhiteSpace(v.ViewCaption))
                {
                    linkeditem.SetAttribute("ViewCaption", v.ViewCaption);
                    // The caption counts toward the returned total but not toward the subcount
                    // stored in the tag. For example, a captioned view whose band and column
                    // helpers return 2 and 3 stores 5 in the tag and adds 6 to count.
                    count++;
                    if (match != null)
                    {
                        // A blank translation is not copied, so the added element lacks the
                        // attribute rather than carrying an empty string.
                        string strval = match.GetAttribute("ViewCaption");
                        if (!string.IsNullOrWhiteSpace(strval))
                            xmlitem.SetAttribute("ViewCaption", strval);
                    }
                }
                LinkedXmlElement.AppendChild(linkeditem);
                XmlAddElement.AppendChild(xmlitem);
                CurrentNode.Tag = new NodeTag(linkeditem, xmlitem, subcount);
                ApplyNodeStatus(CurrentNode);
                ParentNode.Nodes.Add(CurrentNode);
                count += subcount;
            }
            return count;
        }

        /// <summary>
        /// Outputs count of all translatable bar items that match, grouped under one common node.
        /// </summary>
        /// <param name="LinkedXmlElement">Linked Xml node.</param>
        /// <param name="XmlAddElement">Xml node to link to (if match found).</param>
        /// <param name="XmlMatchElement">Unmatched linked Xml node.</param>
        /// <param name="ParentNode">Parent tree node of this node.</param>
        /// <param name="items">Items to match Xml nodes against.</param>
        /// <returns>Count of matches found.</returns>
		private int AppendBarItems(System.Xml.XmlElement LinkedXmlElement, System.Xml.XmlElement XmlAddElement, System.Xml.XmlElement XmlMatchElement,
            TreeNode ParentNode, AGBarItem[] items)
		{
		    TreeNode CurrentNode;
		    int count = 0;

            XmlElement linkeditem = LinkedXmlElement.OwnerDocument.CreateElement("BarItems");
            XmlElement xmlitem = XmlAddElement.OwnerDocument.CreateElement("BarItems");
            // The group has no name, so only the first BarItems child of the match parent is used,
            // with no Name or Matched filter.
            XmlElement match = XmlMatchElement != null ? XmlMatchElement.SelectSingleNode("BarItems") as XmlElement : null;

            CurrentNode = new TreeNode(linkeditem.Name, 5, 5);
            count += AppendNestedBarItems(linkeditem, xmlitem, match, CurrentNode, items);
            // If nothing in the bar tree is translatable, the group element is never attached.
            // This also discards any placeholder children that AppendNestedBarItems put into it.
            if (count <= 0)
                return count;

            LinkedXmlElement.AppendChild(linkeditem);
            XmlAddElement.AppendChild(xmlitem);
            // Unlike the other methods, the tag receives the full total here, since the group has
            // no text of its own.
            CurrentNode.Tag = new NodeTag(linkeditem, xmlitem, count);
            ApplyNodeStatus(CurrentNode);
            ParentNode.Nodes.Add(CurrentNode);
            return count;
        }

        /// <summary>
        /// Outputs count of all translatable items that match, for the specified nodes (used recursively).
        /// </summary>
        /// <param name="LinkedXmlElement">Linked Xml node.</param>
        /// <param name="XmlAddElement">Xml node to link to (if match found).</param>
        /// <param name="XmlMatchElement">Unmatched linked Xml node.</param>
        /// <param name="ParentNode">Parent tree node of this node.</param>
        /// <param name="items">Items to match Xml nodes against.</param>
        /// <returns>Count of matches found.</returns>
		private int AppendNestedBarItems(System.Xml.XmlElement LinkedXmlElement, System.Xml.XmlElement XmlAddElement, System.Xml.XmlElement XmlMatchElement,
            TreeNode ParentNode, AGBarItem[] items)
		{
		    TreeNode CurrentNode;
            int subcount;
		    int count = 0;
            int index;

            for (index = 0; index < items.Length; index++)
            {
                AGBarItem item = items[index];
                XmlElement linkeditem = LinkedXmlElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlitem = XmlAddElement.OwnerDocument.CreateElement(item.GetType().Name);
                // Bar items are matched by index in ChildNodes, not by name. A child at that index
                // that is not an element, such as whitespace text or a comment, yields null and
                // the item gets no translation. Matching lines up only when the saved file has one
                // child per item in the same order.
                XmlElement match = XmlMatchElement != null && index < XmlMatchElement.ChildNodes.Count ? XmlMatchElement.ChildNodes[index] as XmlElement : null;

                CurrentNode = new TreeNode(linkeditem.Name, 5, 5);
                // Only AGBarMenu items with a non-null Items array are descended into, with the
                // matched child as the next match parent.
                if (item is AGBarMenu)
                {
                    if (((AGBarMenu)item).Items != null)
                        subcount = AppendNestedBarItems(linkeditem, xmlitem,  match, CurrentNode, ((AGBarMenu)item).Items);
                    else
                        subcount = 0;
                }
                else
                    subcount = 0;
                // Such placeholders are appended to both documents but get no tree node and add
                // nothing to the count.
                if (string.IsNullOrWhiteSpace(item.Caption) && (subcount == 0))
                {
                    // kept empty, so each saved item stays at its item's place (they are matched by place)
                    LinkedXmlElement.AppendChild(linkeditem);
                    XmlAddElement.AppendChild(xmlitem);
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(item.Caption))
                {
                    // A captioned item adds one to the count, and its menu children add subcount
                    // on top, but the tag only receives subcount.
                    count++;
                    if (!string.IsNullOrWhiteSpace(item.Caption))
                    {
                        linkeditem.SetAttribute("Caption", item.Caption);
                        if (match != null)
                        {
                            // The translation is read from the element at the same position in the
                            // saved file.
                            string strval = match.GetAttribute("Caption");
                            if (!string.IsNullOrWhiteSpace(strval))
                                xmlitem.SetAttribute("Caption", strval);
                        }
                    }
                }
                LinkedXmlElement.AppendChild(linkeditem);
                XmlAddElement.AppendChild(xmlitem);
                CurrentNode.Tag = new NodeTag(linkeditem, xmlitem, subcount);
                ApplyNodeStatus(CurrentNode);
                ParentNode.Nodes.Add(CurrentNode);
                count += subcount;
            }
            return count;
        }
        /// <summary>
        /// Outputs count of all translatable items that match, for the specified nodes (used recursively).
        /// </summary>
        /// <param name="LinkedXmlElement">Linked Xml node.</param>
        /// <param name="XmlAddElement">Xml node to link to (if match found).</param>
        /// <param name="XmlMatchElement">Unmatched linked Xml node.</param>
        /// <param name="ParentNode">Parent tree node of this node.</param>
        /// <param name="cltItems">Items to match Xml nodes against.</param>
        /// <returns>Count of matches found.</returns>
		private int AppendToolStripItems(System.Xml.XmlElement LinkedXmlElement, System.Xml.XmlElement XmlAddElement, System.Xml.XmlElement XmlMatchElement,
            TreeNode ParentNode, ToolStripItemCollection cltItems)
		{
		    TreeNode CurrentNode;
            int subcount;
		    int count = 0;

		    // Matching here is by type name and Name, so an item's position does not matter.
		    foreach (ToolStripItem item in cltItems)
		    {
                // Unnamed items and separators are skipped outright, so they get no XML element
                // either.
                if (string.IsNullOrWhiteSpace(item.Name))
                    continue;
                if (item is ToolStripSeparator)
                    continue;

                XmlElement linkeditem = LinkedXmlElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement xmlitem = XmlAddElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement match = XmlMatchElement != null ? XmlMatchElement.SelectSingleNode(item.GetType().Name + @"[@Name=""" + item.Name + @""" and not(@Matched='true')]") as XmlElement : null;

                CurrentNode = new TreeNode(linkeditem.Name + ": " + item.Name, 5, 5);
                // Drop-down items such as menu items and drop-down or split buttons recurse into
                // their DropDownItems. Nested names are therefore looked up only under their own
                // parent's matched entry.
                if (item is ToolStripDropDownItem)
                    subcount = AppendToolStripItems(linkeditem, xmlitem, match, CurrentNode, ((ToolStripDropDownItem)item).DropDownItems);
                else
                    subcount = 0;
                // Combo box list entries are added by AppendListNodes under the same node and
                // counted together with any children.
                if (item is ToolStripComboBox)
                    subcount += AppendListNodes(linkeditem, xmlitem, match, CurrentNode, ((ToolStripComboBox)item).Items);
                if (string.IsNullOrWhiteSpace(item.Text) && string.IsNullOrWhiteSpace(item.ToolTipText) && (subcount == 0))
		            continue;

                linkeditem.SetAttribute("Name", item.Name);
                xmlitem.SetAttribute("Name", item.Name);
                // Text and tooltip together count as one item. For example, an item with both plus
                // two translatable drop-down children adds 3 to count and stores 2 in the tag.
                if (!(string.IsNullOrWhiteSpace(item.Text) && string.IsNullOrWhiteSpace(item.ToolTipText)))
                {
                    count++;
                    if (!string.IsNullOrWhiteSpace(item.Text))
                    {
                        linkeditem.SetAttribute("Text", item.Text);
                        if (match != null)
                        {
                            // Text and tooltip are copied independently, so a match may supply one
                            // translation while the other stays untranslated.
                            string strval = match.GetAttribute("Text");
                            if (!string.IsNullOrWhiteSpace(strval))
                                xmlitem.SetAttribute("Text", strval);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(item.ToolTipText))
                    {
                        linkeditem.SetAttribute("ToolTipText", item.ToolTipText);
                        if (match != null)
                        {
                            string strval = match.GetAttribute("ToolTipText");
                            if (!string.IsNullOrWhiteSpace(strval))
                                xmlitem.SetAttribute("ToolTipText", strval);
                        }
                    }
                }
                // Both elements are appended at the same step, keeping the added document's order
                // parallel to the linked one.
                LinkedXmlElement.AppendChild(linkeditem);
                XmlAddElement.AppendChild(xmlitem);
                CurrentNode.Tag = new NodeTag(linkeditem, xmlitem, subcount);
                ApplyNodeStatus(CurrentNode);
                ParentNode.Nodes.Add(CurrentNode);
                count += subcount;
            }
            return count;
        }
        #endregion
	}
}
