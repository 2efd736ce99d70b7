/*
 * Builds, for a translation editor, two parallel XML trees (source text and target translation)
 * and a matching TreeView hierarchy from settings objects. BuildSettingsNode covers settings that
 * expose description lists, while AppendFieldNodes walks an object's public fields by reflection,
 * handling strings, string arrays, arrays of other types (through their properties) and nested
 * objects by recursion. Translations already stored under a parallel saved element are copied into
 * the target element only when they are not blank. Each tree node that is kept is tagged with its
 * source element, its target element and a count, passed to AggregateNodeCounts, and only then
 * added to its parent. A group is attached only if some non-blank text was found beneath it.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
    using AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl;
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns 1 when a node was built and 0 when nothing was found. The result is 1 no matter
        /// how many descriptions were joined, because all of them end up in one element.
        /// </summary>
        private int BuildSettingsNode(object settings, string elementName, XmlElement sourceParent, XmlElement targetParent, XmlElement savedParent, TreeNode parentNode)
        {
            // Collects descriptions from either a single IAutoGRAPHSettings or an array of them.
            // Any other object, including null, leaves the list empty.
            List<string> descriptions=new List<string>();
            IAutoGRAPHSettings single = settings as IAutoGRAPHSettings;
            // A single settings object whose Descriptions is null contributes nothing. The method
            // then returns 0 through the emptiness check below.
            if (single != null) {if (single.Descriptions != null) {descriptions.AddRange(single.Descriptions);}}else{
            IAutoGRAPHSettings[] many = settings as IAutoGRAPHSettings[];
            if (many != null){foreach (IAutoGRAPHSettings item in many)
            {
                if (item.Descriptions != null)
                {
                    descriptions.AddRange(item.Descriptions);
                }
            }}}
            // This guard is required before Aggregate, which has no seed and throws on an empty
            // sequence.
            if (!descriptions.Any())
            {
                return 0;
            }
            // Aggregate with no seed folds pairwise. With ["a"] it returns "a" unchanged, and with
            // ["a","b","c"] it calls JoinWithNewLine(JoinWithNewLine("a","b"),"c").
            string joined = descriptions.Aggregate(FilterCache.Instance.JoinWithNewLine);
            // Source and target are created detached, each in its own parent's document, so that
            // appending them later does not cross documents.
            XmlElement source = sourceParent.OwnerDocument.CreateElement(elementName);
            XmlElement target = targetParent.OwnerDocument.CreateElement(elementName);
            // With no saved parent, or no saved child of this name, saved stays null and the
            // target is left without a Descriptions attribute.
            XmlElement saved = savedParent != null ? savedParent.SelectSingleNode(elementName) as XmlElement : null;
            TreeNode node = new TreeNode(source.Name, 2, 2);
            source.SetAttribute("Descriptions", joined);
            // A saved translation is carried over only when it holds non-whitespace text, so a
            // blank saved value never overwrites anything.
            if (saved != null)
            {
                string savedValue = saved.GetAttribute("Descriptions");
                if (!string.IsNullOrWhiteSpace(savedValue))
                {
                    target.SetAttribute("Descriptions", savedValue);
                }
            }
            sourceParent.AppendChild(source);
            targetParent.AppendChild(target);
            // The tag's count of 1 matches the value returned, and it is set before
            // AggregateNodeCounts is called.
            node.Tag = new TranslatorForm.NodeTag(source, target, 1);
            AggregateNodeCounts(node);
            parentNode.Nodes.Add(node);
            return 1;
        }

        /// <summary>
        /// Returns the number of non-blank strings found beneath value, including nested objects.
        /// Elements and nodes are built detached and attached to sourceParent, targetParent and
        /// parentNode only when that number is above zero.
        /// </summary>
        private int AppendFieldNodes(XmlElement sourceParent, XmlElement targetParent, XmlElement savedParent, TreeNode parentNode, object value, string elementName = "Fields", string nodeText = "Fields", int imageIndex = 0)
        {
            var count = 0;
            // A null value yields no fields, so the method returns 0. This also ends the recursion
            // when a nested field holds null.
            FieldInfo[] fields = value?.GetType().GetFields();
            if (fields != null && fields.Length != 0)
            {
                XmlElement source = sourceParent.OwnerDocument.CreateElement(elementName);
                XmlElement target = targetParent.OwnerDocument.CreateElement(elementName);
                XmlElement saved = (savedParent != null) ? savedParent.SelectSingleNode(elementName) as XmlElement : null;
                TreeNode node = new TreeNode(nodeText, imageIndex, imageIndex);
                // Only fields accepted by FilterCache.Instance.IsTranslatableField are visited.
                // Each one is handled as a string, a string array, another array or a nested
                // object, in that order of tests.
                foreach (FieldInfo field in fields.Where(FilterCache.Instance.IsTranslatableField))
                {
                    if (field.FieldType == typeof(string))
                    {
                        string text = field.GetValue(value) as string;
                        // Null, empty and whitespace-only strings are skipped entirely and add
                        // nothing to the count.
                        if (!string.IsNullOrWhiteSpace(text))
                        {
                            // The element is named after the field's type, which is "String" for
                            // string fields. The field name itself travels in the Table attribute.
                            XmlElement textSource = source.OwnerDocument.CreateElement(field.FieldType.Name);
                            XmlElement textTarget = target.OwnerDocument.CreateElement(field.FieldType.Name);
                            // The saved counterpart is looked up under the saved group by type
                            // name, field name and a suffix from StringResolver.Decode. When it is
                            // absent, textSaved is null.
                            XmlElement textSaved = saved != null ? saved.SelectSingleNode(field.FieldType.Name + "/" + field.Name + StringResolver.Decode("", 58324)) as XmlElement : null;
                            TreeNode textNode = new TreeNode(textSource.Name + "/" + field.Name, 6, 6);
                            textSource.SetAttribute("Table", field.Name);
                            textTarget.SetAttribute("Table", field.Name);
                            textSource.SetAttribute("Data", text);
                            // The count reflects the source text, whether or not a saved
                            // translation exists.
                            count++;
                            if (textSaved != null)
                            {
                                string savedText = textSaved.GetAttribute("Data");
                                if (!string.IsNullOrWhiteSpace(savedText))
                                {
                                    textTarget.SetAttribute("Data", savedText);
                                }
                            }
                            // The leaf goes under source and target right away, even though those
                            // group elements stay detached until the final count check.
                            source.AppendChild(textSource);
                            target.AppendChild(textTarget);
                            textNode.Tag = new TranslatorForm.NodeTag(textSource, textTarget, 0);
                            AggregateNodeCounts(textNode);
                            node.Nodes.Add(textNode);
                        }
                    }
                    else
                    {
                        // Covers string arrays. The element type is string, so the list element
                        // and every line element are named "String".
                        if (field.FieldType == typeof(string[]))
                        {
                            string[] lines = field.GetValue(value) as string[];
                            // A null or empty array is skipped with continue, which also bypasses
                            // the recursive call at the end of the loop.
                            if (lines == null)
                            {
                                continue;
                            }
                            if (lines.Length == 0)
                            {
                                continue;
                            }
                            // num counts only the non-blank lines, and it becomes the list's tag
                            // count.
                            var num = 0;
                            Type lineType = field.FieldType.GetElementType();
                            XmlElement listSource = source.OwnerDocument.CreateElement(lineType.Name);
                            XmlElement listTarget = target.OwnerDocument.CreateElement(lineType.Name);
                            XmlElement listSaved = (saved != null) ? saved.SelectSingleNode(lineType.Name + "/" + field.Name + StringResolver.Decode("", 58324)) as XmlElement : null;
                            TreeNode listNode = new TreeNode(listSource.Name + "/" + field.Name, 0, 0);
                            // Saved lines are paired with source lines by position: the i-th saved
                            // child element is matched to lines[i].
                            XmlNodeList savedLines = (listSaved != null) ? listSaved.SelectNodes(lineType.Name) : null;
                            // Blank lines still get an element and a tree node, so element
                            // positions always equal array indexes. For example, ["A","","B"]
                            // yields three children with num 2, and "B" pairs with the third saved
                            // element.
                            for (var index = 0; index < lines.Length; index++)
                            {
                                string line = lines[index];
                                XmlElement lineSource = listSource.OwnerDocument.CreateElement(lineType.Name);
                                XmlElement lineTarget = listTarget.OwnerDocument.CreateElement(lineType.Name);
                                XmlElement lineSaved = (listSaved != null) ? savedLines[index] as XmlElement : null;
                                TreeNode lineNode = new TreeNode(lineSource.Name, 6, 6);
                                if (!string.IsNullOrWhiteSpace(line))
                                {
                                    lineSource.SetAttribute("Data", line);
                                    num++;
                                    if (lineSaved != null)
                                    {
                                        string savedLine = lineSaved.GetAttribute("Data");
                                        if (!string.IsNullOrWhiteSpace(savedLine))
                                        {
                                            lineTarget.SetAttribute("Data", savedLine);
                                        }
                                    }
                                }
                                listSource.AppendChild(lineSource);
                                listTarget.AppendChild(lineTarget);
                                // A blank line is tagged with a count of 0 and carries no Data
                                // attribute.
                                lineNode.Tag = new TranslatorForm.NodeTag(lineSource, lineTarget, 0);
                                AggregateNodeCounts(lineNode);
                                listNode.Nodes.Add(lineNode);
                            }
                            // If every line is blank, the list element and its children are
                            // dropped and nothing is attached for this field.
                            if (num <= 0)
                            {
                                continue;
                            }
                            count += num;
                            // Table is set only once the list is known to be kept.
                            listSource.SetAttribute("Table", field.Name);
                            listTarget.SetAttribute("Table", field.Name);
                            source.AppendChild(listSource);
                            target.AppendChild(listTarget);
                            listNode.Tag = new TranslatorForm.NodeTag(listSource, listTarget, num);
                            AggregateNodeCounts(listNode);
                            node.Nodes.Add(listNode);
                            continue;
                        }
                        else
                        {
                            // Covers arrays of any other element type. Each item's translatable
                            // text comes from its public properties rather than its fields.
                            if (field.FieldType.IsArray)
                            {
                                Array items = field.GetValue(value) as Array;
                                if (items == null)
                                {
                                    continue;
                                }
                                if (items.Length == 0)
                                {
                                    continue;
                                }
                                Type itemType = field.FieldType.GetElementType();
                                // Properties are taken once from the declared element type, not
                                // from each entry's runtime type.
                                PropertyInfo[] properties = itemType.GetProperties();
                                if (properties == null)
                                {
                                    continue;
                                }
                                // total sums the non-blank property texts across all entries of
                                // this array.
                                var total = 0;
                                XmlElement arraySource = source.OwnerDocument.CreateElement(itemType.Name);
                                XmlElement arrayTarget = target.OwnerDocument.CreateElement(itemType.Name);
                                XmlElement arraySaved = (saved != null) ? saved.SelectSingleNode(itemType.Name + "/" + field.Name + StringResolver.Decode("", 58324)) as XmlElement : null;
                                TreeNode arrayNode = new TreeNode(arraySource.Name + "/" + field.Name, 0, 0);
                                XmlNodeList savedEntries = (arraySaved != null) ? arraySaved.SelectNodes(itemType.Name) : null;
                                // position gives foreach an index, so each entry is paired with
                                // the saved entry at the same position.
                                var position = 0;
                                foreach (var entry in items)
                                {
                                    XmlElement entrySource = arraySource.OwnerDocument.CreateElement(itemType.Name);
                                    XmlElement entryTarget = arrayTarget.OwnerDocument.CreateElement(itemType.Name);
                                    XmlElement entrySaved = (arraySaved != null) ? savedEntries[position] as XmlElement : null;
                                    TreeNode entryNode = new TreeNode(entrySource.Name, 0, 0);
                                    var found = 0;
                                    // A null entry still produces an empty element and a tree node
                                    // with count 0, which keeps positions aligned with later
                                    // entries.
                                    if (entry != null)
                                    {
                                        // Only properties accepted by IsTranslatableProperty are
                                        // read. A property whose value is not a string yields null
                                        // through the as cast and is skipped as blank.
                                        foreach (PropertyInfo property in properties.Where(FilterCache.Instance.IsTranslatableProperty))
                                        {
                                            string propertyText = property.GetValue(entry, null) as string;
                                            if (string.IsNullOrWhiteSpace(propertyText))
                                            {
                                                continue;
                                            }
                                            XmlElement propSource = entrySource.OwnerDocument.CreateElement(property.PropertyType.Name);
                                            XmlElement propTarget = entryTarget.OwnerDocument.CreateElement(property.PropertyType.Name);
                                            XmlElement propSaved = (entrySaved != null) ? entrySaved.SelectSingleNode(property.PropertyType.Name + "/" + property.Name + StringResolver.Decode("", 58324)) as XmlElement : null;
                                            TreeNode propNode = new TreeNode(propSource.Name + "/" + property.Name, 6, 6);
                                            propSource.SetAttribute("Table", property.Name);
                                            propTarget.SetAttribute("Table", property.Name);
                                            propSource.SetAttribute("Data", propertyText);
                                            found++;
                                            if (propSaved != null)
                                            {
                                                string savedText = propSaved.GetAttribute("Data");
                                                if (!string.IsNullOrWhiteSpace(savedText))
                                                {
                                                    propTarget.SetAttribute("Data", savedText);
                                                }
                                            }
                                            // Adds a Row attribute identifying the entry by a key
                                            // taken from it rather than its text. The type tests
                                            // run in order, and the first match wins.
                                            LookUpEditItem lookUpItem = entry as LookUpEditItem;
                                            ConditionItem conditionItem = entry as ConditionItem;
                                            // A LookUpEditItem with a null Value, or a
                                            // ConditionItem with a null ParameterName, falls
                                            // through to the later type tests. An entry that
                                            // matches no test gets no Row attribute.
                                            if (lookUpItem != null && lookUpItem.Value != null)
                                            {
                                                object itemValue = lookUpItem.Value;
                                                string rowValue;
                                                // An enum value is written as its integer, so a
                                                // member whose underlying value is 3 becomes "3".
                                                if (itemValue.GetType().IsEnum)
                                                {
                                                    rowValue = ((int)itemValue).ToString();
                                                }
                                                else if (itemValue is bool)
                                                {
                                                    // A boolean is mapped to one of two strings obtained
                                                    // from StringResolver.Decode.
                                                    rowValue = (bool)itemValue ? StringResolver.Decode("", 61545) : StringResolver.Decode("", 60767);
                                                }
                                                else
                                                {
                                                    // Any other lookup value uses its own ToString text.
                                                    rowValue = itemValue.ToString();
                                                }
                                                SetAttributeInBoth("Row", rowValue, propSource, propTarget);
                                            }
                                            else if (conditionItem != null && conditionItem.ParameterName != null)
                                            {
                                                SetAttributeInBoth("Row", conditionItem.ParameterName, propSource, propTarget);
                                            }
                                            else
                                            {
                                                // The remaining cases write an integer or ID taken
                                                // from a member specific to each entry type.
                                                PrmTotalAddInfo totalInfo = entry as PrmTotalAddInfo;
                                                if (totalInfo != null)
                                                {
                                                    SetAttributeInBoth("Row", ((int)totalInfo.Row).ToString(), propSource, propTarget);
                                                }
                                                else
                                                {
                                                    NotificationFilterItem notificationItem = entry as NotificationFilterItem;
                                                    if (notificationItem != null)
                                                    {
                                                        SetAttributeInBoth("Row", ((int)notificationItem.Value).ToString(), propSource, propTarget);
                                                    }
                                                    else
                                                    {
                                                        AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName filterName = entry as AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName;
                                                        if (filterName != null)
                                                        {
                                                            SetAttributeInBoth("Row", ((int)filterName.filter).ToString(), propSource, propTarget);
                                                        }
                                                        else
                                                        {
                                                            AutoGRAPHShell.UI.Modules.TripsSelector.ColorItem tripsColor = entry as AutoGRAPHShell.UI.Modules.TripsSelector.ColorItem;
                                                            if (tripsColor != null)
                                                            {
                                                                SetAttributeInBoth("Row", ((int)tripsColor.Value).ToString(), propSource, propTarget);
                                                            }
                                                            else
                                                            {
                                                                AutoGRAPHShell.UI.Modules.StagesViewer.ColorItem stagesColor = entry as AutoGRAPHShell.UI.Modules.StagesViewer.ColorItem;
                                                                if (stagesColor != null)
                                                                {
                                                                    SetAttributeInBoth("Row", ((int)stagesColor.Value).ToString(), propSource, propTarget);
                                                                }
                                                                else
                                                                {
                                                                    AutoGRAPHShell.UI.Modules.DataViewer.ColorItem dataColor = entry as AutoGRAPHShell.UI.Modules.DataViewer.ColorItem;
                                                                    if (dataColor != null)
                                                                    {
                                                                        SetAttributeInBoth("Row", ((int)dataColor.Value).ToString(), propSource, propTarget);
                                                                    }
                                                                    else
                                                                    {
                                                                        AGInterfaces.Localization.EntryInfo entryInfo = entry as AGInterfaces.Localization.EntryInfo;
                                                                        if (entryInfo != null)
                                                                        {
                                                                            SetAttributeInBoth("Row", entryInfo.ID.ToString(), propSource, propTarget);
                                                                        }
                                                                        else
                                                                        {
                                                                            AGInterfaces.EventDescription eventDescription = entry as AGInterfaces.EventDescription;
                                                                            if (eventDescription != null)
                                                                            {
                                                                                SetAttributeInBoth("Row", eventDescription.ID.ToString(), propSource, propTarget);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Each kept property element is placed under its
                                            // entry, tagged with a count of 0, and added under the
                                            // entry's tree node.
                                            entrySource.AppendChild(propSource);
                                            entryTarget.AppendChild(propTarget);
                                            propNode.Tag = new TranslatorForm.NodeTag(propSource, propTarget, 0);
                                            AggregateNodeCounts(propNode);
                                            entryNode.Nodes.Add(propNode);
                                        }
                                    }
                                    // Every entry is appended and tagged with its own count, even
                                    // when that count is 0, so positions stay aligned.
                                    total += found;
                                    arraySource.AppendChild(entrySource);
                                    arrayTarget.AppendChild(entryTarget);
                                    entryNode.Tag = new TranslatorForm.NodeTag(entrySource, entryTarget, found);
                                    AggregateNodeCounts(entryNode);
                                    arrayNode.Nodes.Add(entryNode);
                                    position++;
                                }
                                // If no entry had any text, the whole array group is discarded.
                                if (total <= 0)
                                {
                                    continue;
                                }
                                count += total;
                                // As with string arrays, Table is set only after the array has
                                // been kept.
                                arraySource.SetAttribute("Table", field.Name);
                                arrayTarget.SetAttribute("Table", field.Name);
                                source.AppendChild(arraySource);
                                target.AppendChild(arrayTarget);
                                arrayNode.Tag = new TranslatorForm.NodeTag(arraySource, arrayTarget, total);
                                AggregateNodeCounts(arrayNode);
                                node.Nodes.Add(arrayNode);
                                continue;
                            }
                        }
                        // Any other field type is treated as a nested object. It becomes a child
                        // group named after the field, labelled "TypeName/FieldName" in the tree,
                        // and looked up under the current saved element, and its count is added
                        // here.
                        count += AppendFieldNodes(source, target, saved, node, field.GetValue(value), field.Name, field.FieldType.Name + "/" + field.Name, 0);
                    }
                }
                // Attachment happens only now, after all fields have been visited, so a group
                // without text leaves no trace in either XML tree or in the TreeView.
                if (count > 0)
                {
                    sourceParent.AppendChild(source);
                    targetParent.AppendChild(target);
                    node.Tag = new TranslatorForm.NodeTag(source, target, count);
                    AggregateNodeCounts(node);
                    parentNode.Nodes.Add(node);
                    return count;
                }
            }
            // Reached only when there were no fields or nothing was found, so this always returns
            // 0.
            return count;
        }
    }
}
