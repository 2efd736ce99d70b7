/*
 * Builds, from live DevExpress controls, two parallel XML trees, one with source texts and one
 * with translations, plus a TreeNode hierarchy for browsing them. Each Add method creates matching
 * elements in the entity and entityTranslate documents, looks up the counterpart in an optional
 * saved XML (entityOriginal), and copies its non-blank text into the translation element. It then
 * tags a TreeNode with a NodeTag of both elements and a count, and passes the node to
 * AggregateNodeCounts. Each method returns how many texts it found. Saved elements are matched by
 * their Name attribute for layout items, look-up edits and grid views, and by position for look-up
 * columns and bar items.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns how many columns have a non-blank Caption. Columns without a caption still get
        /// empty elements and tree nodes, so positions stay aligned with the saved list.
        /// </summary>
        private int AddLookUpColumns(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, LookUpColumnInfoCollection columns)
        {
            var result = 0;

            // The wrapper element is named after the collection's runtime type, so the saved XML
            // can be searched under that same name.
            var columnsEntity = entity.OwnerDocument.CreateElement(columns.GetType().Name);
            var columnsEntityTranslate = entityTranslate.OwnerDocument.CreateElement(columns.GetType().Name);

            // When there is no saved XML, columnsEntityOriginal stays null and every column below
            // simply gets no translation.
            var columnsEntityOriginal = entityOriginal != null
                ? entityOriginal.SelectSingleNode(columns.GetType().Name + StringResolver.Decode("", 57631))
                    as XmlElement
                : default;

            var translateColumnsNode = new TreeNode(columnsEntity.Name + StringResolver.Decode("", 60140), 0, 0);

            // Saved columns are read as a node list and paired with live columns by index i.
            // Reordering the grid's columns therefore pairs captions with the wrong saved entries.
            var originalColumns = columnsEntityOriginal != null
                ? columnsEntityOriginal.SelectNodes(StringResolver.Decode("", 62297))
                : null;

            for (var i = 0; i < columns.Count; i++)
            {
                var column = columns[i];

                var newEntity = entity.OwnerDocument.CreateElement(column.GetType().Name);

                var newEntityTranslate = entityTranslate.OwnerDocument.CreateElement(column.GetType().Name);

                // Column 2 of the live collection takes saved node 2. When no saved list exists,
                // the value stays null.
                var newEntityOriginal = originalColumns != null
                    ? originalColumns[i] as XmlElement
                    : null;

                var translateColumnNode = new TreeNode(newEntity.Name, 6, 6);
                // Blank captions are neither written nor counted, but the column element is still
                // appended below to keep its index.
                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    newEntity.SetAttribute("Caption", column.Caption);
                    result++;

                    // A blank saved caption is not copied, so the translation element stays
                    // without the attribute rather than holding an empty one.
                    if (newEntityOriginal != null)
                    {
                        var value = newEntityOriginal.GetAttribute("Caption");
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            newEntityTranslate.SetAttribute("Caption", value);
                        }
                    }
                }

                columnsEntity.AppendChild(newEntity);
                columnsEntityTranslate.AppendChild(newEntityTranslate);

                // Leaf nodes carry a count of 0. Totals live on the wrapper node built after the
                // loop.
                translateColumnNode.Tag = new NodeTag(newEntity, newEntityTranslate, 0);
                AggregateNodeCounts(translateColumnNode);
                translateColumnsNode.Nodes.Add(translateColumnNode);
            }

            // With no captioned column, the wrapper element, its children and their tree nodes are
            // dropped. Neither document gets an empty columns element.
            if (result > 0)
            {
                columnsEntity.SetAttribute(StringResolver.Decode("", 59481), StringResolver.Decode("", 60766));
                columnsEntityTranslate.SetAttribute(StringResolver.Decode("", 59481), StringResolver.Decode("", 60766));

                entity.AppendChild(columnsEntity);
                entityTranslate.AppendChild(columnsEntityTranslate);

                translateColumnsNode.Tag = new NodeTag(columnsEntity, columnsEntityTranslate, result);
                AggregateNodeCounts(translateColumnsNode);
                translateNode.Nodes.Add(translateColumnsNode);
            }

            return result;
        }

        /// <summary>
        /// Only items whose IsTranslate() is true are visited. Each one counts once whatever its
        /// Text is, so the result equals the number of items taken.
        /// </summary>
        private int AddLayoutItems(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, ReadOnlyItemCollection items)
        {
            var result = 0;

            foreach (var item in items.OfType<BaseLayoutItem>().Where(a => a.IsTranslate()))
            {
                var newEntity = entity.OwnerDocument.CreateElement(item.GetType().Name);
                var newEntityTranslate = entityTranslate.OwnerDocument.CreateElement(item.GetType().Name);

                XmlElement newEntityOriginal = default;
                if (entityOriginal != null)
                {
                    // Saved items are found by type name plus Name attribute, so their order in
                    // the saved file does not matter.
                    newEntityOriginal = entityOriginal.SelectSingleNode(
                            item.GetType().Name + "[@Name='" + item.Name + "']")
                        as XmlElement;
                }

                var translateItemNode = new TreeNode(newEntity.Name + ":" + item.Name, 4, 4);
                newEntity.SetAttribute("Name", item.Name);
                newEntityTranslate.SetAttribute("Name", item.Name);
                result++;
                // The item's Text is written even when empty, unlike the caption-guarded writes in
                // the other methods.
                newEntity.SetAttribute(StringResolver.Decode("", 58142), item.Text);
                if (newEntityOriginal != null)
                {
                    var value = newEntityOriginal.GetAttribute(StringResolver.Decode("", 58142));
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        newEntityTranslate.SetAttribute(StringResolver.Decode("", 58142), value);
                    }
                }

                entity.AppendChild(newEntity);
                entityTranslate.AppendChild(newEntityTranslate);

                translateItemNode.Tag = new NodeTag(newEntity, newEntityTranslate, 0);
                AggregateNodeCounts(translateItemNode);
                translateNode.Nodes.Add(translateItemNode);
            }

            return result;
        }

        /// <summary>
        /// Only RepositoryItemLookUpEdit entries with a non-blank Name are handled. The total is
        /// the sum of their captioned column counts.
        /// </summary>
        private int AddRepositoryLookUpEdits(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, RepositoryItemCollection repositorys)
        {
            var result = 0;

            foreach (var repository in repositorys)
            {
                // Unnamed items are skipped because the saved counterpart is looked up by Name.
                if (!(repository is RepositoryItemLookUpEdit item) || string.IsNullOrWhiteSpace(item.Name))
                {
                    continue;
                }

                var newEntity = entity.OwnerDocument.CreateElement(item.GetType().Name);
                var newEntityTranslate = entityTranslate.OwnerDocument.CreateElement(item.GetType().Name);

                var newEntityOriginal = entityOriginal != null
                    ? entityOriginal.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']")
                        as XmlElement
                    : default;

                var translateRepositoryNode = new TreeNode(newEntity.Name + " : " + item.Name, 0, 0);

                // AddLookUpColumns fills newEntity and translateRepositoryNode before either is
                // attached. If it finds nothing, both are discarded by the continue below.
                var count = AddLookUpColumns(newEntity, newEntityTranslate, newEntityOriginal, translateRepositoryNode, item.Columns);
                if (count == 0)
                {
                    continue;
                }

                // The name attribute is set only after the count check, so discarded editors leave
                // no trace.
                newEntity.SetAttribute(StringResolver.Decode("", 62220), item.Name);
                newEntityTranslate.SetAttribute(StringResolver.Decode("", 62220), item.Name);

                entity.AppendChild(newEntity);
                entityTranslate.AppendChild(newEntityTranslate);

                translateRepositoryNode.Tag = new NodeTag(newEntity, newEntityTranslate, count);
                AggregateNodeCounts(translateRepositoryNode);
                translateNode.Nodes.Add(translateRepositoryNode);

                result += count;
            }

            return result;
        }

        /// <summary>
        /// Handles ColumnView entries with a Name. A view is kept when it has a ViewCaption or at
        /// least one band or column text.
        /// </summary>
        private int AddGridViews(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, ViewRepositoryCollection repositorys)
        {
            var result = 0;

            foreach (var repository in repositorys)
            {
                // 没有name的照顾不了，跳过
                if (!(repository is ColumnView item) || string.IsNullOrWhiteSpace(item.Name))
                {
                    continue;
                }

                // 创建两份，备用
                var newEntity = entity.OwnerDocument.CreateElement(item.GetType().Name);
                var newEntityTranslate = entityTranslate.OwnerDocument.CreateElement(item.GetType().Name);

                // 从源头上寻找与之匹配的翻译配置，找翻译源用
                var newEntityOriginal = entityOriginal != null
                    ? entityOriginal.SelectSingleNode(item.GetType().Name + "[@Name='" + item.Name + "']")
                        as XmlElement
                    : default;

                var translateRepositoryNode = new TreeNode(newEntity.Name + " : " + item.Name, 0, 0);

                // 计数器
                var count = 0;

                // Banded views add their band texts before the column texts, so band elements come
                // first under the view element.
                if (item is BandedGridView bandedGrid)
                {
                    count += BuildBandedGridBandNodes(newEntity, newEntityTranslate, newEntityOriginal, translateRepositoryNode,
                        bandedGrid.Bands);
                }

                count += BuildGridColumnNodes(newEntity, newEntityTranslate, newEntityOriginal,
                    translateRepositoryNode, item.Columns);

                // A view with neither a caption nor any counted child is skipped.
                if (string.IsNullOrWhiteSpace(item.ViewCaption))
                {
                    if (count == 0)
                    {
                        continue;
                    }
                }

                newEntity.SetAttribute("Name", item.Name);
                newEntityTranslate.SetAttribute("Name", item.Name);

                // The caption adds 1 to result but not to count. A view with a caption and 3
                // counted columns returns 4, while its NodeTag records 3.
                if (!string.IsNullOrWhiteSpace(item.ViewCaption))
                {
                    newEntity.SetAttribute("ViewCaption", item.ViewCaption);

                    result++;

                    if (newEntityOriginal != null)
                    {
                        var value = newEntityOriginal.GetAttribute("ViewCaption");

                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            newEntityTranslate.SetAttribute("ViewCaption", value);
                        }
                    }
                }

                entity.AppendChild(newEntity);
                entityTranslate.AppendChild(newEntityTranslate);

                // The tag's count covers only bands and columns, as the caption was added to
                // result directly.
                translateRepositoryNode.Tag = new NodeTag(newEntity, newEntityTranslate, count);
                AggregateNodeCounts(translateRepositoryNode);
                translateNode.Nodes.Add(translateRepositoryNode);
                result += count;
            }

            return result;
        }

        /// <summary>
        /// Wraps all bar items in one container element and attaches it only if AddBarMenuItems
        /// finds at least one caption.
        /// </summary>
        private int AddBarItems(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, AGBarItem[] agBarItems)
        {
            var result = 0;
            // The saved container is found under the same element name, and its children are then
            // matched by position.
            var menuEntity = entity.OwnerDocument.CreateElement(StringResolver.Decode("", 61187));

            var menuEntityTranslate = entityTranslate.OwnerDocument.CreateElement(StringResolver.Decode("", 61187));
            var menuEntityOriginal = entityOriginal != null
                ? entityOriginal.SelectSingleNode(StringResolver.Decode("", 61187))
                    as XmlElement
                : default;

            var translateMenuNode = new TreeNode(menuEntity.Name, 5, 5);
            result = AddBarMenuItems(menuEntity, menuEntityTranslate, menuEntityOriginal, translateMenuNode, agBarItems);
            if (result > 0)
            {
                entity.AppendChild(menuEntity);
                entityTranslate.AppendChild(menuEntityTranslate);
                translateMenuNode.Tag = new NodeTag(menuEntity, menuEntityTranslate, result);

                AggregateNodeCounts(translateMenuNode);
                translateNode.Nodes.Add(translateMenuNode);
            }

            return result;
        }

        /// <summary>
        /// Walks the bar items recursively. Each non-blank Caption adds 1, and submenus add their
        /// own totals.
        /// </summary>
        private int AddBarMenuItems(XmlElement entity, XmlElement entityTranslate, XmlElement entityOriginal,
            TreeNode translateNode, AGBarItem[] agBarItems)
        {
            var result = 0;
            for (var i = 0; i < agBarItems.Length; i++)
            {
                var singleItem = agBarItems[i];
                var newEntity = entity.OwnerDocument.CreateElement(singleItem.GetType().Name);

                var newEntityTranslate = entityTranslate.OwnerDocument.CreateElement(singleItem.GetType().Name);

                // A saved child is paired by index and is ignored when the saved list is shorter,
                // so new trailing items get no translation.
                var newEntityOriginal = entityOriginal != null && i < entityOriginal.ChildNodes.Count
                    ? entityOriginal.ChildNodes[i] as XmlElement
                    : null;

                var translateSingleNode = new TreeNode(newEntity.Name, 5, 5);

                var count = 0;
                // Submenus recurse with the new element as parent. Their saved children come from
                // the saved element at the same index.
                if (singleItem is AGBarMenu menuItem)
                {
                    if (menuItem.Items != null)
                        count = AddBarMenuItems(newEntity, newEntityTranslate, newEntityOriginal, translateSingleNode,
                            menuItem.Items);
                }

                // An item with no caption and no counted children gets no tree node, but its
                // elements are still appended.
                if (string.IsNullOrWhiteSpace(singleItem.Caption) && count == 0)
                {
                    // kept empty, so each saved item stays at its item's place (they are matched by place)
                    entity.AppendChild(newEntity);
                    entityTranslate.AppendChild(newEntityTranslate);
                    continue;
                }

                // A menu with no caption of its own but counted children is still kept, just
                // without a Caption attribute.
                if (!string.IsNullOrWhiteSpace(singleItem.Caption))
                {
                    result++;
                    newEntity.SetAttribute("Caption", singleItem.Caption);
                    if (newEntityOriginal != null)
                    {
                        var value = newEntityOriginal.GetAttribute("Caption");
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            newEntityTranslate.SetAttribute("Caption", value);
                        }
                    }
                }

                entity.AppendChild(newEntity);
                entityTranslate.AppendChild(newEntityTranslate);

                // The tag holds only the children's total. A captioned menu with two captioned
                // children returns 3 to its parent, but its tag records 2.
                translateSingleNode.Tag = new NodeTag(newEntity, newEntityTranslate, count);
                AggregateNodeCounts(translateSingleNode);
                translateNode.Nodes.Add(translateSingleNode);

                result += count;
            }

            return result;
        }
    }
}
