/*
 * Mirrors the translatable public fields of an object into two parallel XML trees and a WinForms
 * tree view so that its strings can be translated. Fields are found by reflection and filtered
 * through FilterCache; each non-blank string is written into the full document, and its translated
 * value, if there is one, is copied into the second document from a matching element in an
 * optional earlier translation tree. Three field kinds are handled: plain strings, string arrays,
 * and arrays of objects whose translatable string properties are read. Any other field is treated
 * as a nested object and walked recursively. Each tree node gets a NodeTag pointing at its pair of
 * elements and is styled by ApplyNodeStatus, and groups that end up empty are dropped from both
 * documents and from the tree.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Localization;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Builds one group element per call, named by xml, in both documents, plus a tree node
        /// labelled name with image index an_int, and returns how many non-blank translatable
        /// strings were found beneath it. xmlEng4 is the matching group in the earlier translation
        /// tree and may be null, in which case no translated values are filled in. The group is
        /// attached to xmlFull2, xmlEng3 and node only when that count is above zero. For example,
        /// a string field Title = "Open" plus a string array Items = {"A", "", "B"} gives 1 + 2 =
        /// 3.
        /// </summary>
        int BuildFieldNodes(XmlElement xmlFull2, XmlElement xmlEng3, XmlElement xmlEng4
            , TreeNode node, object o, string xml = "Fields", string name = "Fields", int an_int = 0)
        {
            // Running total of non-blank strings for this group, including those found by
            // recursive calls; it decides at the end whether the group is kept.
            int count = 0;
            var thisType = o?.GetType();
            FieldInfo[] arrInfo = thisType?.GetFields();
            // A null object or a type with no public fields yields 0 and adds nothing to either
            // document or to the tree.
            if (arrInfo == null || arrInfo.Length == 0) return count;
            // Both group elements are created but stay detached until the end, so a group with
            // nothing to translate never reaches either document.
            var groupFullElem = xmlFull2.OwnerDocument.CreateElement(xml);
            var groupEngElem = xmlEng3.OwnerDocument.CreateElement(xml);
            // Looks up the child element with the same group name under the earlier translation
            // element, so both trees must use the same nesting of group names for translated
            // values to be found.
            var groupLinearElem = xmlEng4 != null ? xmlEng4.SelectSingleNode(xml) as XmlElement : null;
            var groupNode = new TreeNode(name, an_int, an_int);
            // Fields of any type other than string, string array or array fall to the last branch,
            // which recurses with the field value as the new object, the field name as the element
            // name, and "TypeName:FieldName" as the tree label.
            foreach (FieldInfo fieldInfo in arrInfo.Where(FilterCache.Instance.IsTranslatableField))
            {
                // The string[] check has to come before the general IsArray check, or string
                // arrays would be handled as arrays of objects.
                if (fieldInfo.FieldType == typeof(string))
                {
                    var valTo = fieldInfo.GetValue(o) as string;
                    // Null, empty or whitespace-only values are skipped completely, with no
                    // element, no tree node and no count.
                    if (string.IsNullOrWhiteSpace(valTo)) continue;

                    // Elements are named after the field type, here "String", and told apart by
                    // the id attribute, which holds the field name.
                    var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
                    var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
                    // The earlier translation is matched by element name and id, for example
                    // String[@id='Title'], so renaming a field loses its existing translation.
                    var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{fieldInfo.FieldType.Name}[@id='{fieldInfo.Name}']") as XmlElement : null;
                    var fieldNode = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 6, 6);
                    fullXmlElem.SetAttribute("id", fieldInfo.Name);
                    xmlEngElem.SetAttribute("id", fieldInfo.Name);
                    // The source text goes only into the full document; the second document gets a
                    // value in this attribute only if the earlier tree holds a non-blank one.
                    fullXmlElem.SetAttribute(vl.Properties.Resources.Name, valTo);
                    count++;
                    if (linearXmlElem != null)
                    {
                        var valEng = linearXmlElem.GetAttribute(vl.Properties.Resources.Name);
                        if (!string.IsNullOrWhiteSpace(valEng))
                        {
                            xmlEngElem.SetAttribute(vl.Properties.Resources.Name, valEng);
                        }
                    }
                    // Leaf elements are appended to the still-detached group elements, which are
                    // attached to the documents only once the group's count is above zero.
                    groupFullElem.AppendChild(fullXmlElem);
                    groupEngElem.AppendChild(xmlEngElem);
                    // Leaves carry a count of 0 in their NodeTag; the container tags further down
                    // carry the number of strings beneath them.
                    fieldNode.Tag = new NodeTag(fullXmlElem, xmlEngElem, 0);
                    ApplyNodeStatus(fieldNode);
                    groupNode.Nodes.Add(fieldNode);
                }
                else if (fieldInfo.FieldType == typeof(string[]))
                {
                    // приведение объекта к строковому массиву
                    var val = fieldInfo.GetValue(o) as string[];

                    // проверка значения массива
                    if (val == null) continue;
                    if (val.Length == 0) continue;
                    // Counts only the non-blank entries of this array; blank entries still get an
                    // element and a tree node but are not counted.
                    int fieldCount = 0;
                    var elementType = fieldInfo.FieldType.GetElementType();
                    var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(elementType.Name);
                    var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(elementType.Name);
                    // Locates the earlier array container by element name and field id; the
                    // entries inside it are then matched purely by position.
                    var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{elementType.Name}[@id='{fieldInfo.Name}']") as XmlElement : null;
                    var fieldNode = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 0, 0);
                    var linearXmlNodes = linearXmlElem != null ? linearXmlElem.SelectNodes(elementType.Name) : null;
                    // Each array entry becomes a child element with no id, so the order of entries
                    // is the only link between the two documents and the earlier tree.
                    for (int stringIndex = 0, len = val.Length; stringIndex < len; stringIndex++)
                    {
                        var s = val[stringIndex];
                        var itemFullElem = fullXmlElem.OwnerDocument.CreateElement(elementType.Name);
                        var itemEngElem = xmlEngElem.OwnerDocument.CreateElement(elementType.Name);
                        // The entry at the same index in the earlier tree supplies the
                        // translation, so reordering the array misaligns existing translations.
                        var itemLinearElem = linearXmlElem != null ? linearXmlNodes[stringIndex] as XmlElement : null;
                        var itemNode = new TreeNode($@"{itemFullElem.Name}", 6, 6);
                        // A blank entry keeps its placeholder element and node, so positions stay
                        // aligned with the array, but it gets no text attribute.
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            itemFullElem.SetAttribute(vl.Properties.Resources.Name, s);
                            fieldCount++;

                            if (itemLinearElem != null)
                            {
                                var valEng = itemLinearElem.GetAttribute(vl.Properties.Resources.Name);
                                if (!string.IsNullOrWhiteSpace(valEng))
                                {
                                    itemEngElem.SetAttribute(vl.Properties.Resources.Name, valEng);
                                }
                            }
                        }
                        // Blank entries are appended too; dropping them would shift the position
                        // of every later entry.
                        fullXmlElem.AppendChild(itemFullElem);
                        xmlEngElem.AppendChild(itemEngElem);
                        itemNode.Tag = new NodeTag(itemFullElem, itemEngElem, 0);
                        ApplyNodeStatus(itemNode);
                        fieldNode.Nodes.Add(itemNode);
                    }
                    // An array with only blank entries is discarded here, even though its child
                    // elements and nodes were already built.
                    if (fieldCount <= 0) continue;
                    count += fieldCount;
                    // The id is set only once the array is known to be kept, because the id is
                    // what lets the earlier tree be searched for this field.
                    fullXmlElem.SetAttribute("id", fieldInfo.Name);
                    xmlEngElem.SetAttribute("id", fieldInfo.Name);
                    groupFullElem.AppendChild(fullXmlElem);
                    groupEngElem.AppendChild(xmlEngElem);
                    fieldNode.Tag = new NodeTag(fullXmlElem, xmlEngElem, fieldCount);
                    ApplyNodeStatus(fieldNode);
                    groupNode.Nodes.Add(fieldNode);
                }
                else if (fieldInfo.FieldType.IsArray)
                {
                    // A null array value fails the pattern match and the field is skipped.
                    if (fieldInfo.GetValue(o) is Array val)
                    {
                        if (val.Length == 0)
                            continue;
                        // The declared element type decides both the element names and the set of
                        // properties read, so items of a derived type are read only through the
                        // base type's properties.
                        var itemType = fieldInfo.FieldType.GetElementType();
                        var props = itemType.GetProperties();
                        if (props == null) continue;
                        int fieldCount = 0;
                        var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(itemType.Name);
                        var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(itemType.Name);
                        var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{itemType.Name}[@id='{fieldInfo.Name}']") as XmlElement : null;
                        var fieldNode = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 0, 0);
                        var linearXmlNodes = linearXmlElem != null ? linearXmlElem.SelectNodes(itemType.Name) : null;
                        // A separate index pairs each item with the entry at the same position in
                        // the earlier tree, since foreach over Array gives no index.
                        int itemIndex = 0;
                        foreach (var item in val)
                        {
                            var itemFullElem = fullXmlElem.OwnerDocument.CreateElement(itemType.Name);
                            var itemEngElem = xmlEngElem.OwnerDocument.CreateElement(itemType.Name);
                            var itemLinearElem = linearXmlElem != null ? linearXmlNodes[itemIndex] as XmlElement : null;
                            var itemNode = new TreeNode($@"{itemFullElem.Name}", 0, 0);
                            int itemCount = 0;
                            // A null item still gets an empty element and tree node, keeping later
                            // items in step with the earlier tree.
                            if (item != null)
                            {
                                // Only properties accepted by IsTranslatableStringProperty are
                                // read, and within each item they are told apart by an id holding
                                // the property name.
                                foreach (var itemProperty in props.Where(FilterCache.Instance.IsTranslatableStringProperty))
                                {
                                    var itemValTo = itemProperty.GetValue(item, null) as string;
                                    if (!string.IsNullOrWhiteSpace(itemValTo))
                                    {
                                        var propFullElem = itemFullElem.OwnerDocument.CreateElement(itemProperty.PropertyType.Name);
                                        var propEngElem = itemEngElem.OwnerDocument.CreateElement(itemProperty.PropertyType.Name);
                                        var propLinearElem = itemLinearElem != null ? itemLinearElem.SelectSingleNode($@"{itemProperty.PropertyType.Name}[@id='{itemProperty.Name}']") as XmlElement : null;
                                        var propNode = new TreeNode($@"{propFullElem.Name}:{itemProperty.Name}", 6, 6);
                                        // id processing
                                        propFullElem.SetAttribute("id", itemProperty.Name);
                                        propEngElem.SetAttribute("id", itemProperty.Name);
                                        propFullElem.SetAttribute(vl.Properties.Resources.Name, itemValTo);
                                        itemCount++;
                                        if (propLinearElem != null)
                                        {
                                            var valEng = propLinearElem.GetAttribute(vl.Properties.Resources.Name);
                                            if (!string.IsNullOrWhiteSpace(valEng))
                                            {
                                                propEngElem.SetAttribute(vl.Properties.Resources.Name, valEng);
                                            }
                                        }
                                        // For known item types, a "type" attribute with the same
                                        // value is written to both documents next to the text,
                                        // recording which value or row the string belongs to.
                                        if (item is LookUpEditItem lookUpItem && lookUpItem.Value != null)
                                        {
                                            string tagType = "type";
                                            string valueForXml;
                                            // Booleans are written as lowercase "true"/"false",
                                            // enums as their integer value, and any other value
                                            // through ToString.
                                            if (!lookUpItem.Value.GetType().IsEnum)
                                            {
                                                if (lookUpItem.Value is bool)
                                                {
                                                    valueForXml = (bool)lookUpItem.Value ? "true" : "false";
                                                }
                                                else
                                                {
                                                    valueForXml = lookUpItem.Value.ToString();
                                                }
                                            }
                                            else
                                            {
                                                valueForXml = ((int)lookUpItem.Value).ToString();
                                            }
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, valueForXml, propFullElem, propEngElem);
                                        }
                                        else if (item is AutoGRAPHShell.Modules.DeviceDataHandler.ConditionItem conditionItem && conditionItem.parameter != null)
                                        {
                                            // For condition items the parameter string itself is
                                            // used as the type value.
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, conditionItem.parameter, propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.DeviceDataHandler.PrmTotalAddInfo totalAddInfo)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)totalAddInfo.Row).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.TechControl.CustomGridControl.NotificationFilterItem notificationFilterItem)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)notificationFilterItem.Value).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName parametersFilterName)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)parametersFilterName.filter).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.TripsSelector.ColorItem tripsColorItem)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)tripsColorItem.Value).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.StagesViewer.ColorItem stagesColorItem)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)stagesColorItem.Value).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is Modules.DataViewer.ColorItem dataViewerColorItem)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)dataViewerColorItem.Value).ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is EntryInfo entryInfo)
                                        {
                                            // Entry and event descriptions use their ID as the
                                            // type value.
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, entryInfo.ID.ToString(), propFullElem, propEngElem);
                                        }
                                        else if (item is EventDescription eventDescription)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, eventDescription.ID.ToString(), propFullElem, propEngElem);
                                        }

                                        // Property elements are appended only for non-blank
                                        // values, so an item with no text keeps an empty element.
                                        itemFullElem.AppendChild(propFullElem);
                                        itemEngElem.AppendChild(propEngElem);
                                        propNode.Tag = new NodeTag(propFullElem, propEngElem, 0);
                                        ApplyNodeStatus(propNode);
                                        itemNode.Nodes.Add(propNode);
                                    }
                                }
                            }
                            // Items contribute to the array total even when their own count is
                            // zero, as the sum is unchanged.
                            fieldCount += itemCount;
                            fullXmlElem.AppendChild(itemFullElem);
                            xmlEngElem.AppendChild(itemEngElem);
                            // The item's tag carries how many of its properties have text, and
                            // that count is passed to ApplyNodeStatus.
                            itemNode.Tag = new NodeTag(itemFullElem, itemEngElem, itemCount);
                            ApplyNodeStatus(itemNode);
                            fieldNode.Nodes.Add(itemNode);
                            itemIndex++;
                        }
                        // Arrays whose items hold no translatable text are dropped, like all-blank
                        // string arrays.
                        if (fieldCount <= 0) continue;
                        count += fieldCount;
                        fullXmlElem.SetAttribute("id", fieldInfo.Name);
                        xmlEngElem.SetAttribute("id", fieldInfo.Name);
                        groupFullElem.AppendChild(fullXmlElem);
                        groupEngElem.AppendChild(xmlEngElem);
                        fieldNode.Tag = new NodeTag(fullXmlElem, xmlEngElem, fieldCount);
                        ApplyNodeStatus(fieldNode);
                        groupNode.Nodes.Add(fieldNode);
                    }
                }
                else
                    count += BuildFieldNodes(groupFullElem, groupEngElem, groupLinearElem, groupNode, fieldInfo.GetValue(o), fieldInfo.Name, $"{fieldInfo.FieldType.Name}:{fieldInfo.Name}");
            }
            // Attaches this group to the parent elements and parent tree node only after all its
            // fields, including nested ones, have been counted.
            if (count > 0)
            {
                xmlFull2.AppendChild(groupFullElem);
                xmlEng3.AppendChild(groupEngElem);
                groupNode.Tag = new NodeTag(groupFullElem, groupEngElem, count);
                ApplyNodeStatus(groupNode);
                node.Nodes.Add(groupNode);
            }
            // The count is returned so a recursive caller can add it to its own total and decide
            // whether its own group is kept.
            return count;
        }

        /// <summary>
        /// Writes the same attribute name and value to the full element and to its paired element,
        /// so both documents carry identical type information.
        /// </summary>
        void SetAttributeOnBoth(string tagType, string type, XmlElement fullXmlElem3, XmlElement xmlEngElem3)
        {
            fullXmlElem3.SetAttribute(tagType, type);
            // и в интерфейсном варианте
            xmlEngElem3.SetAttribute(tagType, type);
        }
    }
}
