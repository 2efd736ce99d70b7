/*
 * Applies an XML translation in place to a Windows Forms or DevExpress form or user control,
 * replacing captions, texts, tooltips and list entries. TranslateForm finds the form's element in
 * the current ILocale's LocalizationStorage by full type name and passes it to
 * ApplyFormTranslation. That method sets the default font and title, then walks the control tree
 * through the Translate overloads and finally the translatable public fields through
 * ApplyReflectedFields. Each nested item is matched to a child element built from its type name
 * and Name, and each overload descends into that element for the next level. A value is replaced
 * only when both the current text and the translated attribute are non-blank, so blank captions
 * stay blank.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;
using DryIoc;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace AutoGRAPHShell.UI.Extenders {
    public static class TranslateExtendersUi {

        #region Control
        /// <summary>
        /// Cached type used at both recursion entry points to spot nested user controls, which are
        /// translated from their own dictionary entry instead of the parent's element.
        /// </summary>
        private static readonly Type UserControlType = typeof(System.Windows.Forms.UserControl);
        /// <summary>
        /// Matches list entries to "Text" child nodes purely by position under an element named
        /// after the list's runtime type, writing the node's "Value" attribute as a string over
        /// entry i.
        /// </summary>
        private static void Translate(this XmlElement e, System.Collections.IList list) {
            XmlElement mainElem = e.SelectSingleNode($"{list.GetType().Name}") as XmlElement;
            // The loop body ends in break, so it runs at most once and only serves as a guard
            // against a missing element.
            while (mainElem != null) {
                XmlNodeList itemNodes = mainElem.SelectNodes($"Text");
                // Only the shorter of the two sequences is walked; with 3 list entries and 5 Text
                // nodes, countItem is 3 and the extra nodes are ignored.
                int countItem = list.Count < itemNodes.Count ? list.Count : itemNodes.Count;
                for (int i = 0; i < countItem; ++i) {
                    // A blank entry is skipped but still uses up its index, so entry i always
                    // pairs with node i and later entries stay aligned.
                    if (string.IsNullOrWhiteSpace(list[i].ToString())) continue;
                    if (!(itemNodes[i] is XmlElement elem)) continue;
                    string value = elem.GetAttribute("Value");
                    if (string.IsNullOrWhiteSpace(value)) continue;
                    list[i] = value;
                }
                break;
            }
        }
        /// <summary>
        /// Translates list view column headers from positional "HeaderText" nodes, then group
        /// headers from positional "ListViewGroup" nodes, each under an element named after the
        /// collection type.
        /// </summary>
        private static void Translate(this XmlElement e, System.Windows.Forms.ListView.ColumnHeaderCollection col, System.Windows.Forms.ListViewGroupCollection gr) {
            XmlElement mainElem = e.SelectSingleNode($"{col.GetType().Name}") as XmlElement;
            while (mainElem != null) {
                XmlNodeList itemNodes = mainElem.SelectNodes($"HeaderText");
                int countItem = col.Count < itemNodes.Count ? col.Count : itemNodes.Count;
                for (int i = 0; i < countItem; ++i) {
                    if (string.IsNullOrWhiteSpace(col [ i ].Text)) continue;
                    if (!(itemNodes [ i ] is XmlElement elem)) continue;
                    string value = elem.GetAttribute("Value");
                    if (string.IsNullOrWhiteSpace(value)) continue;
                    col [ i ].Text = value;
                }

                // A missing groups element returns from the whole method, but only after the
                // column headers are already done.
                if (!(e.SelectSingleNode($"{gr.GetType().Name}") is XmlElement grElem)) return;
                XmlNodeList grNodes = grElem.SelectNodes("ListViewGroup");
                int grCountItem = gr.Count < grNodes.Count ? gr.Count : grNodes.Count;
                for (int i = 0; i < grCountItem; ++i) {
                    if (string.IsNullOrWhiteSpace(gr[ i ].Header)) continue;
                    if (!(grNodes [ i ] is XmlElement grElm)) continue;
                    string value = grElm.GetAttribute("Value");
                    if (string.IsNullOrWhiteSpace(value)) continue;
                    gr[ i ].Header = value;
                }
                break;
            }
        }
        /// <summary>
        /// Looks up each DataGridView column by type name and Name; header text and tooltip are
        /// replaced independently.
        /// </summary>
        private static void Translate(XmlElement e, DataGridViewColumnCollection col) {
            foreach (DataGridViewColumn item in col) {
                // Columns without a Name, or with neither header nor tooltip, have nothing to look
                // up or replace.
                if (string.IsNullOrWhiteSpace(item.Name) || (string.IsNullOrWhiteSpace(item.HeaderText) && string.IsNullOrWhiteSpace(item.ToolTipText))) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.HeaderText)) {
                    string headerText = elem.GetAttribute("HeaderText");
                    if (!string.IsNullOrWhiteSpace(headerText)) {
                        item.HeaderText = headerText;
                    }
                }
                // The tooltip is only replaced when the column already has one, matching the rule
                // used for header text.
                if (string.IsNullOrWhiteSpace(item.ToolTipText)) continue;
                string tooltip = elem.GetAttribute("ToolTip");
                if (string.IsNullOrWhiteSpace(tooltip)) continue;
                item.ToolTipText = tooltip;
            }
        }
        /// <summary>
        /// Translates DevExpress grid bands by name, then recurses into child bands with the band's
        /// own element as the search context, so the XML nests the same way as the band hierarchy.
        /// </summary>
        private static void Translate(this XmlElement e, GridBandCollection col) {
            foreach (GridBand item in col) {
                if (string.IsNullOrWhiteSpace(item.Name) || (string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip))) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string caption = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.Caption = caption;
                    }
                }
                if (!string.IsNullOrWhiteSpace(item.ToolTip)) {
                    string tooltip = elem.GetAttribute("ToolTip");
                    if (!string.IsNullOrWhiteSpace(tooltip)) {
                        item.ToolTip = tooltip;
                    }
                }
                Translate(elem, item.Children);
            }
        }
        /// <summary>
        /// Grid columns follow the same name lookup and non-blank rules as bands but have no nested
        /// level.
        /// </summary>
        private static void Translate(this XmlElement e, GridColumnCollection col) {
            foreach (GridColumn item in col) {
                if (string.IsNullOrWhiteSpace(item.Name) || (string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip))) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string caption = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.Caption = caption;
                    }
                }
                if (string.IsNullOrWhiteSpace(item.ToolTip)) continue;
                string tooltip = elem.GetAttribute("ToolTip");
                if (string.IsNullOrWhiteSpace(tooltip)) continue;
                item.ToolTip = tooltip;
            }
        }
        /// <summary>
        /// Tree list bands are handled like grid bands, including recursion into each band's child
        /// bands with the band's element as context.
        /// </summary>
        private static void Translate(this XmlElement e, TreeListBandCollection col) {
            foreach (TreeListBand item in col) {
                if (string.IsNullOrWhiteSpace(item.Name) || (string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip))) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string caption = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.Caption = caption;
                    }
                }
                if (!string.IsNullOrWhiteSpace(item.ToolTip)) {
                    string tooltip = elem.GetAttribute("ToolTip");
                    if (!string.IsNullOrWhiteSpace(tooltip)) {
                        item.ToolTip = tooltip;
                    }
                }
                // Child bands are searched only inside the parent band's element, not the tree
                // list's element.
                Translate(elem, item.Bands);
            }
        }
        /// <summary>
        /// Tree list columns are matched by name and get caption and tooltip replaced under the
        /// usual non-blank rule.
        /// </summary>
        private static void Translate(this XmlElement e, TreeListColumnCollection col) {
            foreach (TreeListColumn item in col) {
                if (string.IsNullOrWhiteSpace(item.Name) || (string.IsNullOrWhiteSpace(item.Caption) && string.IsNullOrWhiteSpace(item.ToolTip))) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string caption = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.Caption = caption;
                    }
                }
                if (string.IsNullOrWhiteSpace(item.ToolTip)) continue;
                string tooltip = elem.GetAttribute("ToolTip");
                if (string.IsNullOrWhiteSpace(tooltip)) continue;
                item.ToolTip = tooltip;
            }
        }
        /// <summary>
        /// Radio group items have no names, so their descriptions are paired positionally with
        /// "Description" nodes under an element named after the collection type.
        /// </summary>
        private static void Translate(this XmlElement e, RadioGroupItemCollection col) {
            XmlElement mainElem = e.SelectSingleNode($"{col.GetType().Name}") as XmlElement;
            while (mainElem != null) {
                XmlNodeList itemNodes = mainElem.SelectNodes($"Description");
                int countItem = col.Count < itemNodes.Count ? col.Count : itemNodes.Count;
                for (int i = 0; i < countItem; ++i) {
                    if (string.IsNullOrWhiteSpace(col[ i ].Description)) continue;
                    if (!(itemNodes [ i ] is XmlElement elem)) continue;
                    string value = elem.GetAttribute("Value");
                    if (string.IsNullOrWhiteSpace(value)) continue;
                    col[ i ].Description = value;
                }
                break;
            }
        }
        /// <summary>
        /// Lookup edit columns are paired positionally with "Caption" nodes; the shorter of the
        /// column list and node list decides how many are processed.
        /// </summary>
        private static void Translate(this XmlElement e, LookUpColumnInfoCollection col) {
            XmlElement mainElem = e.SelectSingleNode($"{col.GetType().Name}") as XmlElement;
            while (mainElem != null) {
                XmlNodeList itemNodes = mainElem.SelectNodes($"Caption");
                int countItem = col.Count < itemNodes.Count ? col.Count : itemNodes.Count;
                for (int i = 0; i < countItem; ++i) {
                    if (string.IsNullOrWhiteSpace(col[ i ].Caption)) continue;
                    if (!(itemNodes [ i ] is XmlElement elem)) continue;
                    string value = elem.GetAttribute("Value");
                    if (string.IsNullOrWhiteSpace(value)) continue;
                    col[ i ].Caption = value;
                }
                break;
            }
        }
        /// <summary>
        /// Translates layout groups and layout items by name; only their Text is replaced.
        /// </summary>
        private static void Translate(this XmlElement e, ReadOnlyItemCollection items) {
            // Other layout item kinds, unnamed items and items with blank text are filtered out
            // before any lookup.
            foreach (BaseLayoutItem item in items.OfType<BaseLayoutItem>().Where(i => !string.IsNullOrWhiteSpace(i.Name) && !string.IsNullOrWhiteSpace(i.Text) && (i is LayoutControlGroup || i is LayoutControlItem))) {
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!(elem.GetAttribute("Text") is string text)) continue;
                if (string.IsNullOrWhiteSpace(text)) continue;
                item.Text = text;
            }
        }
        /// <summary>
        /// Only lookup edit repository items are considered; for each named one, its columns are
        /// translated inside its own element.
        /// </summary>
        private static void Translate(this XmlElement e, RepositoryItemCollection items) {
            foreach (RepositoryItemLookUpEdit item in items.OfType<RepositoryItemLookUpEdit>().Where(i => !string.IsNullOrEmpty(i.Name))) {
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                Translate(elem, item.Columns);
            }
        }
        /// <summary>
        /// For each named column view in a grid, replaces the view caption, then bands when the
        /// view is banded, then columns, all inside the view's element.
        /// </summary>
        private static void Translate(this XmlElement e, ViewRepositoryCollection views) {
            foreach (ColumnView item in views.OfType<ColumnView>().Where(i => !string.IsNullOrEmpty(i.Name))) {
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.ViewCaption)) {
                    string caption = elem.GetAttribute("ViewCaption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.ViewCaption = caption;
                    }
                }
                // Bands are translated before columns; both use the view's element as context.
                if (item is BandedGridView bview) {
                    Translate(elem, bview.Bands);
                }
                Translate(elem, item.Columns);
            }
        }
        /// <summary>
        /// Entry point for toolbar items: requires a "Bars" child of the given element and
        /// otherwise does nothing; the loop runs at most once.
        /// </summary>
        internal static void ApplyBarItems(XmlElement e, AGBarItem[] items) {
            while (e.SelectSingleNode($"Bars") is XmlElement mainElem) {
                TranslateBarItems(mainElem, items);
                break;
            }
        }
        /// <summary>
        /// Pairs bar items with child nodes by position and requires the node name to equal the
        /// item's type name before replacing its caption.
        /// </summary>
        private static void TranslateBarItems(XmlElement e, AGBarItem[] items) {
            if (items == null) return;
            XmlNodeList nodes = e.ChildNodes;
            int countItems1 = items.Length;
            int countItems2 = nodes.Count;
            int countItems = countItems1 > countItems2 ? countItems2 : countItems1;
            for (int i = 0; i < countItems; ++i) {
                // A mismatch skips only that index without realigning; with items [menu, button,
                // menu] and nodes [menu, separator, menu], the button is left as is and the third
                // item still pairs with the third node.
                if (!(nodes[i] is XmlElement elem) || elem.Name != items [ i ].GetType().Name) continue;
                AGBarItem item = items[i];
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string caption = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(caption)) {
                        item.Caption = caption;
                    }
                }
                // Submenus recurse with the menu's own element, so nested items are paired with
                // its child nodes by position.
                if (item is AGBarMenu menu) {
                    TranslateBarItems(elem, menu.Items);
                }
            }
        }
        /// <summary>
        /// Translates tool strip items by name, skipping separators, and recurses into drop-down
        /// children and combo box entries using the item's element as context.
        /// </summary>
        private static void Translate(XmlElement e, ToolStripItemCollection col) {
            foreach (ToolStripItem item in col) {
                if (string.IsNullOrWhiteSpace(item.Name)) continue;
                if (item is ToolStripSeparator) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Text)) {
                    string text = elem.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) {
                        item.Text = text;
                    }
                }
                if (!string.IsNullOrWhiteSpace(item.ToolTipText)) {
                    string tooltip = elem.GetAttribute("ToolTip");
                    if (!string.IsNullOrWhiteSpace(tooltip)) {
                        item.ToolTipText = tooltip;
                    }
                }
                // Drop-down items, such as menu entries, carry their sub-items in DropDownItems,
                // which are searched inside this item's element.
                if (item is ToolStripDropDownItem menu) {
                    Translate(elem, menu.DropDownItems);
                }

                // Combo box entries go through the IList overload, which looks for a child named
                // after the entries collection's type.
                if (!(item is ToolStripComboBox combo)) continue;
                Translate(elem, combo.Items);
            }
        }
        /// <summary>
        /// Translates DevExpress bar manager items by name: Caption from "Caption" and Hint from
        /// "Hint", each only when already non-blank.
        /// </summary>
        private static void Translate(this XmlElement e, BarItems items) {
            foreach (BarItem item in items) {
                if (string.IsNullOrWhiteSpace(item.Name)) continue;
                if (!(e.SelectSingleNode($"{item.GetType().Name} Name='{item.Name}'") is XmlElement elem)) continue;
                if (!string.IsNullOrWhiteSpace(item.Caption)) {
                    string text = elem.GetAttribute("Caption");
                    if (!string.IsNullOrWhiteSpace(text)) {
                        item.Caption = text;
                    }
                }
                if (!string.IsNullOrWhiteSpace(item.Hint)) {
                    string tooltip = elem.GetAttribute("Hint");
                    if (!string.IsNullOrWhiteSpace(tooltip)) {
                        item.Hint = tooltip;
                    }
                }
                // For a bar edit item whose editor is a lookup edit, its dropdown columns are also
                // translated inside the item's element.
                if (!(item is BarEditItem edit)) continue;
                if (!(edit.Edit is RepositoryItemLookUpEdit repItem)) continue;
                Translate(elem, repItem.Columns);
            }
        }
        /// <summary>
        /// Translates public fields marked with TranslatableAttribute using the child of e named
        /// baseName. Strings are replaced, string arrays are replaced entry by entry in place,
        /// other arrays have their elements' translatable string properties replaced, and any other
        /// field type is handled by recursing on the field's value with the field name as the new
        /// base name.
        /// </summary>
        internal static void ApplyReflectedFields(this XmlElement e, object obj, string baseName = "Fields") {

            // GetFields() without binding flags returns only public fields, both instance and
            // static.
            FieldInfo[] fields = obj.GetType().GetFields();
            // Runs at most once; an object with no public fields or no baseName child is left
            // unchanged.
            while (fields.Length != 0) {
                if (!(e.SelectSingleNode(baseName) is XmlElement elem)) break;
                FieldInfo[] translatableFields = fields
                    .Where(i => System.Attribute.GetCustomAttribute(i, typeof(AGInterfaces.TranslatableAttribute)) != null)
                    .ToArray();
                foreach (FieldInfo field in translatableFields) {
                    if (field.FieldType == typeof(string)) {
                        if (string.IsNullOrWhiteSpace(field.GetValue(obj) as string)) continue;
                        if (!(elem.SelectSingleNode($"{field.FieldType.Name} Name='{field.Name}'") is XmlElement valElem)) continue;
                        if (!(valElem.GetAttribute("Value") is string text)) continue;
                        if (string.IsNullOrWhiteSpace(text)) continue;
                        field.SetValue(obj, text);
                    } else if (field.FieldType == typeof(string[])) {
                        if (!(field.GetValue(obj) is string[] res)) continue;
                        if (res.Length == 0) continue;
                        Type et = field.FieldType.GetElementType();
                        // The lookup is built from the element type's name and the field name, and
                        // each entry has its own child node named after the element type.
                        if (!(elem.SelectSingleNode($"{et.Name} Name='{field.Name}'") is XmlElement valElem)) continue;
                        XmlNodeList ress = valElem.SelectNodes(et.Name);
                        // With a 4-entry array and 2 translation nodes, count is 2 and entries 2
                        // and 3 keep their values.
                        int count = res.Length < ress.Count ? res.Length : ress.Count;
                        for (int i = 0; i < count; ++i) {
                            if (string.IsNullOrWhiteSpace(res[ i ])) continue;
                            if (!(ress[ i ] is XmlElement txtElem)) continue;
                            if (!(txtElem.GetAttribute("Value") is string text)) continue;
                            if (string.IsNullOrWhiteSpace(text)) continue;
                            res[ i ] = text;
                        }
                    } else if (field.FieldType.IsArray) {
                        if (!(field.GetValue(obj) is System.Array objs)) continue;
                        if (objs.Length == 0) continue;
                        Type et = field.FieldType.GetElementType();
                        PropertyInfo[] properties = et.GetProperties();
                        if (properties == null) continue;
                        if (!(elem.SelectSingleNode($"{et.Name} Name='{field.Name}'") is XmlElement valElem)) continue;
                        XmlNodeList objsNode = valElem.SelectNodes(et.Name);
                        int count2 = objsNode.Count;
                        int i = 0;
                        foreach (var currObj in objs) {
                            // Stops once the nodes run out; a null element still uses up a node
                            // because i is incremented for every element.
                            if (i >= count2) break;
                            if (currObj != null) {
                                foreach (PropertyInfo currProp in properties.Where(p => p.PropertyType == typeof(string) && System.Attribute.GetCustomAttribute(p, typeof(AGInterfaces.TranslatableAttribute)) != null).ToArray()) {
                                    if (string.IsNullOrWhiteSpace(currProp.GetValue(currObj, null) as string)) continue;
                                    if (!(objsNode[i] is XmlElement itElem)) continue;
                                    if (!(itElem.SelectSingleNode($"{currProp.PropertyType.Name} Name='{currProp.Name}'") is XmlElement txtElem)) continue;
                                    if (!(txtElem.GetAttribute("Value") is string text)) continue;
                                    if (string.IsNullOrWhiteSpace(text)) continue;
                                    currProp.SetValue(currObj, text, null);
                                }
                            }
                            i++;
                        }
                    } else {
                        // Other field types recurse, so their translations live under a child
                        // element named after the field.
                        ApplyReflectedFields(elem, field.GetValue(obj), field.Name);
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Walks the direct children of a control, translating each named editor-type control from
        /// its matching child element and recursing deeper. It then translates tool strips and bar
        /// managers found in the control's non-public components container.
        /// </summary>
        private static void Translate(this XmlElement e, Control control) {
            foreach (Control item in control.Controls) {
                Type itemType = item.GetType();
                // Nested user controls are translated from their own dictionary entry, not from
                // this element.
                if (UserControlType.IsAssignableFrom(itemType)) {
                    TranslateForm((UserControl)item);
                    continue;
                }
                // Controls without a Name, or whose type is not one of
                // TranslatorForm.EditorControlTypes, are skipped together with their whole
                // subtree.
                if (string.IsNullOrWhiteSpace(item.Name) || !TranslatorForm.EditorControlTypes.Any(i => i.IsAssignableFrom(itemType))) continue;
                XmlElement elem = e.SelectSingleNode(itemType.Name + $" Name='" + item.Name + "'") as XmlElement;
                // Without a matching element, the control is descended through the element-free
                // overload, which can reach only nested user controls.
                if (elem == null) {
                    Translate(item);
                    continue;
                }
                // A progress panel's Description is what gets replaced, but the value is read from
                // the same "Text" attribute used for other controls.
                if (item is ProgressPanel panel) {
                    if (!string.IsNullOrWhiteSpace(panel.Description)) {
                        string description = elem.GetAttribute("Text");
                        if (!string.IsNullOrWhiteSpace(description)) {
                            panel.Description = description;
                        }
                    }
                } else {
                    if (!string.IsNullOrWhiteSpace(item.Text)) {
                        string text = elem.GetAttribute("Text");
                        if (!string.IsNullOrWhiteSpace(text)) {
                            item.Text = text;
                        }
                    }
                }
                // Only DevExpress base controls have their tooltip replaced here.
                if (item is BaseControl bItem) {
                    if (!string.IsNullOrWhiteSpace(bItem.ToolTip)) {
                        string tooltip = elem.GetAttribute("ToolTip");
                        if (!string.IsNullOrWhiteSpace(tooltip)) {
                            bItem.ToolTip = tooltip;
                        }
                    }
                }
                // Dispatches on the control type to translate its items, columns, panels or
                // children; every branch passes this control's element as the search context.
                if (item is ComboBox combo) {
                    Translate(elem, combo.Items);
                } else if (item is ListBox lbox) {
                    Translate(elem, lbox.Items);
                } else if (item is ListView lvview) {
                    Translate(elem, lvview.Columns, lvview.Groups);
                } else if (item is ToolStrip tstrip) {
                    // Tool strips get the menu font from the localization storage when it is a
                    // LocalizationStorage and the font is set.
                    Font font = (DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage as LocalizationStorage)?.MenuFont;
                    if (font != null) {
                        tstrip.Font = font;
                    }
                    Translate(elem, tstrip.Items);
                } else if (item is DataGridView dgv) {
                    Translate(elem, dgv.Columns);
                } else if (item is RadioGroup rg) {
                    Translate(elem, rg.Properties.Items);
                } else if (item is LookUpEdit lk) {
                    Translate(elem, lk.Properties.Columns);
                } else if (item is GridControl gc) {
                    Translate(elem, gc.RepositoryItems);
                    Translate(elem, gc.ViewCollection);
                } else if (item is TreeList tl) {
                    Translate(elem, tl.Bands);
                    Translate(elem, tl.Columns);
                } else if (item is SplitContainerControl sc) {
                    Translate(elem, sc.Panel1);
                    Translate(elem, sc.Panel2);
                } else if (item is LayoutControl lc) {
                    Translate(elem, lc.Items);
                    Translate(elem, item);
                } else {
                    // Any other container recurses into its own children with its element as
                    // context.
                    Translate(elem, item);
                }
            }
            // Finds the first non-public instance field typed as IContainer, which is where
            // components such as context menus and bar managers are held rather than in Controls.
            FieldInfo fieldInfo = control.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).FirstOrDefault(i => i.FieldType == typeof(System.ComponentModel.IContainer));
            if (fieldInfo != null) {
                // Only a System.ComponentModel.Container is enumerated; any other implementation
                // ends the method.
                if (!(fieldInfo.GetValue(control) is System.ComponentModel.Container container)) return;
                foreach (System.ComponentModel.Component component in container.Components) {
                    if (component is ToolStrip strip) {
                        Font font = (DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage as LocalizationStorage)?.MenuFont;
                        if (font != null) {
                            strip.Font = font;
                        }
                        XmlElement elem = e.SelectSingleNode($"{component.GetType().Name} Name='{strip.Name}'") as XmlElement;
                        if (elem != null) {
                            Translate(elem, strip.Items);
                        }
                    } else if (component is BarManager manager) {
                        XmlElement elem = e.SelectSingleNode($"{typeof(BarManager).Name}") as XmlElement;
                        if (elem != null) {
                            Translate(elem, manager.Items);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recurses through a control tree that has no matching element, handing every nested user
        /// control to TranslateForm so it uses its own entry.
        /// </summary>
        private static void Translate(Control e) {
            foreach (object item in e.Controls) {
                if (UserControlType.IsInstanceOfType(item)) {
                    TranslateForm(item as UserControl);
                } else {
                    Translate(item as Control);
                }
            }
        }
        /// <summary>
        /// Public entry point: resolves the current ILocale from the container's current scope and
        /// looks up the form's element, then applies it through ApplyFormTranslation.
        /// </summary>
        public static void TranslateForm(this ContainerControl form) {
            try {
                XmlElement elem = null;
                // Forms and user controls are looked up in separate dictionaries keyed by full
                // type name; any other ContainerControl gets a null element, so only the font is
                // applied.
                if (form is Form) {
                    elem = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage.FormXmlElements.TryGetValue(form.GetType().FullName, out elem) ? elem : null;
                } else if (form is UserControl) {
                    elem = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage.UserControlXmlElements.TryGetValue(form.GetType().FullName, out elem) ? elem : null;
                }
                // assign is false, so the full control and field walk runs after the title.
                ApplyFormTranslation(form, elem, false);
            } catch (Exception ex) {
                // Errors are logged and not rethrown, so a bad translation never stops the form
                // from opening.
                GlobalSettings.LogError($"{nameof(TranslateForm)}", ex);
            }
        }
        /// <summary>
        /// Sets the default font, then the title, and, unless assign is true, the controls and
        /// translatable fields. A null control does nothing; a null element still applies the font.
        /// </summary>
        internal static void ApplyFormTranslation(this ContainerControl c, XmlElement elem, bool assign) {
            try {
                if (c == null) return;
                LocalizationStorage ls = DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).LocalizationStorage as LocalizationStorage;
                // The font comes from the storage only when it is a LocalizationStorage; otherwise
                // the control keeps its current font.
                Font font = ls != null ? ls.DefaultFont : null;
                if (font != null) {
                    c.Font = font;
                }
                if (elem == null) return;
                if (!string.IsNullOrWhiteSpace(c.Text)) {
                    string text = elem.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) {
                        c.Text = text;
                    }
                }
                // With assign true, only the font and title are applied.
                if (assign) {
                    return;
                }
                Translate(elem, c);
                // Translatable public fields of the form are searched under a "Controls" child of
                // the form's element.
                ApplyReflectedFields(elem, c, "Controls");
            }
            catch(Exception e) {
                GlobalSettings.LogError($"{nameof(TranslateForm)}", e);
            }
        }
        #endregion
    }
}
