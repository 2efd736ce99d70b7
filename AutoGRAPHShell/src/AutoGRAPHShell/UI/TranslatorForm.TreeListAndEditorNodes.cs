/*
 * Walks DevExpress tree-list bands and columns, radio group items, lookup columns and layout
 * items, and copies each one that carries text into two parallel XML trees. The source tree gets
 * the current texts. The target tree gets texts copied from a matching element under
 * existingParent, when one is found. Each exported entry also becomes a TreeNode whose Tag is a
 * NodeTag pairing its source and target elements; it goes through ApplyNodeStatus before it is
 * attached under the caller's node. Every method returns the number of text-bearing entries it
 * exported, so callers can add up counts and drop branches that have none.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;
namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Recurses through nested bands and returns the number of bands with a caption or tooltip
		/// in this subtree. For example, band A with a caption holding child band B with only a
		/// tooltip: B's level returns 1, so A gets childCount 1, adds 1 for its own text and
		/// returns 2.
		/// </summary>
		private int ExportBands(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, TreeListBandCollection bands)
		{
			int num = 0;
			foreach (TreeListBand treeListBand in bands)
			{
				if (!string.IsNullOrWhiteSpace(treeListBand.Name))
				{
					// Elements are named after the runtime type, so source, target and existing
					// entries line up by type name plus the Name attribute.
					XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(treeListBand.GetType().Name);
					XmlElement targetElement = targetParent.OwnerDocument.CreateElement(treeListBand.GetType().Name);
					// With no existing translation, existingParent is null and every target
					// attribute stays unset, including those of deeper bands, since the null is
					// passed down.
					XmlElement existingElement = ((existingParent != null) ? (existingParent.SelectSingleNode(treeListBand.GetType().Name + StringDecoder.DecodeString("簫䴭蝯霱碳薵題ᛗ", 58182) + treeListBand.Name + StringDecoder.DecodeString("", 62058)) as XmlElement) : null);
					TreeNode treeNode = new TreeNode(sourceElement.Name + StringDecoder.DecodeString("馋鲍襏詑鵓涕", 59488) + treeListBand.Name, 6, 6);
					// Children are exported before the skip test because that test needs their
					// count. Their elements hang off sourceElement and targetElement, which are
					// not yet attached to any parent.
					int childCount = this.ExportBands(sourceElement, targetElement, existingElement, treeNode, treeListBand.Bands);
					bool hasText = !string.IsNullOrWhiteSpace(treeListBand.Caption) || !string.IsNullOrWhiteSpace(treeListBand.ToolTip);
					// A band with no text and no counted descendants is dropped whole: its
					// elements are never appended and its TreeNode, with any child nodes, is
					// discarded.
					if (!hasText && childCount == 0)
					{
						continue;
					}
					sourceElement.SetAttribute(StringDecoder.DecodeString("ḍᙻ", 58935), treeListBand.Name);
					targetElement.SetAttribute(StringDecoder.DecodeString("ḍᙻ", 58935), treeListBand.Name);
					// A band kept only for its children gets the Name attribute but adds nothing
					// to the count itself.
					if (hasText)
					{
						num++;
						if (!string.IsNullOrWhiteSpace(treeListBand.Caption))
						{
							sourceElement.SetAttribute(StringDecoder.DecodeString("ᙴ᠚", 60067), treeListBand.Caption);
							if (existingElement != null)
							{
								string attribute = existingElement.GetAttribute(StringDecoder.DecodeString("ᙴ᠚", 60067));
								if (!string.IsNullOrWhiteSpace(attribute))
								{
									// A translation is copied only when it is non-blank, so a
									// blank existing value leaves the target without the
									// attribute.
									targetElement.SetAttribute(StringDecoder.DecodeString("ᙴ᠚", 60067), attribute);
								}
							}
						}
						if (!string.IsNullOrWhiteSpace(treeListBand.ToolTip))
						{
							sourceElement.SetAttribute(StringDecoder.DecodeString("ᘜ᡺", 61731), treeListBand.ToolTip);
							if (existingElement != null)
							{
								string attribute2 = existingElement.GetAttribute(StringDecoder.DecodeString("ᘜ᡺", 61731));
								if (!string.IsNullOrWhiteSpace(attribute2))
								{
									targetElement.SetAttribute(StringDecoder.DecodeString("ᘜ᡺", 61731), attribute2);
								}
							}
						}
					}
					sourceParent.AppendChild(sourceElement);
					targetParent.AppendChild(targetElement);
					// The NodeTag holds the descendant count (not including this band), which
					// ApplyNodeStatus receives with the node.
					treeNode.Tag = new NodeTag(sourceElement, targetElement, childCount);
					this.ApplyNodeStatus(treeNode);
					parentNode.Nodes.Add(treeNode);
					// The total is this band's own 0 or 1 plus every counted descendant.
					num += childCount;
				}
			}
			return num;
		}
		/// <summary>
		/// Flat, non-recursive export. Only columns with a Name and at least one of caption or
		/// tooltip are included, so each included column adds exactly 1 to the count, even when it
		/// has both texts.
		/// </summary>
		private int ExportColumns(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, TreeListColumnCollection columns)
		{
			int num = 0;
			foreach (TreeListColumn treeListColumn in columns)
			{
				if (!string.IsNullOrWhiteSpace(treeListColumn.Name) && (!string.IsNullOrWhiteSpace(treeListColumn.Caption) || !string.IsNullOrWhiteSpace(treeListColumn.ToolTip)))
				{
					XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(treeListColumn.GetType().Name);
					XmlElement targetElement = targetParent.OwnerDocument.CreateElement(treeListColumn.GetType().Name);
					// The existing column is looked up by type name and Name, the same way bands
					// are matched.
					XmlElement existingElement = ((existingParent != null) ? (existingParent.SelectSingleNode(treeListColumn.GetType().Name + StringDecoder.DecodeString("詎譐詜譀譨诖诼諬譬諄諴諬讄诮ᣄṗ旒睪", 59403) + treeListColumn.Name + StringDecoder.DecodeString("", 59839)) as XmlElement) : null);
					TreeNode treeNode = new TreeNode(sourceElement.Name + StringDecoder.DecodeString("僺兼侼农先兺刡", 62915) + treeListColumn.Name, 6, 6);
					sourceElement.SetAttribute(StringDecoder.DecodeString("畲绪睺", 58131), treeListColumn.Name);
					targetElement.SetAttribute(StringDecoder.DecodeString("畲绪睺", 58131), treeListColumn.Name);
					num++;
					if (!string.IsNullOrWhiteSpace(treeListColumn.Caption))
					{
						sourceElement.SetAttribute(StringDecoder.DecodeString("睽灳矻钵瀽砻", 59928), treeListColumn.Caption);
						if (existingElement != null)
						{
							string attribute = existingElement.GetAttribute(StringDecoder.DecodeString("睽灳矻钵瀽砻", 59928));
							if (!string.IsNullOrWhiteSpace(attribute))
							{
								targetElement.SetAttribute(StringDecoder.DecodeString("睽灳矻钵瀽砻", 59928), attribute);
							}
						}
					}
					if (!string.IsNullOrWhiteSpace(treeListColumn.ToolTip))
					{
						sourceElement.SetAttribute(StringDecoder.DecodeString("瀥窑穖礎瘏", 59664), treeListColumn.ToolTip);
						if (existingElement != null)
						{
							string attribute2 = existingElement.GetAttribute(StringDecoder.DecodeString("瀥窑穖礎瘏", 59664));
							if (!string.IsNullOrWhiteSpace(attribute2))
							{
								targetElement.SetAttribute(StringDecoder.DecodeString("瀥窑穖礎瘏", 59664), attribute2);
							}
						}
					}
					sourceParent.AppendChild(sourceElement);
					targetParent.AppendChild(targetElement);
					// Columns have no children, so the NodeTag count is 0.
					treeNode.Tag = new NodeTag(sourceElement, targetElement, 0);
					this.ApplyNodeStatus(treeNode);
					parentNode.Nodes.Add(treeNode);
				}
			}
			return num;
		}
		/// <summary>
		/// Wraps all radio items in one container element named after the collection type. Existing
		/// items are matched by position, not by name, so reordering the items in the editor pairs
		/// them with the wrong translations.
		/// </summary>
		private int ExportRadioGroupItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, RadioGroupItemCollection items)
		{
			int num = 0;
			XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(items.GetType().Name);
			XmlElement targetElement = targetParent.OwnerDocument.CreateElement(items.GetType().Name);
			XmlElement existingElement = ((existingParent != null) ? (existingParent.SelectSingleNode(items.GetType().Name + StringDecoder.DecodeString("簃籉篓筸簉簢筨籔籘", 60390)) as XmlElement) : null);
			TreeNode treeNode = new TreeNode(sourceElement.Name + StringDecoder.DecodeString("薶蓚薺蒨蓬薷", 62148), 0, 0);
			// existingItems stays null when there is no existing container, which makes every
			// existingItem null below.
			XmlNodeList existingItems = ((existingElement != null) ? existingElement.SelectNodes(StringDecoder.DecodeString("䔮䔩䔳䔦", 58645)) : null);
			int i = 0;
			int count = items.Count;
			while (i < count)
			{
				RadioGroupItem radioGroupItem = items[i];
				XmlElement sourceItem = sourceParent.OwnerDocument.CreateElement(radioGroupItem.GetType().Name);
				XmlElement targetItem = targetParent.OwnerDocument.CreateElement(radioGroupItem.GetType().Name);
				// XmlNodeList's indexer returns null past its end, so items added since the
				// existing file was written simply get no translation.
				XmlElement existingItem = ((existingItems != null) ? (existingItems[i] as XmlElement) : null);
				// Every item gets an element and a node, even one without a description; they only
				// become visible if the container is attached.
				TreeNode itemNode = new TreeNode(sourceItem.Name, 6, 6);
				if (!string.IsNullOrWhiteSpace(radioGroupItem.Description))
				{
					sourceItem.SetAttribute(StringDecoder.DecodeString("薵蓙薮蒯蓺薯蓧蓓蓙", 63094), radioGroupItem.Description);
					num++;
					if (existingItem != null)
					{
						string attribute = existingItem.GetAttribute(StringDecoder.DecodeString("薵蓙薮蒯蓺薯蓧蓓蓙", 63094));
						if (!string.IsNullOrWhiteSpace(attribute))
						{
							targetItem.SetAttribute(StringDecoder.DecodeString("薵蓙薮蒯蓺薯蓧蓓蓙", 63094), attribute);
						}
					}
				}
				sourceElement.AppendChild(sourceItem);
				targetElement.AppendChild(targetItem);
				itemNode.Tag = new NodeTag(sourceItem, targetItem, 0);
				this.ApplyNodeStatus(itemNode);
				treeNode.Nodes.Add(itemNode);
				i++;
			}
			// The container is attached only when at least one description was found. Otherwise
			// the built elements and nodes are discarded and the method returns 0.
			if (num > 0)
			{
				// The same fixed attribute pair is written to both container elements, so source
				// and target stay structurally alike.
				sourceElement.SetAttribute(StringDecoder.DecodeString("啠嚎啊啘啎嚑問嚊啘啘", 60180), StringDecoder.DecodeString("霓鰣鮫", 58647));
				targetElement.SetAttribute(StringDecoder.DecodeString("啠嚎啊啘啎嚑問嚊啘啘", 60180), StringDecoder.DecodeString("霓鰣鮫", 58647));
				sourceParent.AppendChild(sourceElement);
				targetParent.AppendChild(targetElement);
				treeNode.Tag = new NodeTag(sourceElement, targetElement, num);
				this.ApplyNodeStatus(treeNode);
				parentNode.Nodes.Add(treeNode);
			}
			return num;
		}
		/// <summary>
		/// Mirrors ExportRadioGroupItems: one container for the collection, items matched to
		/// existing ones by position, and the container attached only if some caption was found.
		/// </summary>
		private int ExportLookUpColumns(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, LookUpColumnInfoCollection columns)
		{
			int num = 0;
			XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(columns.GetType().Name);
			XmlElement targetElement = targetParent.OwnerDocument.CreateElement(columns.GetType().Name);
			XmlElement existingElement = ((existingParent != null) ? (existingParent.SelectSingleNode(columns.GetType().Name + StringDecoder.DecodeString("镅钊锱鍧镝钣钉", 62308)) as XmlElement) : null);
			TreeNode treeNode = new TreeNode(sourceElement.Name + StringDecoder.DecodeString("䅁䄑䄄䄟", 59663), 0, 0);
			XmlNodeList existingItems = ((existingElement != null) ? existingElement.SelectNodes(StringDecoder.DecodeString("⁙⁆⁔⁅", 61535)) : null);
			int i = 0;
			int count = columns.Count;
			while (i < count)
			{
				LookUpColumnInfo lookUpColumnInfo = columns[i];
				XmlElement sourceItem = sourceParent.OwnerDocument.CreateElement(lookUpColumnInfo.GetType().Name);
				XmlElement targetItem = targetParent.OwnerDocument.CreateElement(lookUpColumnInfo.GetType().Name);
				// Positional pairing means existingItems[i] is null past the end of the existing
				// list, leaving that target caption unset.
				XmlElement existingItem = ((existingItems != null) ? (existingItems[i] as XmlElement) : null);
				TreeNode itemNode = new TreeNode(sourceItem.Name, 6, 6);
				if (!string.IsNullOrWhiteSpace(lookUpColumnInfo.Caption))
				{
					sourceItem.SetAttribute(StringDecoder.DecodeString("⁉⁃\u205d⁍", 63590), lookUpColumnInfo.Caption);
					num++;
					if (existingItem != null)
					{
						string attribute = existingItem.GetAttribute(StringDecoder.DecodeString("⁉⁃\u205d⁍", 63590));
						if (!string.IsNullOrWhiteSpace(attribute))
						{
							targetItem.SetAttribute(StringDecoder.DecodeString("⁉⁃\u205d⁍", 63590), attribute);
						}
					}
				}
				sourceElement.AppendChild(sourceItem);
				targetElement.AppendChild(targetItem);
				itemNode.Tag = new NodeTag(sourceItem, targetItem, 0);
				this.ApplyNodeStatus(itemNode);
				treeNode.Nodes.Add(itemNode);
				i++;
			}
			// With no captions at all, nothing is attached and 0 is returned, although item
			// elements were built.
			if (num > 0)
			{
				sourceElement.SetAttribute(StringDecoder.DecodeString("亾䁑䁞义", 62098), StringDecoder.DecodeString("⹜⹏", 61978));
				targetElement.SetAttribute(StringDecoder.DecodeString("亾䁑䁞义", 62098), StringDecoder.DecodeString("⹜⹏", 61978));
				sourceParent.AppendChild(sourceElement);
				targetParent.AppendChild(targetElement);
				treeNode.Tag = new NodeTag(sourceElement, targetElement, num);
				this.ApplyNodeStatus(treeNode);
				parentNode.Nodes.Add(treeNode);
			}
			return num;
		}
		/// <summary>
		/// Exports each layout item that passes the shared filter. Every such item counts as 1,
		/// whether or not its Text has content.
		/// </summary>
		private int ExportLayoutItems(XmlElement sourceParent, XmlElement targetParent, XmlElement existingParent, TreeNode parentNode, ReadOnlyItemCollection items)
		{
			int num = 0;
			// The filter delegate is created once from FilterCache.Instance and stored in the
			// static slot, so later calls reuse it instead of building a new delegate.
			Func<BaseLayoutItem, bool> filter = FilterCache.LayoutItemFilter;
			if (filter == null)
			{
				filter = FilterCache.Instance.IsTranslatableLayoutItem;
				FilterCache.LayoutItemFilter = filter;
			}
			// OfType drops collection entries that are not BaseLayoutItem before the filter runs.
			foreach (BaseLayoutItem baseLayoutItem in items.OfType<BaseLayoutItem>().Where(filter))
			{
				XmlElement sourceElement = sourceParent.OwnerDocument.CreateElement(baseLayoutItem.GetType().Name);
				XmlElement targetElement = targetParent.OwnerDocument.CreateElement(baseLayoutItem.GetType().Name);
				XmlElement existingElement = ((existingParent != null) ? (existingParent.SelectSingleNode(baseLayoutItem.GetType().Name + StringDecoder.DecodeString("臹腻炽芔", 61273) + baseLayoutItem.Name + StringDecoder.DecodeString("炕舱，䭊ݔቐ", 58018)) as XmlElement) : null);
				TreeNode treeNode = new TreeNode(sourceElement.Name + StringDecoder.DecodeString("哚呬呉哇呯", 58523) + baseLayoutItem.Name, 4, 4);
				sourceElement.SetAttribute(StringDecoder.DecodeString("劅剕剠勊", 63732), baseLayoutItem.Name);
				targetElement.SetAttribute(StringDecoder.DecodeString("劅剕剠勊", 63732), baseLayoutItem.Name);
				num++;
				// Text is written without a blank check, unlike captions elsewhere, so filtered
				// items always carry the attribute in the source.
				sourceElement.SetAttribute(StringDecoder.DecodeString("兣凯", 60820), baseLayoutItem.Text);
				if (existingElement != null)
				{
					string attribute = existingElement.GetAttribute(StringDecoder.DecodeString("兣凯", 60820));
					if (!string.IsNullOrWhiteSpace(attribute))
					{
						// Only a non-blank existing text is carried into the target; otherwise the
						// target item stays untranslated.
						targetElement.SetAttribute(StringDecoder.DecodeString("兣凯", 60820), attribute);
					}
				}
				sourceParent.AppendChild(sourceElement);
				targetParent.AppendChild(targetElement);
				treeNode.Tag = new NodeTag(sourceElement, targetElement, 0);
				this.ApplyNodeStatus(treeNode);
				parentNode.Nodes.Add(treeNode);
			}
			return num;
		}
	}
}
