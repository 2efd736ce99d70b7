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
        int BuildFieldNodes(XmlElement xmlFull2, XmlElement xmlEng3, XmlElement xmlEng4
            , TreeNode node, object o, string xml = "Fields", string name = "Fields", int an_int = 0)
        {
            int count = 0;
            var thisType = o.GetType();
            FieldInfo[] arrInfo = thisType.GetFields();
            if (arrInfo == null || arrInfo.Length == 0) return count;
            var groupFullElem = xmlFull2.OwnerDocument.CreateElement(xml);
            var groupEngElem = xmlEng3.OwnerDocument.CreateElement(xml);
            var groupLinearElem = xmlEng4 != null ? xmlEng4.SelectSingleNode(xml) as XmlElement : null;
            var node6 = new TreeNode(name, an_int, an_int);
            foreach (FieldInfo fieldInfo in arrInfo.Where(FilterCache.Instance.IsTranslatableField))
            {
                if (fieldInfo.FieldType == typeof(string))
                {
                    var valTo = fieldInfo.GetValue(o) as string;
                    if (string.IsNullOrWhiteSpace(valTo)) continue;

                    var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
                    var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(fieldInfo.FieldType.Name);
                    var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{fieldInfo.FieldType.Name}:{fieldInfo.Name}") as XmlElement : null;
                    var cc = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 6, 6);
                    fullXmlElem.SetAttribute("id", fieldInfo.Name);
                    xmlEngElem.SetAttribute("id", fieldInfo.Name);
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
                    groupFullElem.AppendChild(fullXmlElem);
                    groupEngElem.AppendChild(xmlEngElem);
                    cc.Tag = new NodeTag(fullXmlElem, xmlEngElem, 0);
                    ApplyNodeStatus(cc);
                    node6.Nodes.Add(cc);
                }
                else if (fieldInfo.FieldType == typeof(string[]))
                {
                    // приведение объекта к строковому массиву
                    var val = fieldInfo.GetValue(o) as string[];

                    // проверка значения массива
                    if (val == null) continue;
                    if (val.Length == 0) continue;
                    int count1 = 0;
                    var elementType = fieldInfo.FieldType.GetElementType();
                    var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(elementType.Name);
                    var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(elementType.Name);
                    var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{elementType.Name}:{fieldInfo.Name}") as XmlElement : null;
                    var cc = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 0, 0);
                    var linearXmlNodes = linearXmlElem != null ? linearXmlElem.SelectNodes(elementType.Name) : null;
                    for (int ssss = 0, len = val.Length; ssss < len; ssss++)
                    {
                        var s = val[ssss];
                        var fullXmlElem2 = fullXmlElem.OwnerDocument.CreateElement(elementType.Name);
                        var xmlEngElem2 = xmlEngElem.OwnerDocument.CreateElement(elementType.Name);
                        var linearXmlElem2 = linearXmlElem != null ? linearXmlNodes[ssss] as XmlElement : null;
                        var cc2 = new TreeNode($@"{fullXmlElem2.Name}", 6, 6);
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            fullXmlElem2.SetAttribute(vl.Properties.Resources.Name, s);
                            count1++;

                            if (linearXmlElem2 != null)
                            {
                                var valEng = linearXmlElem2.GetAttribute(vl.Properties.Resources.Name);
                                if (!string.IsNullOrWhiteSpace(valEng))
                                {
                                    xmlEngElem2.SetAttribute(vl.Properties.Resources.Name, valEng);
                                }
                            }
                        }
                        fullXmlElem.AppendChild(fullXmlElem2);
                        xmlEngElem.AppendChild(xmlEngElem2);
                        cc2.Tag = new NodeTag(fullXmlElem2, xmlEngElem2, 0);
                        ApplyNodeStatus(cc2);
                        cc.Nodes.Add(cc2);
                    }
                    if (count1 <= 0) continue;
                    count += count1;
                    fullXmlElem.SetAttribute("id", fieldInfo.Name);
                    xmlEngElem.SetAttribute("id", fieldInfo.Name);
                    groupFullElem.AppendChild(fullXmlElem);
                    groupEngElem.AppendChild(xmlEngElem);
                    cc.Tag = new NodeTag(fullXmlElem, xmlEngElem, count1);
                    ApplyNodeStatus(cc);
                    node6.Nodes.Add(cc);
                }
                else if (fieldInfo.FieldType.IsArray)
                {
                    if (fieldInfo.GetValue(o) is Array val)
                    {
                        if (val.Length == 0)
                            continue;
                        var type2 = fieldInfo.FieldType.GetElementType();
                        var props = type2.GetProperties();
                        if (props == null) continue;
                        int count1 = 0;
                        var fullXmlElem = groupFullElem.OwnerDocument.CreateElement(type2.Name);
                        var xmlEngElem = groupEngElem.OwnerDocument.CreateElement(type2.Name);
                        var linearXmlElem = groupLinearElem != null ? groupLinearElem.SelectSingleNode($@"{type2.Name}:{fieldInfo.Name}") as XmlElement : null;
                        var cc = new TreeNode($@"{fullXmlElem.Name}:{fieldInfo.Name}", 0, 0);
                        var linearXmlNodes = linearXmlElem != null ? linearXmlElem.SelectNodes(type2.Name) : null;
                        int num = 0;
                        foreach (var item in val)
                        {
                            var fullXmlElem2 = fullXmlElem.OwnerDocument.CreateElement(type2.Name);
                            var xmlEngElem2 = xmlEngElem.OwnerDocument.CreateElement(type2.Name);
                            var linearXmlElem2 = linearXmlElem != null ? linearXmlNodes[num] as XmlElement : null;
                            var cc2 = new TreeNode($@"{fullXmlElem2.Name}", 0, 0);
                            int count2 = 0;
                            if (item != null)
                            {
                                foreach (var item2 in props.Where(FilterCache.Instance.IsTranslatableStringProperty))
                                {
                                    var itemValTo = item2.GetValue(item, null) as string;
                                    if (!string.IsNullOrWhiteSpace(itemValTo))
                                    {
                                        var fullXmlElem3 = fullXmlElem2.OwnerDocument.CreateElement(item2.PropertyType.Name);
                                        var xmlEngElem3 = xmlEngElem2.OwnerDocument.CreateElement(item2.PropertyType.Name);
                                        var linearXmlElem3 = linearXmlElem2 != null ? linearXmlElem2.SelectSingleNode($@"{item2.PropertyType.Name}:{item2.Name}") as XmlElement : null;
                                        var cc3 = new TreeNode($@"{fullXmlElem3.Name}:{item2.Name}", 6, 6);
                                        // id processing
                                        fullXmlElem3.SetAttribute("id", item2.Name);
                                        xmlEngElem3.SetAttribute("id", item2.Name);
                                        fullXmlElem3.SetAttribute(vl.Properties.Resources.Name, itemValTo);
                                        count2++;
                                        if (linearXmlElem3 != null)
                                        {
                                            var valEng = linearXmlElem3.GetAttribute(vl.Properties.Resources.Name);
                                            if (!string.IsNullOrWhiteSpace(valEng))
                                            {
                                                xmlEngElem3.SetAttribute(vl.Properties.Resources.Name, valEng);
                                            }
                                        }
                                        if (item is LookUpEditItem item1 && item1.Value != null)
                                        {
                                            string tagType = "type";
                                            string valueForXml;
                                            if (!item1.Value.GetType().IsEnum)
                                            {
                                                if (item1.Value is bool)
                                                {
                                                    valueForXml = (bool)item1.Value ? "true" : "false";
                                                }
                                                else
                                                {
                                                    valueForXml = item1.Value.ToString();
                                                }
                                            }
                                            else
                                            {
                                                valueForXml = ((int)item1.Value).ToString();
                                            }
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, valueForXml, fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is AutoGRAPHShell.Modules.DeviceDataHandler.ConditionItem item2_1 && item2_1.parameter != null)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, item2_1.parameter, fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.DeviceDataHandler.PrmTotalAddInfo item3)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item3.Row).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.TechControl.CustomGridControl.NotificationFilterItem item4)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item4.Value).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.StagesViewer.StagesViewerModIndOptTabsSheet.ParametersFilterName item5)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item5.filter).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.TripsSelector.ColorItem item6)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item6.Value).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.StagesViewer.ColorItem item7)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item7.Value).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is Modules.DataViewer.ColorItem item8)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, ((int)item8.Value).ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is EntryInfo item9)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, item9.ID.ToString(), fullXmlElem3, xmlEngElem3);
                                        }
                                        else if (item is EventDescription item10)
                                        {
                                            string tagType = "type";
                                            // и в полную локализацию
                                            SetAttributeOnBoth(tagType, item10.ID.ToString(), fullXmlElem3, xmlEngElem3);
                                        }

                                        fullXmlElem2.AppendChild(fullXmlElem3);
                                        xmlEngElem2.AppendChild(xmlEngElem3);
                                        cc3.Tag = new NodeTag(fullXmlElem3, xmlEngElem3, 0);
                                        ApplyNodeStatus(cc3);
                                        cc2.Nodes.Add(cc3);
                                    }
                                }
                            }
                            count1 += count2;
                            fullXmlElem.AppendChild(fullXmlElem2);
                            xmlEngElem.AppendChild(xmlEngElem2);
                            cc2.Tag = new NodeTag(fullXmlElem2, xmlEngElem2, count2);
                            ApplyNodeStatus(cc2);
                            cc.Nodes.Add(cc2);
                            num++;
                        }
                        if (count1 <= 0) continue;
                        count += count1;
                        fullXmlElem.SetAttribute("id", fieldInfo.Name);
                        xmlEngElem.SetAttribute("id", fieldInfo.Name);
                        groupFullElem.AppendChild(fullXmlElem);
                        groupEngElem.AppendChild(xmlEngElem);
                        cc.Tag = new NodeTag(fullXmlElem, xmlEngElem, count1);
                        ApplyNodeStatus(cc);
                        node6.Nodes.Add(cc);
                    }
                }
                else
                    count += BuildFieldNodes(groupFullElem, groupEngElem, groupLinearElem, node6, fieldInfo.GetValue(o), fieldInfo.Name, $"{fieldInfo.FieldType.Name}:{fieldInfo.Name}");
            }
            if (count > 0)
            {
                xmlFull2.AppendChild(groupFullElem);
                xmlEng3.AppendChild(groupEngElem);
                node6.Tag = new NodeTag(groupFullElem, groupEngElem, count);
                ApplyNodeStatus(node6);
                node.Nodes.Add(node6);
            }
            return count;
        }

        void SetAttributeOnBoth(string tagType, string type, XmlElement fullXmlElem3, XmlElement xmlEngElem3)
        {
            fullXmlElem3.SetAttribute(tagType, type);
            // и в интерфейсном варианте
            xmlEngElem3.SetAttribute(tagType, type);
        }
    }
}
