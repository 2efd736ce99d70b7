/*
 * Builds paired XML for translation, plus a matching tree of nodes, from UI collections: plain
 * lists, list view columns and groups, and grid view columns. Each entry gets a source element
 * holding the control's current text and an output element holding only the text found in an
 * optional language element. Both elements are appended to their own documents, and a tree node is
 * tagged with the pair. AggregateNodeCounts then compares the attribute counts of source and
 * output to tally entries without output text and to pick each node's image, so it must run on
 * children before their parent. List and list view sections are kept only when at least one entry
 * has text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using TKCommon;
using DevExpress.XtraEditors;

using AGResources = AutoGRAPHShell.UI.Properties.Resources;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Recomputes a node's totals from its direct children only, so every child must already
        /// carry an aggregated NodeTag; a child without a tag makes the cast fail.
        /// </summary>
        private void AggregateNodeCounts(TreeNode node)
        {
            NodeTag value = ((NodeTag)(node.Tag));
            // Both totals are reset first, so calling this again on the same node recomputes them
            // instead of adding to the old values.
            value.ChildCount = value.SortOrder = 0;

            for (int i = 0, n = node.Nodes.Count; i < n; i++)
            {
                NodeTag childValue = (NodeTag)node.Nodes[i].Tag;

                // Children's totals roll up, so a section node reflects all of its descendants.
                value.ChildCount += childValue.ChildCount;
                value.SortOrder += childValue.SortOrder;

                int targetCount = childValue.TargetElement.Attributes.Count;

                if (childValue.SourceElement.Attributes.Count <= targetCount)
                    continue;

                // A child whose output element has fewer attributes than its source adds one to
                // SortOrder.
                value.SortOrder++;

                if (targetCount > 1)
                    continue;

                // ChildCount also rises when the output has no attributes, or has one while the
                // source carries the attribute named here. Example: source 2 and output 0 add one
                // to both totals, while source 3 and output 2 add only to SortOrder.
                if (targetCount == 0 || childValue.SourceElement.HasAttribute(StringResolver.Decode("", 60251)))
                    value.ChildCount++;
            }

            // Images come in bands of seven. The remainder keeps the base picture, then 7 is added
            // when this node's own output has fewer attributes than its source, or 14 when only
            // descendants do. A leaf created with image 6 and lacking its output text becomes 13,
            // and a section created with 0 that has such a child becomes 14.
            int imageIndex = node.ImageIndex % 7;

            if (value.SourceElement.Attributes.Count > value.TargetElement.Attributes.Count)
                imageIndex += 7;
            else if (value.SortOrder > 0)
                imageIndex += 14;

            // Leaves the node untouched when its image is already correct.
            if (imageIndex == node.ImageIndex) return;

            node.SelectedImageIndex = node.ImageIndex = imageIndex;
        }

        /// <summary>
        /// Returns the number of items with nonblank text and adds the list section only when that
        /// number is above zero.
        /// </summary>
        private int BuildListElements(XmlElement itemElement, XmlElement itemOutElement, XmlElement langElement, TreeNode parentNode, IList items)
        {
            int translateCount = 0;

            // Elements are named after the collection's runtime type and created by the document
            // each will join, because XmlNode.AppendChild rejects a node from another document.
            XmlElement listElement = itemElement.OwnerDocument.CreateElement(items.GetType().Name);
            XmlElement listOutElement = itemOutElement.OwnerDocument.CreateElement(items.GetType().Name);
            // With no language element, every output element stays without text, so every nonblank
            // item shows as untranslated.
            XmlElement itemLangElement = (langElement != null ?
                        langElement.SelectSingleNode(items.GetType().Name + AGResources.StrCount6131) as XmlElement :
                        null);
            TreeNode listNode = new TreeNode(listElement.Name + StringResolver.Decode("", 57676), 0, 0);
            // Language entries are matched to items by position, so reordering the items pairs
            // them with the wrong translations.
            XmlNodeList categoryElements = (itemLangElement != null ? itemLangElement.SelectNodes(AGResources.StrCount1059) : null);

            for (int i = 0, n = items.Count; i < n; i++)
            {
                object item = items[i];

                XmlElement categoryElement = itemElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement categoryOutElement = itemOutElement.OwnerDocument.CreateElement(item.GetType().Name);
                // The XmlNodeList indexer returns null past its end, so items beyond the last
                // language entry get no output text.
                XmlElement catElement = (categoryElements != null ? categoryElements[i] as XmlElement : null);
                TreeNode categoryNode = new TreeNode(categoryElement.Name, 6, 6);

                // Blank items still get an element and a tree node but are not counted.
                if (!string.IsNullOrWhiteSpace(item.ToString()))
                {
                    categoryElement.SetAttribute(AGResources.Str5607, item.ToString());
                    translateCount++;

                    // Output text is copied only when the language entry has nonblank text.
                    // Otherwise the output keeps fewer attributes than the source, and the node is
                    // marked as missing text.
                    if (catElement != null)
                    {
                        string catElementValue = (catElement.GetAttribute(AGResources.Str5607));

                        if (!string.IsNullOrWhiteSpace(catElementValue))
                            categoryOutElement.SetAttribute(AGResources.Str5607, catElementValue);
                    }
                }

                listElement.AppendChild(categoryElement);
                listOutElement.AppendChild(categoryOutElement);
                categoryNode.Tag = new NodeTag(categoryElement, categoryOutElement, 0);
                // Each leaf is aggregated before its parent, which sums the leaves' totals.
                AggregateNodeCounts(categoryNode);
                listNode.Nodes.Add(categoryNode);
            }

            // With no nonblank item, the built elements and nodes are dropped; nothing joins the
            // documents or the tree.
            if (translateCount > 0)
            {
                listElement.SetAttribute(AGResources.Str1013, true.ToString());
                listOutElement.SetAttribute(AGResources.Str1013, true.ToString());

                itemElement.AppendChild(listElement);
                itemOutElement.AppendChild(listOutElement);
                listNode.Tag = new NodeTag(listElement, listOutElement, translateCount);
                // Runs only after every child is tagged and added, so the section sees all of
                // them.
                AggregateNodeCounts(listNode);
                parentNode.Nodes.Add(listNode);
            }

            return translateCount;
        }

        private int ExportListItems(XmlElement itemElement, XmlElement itemOutElement, XmlElement langElement, TreeNode parentNode, IList items)
        {
            // Delegates unchanged to BuildListElements.
            return BuildListElements(itemElement, itemOutElement, langElement, parentNode, items);
        }

        /// <summary>
        /// Treats column headers and groups as two independent sections, each built like a list:
        /// matched to language entries by position and kept only when one of its entries has text.
        /// Returns the sum of both counts.
        /// </summary>
        private int BuildListViewElements(XmlElement itemElement, XmlElement itemOutElement, XmlElement langElement, TreeNode parentNode, ListView.ColumnHeaderCollection items, ListViewGroupCollection items1)
        {
            int translateCount = 0;

            XmlElement columnsElement = itemElement.OwnerDocument.CreateElement(items.GetType().Name);
            XmlElement columnsOutElement = itemOutElement.OwnerDocument.CreateElement(items.GetType().Name);
            XmlElement itemLangElement = (langElement != null ?
                        langElement.SelectSingleNode(items.GetType().Name + AGResources.StrCount5914) as XmlElement :
                        null);
            TreeNode translateNode = new TreeNode(columnsElement.Name + StringResolver.Decode("", 63530), 0, 0);
            XmlNodeList itemSectionElements = (itemLangElement != null ? itemLangElement.SelectNodes(AGResources.Str2079) : null);

            for (int i = 0, n = items.Count; i < n; i++)
            {
                ColumnHeader item = items[i];

                XmlElement itemSectionElement = itemElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement itemSectionOutElement = itemOutElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement itemSecElement = (itemSectionElements != null ? itemSectionElements[i] as XmlElement : null);
                TreeNode translateItemNode = new TreeNode(itemSectionElement.Name, 6, 6);

                // Column text comes from Text; the group pass below uses Header instead.
                if (!string.IsNullOrWhiteSpace(item.Text))
                {
                    itemSectionElement.SetAttribute(AGResources.Str5607, item.Text);
                    translateCount++;

                    if (itemSecElement != null)
                    {
                        string samplesItemLangElementValue = (itemSecElement.GetAttribute(AGResources.Str5607));

                        if (!string.IsNullOrWhiteSpace(samplesItemLangElementValue))
                            itemSectionOutElement.SetAttribute(AGResources.Str5607, samplesItemLangElementValue);
                    }
                }

                columnsElement.AppendChild(itemSectionElement);
                columnsOutElement.AppendChild(itemSectionOutElement);
                translateItemNode.Tag = new NodeTag(itemSectionElement, itemSectionOutElement, 0);
                AggregateNodeCounts(translateItemNode);
                translateNode.Nodes.Add(translateItemNode);
            }

            if (translateCount > 0)
            {
                columnsElement.SetAttribute(AGResources.Str4375, true.ToString());
                columnsOutElement.SetAttribute(AGResources.Str4375, true.ToString());

                itemElement.AppendChild(columnsElement);
                itemOutElement.AppendChild(columnsOutElement);
                translateNode.Tag = new NodeTag(columnsElement, columnsOutElement, translateCount);
                AggregateNodeCounts(translateNode);
                parentNode.Nodes.Add(translateNode);
            }

            // The groups use their own counter, so their section is kept or dropped regardless of
            // the columns.
            int groupCount = 0;
            XmlElement groupSectionElement = itemElement.OwnerDocument.CreateElement(items1.GetType().Name);
            XmlElement groupSectionOutElement = itemOutElement.OwnerDocument.CreateElement(items1.GetType().Name);
            XmlElement samplesGroupLangElement = (langElement != null ?
                        langElement.SelectSingleNode(items1.GetType().Name + AGResources.StrCount3443) as XmlElement :
                        null);
            TreeNode groupsTranslationNode = new TreeNode(groupSectionElement.Name + StringResolver.Decode("", 61686), 0, 0);

            XmlNodeList samplesGroupElements = (samplesGroupLangElement != null ? samplesGroupLangElement.SelectNodes(AGResources.StrCount566) : null);

            for (int i = 0, n = items1.Count; i < n; i++)
            {
                ListViewGroup samplesGroup = items1[i];

                XmlElement groupSampleElement = itemElement.OwnerDocument.CreateElement(samplesGroup.GetType().Name);
                XmlElement groupSampleOutElement = itemOutElement.OwnerDocument.CreateElement(samplesGroup.GetType().Name);
                XmlElement samplesGroupElement = (samplesGroupElements != null ? samplesGroupElements[i] as XmlElement : null);
                TreeNode groupSampleNode = new TreeNode(groupSampleElement.Name, 6, 6);

                if (!string.IsNullOrWhiteSpace(samplesGroup.Header))
                {
                    groupSampleElement.SetAttribute(AGResources.Str5607, samplesGroup.Header);
                    groupCount++;

                    if (samplesGroupElement != null)
                    {
                        string samplesGroupHeader = (samplesGroupElement.GetAttribute(AGResources.Str5607));

                        if (!string.IsNullOrWhiteSpace(samplesGroupHeader))
                            groupSampleOutElement.SetAttribute(AGResources.Str5607, samplesGroupHeader);
                    }
                }

                groupSectionElement.AppendChild(groupSampleElement);
                groupSectionOutElement.AppendChild(groupSampleOutElement);
                groupSampleNode.Tag = new NodeTag(groupSampleElement, groupSampleOutElement, 0);
                AggregateNodeCounts(groupSampleNode);
                groupsTranslationNode.Nodes.Add(groupSampleNode);
            }

            if (groupCount > 0)
            {
                groupSectionElement.SetAttribute(AGResources.Str4375, true.ToString());
                groupSectionOutElement.SetAttribute(AGResources.Str4375, true.ToString());

                itemElement.AppendChild(groupSectionElement);
                itemOutElement.AppendChild(groupSectionOutElement);
                groupsTranslationNode.Tag = new NodeTag(groupSectionElement, groupSectionOutElement, groupCount);
                AggregateNodeCounts(groupsTranslationNode);
                parentNode.Nodes.Add(groupsTranslationNode);
            }

            // Returns 0 when neither columns nor groups had text.
            return translateCount + groupCount;
        }

        /// <summary>
        /// Adds no wrapper section: each kept column's elements go straight under itemElement, and
        /// its node straight under parentNode.
        /// </summary>
        private int BuildGridColumnElements(XmlElement itemElement, XmlElement itemOutElement, XmlElement langElement, TreeNode parentNode, DataGridViewColumnCollection items)
        {
            int translateCount = 0;

            foreach (DataGridViewColumn item in items)
            {
                // Columns without a Name, or with neither header nor tooltip text, produce
                // nothing.
                if (string.IsNullOrWhiteSpace(item.Name) ||
                     (string.IsNullOrWhiteSpace(item.HeaderText) && string.IsNullOrWhiteSpace(item.ToolTipText)))
                    continue;

                XmlElement categoryElement = itemElement.OwnerDocument.CreateElement(item.GetType().Name);
                XmlElement categoryOutElement = itemOutElement.OwnerDocument.CreateElement(item.GetType().Name);
                // The language entry is found by type name and column Name rather than by
                // position, so column order does not affect matching.
                XmlElement catElement = (langElement != null ?
                            langElement.SelectSingleNode(item.GetType().Name + AGResources.StrCount1738 + item.Name + AGResources.Str453) as XmlElement :
                            null);
                TreeNode categoryNode = new TreeNode(categoryElement.Name + AGResources.Str122 + item.Name, 6, 6);

                // Name is written to both elements, so it never tips the attribute comparison;
                // only a header or tooltip without output text does.
                categoryElement.SetAttribute(AGResources.Str1017, item.Name);
                categoryOutElement.SetAttribute(AGResources.Str1017, item.Name);
                // Each kept column counts once, even when it has both a header and a tooltip.
                translateCount++;

                if (!string.IsNullOrWhiteSpace(item.HeaderText))
                {
                    categoryElement.SetAttribute(AGResources.Str225, item.HeaderText);

                    if (catElement != null)
                    {
                        string catLanguageElementValue = catElement.GetAttribute(AGResources.Str225);

                        if (!string.IsNullOrWhiteSpace(catLanguageElementValue))
                            categoryOutElement.SetAttribute(AGResources.Str225, catLanguageElementValue);
                    }
                }

                // Handled like the header. Example: header translated but tooltip missing gives a
                // source with 3 attributes and an output with 2, so the leaf's image becomes 13.
                if (!string.IsNullOrWhiteSpace(item.ToolTipText))
                {
                    categoryElement.SetAttribute(AGResources.Str156, item.ToolTipText);

                    if (catElement != null)
                    {
                        string catLanguageElementValue = catElement.GetAttribute(AGResources.Str156);

                        if (!string.IsNullOrWhiteSpace(catLanguageElementValue))
                            categoryOutElement.SetAttribute(AGResources.Str156, catLanguageElementValue);
                    }
                }

                itemElement.AppendChild(categoryElement);
                itemOutElement.AppendChild(categoryOutElement);
                categoryNode.Tag = new NodeTag(categoryElement, categoryOutElement, 0);
                AggregateNodeCounts(categoryNode);
                parentNode.Nodes.Add(categoryNode);
            }

            // Counts only the columns that passed the skip test.
            return translateCount;
        }
    }
}
