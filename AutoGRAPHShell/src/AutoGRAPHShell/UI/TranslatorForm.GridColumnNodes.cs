/*
 * Builds the translation export for the column and group texts of list views, WinForms data grids
 * and DevExpress grids, adding matching tree nodes as it goes. Each method makes a pair of
 * elements, one in the export document holding the source text and one in the translation
 * document, and pre-fills the translation from previously translated data when that data has a
 * non-blank value. Each new tree node gets a NodeTag holding its element pair and is passed to
 * ApplyNodeStatus. Each method appends its results under the parent elements and tree node it is
 * given and returns how many translatable items it found, so callers can add up counts.
 */
using System;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Handles a list view's column headers and its groups as two separate blocks, each under
        /// its own container element and group tree node, and returns the combined count of headers
        /// and groups with non-blank text.
        /// </summary>
        private int BuildListViewNodes(XmlElement ParentXmlElement, XmlElement TranslationXmlElement, XmlElement AlreadyTranslatedDataXmlElement, TreeNode ParentTreeNode, ListView.ColumnHeaderCollection HeadersCollection, ListViewGroupCollection GroupsCollection)
        {
            // Counts only headers whose Text is not blank; blank headers still get elements and
            // tree nodes but add nothing here.
            int Result = 0;
            // Containers are named after the collection's runtime type name and are built before
            // the loop, but they are attached to the parent only if at least one header has text.
            XmlElement PropGroupXmlElement = ParentXmlElement.OwnerDocument.CreateElement(HeadersCollection.GetType().Name);
            XmlElement TranslationPropGroupXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(HeadersCollection.GetType().Name);
            // Previous translations for headers are looked up as a child named after the
            // collection type followed by "Group"; with no previous data this stays null and
            // nothing is pre-filled.
            XmlElement AlreadyTranslatedDataPropGroupXmlElement = AlreadyTranslatedDataXmlElement == null ? null : AlreadyTranslatedDataXmlElement.SelectSingleNode(HeadersCollection.GetType().Name + "Group") as XmlElement;

            // Containers use the Edit image and leaves use the Text image, so the two levels look
            // different in the tree.
            TreeNode PropGroupTreeNode = new TreeNode(PropGroupXmlElement.Name + "Group", (int)imageIndexes.Edit, (int)imageIndexes.Edit);

            // SelectNodes("*") returns every element child in document order, which the lookup by
            // index inside the loop relies on.
            XmlNodeList alreadyTranslatedDataColumnXmlElements = AlreadyTranslatedDataPropGroupXmlElement == null ? null : AlreadyTranslatedDataPropGroupXmlElement.SelectNodes("*");

            for (int h = 0, hc = HeadersCollection.Count; h < hc; h++)
            {
                ColumnHeader currentColumnHeader = HeadersCollection[h];
                XmlElement columnHeaderExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(currentColumnHeader.GetType().Name);
                XmlElement columnHeaderTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(currentColumnHeader.GetType().Name);
                // Headers are matched to previous data by position, not by name; the XmlNodeList
                // indexer returns null past the end, so a shorter previous list leaves the
                // remaining headers unfilled.
                XmlElement alreadyTranslatedDataColumnXmlElement = alreadyTranslatedDataColumnXmlElements == null ? null : alreadyTranslatedDataColumnXmlElements[h] as XmlElement;
                TreeNode partTreeNode = new TreeNode(columnHeaderExportXmlElement.Name, (int)imageIndexes.Text, (int)imageIndexes.Text);
                // A blank header gets no text attribute, and its previous translation is not
                // looked at either.
                if (!string.IsNullOrWhiteSpace(currentColumnHeader.Text))
                {
                    columnHeaderExportXmlElement.SetAttribute(constAttributeNameToTranslate, currentColumnHeader.Text);
                    Result++; //To count the number of elements.
                    if (alreadyTranslatedDataColumnXmlElement != null)
                    {
                        String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameToTranslate);
                        // A blank previous translation is not copied, so the translation element
                        // is left without the attribute rather than given an empty value.
                        if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                        {
                            columnHeaderTranslationXmlElement.SetAttribute(constAttributeNameToTranslate, alreadyTranslatedDataColumnXmlElementAttribute);
                        }
                    }
                }

                // Appended for every header, blank or not, so the container keeps one child per
                // header in header order and index h names the same header in any list built this
                // way.
                PropGroupXmlElement.AppendChild(columnHeaderExportXmlElement);
                TranslationPropGroupXmlElement.AppendChild(columnHeaderTranslationXmlElement);
                partTreeNode.Tag = new NodeTag(columnHeaderExportXmlElement, columnHeaderTranslationXmlElement);
                ApplyNodeStatus(partTreeNode);
                PropGroupTreeNode.Nodes.Add(partTreeNode);
            }
            // When no header has text, the container elements and group node are dropped along
            // with their children. For example, three headers with one blank give Result 2, and
            // the group node keeps all three leaves.
            if (Result > 0)
            {
                PropGroupXmlElement.SetAttribute(constAttributeNameType, constTypeNameTextString);
                TranslationPropGroupXmlElement.SetAttribute(constAttributeNameType, constTypeNameTextString);
                ParentXmlElement.AppendChild(PropGroupXmlElement);
                TranslationXmlElement.AppendChild(TranslationPropGroupXmlElement);
                // This NodeTag also carries the count of translatable headers beneath the
                // container.
                PropGroupTreeNode.Tag = new NodeTag(PropGroupXmlElement, TranslationPropGroupXmlElement, Result);
                ApplyNodeStatus(PropGroupTreeNode);
                ParentTreeNode.Nodes.Add(PropGroupTreeNode);
            }

            // Groups go through the same steps as headers, using each group's Header text and a
            // separate count.
            int ResultForGroups = 0;

            XmlElement GroupExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(GroupsCollection.GetType().Name);
            XmlElement GroupTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(GroupsCollection.GetType().Name);
            XmlElement AlreadyTranslatedDataGroupXmlElement = AlreadyTranslatedDataXmlElement == null ? null : AlreadyTranslatedDataXmlElement.SelectSingleNode(GroupsCollection.GetType().Name + "Group") as XmlElement;

            TreeNode GroupTreeNode = new TreeNode(GroupExportXmlElement.Name + "Group", (int)imageIndexes.Edit, (int)imageIndexes.Edit);
            XmlNodeList alreadyTranslatedGroupXmlElements = AlreadyTranslatedDataGroupXmlElement == null ? null : AlreadyTranslatedDataGroupXmlElement.SelectNodes("*");

            for (int g = 0, gc = GroupsCollection.Count; g < gc; g++)
            {
                ListViewGroup currentGroup = GroupsCollection[g];
                XmlElement groupExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(currentGroup.GetType().Name);
                XmlElement groupTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(currentGroup.GetType().Name);
                // Groups are matched to previous data by position g, in the same way as headers.
                XmlElement alreadyTranslatedGroupXmlElement = alreadyTranslatedGroupXmlElements == null ? null : alreadyTranslatedGroupXmlElements[g] as XmlElement;

                TreeNode groupTreeNode = new TreeNode(groupExportXmlElement.Name, (int)imageIndexes.Text, (int)imageIndexes.Text);
                if (!string.IsNullOrWhiteSpace(currentGroup.Header))
                {
                    groupExportXmlElement.SetAttribute(constAttributeNameToTranslate, currentGroup.Header);
                    ResultForGroups++;
                    if (alreadyTranslatedGroupXmlElement != null)
                    {
                        String alreadyTranslatedGroupXmlElementAttribute = alreadyTranslatedGroupXmlElement.GetAttribute(constAttributeNameToTranslate);
                        if (!string.IsNullOrWhiteSpace(alreadyTranslatedGroupXmlElementAttribute))
                        {
                            groupTranslationXmlElement.SetAttribute(constAttributeNameToTranslate, alreadyTranslatedGroupXmlElementAttribute);
                        }
                    }
                }
                GroupExportXmlElement.AppendChild(groupExportXmlElement);
                GroupTranslationXmlElement.AppendChild(groupTranslationXmlElement);

                groupTreeNode.Tag = new NodeTag(groupExportXmlElement, groupTranslationXmlElement);
                ApplyNodeStatus(groupTreeNode);
                GroupTreeNode.Nodes.Add(groupTreeNode);
            }


            // As with headers, the group block is attached only when at least one group has a
            // non-blank Header.
            if (ResultForGroups > 0)
            {
                GroupExportXmlElement.SetAttribute(constAttributeNameType, constTypeNameTextString);
                GroupTranslationXmlElement.SetAttribute(constAttributeNameType, constTypeNameTextString);
                ParentXmlElement.AppendChild(GroupExportXmlElement);
                TranslationXmlElement.AppendChild(GroupTranslationXmlElement);
                GroupTreeNode.Tag = new NodeTag(GroupExportXmlElement, GroupTranslationXmlElement, ResultForGroups);
                ApplyNodeStatus(GroupTreeNode);
                ParentTreeNode.Nodes.Add(GroupTreeNode);
            }

            // Total translatable items. For example, two non-blank headers and one non-blank group
            // return 3.
            return Result + ResultForGroups;
        }

        /// <summary>
        /// Adds one element pair and tree node per DataGridView column directly under the parent,
        /// with no container, and matches previous translations by column name instead of position.
        /// </summary>
        private int BuildDataGridColumnNodes(XmlElement ParentXmlElement, XmlElement TranslationXmlElement, XmlElement AlreadyTranslatedDataXmlElement, TreeNode ParentTreeNode, DataGridViewColumnCollection ColumnsCollection)
        {
            int Result = 0;

            foreach (DataGridViewColumn currentColumn in ColumnsCollection)
            {
                // A column is taken only if it has a non-blank Name and at least one of header
                // text or tooltip; a column with only a tooltip still counts.
                if (!string.IsNullOrWhiteSpace(currentColumn.Name) && (!string.IsNullOrWhiteSpace(currentColumn.HeaderText) || !string.IsNullOrWhiteSpace(currentColumn.ToolTipText)))
                {
                    XmlElement columnExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(currentColumn.GetType().Name);
                    XmlElement columnTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(currentColumn.GetType().Name);
                    // The lookup looks for an element named after the column's runtime type whose
                    // Name attribute equals the column's Name, so columns of different types use
                    // different element names. SelectSingleNode returns the first match.
                    XmlElement alreadyTranslatedDataColumnXmlElement = AlreadyTranslatedDataXmlElement == null ? null : AlreadyTranslatedDataXmlElement.SelectSingleNode(currentColumn.GetType().Name + "[@Name='" + currentColumn.Name + "']") as XmlElement;

                    // One count per column, even when both header text and tooltip are present.
                    Result++; //To count the number of elements.
                    // The Name attribute is written to both elements, because the lookup above
                    // finds previous data by this attribute.
                    columnExportXmlElement.SetAttribute(constAttributeNameName, currentColumn.Name);
                    columnTranslationXmlElement.SetAttribute(constAttributeNameName, currentColumn.Name);
                    // The tree label is the type name and column name joined by a colon, so
                    // columns of the same type can be told apart.
                    TreeNode columnTreeNode = new TreeNode(columnExportXmlElement.Name + ":" + currentColumn.Name, (int)imageIndexes.Text, (int)imageIndexes.Text);

                    if (!string.IsNullOrWhiteSpace(currentColumn.HeaderText))
                    {
                        columnExportXmlElement.SetAttribute(constAttributeNameHeader, currentColumn.HeaderText);
                        if (alreadyTranslatedDataColumnXmlElement != null)
                        {
                            String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameHeader);
                            if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                            {
                                columnTranslationXmlElement.SetAttribute(constAttributeNameHeader, alreadyTranslatedDataColumnXmlElementAttribute);
                            }
                        }
                    }
                    // The tooltip is handled on its own, so a column can have a header
                    // translation, a tooltip translation, both, or neither pre-filled.
                    if (!string.IsNullOrWhiteSpace(currentColumn.ToolTipText))
                    {
                        columnExportXmlElement.SetAttribute(constAttributeNameToolTip, currentColumn.ToolTipText);
                        if (alreadyTranslatedDataColumnXmlElement != null)
                        {
                            String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameToolTip);
                            if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                            {
                                columnTranslationXmlElement.SetAttribute(constAttributeNameToolTip, alreadyTranslatedDataColumnXmlElementAttribute);
                            }
                        }
                    }
                    // The elements are attached straight away because the filter above already
                    // guarantees there is something to translate.
                    ParentXmlElement.AppendChild(columnExportXmlElement);
                    TranslationXmlElement.AppendChild(columnTranslationXmlElement);
                    columnTreeNode.Tag = new NodeTag(columnExportXmlElement, columnTranslationXmlElement);
                    ApplyNodeStatus(columnTreeNode);
                    ParentTreeNode.Nodes.Add(columnTreeNode);
                }
            }
            return Result;
        }
        /// <summary>
        /// Walks DevExpress grid bands recursively, giving each nested band its own element under
        /// its parent band's element and its own tree node under its parent band's node.
        /// </summary>
        private int BuildGridBandNodes(XmlElement ParentXmlElement, XmlElement TranslationXmlElement, XmlElement AlreadyTranslatedDataXmlElement, TreeNode ParentTreeNode, DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection BandsCollection)
        {
            // Counts bands with their own caption or tooltip plus every such band below them.
            int Result = 0;

            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand currentBand in BandsCollection)
            {
                // A band with a blank Name is skipped along with all of its child bands.
                if (!string.IsNullOrWhiteSpace(currentBand.Name))
                {
                    XmlElement bandExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(currentBand.GetType().Name);
                    XmlElement bandTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(currentBand.GetType().Name);
                    // Previous data is matched by the band's Name within the previous parent
                    // element, so nested bands are looked up relative to the matched parent, or
                    // get null when the parent had no match.
                    XmlElement alreadyTranslatedDataColumnXmlElement = AlreadyTranslatedDataXmlElement == null ? null : AlreadyTranslatedDataXmlElement.SelectSingleNode(currentBand.GetType().Name + "[@Name='" + currentBand.Name + "']") as XmlElement;
                    TreeNode bandTreeNode = new TreeNode(bandExportXmlElement.Name + ":" + currentBand.Name, (int)imageIndexes.Text, (int)imageIndexes.Text);

                    // Children are built first, into the band's elements before these are
                    // attached, so their count can decide whether this band is kept at all.
                    int addedProps = BuildGridBandNodes(bandExportXmlElement, bandTranslationXmlElement, alreadyTranslatedDataColumnXmlElement, bandTreeNode, currentBand.Children);
                    bool nothingToTranslate = string.IsNullOrWhiteSpace(currentBand.Caption) && string.IsNullOrWhiteSpace(currentBand.ToolTip);
                    // A band is kept if it has its own text or any kept descendant. For example, a
                    // band with no caption or tooltip but one captioned child has addedProps 1, is
                    // kept for structure, and adds 1 to Result.
                    if (addedProps > 0 || !nothingToTranslate) // In this case there are child bands or something to translate
                    {
                        // The Name attribute is written to both elements, including bands kept
                        // only for their children, so nested previous data can still be found
                        // through this band.
                        bandExportXmlElement.SetAttribute(constAttributeNameName, currentBand.Name);
                        bandTranslationXmlElement.SetAttribute(constAttributeNameName, currentBand.Name);
                        if (!nothingToTranslate)
                        {
                            // Own text counts once, whether caption, tooltip or both are present.
                            Result++;
                            if (!string.IsNullOrWhiteSpace(currentBand.Caption))
                            {
                                // The band's Caption is stored under the same header attribute
                                // name that grid columns use for their caption text.
                                bandExportXmlElement.SetAttribute(constAttributeNameHeader, currentBand.Caption);
                                if (alreadyTranslatedDataColumnXmlElement != null)
                                {
                                    String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameHeader);
                                    if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                                    {
                                        bandTranslationXmlElement.SetAttribute(constAttributeNameHeader, alreadyTranslatedDataColumnXmlElementAttribute);
                                    }
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(currentBand.ToolTip))
                            {
                                bandExportXmlElement.SetAttribute(constAttributeNameToolTip, currentBand.ToolTip);
                                if (alreadyTranslatedDataColumnXmlElement != null)
                                {
                                    String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameToolTip);
                                    if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                                    {
                                        bandTranslationXmlElement.SetAttribute(constAttributeNameToolTip, alreadyTranslatedDataColumnXmlElementAttribute);
                                    }
                                }
                            }
                        }

                        // The elements are attached only after the recursive call, so a dropped
                        // band leaves no trace of its empty subtree in either document.
                        ParentXmlElement.AppendChild(bandExportXmlElement);
                        TranslationXmlElement.AppendChild(bandTranslationXmlElement);
                        // The count in the NodeTag is the descendants' total only, without this
                        // band's own item.
                        bandTreeNode.Tag = new NodeTag(bandExportXmlElement, bandTranslationXmlElement, addedProps);
                        ApplyNodeStatus(bandTreeNode);
                        ParentTreeNode.Nodes.Add(bandTreeNode);
                        // For example, a captioned band with two captioned children adds 1 for
                        // itself and then 2 here, so it contributes 3.
                        Result += addedProps;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Handles DevExpress grid columns in the same way as DataGridView columns, one element
        /// pair and tree node per column directly under the parent, using Caption and ToolTip as
        /// the texts.
        /// </summary>
        private int BuildGridColumnNodes(XmlElement ParentXmlElement, XmlElement TranslationXmlElement, XmlElement AlreadyTranslatedDataXmlElement, TreeNode ParentTreeNode, DevExpress.XtraGrid.Columns.GridColumnCollection ColumnsCollection)
        {
            int Result = 0;

            foreach (DevExpress.XtraGrid.Columns.GridColumn currentColumn in ColumnsCollection)
            {
                // A column is taken only if it has a non-blank Name and at least one of caption or
                // tooltip.
                if (!string.IsNullOrWhiteSpace(currentColumn.Name) && (!string.IsNullOrWhiteSpace(currentColumn.Caption) || !string.IsNullOrWhiteSpace(currentColumn.ToolTip)))
                {
                    XmlElement columnExportXmlElement = ParentXmlElement.OwnerDocument.CreateElement(currentColumn.GetType().Name);
                    XmlElement columnTranslationXmlElement = TranslationXmlElement.OwnerDocument.CreateElement(currentColumn.GetType().Name);
                    // The previous element is looked for by the column's runtime type name, with a
                    // FieldName attribute compared against the column's Name.
                    XmlElement alreadyTranslatedDataColumnXmlElement = AlreadyTranslatedDataXmlElement == null ? null : AlreadyTranslatedDataXmlElement.SelectSingleNode(currentColumn.GetType().Name + "[@FieldName='" + currentColumn.Name + "']") as XmlElement;

                    columnExportXmlElement.SetAttribute(constAttributeNameName, currentColumn.Name);
                    columnTranslationXmlElement.SetAttribute(constAttributeNameName, currentColumn.Name);
                    TreeNode columnTreeNode = new TreeNode(columnExportXmlElement.Name + ":" + currentColumn.Name, (int)imageIndexes.Text, (int)imageIndexes.Text);
                    // One count per column, no matter how many of its texts are present.
                    Result++;
                    if (!string.IsNullOrWhiteSpace(currentColumn.Caption))
                    {
                        columnExportXmlElement.SetAttribute(constAttributeNameHeader, currentColumn.Caption);
                        if (alreadyTranslatedDataColumnXmlElement != null)
                        {
                            String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameHeader);
                            if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                            {
                                columnTranslationXmlElement.SetAttribute(constAttributeNameHeader, alreadyTranslatedDataColumnXmlElementAttribute);
                            }
                        }
                    }
                    // The tooltip is checked apart from the caption, so either one alone is enough
                    // to export and pre-fill.
                    if (!string.IsNullOrWhiteSpace(currentColumn.ToolTip))
                    {
                        columnExportXmlElement.SetAttribute(constAttributeNameToolTip, currentColumn.ToolTip);
                        if (alreadyTranslatedDataColumnXmlElement != null)
                        {
                            String alreadyTranslatedDataColumnXmlElementAttribute = alreadyTranslatedDataColumnXmlElement.GetAttribute(constAttributeNameToolTip);
                            if (!string.IsNullOrWhiteSpace(alreadyTranslatedDataColumnXmlElementAttribute))
                            {
                                columnTranslationXmlElement.SetAttribute(constAttributeNameToolTip, alreadyTranslatedDataColumnXmlElementAttribute);
                            }
                        }
                    }

                    // The elements are attached at once, since the filter above already ensured at
                    // least one text was written.
                    ParentXmlElement.AppendChild(columnExportXmlElement);
                    TranslationXmlElement.AppendChild(columnTranslationXmlElement);
                    columnTreeNode.Tag = new NodeTag(columnExportXmlElement, columnTranslationXmlElement);
                    ApplyNodeStatus(columnTreeNode);
                    ParentTreeNode.Nodes.Add(columnTreeNode);
                }
            }
            return Result;
        }
    }
}
