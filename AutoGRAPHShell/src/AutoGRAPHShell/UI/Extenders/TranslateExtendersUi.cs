/*
 * Copies localized strings from XML elements onto the visible text of WinForms and DevExpress
 * controls, menus and reflected fields. TranslateForm picks an element for a Form or UserControl
 * by its full type name from the locale storage and passes it to ApplyFormTranslation. That method
 * applies the default font and the window text, then the nested parts, and finishes with
 * TranslatableAttribute-marked public fields under an Extender node. In every helper a string is
 * replaced only when its current value is not blank and the XML supplies a non-blank attribute.
 * Lists are matched to XML nodes by position, and named items by a node name built from the
 * runtime type name and the item name.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Xml;

using AutoGRAPHShell.UI.Classes;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;

using DryIoc;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class TranslateExtendersUi
    {
        /// <summary>
        /// Cached type that TranslateControls uses to tell UserControl children, which are
        /// translated from their own stored element, from plain controls that are simply descended
        /// into.
        /// </summary>
        private static readonly Type UserControlType = typeof(UserControl);

        /// <summary>
        /// Forwards to TranslateListItemsCore; ToolStripComboBox entries reach it from
        /// TranslateToolStripItems.
        /// </summary>
        private static void TranslateListItems(this XmlElement element, IList items)
        {
            TranslateListItemsCore(element, items);
        }
        private static void TranslateListItemsCore(this XmlElement element, IList items)
        {
            // The node name comes from the runtime collection type: a collection whose type is
            // named ObjectCollection is looked up as ObjectCollectionStrings, and its String
            // children carry the translations in item order.
            XmlElement listElement = element.SelectSingleNode(items.GetType().Name + "Strings") as XmlElement;
            // Runs at most once because the body always returns, so it acts as an if on the node
            // being present.
            while (listElement != null)
            {
                XmlNodeList nodes = listElement.SelectNodes("String");

                // Only the overlap is translated: with 5 items and 3 String nodes, count is 3,
                // items 3 and 4 keep their text, and surplus nodes are ignored.
                int count = items.Count < nodes.Count ? items.Count : nodes.Count;
                for (int index = 0; index < count; index++)
                {
                    // Items whose display text is blank are left alone, so empty entries are never
                    // filled in.
                    if (!string.IsNullOrWhiteSpace(items[index].ToString()))
                    {
                        string text = (nodes[index] as XmlElement)?.GetAttribute("Text");
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        // The item is replaced by the translated string itself, so afterwards the
                        // list holds a string at that position whatever object was there before.
                        items[index] = text;
                    }
                }
                return;
            }
        }
        private static void TranslateListView(this XmlElement element, ListView.ColumnHeaderCollection columns, ListViewGroupCollection groups)
        {
            // Columns are read from a child named after the collection type plus s, such as
            // ColumnHeaderCollections, with Column nodes in column order.
            XmlElement columnsElement = element.SelectSingleNode(columns.GetType().Name + "s") as XmlElement;
            while (columnsElement != null)
            {
                XmlNodeList columnNodes = columnsElement.SelectNodes("Column");

                int columnCount = columns.Count < columnNodes.Count ? columns.Count : columnNodes.Count;
                for (int index = 0; index < columnCount; index++)
                {
                    if (!string.IsNullOrWhiteSpace(columns[index].Text))
                    {
                        string text = (columnNodes[index] as XmlElement)?.GetAttribute("Text");
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        columns[index].Text = text;
                    }
                }

                // Groups are handled only inside this block, so when the columns node is absent
                // the groups keep their text too; their node is a sibling named after the group
                // collection type plus s.
                XmlElement groupsElement = element.SelectSingleNode(groups.GetType().Name + "s") as XmlElement;
                if (groupsElement == null) return;

                XmlNodeList groupNodes = groupsElement.SelectNodes("Group");

                int groupCount = groups.Count < groupNodes.Count ? groups.Count : groupNodes.Count;
                for (int index = 0; index < groupCount; index++)
                {
                    if (string.IsNullOrWhiteSpace(groups[index].Header)) continue;

                    string header = (groupNodes[index] as XmlElement)?.GetAttribute("Text");
                    if (string.IsNullOrWhiteSpace(header)) continue;
                    groups[index].Header = header;
                }
                return;
            }
        }
        private static void TranslateDataGridViewColumns(XmlElement element, DataGridViewColumnCollection columns)
        {
            foreach (DataGridViewColumn column in columns)
            {
                // && binds tighter than ||: a column is skipped when it has no Name, which is
                // needed to build its node name, or when both header and tooltip are blank and
                // there is nothing to replace.
                if (string.IsNullOrWhiteSpace(column.Name)
                    || string.IsNullOrWhiteSpace(column.HeaderText)
                    && string.IsNullOrWhiteSpace(column.ToolTipText)) continue;

                // Node name is runtime type name + s_ + Name + s; a DataGridViewTextBoxColumn
                // named colCity maps to DataGridViewTextBoxColumns_colCitys.
                XmlElement columnElement = element.SelectSingleNode(column.GetType().Name + "s_" + column.Name + "s") as XmlElement;
                if (columnElement == null) continue;

                if (!string.IsNullOrWhiteSpace(column.HeaderText))
                {
                    string text = columnElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) column.HeaderText = text;
                }

                // The tooltip is handled independently of the header, so a column can get a
                // translated tooltip even when its node has no Text attribute.
                if (string.IsNullOrWhiteSpace(column.ToolTipText)) continue;

                string toolTip = columnElement.GetAttribute("ToolTipText");
                if (string.IsNullOrWhiteSpace(toolTip)) continue;
                column.ToolTipText = toolTip;
            }
        }
        /// <summary>
        /// Walks the band tree depth first; each band's children are looked up inside that band's
        /// own node, so the XML nesting has to mirror the band hierarchy.
        /// </summary>
        private static void TranslateGridBands(this XmlElement element, GridBandCollection bands)
        {
            foreach (GridBand band in bands)
            {
                if (string.IsNullOrWhiteSpace(band.Name)
                    || string.IsNullOrWhiteSpace(band.Caption)
                    && string.IsNullOrWhiteSpace(band.ToolTip)) continue;

                XmlElement bandElement = element.SelectSingleNode(band.GetType().Name + "s_" + band.Name + "s") as XmlElement;
                if (bandElement == null) continue;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    string text = bandElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) band.Caption = text;
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    string toolTip = bandElement.GetAttribute("ToolTipText");
                    if (!string.IsNullOrWhiteSpace(toolTip)) band.ToolTip = toolTip;
                }

                TranslateGridBands(bandElement, band.Children);
            }
        }
        /// <summary>
        /// Same name-keyed lookup and rules as the DataGridView variant, applied to DevExpress grid
        /// column Caption and ToolTip.
        /// </summary>
        private static void TranslateGridColumns(this XmlElement element, GridColumnCollection columns)
        {
            foreach (GridColumn column in columns)
            {
                if (string.IsNullOrWhiteSpace(column.Name)
                    || string.IsNullOrWhiteSpace(column.Caption)
                    && string.IsNullOrWhiteSpace(column.ToolTip)) continue;

                XmlElement columnElement = element.SelectSingleNode(column.GetType().Name + "s_" + column.Name + "s") as XmlElement;
                if (columnElement == null) continue;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    string text = columnElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) column.Caption = text;
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip)) continue;

                string toolTip = columnElement.GetAttribute("ToolTipText");
                if (string.IsNullOrWhiteSpace(toolTip)) continue;
                column.ToolTip = toolTip;
            }
        }
        /// <summary>
        /// TreeList counterpart of TranslateGridBands; nested bands come from band.Bands and are
        /// resolved under the parent band's node.
        /// </summary>
        private static void TranslateTreeListBands(this XmlElement element, TreeListBandCollection bands)
        {
            foreach (TreeListBand band in bands)
            {
                if (string.IsNullOrWhiteSpace(band.Name)
                    || string.IsNullOrWhiteSpace(band.Caption)
                    && string.IsNullOrWhiteSpace(band.ToolTip)) continue;

                XmlElement bandElement = element.SelectSingleNode(band.GetType().Name + "s_" + band.Name + "s") as XmlElement;
                if (bandElement == null) continue;

                if (!string.IsNullOrWhiteSpace(band.Caption))
                {
                    string text = bandElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) band.Caption = text;
                }

                if (!string.IsNullOrWhiteSpace(band.ToolTip))
                {
                    string toolTip = bandElement.GetAttribute("ToolTipText");
                    if (!string.IsNullOrWhiteSpace(toolTip)) band.ToolTip = toolTip;
                }

                TranslateTreeListBands(bandElement, band.Bands);
            }
        }
        /// <summary>
        /// Translates TreeList column captions and tooltips with the same type-and-name node scheme
        /// as grid columns.
        /// </summary>
        private static void TranslateTreeListColumns(this XmlElement element, TreeListColumnCollection columns)
        {
            foreach (TreeListColumn column in columns)
            {
                if (string.IsNullOrWhiteSpace(column.Name)
                    || string.IsNullOrWhiteSpace(column.Caption)
                    && string.IsNullOrWhiteSpace(column.ToolTip)) continue;

                XmlElement columnElement = element.SelectSingleNode(column.GetType().Name + "s_" + column.Name + "s") as XmlElement;
                if (columnElement == null) continue;

                if (!string.IsNullOrWhiteSpace(column.Caption))
                {
                    string text = columnElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) column.Caption = text;
                }

                if (string.IsNullOrWhiteSpace(column.ToolTip)) continue;

                string toolTip = columnElement.GetAttribute("ToolTipText");
                if (string.IsNullOrWhiteSpace(toolTip)) continue;
                column.ToolTip = toolTip;
            }
        }
        private static void TranslateRadioGroupItems(this XmlElement element, RadioGroupItemCollection items)
        {
            // Radio items are matched by position to Item nodes under a child named after the item
            // collection type plus s; only Description is translated.
            XmlElement itemsElement = element.SelectSingleNode(items.GetType().Name + "s") as XmlElement;
            while (itemsElement != null)
            {
                XmlNodeList nodes = itemsElement.SelectNodes("Item");

                int count = items.Count < nodes.Count ? items.Count : nodes.Count;
                for (int index = 0; index < count; index++)
                {
                    if (!string.IsNullOrWhiteSpace(items[index].Description))
                    {
                        string description = (nodes[index] as XmlElement)?.GetAttribute("Description");
                        if (string.IsNullOrWhiteSpace(description)) continue;
                        items[index].Description = description;
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Lookup column captions are matched by position to Column nodes; both repository lookup
        /// editors and bar edit items route through here.
        /// </summary>
        private static void TranslateLookUpColumns(this XmlElement element, LookUpColumnInfoCollection columns)
        {
            XmlElement columnsElement = element.SelectSingleNode(columns.GetType().Name + "s") as XmlElement;
            while (columnsElement != null)
            {
                XmlNodeList nodes = columnsElement.SelectNodes("Column");

                int count = columns.Count < nodes.Count ? columns.Count : nodes.Count;
                for (int index = 0; index < count; index++)
                {
                    if (!string.IsNullOrWhiteSpace(columns[index].Caption))
                    {
                        string text = (nodes[index] as XmlElement)?.GetAttribute("Text");
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        columns[index].Caption = text;
                    }
                }
                return;
            }
        }
        private static void TranslateLayoutItems(this XmlElement element, ReadOnlyItemCollection items)
        {
            // Only named LayoutControlGroup and LayoutControlItem entries that already show text
            // are considered; other layout item kinds pass through untouched.
            foreach (BaseLayoutItem item in items.OfType<BaseLayoutItem>().Where(layoutItem =>
                null != layoutItem && ! string.IsNullOrWhiteSpace(layoutItem.Name)
                && ! string.IsNullOrWhiteSpace(layoutItem.Text) && (layoutItem is LayoutControlGroup || layoutItem is LayoutControlItem)))
            {
                // Unlike grid columns this key has no s before the underscore: a LayoutControlItem
                // named itemCity maps to LayoutControlItem_itemCitys.
                XmlElement itemElement = element.SelectSingleNode(item.GetType().Name + "_" + item.Name + "s") as XmlElement;
                if (itemElement == null) continue;

                string text = itemElement.GetAttribute("Text");
                if (string.IsNullOrWhiteSpace(text)) continue;
                item.Text = text;
            }
        }
        /// <summary>
        /// Only lookup editors in the repository are handled, and only their dropdown column
        /// captions; each editor's node is found by type and name.
        /// </summary>
        private static void TranslateRepositoryItems(this XmlElement element, RepositoryItemCollection items)
        {
            foreach (RepositoryItemLookUpEdit item in (items).OfType<RepositoryItemLookUpEdit>().Where(lookUpEdit => ! string.IsNullOrEmpty(lookUpEdit.Name)))
            {
                XmlElement itemElement = element.SelectSingleNode(item.GetType().Name + "s_" + item.Name + "s") as XmlElement;
                if (itemElement != null) TranslateLookUpColumns(itemElement, item.Columns);
            }
        }
        /// <summary>
        /// For each named column view, translates its caption, then its bands when the view is
        /// banded, then its columns, all resolved inside that view's own node.
        /// </summary>
        private static void TranslateViews(this XmlElement element, ViewRepositoryCollection views)
        {
            foreach (ColumnView view in (views).OfType<ColumnView>().Where(columnView => !string.IsNullOrEmpty(columnView.Name)))
            {
                XmlElement viewElement = element.SelectSingleNode(view.GetType().Name + "s_" + view.Name + "s") as XmlElement;
                if (viewElement == null) continue;

                if (!string.IsNullOrWhiteSpace(view.ViewCaption))
                {
                    string text = viewElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) view.ViewCaption = text;
                }

                if (view is BandedGridView)
                {
                    TranslateGridBands(viewElement, ((BandedGridView)view).Bands);
                }
                TranslateGridColumns(viewElement, view.Columns);
            }
        }

        /// <summary>
        /// The for loop acts as an if: it runs once when a MenuItems child exists and returns right
        /// after translating.
        /// </summary>
        internal static void TranslateBarItemArray(XmlElement element, AGBarItem[] items)
        {
            for (XmlElement menuElement = element.SelectSingleNode("MenuItems") as XmlElement; menuElement != null; )
            {
                TranslateBarMenuItems(menuElement, items);
                return;
            }
        }
        /// <summary>
        /// Pairs bar items with XML child nodes strictly by position and recurses into submenus, so
        /// the XML order has to follow the item array order.
        /// </summary>
        private static void TranslateBarMenuItems(XmlElement element, AGBarItem[] items)
        {
            // The body always returns, so this loop executes once.
            while (true)
            {
                if (items == null) return;

                // ChildNodes also includes non-element nodes such as comments; they still occupy
                // an index, so the item at that index gets no translation.
                XmlNodeList nodes = element.ChildNodes;

                for (int index = 0, itemCount = items.Length, nodeCount = nodes.Count, count = itemCount < nodeCount ? itemCount : nodeCount; index < count; index++)
                {
                    XmlElement itemElement = nodes[index] as XmlElement;
                    if (itemElement == null) continue;

                    AGBarItem item = items[index];
                    // The element's name must equal the item's runtime type name, which checks
                    // that the node at this position describes this kind of item.
                    if (itemElement.Name != item.GetType().Name) continue;

                    if (!string.IsNullOrWhiteSpace(item.Caption))
                    {
                        string text = itemElement.GetAttribute("Text");
                        if (!string.IsNullOrWhiteSpace(text)) item.Caption = text;
                    }

                    // Submenus recurse with the menu's own element, so nested items pair with that
                    // element's child nodes.
                    if (!(item is AGBarMenu)) continue;
                    TranslateBarMenuItems(itemElement, ((AGBarMenu)item).Items);
                }
                return;
            }
        }
        /// <summary>
        /// Translates named tool strip items depth first; separators are skipped because they carry
        /// no text.
        /// </summary>
        private static void TranslateToolStripItems(XmlElement element, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (string.IsNullOrWhiteSpace(item.Name) || item is ToolStripSeparator) continue;

                // Key uses an underscore without the extra s, e.g. a ToolStripMenuItem named
                // miFile maps to ToolStripMenuItem_miFiles.
                XmlElement itemElement = element.SelectSingleNode(item.GetType().Name + "_" + item.Name + "s") as XmlElement;
                if (itemElement == null) continue;

                if (!string.IsNullOrWhiteSpace(item.Text))
                {
                    string text = itemElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) item.Text = text;
                }

                if (!string.IsNullOrWhiteSpace(item.ToolTipText))
                {
                    string toolTip = itemElement.GetAttribute("ToolTipText");
                    if (!string.IsNullOrWhiteSpace(toolTip)) item.ToolTipText = toolTip;
                }

                // Drop-down children are looked up inside the parent item's node, not at this
                // level.
                if (item is ToolStripDropDownItem)
                {
                    TranslateToolStripItems(itemElement, ((ToolStripDropDownItem)item).DropDownItems);
                }

                // Combo box entries are translated positionally through TranslateListItems, under
                // this item's node.
                if (item is ToolStripComboBox)
                {
                    TranslateListItems(itemElement, ((ToolStripComboBox)item).Items);
                }
            }
        }
        /// <summary>
        /// Translates named bar items' Caption and Hint, and for edit items backed by a lookup
        /// editor also the editor's column captions.
        /// </summary>
        private static void TranslateBarItems(this XmlElement element, BarItems items)
        {
            foreach (BarItem item in (items).OfType<BarItem>().Where(barItem => ! string.IsNullOrEmpty(barItem.Name)))
            {
                XmlElement itemElement = element.SelectSingleNode(item.GetType().Name + "s_" + item.Name + "s") as XmlElement;
                if (itemElement == null) continue;

                if (!string.IsNullOrWhiteSpace(item.Caption))
                {
                    string text = itemElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) item.Caption = text;
                }

                if (!string.IsNullOrWhiteSpace(item.Hint))
                {
                    string hint = itemElement.GetAttribute("Hint");
                    if (!string.IsNullOrWhiteSpace(hint)) item.Hint = hint;
                }

                if (!(item is BarEditItem)) continue;
                if (!(((BarEditItem)item).Edit is RepositoryItemLookUpEdit)) continue;
                TranslateLookUpColumns(itemElement, ((RepositoryItemLookUpEdit)((BarEditItem)item).Edit).Columns);
            }
        }

        /// <summary>
        /// Reflects over the target's public fields marked with TranslatableAttribute and writes
        /// translated text into them. Strings are keyed by field name, string arrays and other
        /// arrays are matched positionally, and any other field is treated as an object whose own
        /// fields come from a child node named after the field.
        /// </summary>
        internal static void TranslateMembers(this XmlElement element, object target, string nodeName = "Fields")
        {
            FieldInfo[] fields = target.GetType().GetFields(); if (fields == null || fields.Length == 0) return;
            // The default node name Fields is replaced by Extender from ApplyFormTranslation and
            // by the field name on recursion.
            XmlElement fieldsElement = element.SelectSingleNode(nodeName) as XmlElement; if (fieldsElement == null) return;
            foreach (FieldInfo field in fields.Where(fieldInfo => Attribute.GetCustomAttribute(fieldInfo, typeof(TranslatableAttribute)) != null))
            {
                if (field.FieldType == typeof(string))
                {
                    if (!string.IsNullOrWhiteSpace(field.GetValue(target) as string))
                    {
                        // FieldType.Name is String, so a field named Title is read from
                        // Strings_Titles.
                        XmlElement fieldElement = fieldsElement.SelectSingleNode(field.FieldType.Name + "s_" + field.Name + "s") as XmlElement;
                        if (fieldElement == null) continue;

                        string text = fieldElement.GetAttribute("Text");
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        field.SetValue(target, text);
                    }
                    continue;
                }

                // Checked before the general array case so string arrays use the flat String-node
                // layout instead of the per-property lookup.
                if (field.FieldType == typeof(string[]))
                {
                    // values is the array stored in the field, so assigning entries below updates
                    // the field without calling SetValue.
                    string[] values = field.GetValue(target) as string[]; if (values == null) continue;
                    if (values.Length == 0) continue;
                    Type elementType = field.FieldType.GetElementType();

                    // A field named Labels is read from Strings_Labelss, whose String children
                    // line up with the array entries.
                    XmlElement arrayElement = fieldsElement.SelectSingleNode(elementType.Name + "s_" + field.Name + "s") as XmlElement;
                    if (arrayElement == null) continue;

                    XmlNodeList nodes = arrayElement.SelectNodes(elementType.Name);

                    // Stops at the shorter of array and node list; blank entries and non-element
                    // nodes keep their positions but are skipped.
                    for (int index = 0, length = values.Length; index < (length < nodes.Count ? length : nodes.Count); index++)
                    {
                        if (string.IsNullOrWhiteSpace(values[index])) continue;
                        if (!(nodes[index] is XmlElement)) continue;

                        string text = ((XmlElement)nodes[index]).GetAttribute("Text");
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        values[index] = text;
                    }
                    continue;
                }

                // Other arrays: each element pairs with the node at the same position, and its
                // TranslatableAttribute-marked string properties are looked up inside that node.
                if (field.FieldType.IsArray)
                {
                    System.Array array = field.GetValue(target) as System.Array;
                    if (array == null) continue;
                    if (array.Length == 0) continue;
                    Type elementType = field.FieldType.GetElementType();

                    PropertyInfo[] properties = elementType.GetProperties(); if (properties == null) continue;
                    XmlElement arrayElement = fieldsElement.SelectSingleNode(elementType.Name + "s_" + field.Name + "s") as XmlElement; if (arrayElement == null) continue;
                    XmlNodeList nodes = arrayElement.SelectNodes(elementType.Name);

                    int position = 0, nodeCount = nodes.Count;
                    foreach (object arrayItem in array)
                    {
                        // Elements beyond the node count keep their text.
                        if (position >= nodeCount) break;
                        if (arrayItem != null)
                        {
                            foreach (PropertyInfo property in properties.Where(propertyInfo =>
                                propertyInfo.PropertyType == typeof(string)
                                && Attribute.GetCustomAttribute(propertyInfo, typeof(TranslatableAttribute)) != null))
                            {
                                if (string.IsNullOrWhiteSpace(property.GetValue(arrayItem, null) as string)) continue;
                                if (!(nodes[position] is XmlElement)) continue;

                                // A string property named Caption on an element maps to
                                // Strings_Captions under that element's node.
                                XmlElement propertyElement = nodes[position].SelectSingleNode(property.PropertyType.Name + "s_" + property.Name + "s") as XmlElement;
                                if (propertyElement == null) continue;

                                string text = propertyElement.GetAttribute("Text");
                                if (string.IsNullOrWhiteSpace(text)) continue;
                                property.SetValue(arrayItem, text, null);
                            }
                        }
                        // position advances for null elements too, so later elements stay aligned
                        // with their nodes.
                        ++position;
                    }
                    continue;
                }

                // Any other marked field is recursed into, with fieldsElement as parent and the
                // field name as node name: a field Options holding an object with a marked string
                // field Title is read from Options/Strings_Titles.
                TranslateMembers(fieldsElement, field.GetValue(target), field.Name);
            }
        }

        /// <summary>
        /// Walks the child control tree; a UserControl child is translated from its own stored
        /// element through TranslateForm instead of being descended into here.
        /// </summary>
        private static void TranslateControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (!UserControlType.IsInstanceOfType(child))
                {
                    TranslateControls(child);
                    continue;
                }

                TranslateForm((UserControl)child);
            }
        }

        /// <summary>
        /// Entry point for a form or user control: finds its element by full type name and applies
        /// it; any exception is logged and not rethrown to the caller.
        /// </summary>
        public static void TranslateForm(this ContainerControl form)
        {
            try
            {
                XmlElement element = null;

                // Single-pass block; the break always ends it.
                while (true)
                {
                    // The ILocale is resolved from the container's current scope on each call.
                    // Forms and user controls use separate dictionaries; any other
                    // ContainerControl gets null, leaves element null, and so receives only the
                    // default font.
                    Dictionary<string, XmlElement>
                        elements = form is Form
                        ? GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage.FormXmlElements : form is UserControl
                        ? GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage.UserControlXmlElements : null;
                    // Keys are namespace-qualified type names; a missing key leaves element null.
                    if (elements != null) elements.TryGetValue(form.GetType().FullName, out element);

                    break;
                }
                // skipChildren is false here, so the full nested translation runs.
                form.ApplyFormTranslation(element, false);
            }
            catch (Exception exception)
            {
                GlobalSettings.LogError("TranslateExtendersUi.TranslateForm", exception);
            }
        }
        /// <summary>
        /// Applies the locale's default font first, then, when an element is given, the control's
        /// own Text, and unless skipChildren is set, the nested controls and the Extender fields.
        /// Errors are logged under the TranslateForm tag.
        /// </summary>
        internal static void ApplyFormTranslation(this ContainerControl control, XmlElement element, bool skipChildren)
        {
            try
            {
                // The for acts as a null guard: it returns at once when control is null and
                // otherwise never runs.
                for (ContainerControl target = control; target == null; ) return;

                // The storage is cast to the concrete LocalizationStorage; if the resolved storage
                // is another type the cast yields null and the font step is skipped. The loop runs
                // once via break.
                for (LocalizationStorage storage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage as LocalizationStorage; storage != null; )
                {
                    Font font = storage.DefaultFont;
                    // The font is set before the element check, so controls without a translation
                    // still receive the locale font.
                    if (font != null) control.Font = font;
                    break;
                }

                if (element == null) return;

                // Only a control that already shows a title gets a translated one.
                if (!string.IsNullOrWhiteSpace(control.Text))
                {
                    string text = element.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) control.Text = text;
                }

                // With skipChildren only the font and title change. The while(true)/break is a
                // single call to TranslateControl with this control's element.
                if (skipChildren) return; while (true) { TranslateControl(element, control); break; }

                // Public fields marked with TranslatableAttribute on the control are read from its
                // Extender child node.
                element.TranslateMembers(control, "Extender");
            }
            catch (Exception exception)
            {
                GlobalSettings.LogError("TranslateExtendersUi.TranslateForm", exception);
            }
        }
    }
}
