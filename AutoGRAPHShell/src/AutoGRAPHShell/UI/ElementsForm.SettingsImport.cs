/*
 * Handles importing settings into element tree nodes and the element tree's focus, drag,
 * selection, keyboard and right-click behaviour. ImportElementSettings has two paths: an XML store
 * deserialized with SharpSerializer and routed to each installed module, or a per-module import
 * through the module's own ImportSettings. Both paths tell the caller whether anything changed and
 * whether the properties registry module was touched. ApplySettings(false, false) gates dragging
 * and the context menu, so pending edits must apply successfully before either happens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using TKCommon;
using Polenter.Serialization;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns true when at least one module's settings on the node were updated, and sets
        /// registryChanged when the properties registry module was among them.
        /// </summary>
        private bool ImportElementSettings(ElementTreeViewNode node, string source, Dictionary<string, string> values, int version, bool importModules, out bool registryChanged)
        {
          bool result = false;
          registryChanged = false;

          // The store path runs only for plain elements and one specific source; every other case
          // goes to the per-module import in the else branch.
          if (SelectedElementType == ElementType.Element && source == StringDecoder.DecodeString("", 61312))
          {
            string prefix = StringDecoder.DecodeString("", 59703);

            // Only entries whose key is the prefix followed by one exact name carry a serialized
            // store; all other keys are ignored on this path.
            foreach (KeyValuePair<string, string> pair in values)
            {
              if (pair.Key.StartsWith(prefix))
              {
                if (pair.Key.Substring(prefix.Length).Equals(StringDecoder.DecodeString("", 63181)))
                {
                  SharpSerializer serializer = new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings);

                  // The string value is treated as UTF-8 XML and deserialized with the shared
                  // serializer settings; a result that is not an ElementSettingsStore yields null
                  // and the entry is skipped.
                  MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(pair.Value));
                  ElementSettingsStore store = serializer.Deserialize(stream) as ElementSettingsStore;

                  if (store != null)
                  {
                    // Each of the four arrays is handled the same way: match every entry to the
                    // first installed module the holder's predicate accepts, then push its
                    // converted NewSettings into the matching settings collection on the node.
                    // Entries with no matching module or an empty NewSettings are skipped.
                    if (store.ElmIndSettings != null)
                    {
                      CustomSettingsStore[] elementStores = store.ElmIndSettings;
                      for (int index = 0; index < elementStores.Length; ++index)
                      {
                        ElementSettingsHolder holder = new ElementSettingsHolder();
                        holder.Store = elementStores[index];

                        InstalledModule module = AppState.AppSettings.installedModules.FirstOrDefault(holder.IsStoreModule);

                        if (module != null)
                        {
                          if (holder.Store.NewSettings.Length > 0)
                          {
                            node.ElmIndSettings.updateSettings(module, holder.Store.NewSettings.Select<AutoGRAPHSettings, IAutoGRAPHSettings>(DelegateCache.Instance.GetSettings).ToArray());

                            // result becomes true whenever a non-empty set was passed, whatever
                            // updateSettings returns.
                            result = true;
                          }
                        }
                      }
                    }
                    if (store.ElmComSettings != null)
                    {
                      CustomStoreModuleClass[] elementClasses = store.ElmComSettings;
                      for (int index = 0; index < elementClasses.Length; ++index)
                      {
                        ClassNameMatcher matcher = new ClassNameMatcher()
                        {
                          StoreClass = elementClasses[index]
                        };

                        InstalledModule module = AppState.AppSettings.installedModules.FirstOrDefault(matcher.IsStoreClass);

                        if (module != null)
                        {
                          if (matcher.StoreClass.NewSettings.Length > 0)
                          {
                            node.ElmComSettings.updateSettings(module, matcher.StoreClass.NewSettings.Select<AutoGRAPHSettings, IAutoGRAPHSettings>(DelegateCache.Instance.GetInnerSettings).ToArray());

                            result = true;
                          }
                        }
                      }
                    }
                    if (store.GrpIndSettings != null)
                    {
                      CustomSettingsStore[] groupStores = store.GrpIndSettings;
                      for (int index = 0; index < groupStores.Length; ++index)
                      {
                        GroupSettingsHolder holder = new GroupSettingsHolder()
                        {
                          Store = groupStores[index]
                        };

                        InstalledModule module = AppState.AppSettings.installedModules.FirstOrDefault(holder.IsStoreModuleAlt);

                        if (module != null)
                        {
                          if (holder.Store.NewSettings.Length > 0)
                          {
                            node.GrpIndSettings.updateSettings(module, holder.Store.NewSettings.Select<AutoGRAPHSettings, IAutoGRAPHSettings>(DelegateCache.Instance.GetWrappedSettings).ToArray());

                            result = true;
                          }
                        }
                      }
                    }
                    if (store.GrpComSettings != null)
                    {
                      CustomStoreModuleClass[] groupClasses = store.GrpComSettings;
                      for (int index = 0; index < groupClasses.Length; ++index)
                      {
                        GroupComSettingsHolder holder = new GroupComSettingsHolder()
                        {
                          StoreClass = groupClasses[index]
                        };

                        InstalledModule module = AppState.AppSettings.installedModules.FirstOrDefault(holder.IsStoreClassAlt);

                        if (module != null)
                        {
                          if (holder.StoreClass.NewSettings.Length > 0)
                          {
                            node.GrpComSettings.updateSettings(module, holder.StoreClass.NewSettings.Select<AutoGRAPHSettings, IAutoGRAPHSettings>(DelegateCache.Instance.GetBaseSettings).ToArray());

                            // On this path only group common settings can flag a registry change.
                            if (module == AppState.AppSettings.propertiesRegistryModule)
                              registryChanged = true;

                            result = true;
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
            // Per-module path: each installed module is visited, and its changes are collected as
            // SettingsType flags in changed.
            foreach (InstalledModule module in AppState.AppSettings.installedModules)
            {
              AGInterfaces.SettingsType changed = 0;
              if (importModules)
              {
                try
                {
                  object groupCommon = node.GrpComSettings.getSettings(module);
                  object groupIndividual = node.GrpIndSettings.getSettings(module);
                  object elementCommon = node.ElmComSettings.getSettings(module);
                  object elementIndividual = node.ElmIndSettings.getSettings(module);

                  // The current settings are cloned so the module edits the copies by ref while
                  // the originals stay untouched for the comparisons below.
                  object newGroupCommon = groupCommon.CloneObject<object>();
                  object newGroupIndividual = groupIndividual.CloneObject<object>();
                  object newElementCommon = elementCommon.CloneObject<object>();
                  object newElementIndividual = elementIndividual.CloneObject<object>();

                  module.Module.ImportSettings(SelectedElementType, source, values, module.CommonSettings, module.IndividualSettings,
                    ref newGroupCommon, ref newGroupIndividual, ref newElementCommon, ref newElementIndividual, version);

                  // An update is attempted only when the module actually produced different
                  // settings, and a flag is set only if updateSettings reports success. For
                  // example, if only group common and element individual differ, changed ends as
                  // CommonGroupSettings | IndividualElementSettings.
                  if (!groupCommon.settingsEquals(newGroupCommon))
                  {
                    if (node.GrpComSettings.updateSettings(module, newGroupCommon))
                      changed |= SettingsType.CommonGroupSettings;
                  }

                  if (!groupIndividual.settingsEquals(newGroupIndividual))
                  {
                    if (node.GrpIndSettings.updateSettings(module, newGroupIndividual))
                      changed |= SettingsType.IndividualGroupSettings;
                  }

                  // Element-level settings are imported only when the node is a group.
                  if (node.Type == GroupNodeType.Group)
                  {
                    if (!elementCommon.settingsEquals(newElementCommon))
                    {
                      if (node.ElmComSettings.updateSettings(module, newElementCommon))
                        changed |= SettingsType.CommonElementSettings;
                    }

                    if (!elementIndividual.settingsEquals(newElementIndividual))
                    {
                      if (node.ElmIndSettings.updateSettings(module, newElementIndividual))
                        changed |= SettingsType.IndividualElementSettings;
                    }
                  }
                }
                catch { }
              }

              // New element settings are added for group nodes even when importModules is false,
              // so a group can report a change without any import.
              if (node.Type == GroupNodeType.Group)
              {
                if (node.ElmComSettings.addNewSettings(module, SettingsType.CommonElementSettings, SelectedElementType, false))
                  changed |= SettingsType.CommonElementSettings;

                if (node.ElmIndSettings.addNewSettings(module, SettingsType.IndividualElementSettings, SelectedElementType, false))
                  changed |= SettingsType.IndividualElementSettings;
              }

              // All collected flags are passed to fixModifiedSettings in a single call per module.
              if (changed != 0)
              {
                node.fixModifiedSettings(changed, module);

                if (module == AppState.AppSettings.propertiesRegistryModule)
                  registryChanged = true;

                result = true;
              }
            }
          }

          return result;
        }
        
        private ElementTreeViewNode GetElementNode(DevExpress.XtraTreeList.Nodes.TreeListNode e)
        {
          // Returns null when the tree node's data record is not an ElementTreeViewNode.
          return elementTree.GetDataRecordByNode(e) as ElementTreeViewNode;
        }

        private OptionsTreeViewNode GetOptionsNode(DevExpress.XtraTreeList.Nodes.TreeListNode e)
        {
          // Returns null when the record is not an OptionsTreeViewNode.
          return optionsTree.GetDataRecordByNode(e) as OptionsTreeViewNode;
        }

        private void ApplySerialNumber(int? serialNo, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
          ElementTreeViewNode node = GetElementNode(treeNode);

          // A null serialNo is passed through unchanged. Only an OK result marks the common
          // element settings of CurrentElementNode as modified, not those of the node that was
          // looked up.
          if (AppState.AppSettings.SetSerialNo(serialNo, node.ID, AppState.CurrentElementType) == SetSettingsResult.OK)
            CurrentElementNode.fixModifiedSettings(SettingsType.CommonElementSettings, AppState.AppSettings.serialNumberSelectorModule);
        }

        private void ApplyRegistryProperty(string name, object value, DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
        {
          // The property is always typed as String. A blank or whitespace string, or any value
          // that is not a string (since the as cast gives null), is stored as null.
          RegistryProperty property = new RegistryProperty(name)
          {
            type = PropType.String,
            value = string.IsNullOrWhiteSpace((value as string)) ? null : value
          };

          ElementTreeViewNode node = GetElementNode(treeNode);

          // propsModified is raised only when SetProps reports that the property was set.
          if (AppState.AppSettings.SetProps(SelectedElementType, node.ID, AppState.CurrentElementType, property, false, default(DateTime)))
            propsModified(true);
        }

        private void OnFocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
          // Moving focus clears the dirty flag before the toolbar and the options filter are
          // refreshed for the new node.
          isDirty = false;

          UpdateToolbarState();
          FilterOptionsTree(true);
        }

        private void OnNodeDataChanged(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
          FilterOptionsTree(true);
        }

        private void OnBeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
          // The node with Id 0 can never be dragged. Because of short-circuiting, ApplySettings
          // runs only when dragLocked is true and the node is not that one, and a failed apply
          // cancels the drag.
          e.CanDrag = dragLocked && e.Node.Id != 0 && ApplySettings(false, false);
        }

        private void UpdateButtonStates(object sender, EventArgs e)
        {
          // Delete is enabled for any multi-selection, or for a single selection other than the
          // node with Id 0; the menu item mirrors the button.
          closeButton.Enabled = elementTree.Selection.Count > 1 || (elementTree.Selection.Count == 1 && elementTree.Selection[0].Id != 0);
          deleteMenuItem.Enabled = closeButton.Enabled;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
          switch (e.KeyCode)
          {
            // Ctrl+C, Ctrl+X and Ctrl+V each click a toolbar item and mark the key handled.
            // Without Ctrl these letters are left to the tree.
            case Keys.C:
              if (e.Control)
              {
                copyItem.PerformClick();
                e.Handled = true;
              }
              break;
            case Keys.X:
              if (e.Control)
              {
                copyItem2.PerformClick();
                e.Handled = true;
              }
              break;
            case Keys.V:
              if (e.Control)
              {
                duplicateItem.PerformClick();
                e.Handled = true;
              }
              break;
            // Insert works with or without Ctrl: Ctrl+Insert adds an element and plain Insert adds
            // a group.
            case Keys.Insert:
              (e.Control ? addElementItem : addGroupItem).PerformClick();
              e.Handled = true;
              break;
            // Delete goes through closeButton, so it follows the same handler as the button
            // whatever its enabled state.
            case Keys.Delete:
              closeButton.PerformClick();
              e.Handled = true;
              break;
          }
        }

        private void OnTreeMouseDown(object sender, MouseEventArgs e)
        {
          DevExpress.XtraTreeList.TreeList tree = ((DevExpress.XtraTreeList.TreeList)sender);

          // Only a right click while the tree is idle (not editing or dragging) can open the menu.
          if (e.Button != MouseButtons.Right || tree.State != DevExpress.XtraTreeList.TreeListState.Regular)
            return;

          DevExpress.XtraTreeList.TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);

          // The menu opens only over the indicator, the multi-select box, or the select or state
          // image.
          if (hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Indicator && hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.MultiSelectBox &&
            hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.SelectImage && hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.StateImage)
            return;

          // Pending edits must apply successfully before the menu opens; on failure nothing
          // happens.
          if (ApplySettings(false, false) == false)
            return;

          // Right-clicking an unselected node focuses it first so the menu acts on that node,
          // while clicking inside an existing selection keeps it.
          if (hitInfo.Node != null && hitInfo.Node.Selected == false)
            tree.FocusedNode = hitInfo.Node;

          // The click point is in tree client coordinates, so it is converted to screen
          // coordinates for the popup.
          elementContextMenu.ShowPopup(tree.PointToScreen(e.Location));
        }
    }
}
