/*
 * Imports settings into element tree nodes and handles the element form's tree interaction.
 * ImportNodeSettings takes one section of key/value pairs. For operator elements in one particular
 * section, it deserializes an ElementSettingsStore and applies it per installed module. Otherwise,
 * each installed module parses the values into copies of the node's four settings sets, and only
 * changed copies replace the originals. It returns whether anything changed and reports through an
 * out flag whether the properties registry module was touched. The remaining handlers map keys and
 * mouse clicks to existing buttons, and allow dragging and the context menu only after
 * SaveSettings(false, false) succeeds.
 */
using AGInterfaces;
using AGInterfaces.UIElements;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DataExportImportProvider;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Menu;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static AutoGRAPHShell.Extenders.GlobalSettingsExtenders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SystemConfiguration;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns true when at least one module's settings on the node were replaced or added;
        /// propertiesChanged is set only when the properties registry module was among those
        /// changes.
        /// </summary>
        private bool ImportNodeSettings(ElementTreeViewNode node, string section, Dictionary<string, string> values, int version, bool importModules, out bool propertiesChanged)
        {
            // deviceUpdated accumulates over all modules and settings kinds, so a single change
            // anywhere makes the method return true.
            var deviceUpdated = false;
            var propsMod = false;

            // Operator elements get one specific section as a serialized settings store, while
            // every other kind or section goes through each module's own ImportSettings.
            if (ElementKind == ElementType.Operators && section == StringResolver.Decode("", 60953))
            {
                var prefix = StringResolver.Decode("", 63239);

                foreach (var pair in values)
                {
                    if (pair.Key.StartsWith(prefix))
                    {
                        // Only the key made of the prefix plus one exact suffix carries the store;
                        // other keys with the same prefix are ignored.
                        if (pair.Key.Substring(prefix.Length).Equals(StringResolver.Decode("", 62506)))
                        {
                            // The value is XML text, read back as UTF-8 bytes; anything that does
                            // not deserialize to an ElementSettingsStore becomes null and is
                            // skipped.
                            var serializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
                            var stream = new MemoryStream(Encoding.UTF8.GetBytes(pair.Value));
                            var store = serializer.Deserialize(stream) as ElementSettingsStore;

                            if (store != null)
                            {
                                if (store.ElmIndSettings != null)
                                {
                                    foreach (var item in store.ElmIndSettings)
                                    {
                                        // Stored entries are matched to installed modules by
                                        // className, so entries for modules that are not installed
                                        // are dropped.
                                        var mod = AppStartup.AppSettings.installedModules.FirstOrDefault(m => m.className == item.ModuleClassName);
                                        if (mod != null)
                                        {
                                            // An empty NewSettings array leaves the node's
                                            // settings for that module unchanged; entries not
                                            // implementing IAutoGRAPHSettings become null in the
                                            // array passed on.
                                            if (item.NewSettings.Length > 0)
                                            {
                                                node.ElmIndSettings.updateSettings(mod, item.NewSettings.Select(o => o as IAutoGRAPHSettings).ToArray());
                                                deviceUpdated = true;
                                            }
                                        }
                                    }
                                }

                                if (store.ElmComSettings != null)
                                {
                                    foreach (var item in store.ElmComSettings)
                                    {
                                        var mod = AppStartup.AppSettings.installedModules.FirstOrDefault(m => m.className == item.ModuleClassName);
                                        if (mod != null)
                                        {
                                            if (item.NewSettings.Length > 0)
                                            {
                                                node.ElmComSettings.updateSettings(mod, item.NewSettings.Select(o => o as IAutoGRAPHSettings).ToArray());
                                                deviceUpdated = true;
                                            }
                                        }
                                    }
                                }

                                if (store.GrpIndSettings != null)
                                {
                                    foreach (var item in store.GrpIndSettings)
                                    {
                                        var mod = AppStartup.AppSettings.installedModules.FirstOrDefault(m => m.className == item.ModuleClassName);
                                        if (mod != null)
                                        {
                                            if (item.NewSettings.Length > 0)
                                            {
                                                node.GrpIndSettings.updateSettings(mod, item.NewSettings.Select(o => o as IAutoGRAPHSettings).ToArray());
                                                deviceUpdated = true;
                                            }
                                        }
                                    }
                                }

                                if (store.GrpComSettings != null)
                                {
                                    foreach (var item in store.GrpComSettings)
                                    {
                                        var mod = AppStartup.AppSettings.installedModules.FirstOrDefault(m => m.className == item.ModuleClassName);
                                        if (mod != null)
                                        {
                                            if (item.NewSettings.Length > 0)
                                            {
                                                node.GrpComSettings.updateSettings(mod, item.NewSettings.Select(o => o as IAutoGRAPHSettings).ToArray());
                                                // In this branch, only group-common updates mark the
                                                // properties registry module as changed.
                                                if (mod == AppStartup.AppSettings.propertiesRegistryModule) propsMod = true;
                                                deviceUpdated = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            else
            {
                foreach (var mod in AppStartup.AppSettings.installedModules)
                {
                    // Flags are OR-ed together, e.g. a group-common and an element-individual
                    // change give GroupCommon|ElementIndividual, reported once to
                    // fixModifiedSettings.
                    var updated = SettingsType.None;

                    if (importModules)
                    {
                        try
                        {
                            // All four settings sets of this module are read before the module
                            // runs, so the originals stay available for comparison.
                            var common = node.GrpComSettings.getSettings(mod);
                            var individual = node.GrpIndSettings.getSettings(mod);
                            var elementCommon = node.ElmComSettings.getSettings(mod);
                            var elementIndividual = node.ElmIndSettings.getSettings(mod);

                            // The module writes into these copies through ref, which lets
                            // settingsEquals compare its result against the untouched current
                            // settings.
                            object commonCopy = CloneObject(common);
                            object individualCopy = CloneObject(individual);
                            object elementCommonCopy = CloneObject(elementCommon);
                            object elementIndividualCopy = CloneObject(elementIndividual);

                            // The module also receives its own module-wide CommonSettings and
                            // IndividualSettings and the file version, so it can interpret older
                            // layouts.
                            mod.Module.ImportSettings(ElementKind, section, values, mod.CommonSettings, mod.IndividualSettings, ref commonCopy, ref individualCopy, ref elementCommonCopy, ref elementIndividualCopy, version);

                            // A set counts as updated only if it differs and updateSettings itself
                            // reports a change.
                            if (!common.settingsEquals(commonCopy))
                            {
                                if (node.GrpComSettings.updateSettings(mod, commonCopy))
                                {
                                    updated |= SettingsType.GroupCommon;
                                }
                            }

                            if (!individual.settingsEquals(individualCopy))
                            {
                                if (node.GrpIndSettings.updateSettings(mod, individualCopy))
                                {
                                    updated |= SettingsType.GroupIndividual;
                                }
                            }

                            // Element-level settings are stored only on nodes of type Operators,
                            // so other node types never import them.
                            if (node.Type == GroupNodeType.Operators)
                            {
                                if (!elementCommon.settingsEquals(elementCommonCopy))
                                {
                                    if (node.ElmComSettings.updateSettings(mod, elementCommonCopy))
                                    {
                                        updated |= SettingsType.ElementCommon;
                                    }
                                }

                                if (!elementIndividual.settingsEquals(elementIndividualCopy))
                                {
                                    if (node.ElmIndSettings.updateSettings(mod, elementIndividualCopy))
                                    {
                                        updated |= SettingsType.ElementIndividual;
                                    }
                                }
                            }
                        }

                        catch { }
                    }

                    // This runs even when importModules is false, so operator nodes still get any
                    // missing element settings added for every installed module.
                    if (node.Type == GroupNodeType.Operators)
                    {
                        if (node.ElmComSettings.addNewSettings(mod, SettingsType.ElementCommon, ElementKind, false))
                        {
                            updated |= SettingsType.ElementCommon;
                        }

                        if (node.ElmIndSettings.addNewSettings(mod, SettingsType.ElementIndividual, ElementKind, false))
                        {
                            updated |= SettingsType.ElementIndividual;
                        }
                    }

                    if (updated != SettingsType.None)
                    {
                        // The modified markers are set once per module, with all changed kinds
                        // combined.
                        node.fixModifiedSettings(updated, mod);

                        if (mod == AppStartup.AppSettings.propertiesRegistryModule) propsMod = true;

                        deviceUpdated = true;
                    }
                }
            }            

            // The flag for the properties registry module is copied out at the end, so both
            // branches share one assignment.
            propertiesChanged = propsMod;

            return deviceUpdated;
        }

        /// <summary>
        /// Returns null when the tree row's record is not an ElementTreeViewNode.
        /// </summary>
        private ElementTreeViewNode GetElementNode(TreeListNode node)
        {
            return elementTree.GetDataRecordByNode(node) as ElementTreeViewNode;
        }

        private OptionsTreeViewNode GetOptionsNode(TreeListNode node)
        {
            return optionsTree.GetDataRecordByNode(node) as OptionsTreeViewNode;
        }

        /// <summary>
        /// The node must map to an ElementTreeViewNode, since its ID is read without a null check.
        /// </summary>
        private void ApplySerialNumber(int? sno, TreeListNode node)
        {
            var element = GetElementNode(node);

            // Only a newly created serial number entry marks the current element node's
            // element-common settings of the serial number selector module as modified.
            if (AppStartup.AppSettings.SetSerialNo(sno, element.ID, AppStartup.documentVersionData) == SetSettingsResult.Created)
            {
                this.currentElementNode.fixModifiedSettings(SettingsType.ElementCommon, AppStartup.AppSettings.serialNumberSelectorModule);
            }
        }

        private void ApplyRegistryProperty(string name, object value, TreeListNode node)
        {
            var prop = new RegistryProperty(name) { type = PropType.Text };

            // Blank strings and any non-string value become null, because value as string is null
            // for non-strings; e.g. "  " and 5 both store null.
            prop.value = string.IsNullOrWhiteSpace(value as string) ? null : value;

            var element = this.GetElementNode(node);

            // The form is flagged as properties-modified only when SetProps reports that it
            // applied the property.
            if (AppStartup.AppSettings.SetProps(ElementKind, element.ID, AppStartup.documentVersionData, prop, false))
            {
                this.propsModified(true);
            }

        }

        private void HandleNodeChanged(object sender, NodeEventArgs e)
        {
            // Any node change re-runs filtering and node search with the flag set to true.
            this.FilterAndFindNode(true);   
        }

        private void HandleBeforeDrag(object sender, BeforeDragNodeEventArgs e)
        {
            // Short-circuit order means SaveSettings runs only when dragBlocked is true and the
            // node's Id is not 0; a failed save cancels the drag.
            e.CanDrag = dragBlocked && e.Node.Id != 0 && this.SaveSettings(false, false);
        }

        private void UpdateButtonStates(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the button is enabled for two or more selected nodes,
            // or for one selected node whose Id is not 0.
            copyButton2.Enabled = elementTree.Selection.Count > 1 || elementTree.Selection.Count == 1 && elementTree.Selection[0].Id != 0;
            // The delete menu item follows the same enabled state as copyButton2.
            deleteMenuItem.Enabled = copyButton2.Enabled;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // The Delete key is routed to copyButton2, which shares its enabled state with
                    // deleteMenuItem.
                    this.copyButton2.PerformClick();
                    e.Handled = true;
                    break;

                case Keys.Insert:
                    (e.Control ? this.ctrlInsertItem : this.insertItem).PerformClick();
                    e.Handled = true;
                    break;

                // A plain C, X or V without Ctrl is left unhandled so the tree processes it
                // normally.
                case Keys.C:
                    if (e.Control)
                    {
                        this.copyButton.PerformClick();
                        e.Handled = true;
                    }
                    break;

                case Keys.X:
                    if (e.Control)
                    {
                        this.cutItem.PerformClick();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        this.pasteButton.PerformClick();
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            var sr = sender as TreeList;

            switch (e.Button)
            {
                case MouseButtons.Right:

                    // The menu is offered only while the tree reports its Regular state.
                    if (sr.State == TreeListState.Regular)
                    {
                        var info = sr.CalcHitInfo(e.Location);

                        switch (info.HitInfoType)
                        {
                            // Only these hit areas open the menu; other areas, such as column
                            // headers, show nothing.
                            case HitInfoType.Empty:
                            case HitInfoType.Cell:
                            case HitInfoType.Row:
                            case HitInfoType.RowPreview:
                                {
                                    // Pending edits must be saved first; if saving fails, no menu
                                    // is shown.
                                    if (!SaveSettings(false, false)) return;

                                    if (info.Node != null)
                                    {
                                        // Right-clicking a node that is already selected keeps the
                                        // current multi-selection, while an unselected node takes
                                        // the focus.
                                        if (!info.Node.Selected)
                                        {
                                            sr.FocusedNode = info.Node;
                                        }
                                    }

                                    // The click point is converted to screen coordinates, because
                                    // ShowPopup positions the menu on the screen.
                                    this.contextMenu.ShowPopup(sr.PointToScreen(e.Location));
                                }
                                break;
                        }
                    }

                    break;
            }
        }
    }
}
