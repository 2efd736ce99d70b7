/*
 * Mirrors the named bands and columns of banded grids and tree lists, and the items of a radio
 * group, into two parallel XML trees and into a WinForms TreeNode hierarchy. The element passed as
 * re receives each control's current Caption, ToolTip or Description text. The element passed as
 * ce receives only the values found on the matching element under cd, when one exists. Each method
 * returns how many entries carry text, and band methods add their descendants' counts, so a caller
 * can total a whole subtree. Every created TreeNode gets a NodeTag linking both new elements
 * before AggregateNodeCounts runs on it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList.Columns;
namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Walks bands depth first, building each child band's subtree before deciding whether the
		/// band itself is kept. A band with no Caption or ToolTip is still emitted when a
		/// descendant produced text, so the path down to translatable children survives. Example:
		/// band A without text holding band B with a Caption gives 1 from the recursive call, and A
		/// is kept with only its Name. The return is therefore 1, or 2 if A also had text.
		/// </summary>
		private int BuildBandedGridBandNodes(XmlElement re, XmlElement ce, XmlElement cd, TreeNode n, GridBandCollection B)
		{

			int num = 0;
			foreach (GridBand current in B)
			{
				if (!string.IsNullOrWhiteSpace(current.Name))
				{
					XmlElement xmlElement = re.OwnerDocument.CreateElement(current.GetType().Name);
					XmlElement xmlElement2 = ce.OwnerDocument.CreateElement(current.GetType().Name);
					// Looks up the band of the same element type and Name under cd, so that
					// element's children serve as the lookup context for the recursive call below;
					// a missing match passes null and disables lookups for the whole subtree.
					XmlElement xmlElement3 = (cd != null) ? (cd.SelectSingleNode(current.GetType().Name + "[@Name='" + current.Name + "']") as XmlElement) : null;
					TreeNode treeNode = new TreeNode(xmlElement.Name + " " + current.Name, 6, 6);
					// The new elements and node are filled by recursion first, so child elements
					// and child tree nodes already exist when this band is appended and
					// aggregated.
					int num2 = this.BuildBandedGridBandNodes(xmlElement, xmlElement2, xmlElement3, treeNode, current.Children);
					// True when the band has no text of its own; such a band is never counted in
					// num and gets no Caption or ToolTip attribute.
					bool flag = string.IsNullOrWhiteSpace(current.Caption) && string.IsNullOrWhiteSpace(current.ToolTip);
					if (!flag || num2 != 0)
					{
						xmlElement.SetAttribute("Name", current.Name);
						xmlElement2.SetAttribute("Name", current.Name);
						if (!flag)
						{
							num++;
							if (!string.IsNullOrWhiteSpace(current.Caption))
							{
								xmlElement.SetAttribute("Caption", current.Caption);
								// The ce element gets a Caption only when the source band has one
								// and the looked-up element holds a non-blank value; otherwise the
								// attribute is left off rather than copied from the control.
								if (xmlElement3 != null)
								{
									string attribute = xmlElement3.GetAttribute("Caption");
									if (!string.IsNullOrWhiteSpace(attribute))
									{
										xmlElement2.SetAttribute("Caption", attribute);
									}
								}
							}
							if (!string.IsNullOrWhiteSpace(current.ToolTip))
							{
								xmlElement.SetAttribute("ToolTip", current.ToolTip);
								if (xmlElement3 != null)
								{
									string attribute2 = xmlElement3.GetAttribute("ToolTip");
									if (!string.IsNullOrWhiteSpace(attribute2))
									{
										xmlElement2.SetAttribute("ToolTip", attribute2);
									}
								}
							}
						}
						// Elements are appended only for kept bands, so a band dropped here leaves
						// nothing behind under re or ce, not even an empty element.
						re.AppendChild(xmlElement);
						ce.AppendChild(xmlElement2);
						treeNode.Tag = new TranslatorForm.NodeTag(xmlElement, xmlElement2, num2);
						this.AggregateNodeCounts(treeNode);
						n.Nodes.Add(treeNode);
						// Adds the descendants' count on top of this band's own 0 or 1, giving the
						// subtree total the caller receives.
						num += num2;
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Handles a flat column list without recursion: a column is emitted only when it has a
		/// Name and a non-blank Caption or ToolTip, and each emitted column adds exactly 1 to the
		/// result.
		/// </summary>
		private int BuildGridColumnNodes(XmlElement re, XmlElement ce, XmlElement cd, TreeNode n, GridColumnCollection B)
		{

			int num = 0;
			foreach (GridColumn current in B)
			{
				if (!string.IsNullOrWhiteSpace(current.Name))
				{
					if (!string.IsNullOrWhiteSpace(current.Caption) || !string.IsNullOrWhiteSpace(current.ToolTip))
					{
						XmlElement xmlElement = re.OwnerDocument.CreateElement(current.GetType().Name);
						XmlElement xmlElement2 = ce.OwnerDocument.CreateElement(current.GetType().Name);
						// Columns are matched under cd by the FieldName attribute, and the
						// column's Name is what gets written into FieldName below, so lookups
						// depend on that attribute carrying the Name.
						XmlElement xmlElement3 = (cd != null) ? (cd.SelectSingleNode(current.GetType().Name + "[@FieldName='" + current.Name + "']") as XmlElement) : null;
						TreeNode treeNode = new TreeNode(xmlElement.Name + " " + current.Name, 6, 6);
						num++;
						xmlElement2.SetAttribute("FieldName", current.Name);
						xmlElement.SetAttribute("FieldName", current.Name);
						if (!string.IsNullOrWhiteSpace(current.Caption))
						{
							xmlElement.SetAttribute("Caption", current.Caption);
							if (xmlElement3 != null)
							{
								string attribute = xmlElement3.GetAttribute("Caption");
								if (!string.IsNullOrWhiteSpace(attribute))
								{
									xmlElement2.SetAttribute("Caption", attribute);
								}
							}
						}
						if (!string.IsNullOrWhiteSpace(current.ToolTip))
						{
							xmlElement.SetAttribute("ToolTip", current.ToolTip);
							if (xmlElement3 != null)
							{
								string attribute2 = xmlElement3.GetAttribute("ToolTip");
								if (!string.IsNullOrWhiteSpace(attribute2))
								{
									xmlElement2.SetAttribute("ToolTip", attribute2);
								}
							}
						}
						re.AppendChild(xmlElement);
						ce.AppendChild(xmlElement2);
						// Columns have no child entries, so their NodeTag is given a count of 0.
						treeNode.Tag = new TranslatorForm.NodeTag(xmlElement, xmlElement2, 0);
						this.AggregateNodeCounts(treeNode);
						n.Nodes.Add(treeNode);
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Follows the same keep-if-self-or-descendant rule and counting as the grid band walk,
		/// recursing through each band's Bands collection instead of Children.
		/// </summary>
		private int BuildTreeListBandNodes(XmlElement re, XmlElement ce, XmlElement cd, TreeNode n, TreeListBandCollection B)
		{

			int num = 0;
			foreach (TreeListBand current in B)
			{
				if (!string.IsNullOrWhiteSpace(current.Name))
				{
					XmlElement xmlElement = re.OwnerDocument.CreateElement(current.GetType().Name);
					XmlElement xmlElement2 = ce.OwnerDocument.CreateElement(current.GetType().Name);
					XmlElement xmlElement3 = (cd != null) ? (cd.SelectSingleNode(current.GetType().Name + "[@Name='" + current.Name + "']") as XmlElement) : null;
					TreeNode treeNode = new TreeNode(xmlElement.Name + " " + current.Name, 6, 6);
					int num2 = this.BuildTreeListBandNodes(xmlElement, xmlElement2, xmlElement3, treeNode, current.Bands);
					bool flag = string.IsNullOrWhiteSpace(current.Caption) && string.IsNullOrWhiteSpace(current.ToolTip);
					if (!flag || num2 != 0)
					{
						xmlElement.SetAttribute("Name", current.Name);
						xmlElement2.SetAttribute("Name", current.Name);
						if (!flag)
						{
							num++;
							if (!string.IsNullOrWhiteSpace(current.Caption))
							{
								xmlElement.SetAttribute("Caption", current.Caption);
								if (xmlElement3 != null)
								{
									string attribute = xmlElement3.GetAttribute("Caption");
									if (!string.IsNullOrWhiteSpace(attribute))
									{
										xmlElement2.SetAttribute("Caption", attribute);
									}
								}
							}
							if (!string.IsNullOrWhiteSpace(current.ToolTip))
							{
								xmlElement.SetAttribute("ToolTip", current.ToolTip);
								if (xmlElement3 != null)
								{
									string attribute2 = xmlElement3.GetAttribute("ToolTip");
									if (!string.IsNullOrWhiteSpace(attribute2))
									{
										xmlElement2.SetAttribute("ToolTip", attribute2);
									}
								}
							}
						}
						re.AppendChild(xmlElement);
						// Tag is assigned before the ce element is appended; either order leaves
						// the same state by the time AggregateNodeCounts runs.
						treeNode.Tag = new TranslatorForm.NodeTag(xmlElement, xmlElement2, num2);
						ce.AppendChild(xmlElement2);
						this.AggregateNodeCounts(treeNode);
						n.Nodes.Add(treeNode);
						num += num2;
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Same emission and counting rules as the grid column walk, applied to tree list columns
		/// matched under cd by FieldName.
		/// </summary>
		private int BuildTreeListColumnNodes(XmlElement re, XmlElement ce, XmlElement cd, TreeNode n, TreeListColumnCollection B)
		{

			int num = 0;
			foreach (TreeListColumn current in B)
			{
				if (!string.IsNullOrWhiteSpace(current.Name))
				{
					if (!string.IsNullOrWhiteSpace(current.Caption) || !string.IsNullOrWhiteSpace(current.ToolTip))
					{
						XmlElement xmlElement = re.OwnerDocument.CreateElement(current.GetType().Name);
						XmlElement xmlElement2 = ce.OwnerDocument.CreateElement(current.GetType().Name);
						XmlElement xmlElement3 = (cd != null) ? (cd.SelectSingleNode(current.GetType().Name + "[@FieldName='" + current.Name + "']") as XmlElement) : null;
						TreeNode treeNode = new TreeNode(xmlElement.Name + " " + current.Name, 6, 6);
						num++;
						xmlElement2.SetAttribute("FieldName", current.Name);
						xmlElement.SetAttribute("FieldName", current.Name);
						if (!string.IsNullOrWhiteSpace(current.Caption))
						{
							xmlElement.SetAttribute("Caption", current.Caption);
							if (xmlElement3 != null)
							{
								string attribute = xmlElement3.GetAttribute("Caption");
								if (!string.IsNullOrWhiteSpace(attribute))
								{
									xmlElement2.SetAttribute("Caption", attribute);
								}
							}
						}
						if (!string.IsNullOrWhiteSpace(current.ToolTip))
						{
							xmlElement.SetAttribute("ToolTip", current.ToolTip);
							if (xmlElement3 != null)
							{
								string attribute2 = xmlElement3.GetAttribute("ToolTip");
								if (!string.IsNullOrWhiteSpace(attribute2))
								{
									xmlElement2.SetAttribute("ToolTip", attribute2);
								}
							}
						}
						re.AppendChild(xmlElement);
						treeNode.Tag = new TranslatorForm.NodeTag(xmlElement, xmlElement2, 0);
						ce.AppendChild(xmlElement2);
						this.AggregateNodeCounts(treeNode);
						n.Nodes.Add(treeNode);
					}
				}
			}
			return num;
		}
		/// <summary>
		/// Builds one group element pair and group node for the whole collection and one child per
		/// item, then attaches the group only when at least one item has a Description. The result
		/// is the number of such items, or 0 when nothing is attached.
		/// </summary>
		private int BuildRadioGroupItemNodes(XmlElement re, XmlElement ce, XmlElement cd, TreeNode n, RadioGroupItemCollection B)
		{

			int num = 0;
			XmlElement groupElement = re.OwnerDocument.CreateElement(B.GetType().Name);
			XmlElement groupElement2 = ce.OwnerDocument.CreateElement(B.GetType().Name);
			// The group lookup under cd and the item lookup below use string literals resolved at
			// run time through StringResolver; a missing group leaves itemElements null.
			XmlElement groupElement3 = (cd != null) ? (cd.SelectSingleNode(B.GetType().Name + StringResolver.Decode("", 63201)) as XmlElement) : null;
			TreeNode groupNode = new TreeNode(groupElement.Name + StringResolver.Decode("", 61368), 0, 0);
			XmlNodeList itemElements = (groupElement3 != null) ? groupElement3.SelectNodes(StringResolver.Decode("", 59936)) : null;
			for (int i = 0; i < B.Count; i++)
			{
				RadioGroupItem radioGroupItem = B[i];
				XmlElement xmlElement = re.OwnerDocument.CreateElement(radioGroupItem.GetType().Name);
				XmlElement xmlElement2 = ce.OwnerDocument.CreateElement(radioGroupItem.GetType().Name);
				// Items are paired with lookup elements by position, not by name; the XmlNodeList
				// indexer yields null past its end, so extra items simply get no looked-up
				// Description.
				XmlElement xmlElement3 = (itemElements != null) ? (itemElements[i] as XmlElement) : null;
				// Every item gets an element pair and a tree node even without a Description, so
				// positions inside the group match the collection's order.
				TreeNode treeNode = new TreeNode(xmlElement.Name, 6, 6);
				if (!string.IsNullOrWhiteSpace(radioGroupItem.Description))
				{
					xmlElement.SetAttribute("Description", radioGroupItem.Description);
					num++;
					if (xmlElement3 != null)
					{
						string attribute = xmlElement3.GetAttribute("Description");
						if (!string.IsNullOrWhiteSpace(attribute))
						{
							xmlElement2.SetAttribute("Description", attribute);
						}
					}
				}
				groupElement.AppendChild(xmlElement);
				groupElement2.AppendChild(xmlElement2);
				treeNode.Tag = new TranslatorForm.NodeTag(xmlElement, xmlElement2, 0);
				this.AggregateNodeCounts(treeNode);
				groupNode.Nodes.Add(treeNode);
			}
			// With zero described items the group elements and node are discarded, and the item
			// elements built in the loop go with them.
			if (num > 0)
			{
				// Both group elements get the same Tag attribute value "ag_program".
				groupElement.SetAttribute("Tag", "ag_program");
				groupElement2.SetAttribute("Tag", "ag_program");
				re.AppendChild(groupElement);
				ce.AppendChild(groupElement2);
				groupNode.Tag = new TranslatorForm.NodeTag(groupElement, groupElement2, num);
				this.AggregateNodeCounts(groupNode);
				n.Nodes.Add(groupNode);
			}
			return num;
		}
	}
}
