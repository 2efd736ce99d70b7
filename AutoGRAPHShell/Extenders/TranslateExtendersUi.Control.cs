using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using AutoGRAPHShell.UI.Classes;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraWaitForm;

using DryIoc;

using AGInterfaces;

using AutoGRAPHShell.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.Extenders
{
    // The part of TranslateExtendersUi that walks a form's controls (the shell's other copy holds it; this folder's
    // copy calls it). It reads the elements TranslatorForm.AddControlNodes writes: one element per named control,
    // <Type Name="name" Text=".." ToolTip="..">, with the control's items and child controls below it.
    public static partial class TranslateExtendersUi
    {
        private static void TranslateControl(XmlElement element, Control control)
        {
            foreach (Control child in control.Controls)
            {
                Type childType = child.GetType();
                if (UserControlType.IsAssignableFrom(childType))
                {
                    TranslateForm((UserControl)child);
                    continue;
                }

                if (string.IsNullOrWhiteSpace(child.Name) || TranslatorForm.ExcludedTypes.Any(type => type.IsAssignableFrom(childType))) continue;

                XmlElement childElement = element.SelectSingleNode(childType.Name + "[@Name='" + child.Name + "']") as XmlElement;
                if (childElement == null)
                {
                    TranslateControls(child);
                    continue;
                }

                if (child is ProgressPanel)
                {
                    ProgressPanel panel = (ProgressPanel)child;
                    if (!string.IsNullOrWhiteSpace(panel.Description))
                    {
                        string description = childElement.GetAttribute("Text");
                        if (!string.IsNullOrWhiteSpace(description)) panel.Description = description;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(child.Text))
                {
                    string text = childElement.GetAttribute("Text");
                    if (!string.IsNullOrWhiteSpace(text)) child.Text = text;
                }

                if (child is BaseControl && !string.IsNullOrWhiteSpace(((BaseControl)child).ToolTip))
                {
                    string toolTip = childElement.GetAttribute("ToolTip");
                    if (!string.IsNullOrWhiteSpace(toolTip)) ((BaseControl)child).ToolTip = toolTip;
                }

                if (child is ComboBox)
                    TranslateListItems(childElement, ((ComboBox)child).Items);
                else if (child is ListBox)
                    TranslateListItems(childElement, ((ListBox)child).Items);
                else if (child is ListView)
                    TranslateListView(childElement, ((ListView)child).Columns, ((ListView)child).Groups);
                else if (child is ToolStrip)
                {
                    Font font = MenuFont();
                    if (font != null) child.Font = font;
                    TranslateToolStripItems(childElement, ((ToolStrip)child).Items);
                }
                else if (child is DataGridView)
                    TranslateDataGridViewColumns(childElement, ((DataGridView)child).Columns);
                else if (child is RadioGroup)
                    TranslateRadioGroupItems(childElement, ((RadioGroup)child).Properties.Items);
                else if (child is LookUpEdit)
                    TranslateLookUpColumns(childElement, ((LookUpEdit)child).Properties.Columns);
                else if (child is GridControl)
                {
                    TranslateRepositoryItems(childElement, ((GridControl)child).RepositoryItems);
                    TranslateViews(childElement, ((GridControl)child).ViewCollection);
                }
                else if (child is TreeList)
                {
                    TranslateTreeListBands(childElement, ((TreeList)child).Bands);
                    TranslateTreeListColumns(childElement, ((TreeList)child).Columns);
                }
                else if (child is SplitContainerControl)
                {
                    TranslateControl(childElement, ((SplitContainerControl)child).Panel1);
                    TranslateControl(childElement, ((SplitContainerControl)child).Panel2);
                }
                else
                {
                    if (child is LayoutControl) TranslateLayoutItems(childElement, ((LayoutControl)child).Items);
                    TranslateControl(childElement, child);
                }
            }

            FieldInfo containerField = control.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(field => field.FieldType == typeof(System.ComponentModel.IContainer));
            System.ComponentModel.Container container = containerField?.GetValue(control) as System.ComponentModel.Container;
            if (container == null) return;

            foreach (Component component in container.Components)
            {
                if (component is ToolStrip)
                {
                    ToolStrip strip = (ToolStrip)component;
                    Font font = MenuFont();
                    if (font != null) strip.Font = font;

                    XmlElement stripElement = element.SelectSingleNode(component.GetType().Name + "[@Name='" + strip.Name + "']") as XmlElement;
                    if (stripElement != null) TranslateToolStripItems(stripElement, strip.Items);
                }
                else if (component is BarManager)
                {
                    XmlElement managerElement = element.SelectSingleNode(typeof(BarManager).Name + "[@Name='" + typeof(BarManager).Name + "']") as XmlElement;
                    if (managerElement != null) TranslateBarItems(managerElement, ((BarManager)component).Items);
                }
            }
        }

        private static Font MenuFont()
        {
            LocalizationStorage storage = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().LocalizationStorage as LocalizationStorage;
            return storage?.MenuFont;
        }
    }
}
