/*
 * Walks a WinForms/DevExpress control hierarchy and builds three parallel outputs: an element tree
 * of the current texts (the "E" side), a matching element tree (the "L" side) filled with Text and
 * ToolTip values taken from a prior "S" element with the same type name and Name, and a TreeNode
 * tree for display. Each method returns the number of translatable entries it found, and each
 * parent adds up the counts its children return. ExportForms and ExportControls create instances
 * of the matching types from an assembly and pass each one to BuildControlNodes. A node's NodeTag
 * is always set before AggregateNodeCounts is called on it.
 */
using AutoGRAPHShell.Classes;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Returns how many entries were exported under control, and appends one element per kept
        /// child to both element trees and one node to treeNode. Example: a child with Text "OK",
        /// no tooltip and no children adds 1. A panel with no text but two labelled children is
        /// still exported and adds 2.
        /// </summary>
        int ExportControlTree(XmlElement xmlEElement, XmlElement xmlLElement, XmlElement xmlSElement, TreeNode treeNode, Control control)
        {
            int counter = 0;
            foreach (Control item in control.Controls)
            {
                Type type = item.GetType();
                // The checker holds the child's type, so the Any call below can test each entry of
                // EditorControlTypes against that type.
                BaseTypeChecker checker = new BaseTypeChecker { TargetBaseType = type };
                // Skips types assignable to ControlBaseType, unnamed controls (they cannot be
                // matched by Name later) and any type that EditorControlTypes matches.
                if (ControlBaseType.IsAssignableFrom(type)
                    || string.IsNullOrWhiteSpace(item.Name) || EditorControlTypes.Any(checker.IsBaseOfTarget))
                    continue;
                XmlElement xmlE = xmlEElement.OwnerDocument.CreateElement(type.Name);
                XmlElement xmlL = xmlLElement.OwnerDocument.CreateElement(type.Name);
                // Finds the earlier element with the same type name and Name. The result is null
                // when xmlSElement is null or there is no match, and the steps below then leave
                // the L side without texts.
                XmlElement xmlS = xmlSElement?.SelectSingleNode(type.Name + "[@" + "Name" + "='" + item.Name + "']") as XmlElement;
                TreeNode res = new TreeNode(xmlE.Name + " - " + item.Name, 4, 4);
                int subCounter = 0;
                // Only the first matching type is handled here, so the order of these checks
                // decides which export runs for a control that fits more than one.
                if (item is ComboBox comboBox)
                    subCounter = BuildListElements(xmlE, xmlL, xmlS, res, comboBox.Items);
                else if (item is ListBox listBox)
                    subCounter = ExportListItems(xmlE, xmlL, xmlS, res, listBox.Items);
                else if (item is ListView listView)
                    subCounter = BuildListViewElements(xmlE, xmlL, xmlS, res, listView.Columns, listView.Groups);
                else if (item is ToolStrip toolStrip)
                    subCounter = AddToolStripItems(xmlE, xmlL, xmlS, res, toolStrip.Items);
                else if (item is DataGridView dataGridView)
                    subCounter = BuildGridColumnElements(xmlE, xmlL, xmlS, res, dataGridView.Columns);
                else if (item is RadioGroup radioGroup)
                    subCounter = BuildRadioGroupItemNodes(xmlE, xmlL, xmlS, res, radioGroup.Properties.Items);
                else if (item is LookUpEdit lookUpEdit)
                    subCounter = AddLookUpColumns(xmlE, xmlL, xmlS, res, lookUpEdit.Properties.Columns);
                else if (item is GridControl gridControl)
                    subCounter = AddRepositoryLookUpEdits(xmlE, xmlL, xmlS, res, gridControl.RepositoryItems) + AddGridViews(xmlE, xmlL, xmlS, res, gridControl.ViewCollection);
                else if (item is TreeList treeList)
                    subCounter = BuildTreeListBandNodes(xmlE, xmlL, xmlS, res, treeList.Bands) + BuildTreeListColumnNodes(xmlE, xmlL, xmlS, res, treeList.Columns);
                else if (item is SplitContainerControl splitContainerControl)
                    subCounter = ExportControlTree(xmlE, xmlL, xmlS, res, splitContainerControl.Panel1) + ExportControlTree(xmlE, xmlL, xmlS, res, splitContainerControl.Panel2);
                else
                {
                    // A LayoutControl gets both its layout items and its ordinary child controls.
                    // The recursion below therefore adds to subCounter instead of replacing it.
                    if (item is LayoutControl layoutControl)
                        subCounter = AddLayoutItems(xmlE, xmlL, xmlS, res, layoutControl.Items);
                    subCounter += ExportControlTree(xmlE, xmlL, xmlS, res, item);
                }
                // A ProgressPanel's visible text is its Description, not Text.
                string text = item is ProgressPanel progressPanel ? progressPanel.Description : item.Text;
                string toolTip = item is BaseControl baseControl ? baseControl.ToolTip : null;
                bool emptyAttributes = string.IsNullOrWhiteSpace(text) && string.IsNullOrWhiteSpace(toolTip);
                // A control with exported children is always kept. A leaf is dropped when it has
                // no text or tooltip, or when it is an editor whose EditValue is null.
                if (subCounter == 0)
                {
                    if (emptyAttributes)
                        continue;
                    if (item is BaseEdit baseEdit && baseEdit.EditValue is null)
                        continue;
                }
                xmlE.SetAttribute("Name", item.Name);
                xmlL.SetAttribute("Name", item.Name);
                // The control's own text and tooltip together add only 1 to the count, even when
                // both are set.
                if (!emptyAttributes)
                {
                    counter++;
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        xmlE.SetAttribute("Text", text);
                        if (xmlS != null)
                        {
                            // The L side takes only non-blank values from the earlier element. A
                            // blank or missing attribute there leaves the L element without that
                            // attribute.
                            text = xmlS.GetAttribute("Text");
                            if (!string.IsNullOrWhiteSpace(text))
                                xmlL.SetAttribute("Text", text);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(toolTip))
                    {
                        xmlE.SetAttribute("ToolTip", toolTip);
                        if (xmlS != null)
                        {
                            toolTip = xmlS.GetAttribute("ToolTip");
                            if (!string.IsNullOrWhiteSpace(toolTip))
                                xmlL.SetAttribute("ToolTip", toolTip);
                        }
                    }
                }
                xmlEElement.AppendChild(xmlE);
                xmlLElement.AppendChild(xmlL);
                // The tag keeps only this node's own subCounter. AggregateNodeCounts is called
                // afterwards, once the children's nodes already exist.
                res.Tag = new NodeTag(xmlE, xmlL, subCounter);
                AggregateNodeCounts(res);
                treeNode.Nodes.Add(res);
                counter += subCounter;
            }
            // Components placed on a form, such as bar managers and component tool strips, are not
            // in Controls. They are reached through the first private instance field that
            // FilterCache accepts as the container field.
            FieldInfo field = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(FilterCache.Instance.IsContainerField);
            if (field == null)
                return counter;
            System.ComponentModel.Container container = field.GetValue(control) as System.ComponentModel.Container;
            if (container == null)
                return counter;
            // Items from every BarManager in the container go into a single BarManager element and
            // node.
            XmlElement barE = xmlEElement.OwnerDocument.CreateElement(typeof(BarManager).Name);
            XmlElement barL = xmlLElement.OwnerDocument.CreateElement(typeof(BarManager).Name);
            string barName = "";
            XmlElement barS = xmlSElement != null ? xmlSElement.SelectSingleNode(typeof(BarManager).Name + "[@" + "Name" + "='" + barName + "']") as XmlElement : null;
            TreeNode barNode = new TreeNode(barE.Name + " - " + barName, 4, 4);
            int barCounter = 0;
            foreach (Component component in container.Components)
            {
                if (component is BarManager barManager)
                    barCounter += AddBarItems(barE, barL, barS, barNode, barManager.Items);
            }
            // The BarManager element is attached only when at least one bar item was exported.
            if (barCounter > 0)
            {
                barE.SetAttribute("Name", barName);
                barL.SetAttribute("Name", barName);
                xmlEElement.AppendChild(barE);
                xmlLElement.AppendChild(barL);
                barNode.Tag = new NodeTag(barE, barL, barCounter);
                AggregateNodeCounts(barNode);
                treeNode.Nodes.Add(barNode);
                counter += barCounter;
            }
            // ToolStrips found as components get their own element. Only their items are counted,
            // not the strip's own text, and the strip is added only when an item was exported.
            foreach (Component obj in container.Components)
            {
                if (obj is ToolStrip toolStrip)
                {
                    XmlElement xmlE = xmlEElement.OwnerDocument.CreateElement(obj.GetType().Name);
                    XmlElement xmlL = xmlLElement.OwnerDocument.CreateElement(obj.GetType().Name);
                    string nam = toolStrip.Name;
                    XmlElement xmlS = xmlSElement != null ? xmlSElement.SelectSingleNode(obj.GetType().Name + "[@" + "Name" + "='" + nam + "']") as XmlElement : null;
                    TreeNode res = new TreeNode(xmlE.Name + " - " + nam, 4, 4);
                    int subCounter = AddToolStripItems(xmlE, xmlL, xmlS, res, toolStrip.Items);
                    if (subCounter != 0)
                    {
                        xmlE.SetAttribute("Name", nam);
                        xmlL.SetAttribute("Name", nam);
                        xmlEElement.AppendChild(xmlE);
                        xmlLElement.AppendChild(xmlL);
                        res.Tag = new NodeTag(xmlE, xmlL, subCounter);
                        AggregateNodeCounts(res);
                        treeNode.Nodes.Add(res);
                        counter += subCounter;
                    }
                }
            }
            return counter;
        }

        /// <summary>
        /// Groups every editable form type of the assembly under one "Forms" element and returns
        /// the total entry count. The group is attached to the parents only when that count is
        /// above zero.
        /// </summary>
        int ExportForms(XmlElement xmlEElement, XmlElement xmlLElement, XmlElement xmlSElement, TreeNode treeNode, Assembly assembly, Func<Type, bool> typeFilter, XmlElement xmlOElement)
        {
            int num1 = 0;
            // typeFilter narrows the list further, and null means no extra filtering.
            List<Type> list = new List<Type>(assembly.GetTypes().Where(FilterCache.Instance.IsEditableForm));
            if (typeFilter != null)
                list = list.Where(t => typeFilter(t)).ToList();
            // Sorting with TypeComparer keeps the export order the same from run to run, not tied
            // to reflection order.
            list.Sort(TypeComparer);
            if (list.Count <= 0)
                return num1;
            XmlElement xmlE = xmlEElement.OwnerDocument.CreateElement("Forms");
            XmlElement xmlL = xmlLElement.OwnerDocument.CreateElement("Forms");
            XmlElement xmlO = xmlSElement != null ? xmlSElement.SelectSingleNode("Forms") as XmlElement : null;
            XmlElement xmlElement = xmlOElement != null ? xmlOElement.SelectSingleNode("Forms") as XmlElement : null;
            TreeNode res = new TreeNode(xmlE.Name, 0, 0);
            StringBuilder errors = new StringBuilder();
            foreach (Type type in list)
            {
                try
                {
                    // Each form is built with its parameterless constructor and disposed right
                    // after it is walked. A missing constructor, a failing constructor or a type
                    // that is not a ContainerControl throws, and the catch below handles it.
                    using (ContainerControl containerControl = (ContainerControl)Activator.CreateInstance(type))
                        num1 += BuildControlNodes(xmlE, xmlL, xmlO, res, containerControl, xmlElement);
                }
                catch (Exception ex)
                {
                    // A failure skips only that type. All messages are collected, so the loop
                    // still processes the remaining forms.
                    errors.AppendLine(type.FullName + " - " + ex.Message);
                }
            }
            if (errors.Length > 0)
            {
                // All collected errors are logged and shown in one message box after the loop, not
                // one per type.
                GlobalSettings.LogError(str_ErrorCreateForms + Environment.NewLine + errors, new object[0]);
                XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateForms + Environment.NewLine + errors, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (num1 > 0)
            {
                xmlEElement.AppendChild(xmlE);
                xmlLElement.AppendChild(xmlL);
                res.Tag = new NodeTag(xmlE, xmlL, num1);
                AggregateNodeCounts(res);
                treeNode.Nodes.Add(res);
            }
            return num1;
        }

        /// <summary>
        /// Does the same as ExportForms for the non-form types chosen by ConcreteTypeFilter and
        /// groups them under a "Messages" element. It returns 0 without creating anything when no
        /// type matches.
        /// </summary>
        int ExportControls(
          XmlElement xmlEElement,
          XmlElement xmlLElement,
          XmlElement xmlSElement,
          TreeNode treeNode,
          Assembly assembly,
          Func<Type, bool> typeFilter,
          XmlElement xmlOElement)
        {
            // The filter holds this form and the optional extra predicate, so its methods can be
            // passed directly to Where.
            ConcreteTypeFilter filter = new ConcreteTypeFilter { Translator = this, ExtraFilter = typeFilter };
            int num1 = 0;
            List<Type> list = assembly.GetTypes().Where(filter.IsConcreteMatch).ToList();
            // The extra predicate is applied in a second pass only when one was given.
            if (filter.ExtraFilter != null)
                list = list.Where(filter.PassesExtraFilter).ToList();
            list.Sort(TypeComparer);
            if (list.Count > 0)
            {
                XmlElement element1 = xmlEElement.OwnerDocument.CreateElement("Messages");
                XmlElement element2 = xmlLElement.OwnerDocument.CreateElement("Messages");
                XmlElement xmlElement1 = xmlSElement != null ? xmlSElement.SelectSingleNode("Messages") as XmlElement : null;
                XmlElement xmlElement2 = xmlOElement != null ? xmlOElement.SelectSingleNode("Messages") as XmlElement : null;
                TreeNode res = new TreeNode(element1.Name, 0, 0);
                StringBuilder stringBuilder = new StringBuilder();
                foreach (Type type in list)
                {
                    try
                    {
                        // Every matching type must be a ContainerControl with a parameterless
                        // constructor. Any other type throws, is reported below, and contributes
                        // nothing.
                        using (ContainerControl containerControl = (ContainerControl)Activator.CreateInstance(type))
                            num1 += BuildControlNodes(element1, element2, xmlElement1, res, containerControl, xmlElement2);
                    }
                    catch (Exception ex)
                    {
                        stringBuilder.AppendLine(type.FullName + " - " + ex.Message);
                    }
                }
                if (stringBuilder.Length > 0)
                {
                    GlobalSettings.LogError(str_ErrorCreateControls + Environment.NewLine + stringBuilder, new object[0]);
                    XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateControls + Environment.NewLine + stringBuilder, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Matching types that produced no entries leave no empty "Messages" element or
                // node behind.
                if (num1 > 0)
                {
                    xmlEElement.AppendChild(element1);
                    xmlLElement.AppendChild(element2);
                    res.Tag = new NodeTag(element1, element2, num1);
                    AggregateNodeCounts(res);
                    treeNode.Nodes.Add(res);
                }
            }
            return num1;
        }
    }
}
