/*
 * Handles part of the element selector panel's behaviour: copying the focused element's
 * coordinates to the clipboard, binding the virtual tree list to its lookup, and switching trees.
 * It also stores the active virtual tree list in the shared logic settings and, for the subsystem
 * tree panel, asks device-selector modules to refresh. Changing the selected tree sets
 * CurrentVirtualTreeGuid and then rereads the tree.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Printing;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TKCommon.SystemConfiguration;
using System.Runtime;
using System.Globalization;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        // копируем координаты объекта в буфер обмена
        private void CopyCoordinatesToClipboard(object sender, ItemClickEventArgs e)
        {
            // Clearing first means that when no coordinates can be found, the clipboard is left
            // empty rather than holding older content.
            Clipboard.Clear();

            var row = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;
            ElementTreeListNode told = row;
            // A Parameter row has no position of its own, so the parent element row supplies the
            // coordinates.
            if ((told != null) && (told.Type == GroupNodeType.Parameter))
            {
                told = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }
            if (told != null)
            {
                System.Nullable<int> i = told.SerialNo;
                // Coordinates are copied only for an element that has a serial number and online
                // data.
                if (i.HasValue && (told.onlineInfo != null))
                {
                    Coordinates coords = told.onlineInfo.finalFields.Coords;
                    // Invariant culture keeps a dot as the decimal separator, e.g. latitude 55.5
                    // and longitude 37.25 give "55.500000, 37.250000".
                    String str = String.Format(NumberFormatInfo.InvariantInfo, "{0:0.000000}, {1:0.000000}", coords.latitude, coords.longitude);

                    Clipboard.SetText(str);
                }
            }
        }

        public void RefreshListVirtualTreeComboBox()
        {
            LookUpEditor.DataSource = VirtualTrees;
        }

        private void ReloadModules()
        {
            Shell.Logger.LogInfo(@"Принудительное включение модуля для подсистем.");



            var settings = Shell.GetMySettings(SettingsType.Logic, ElementType.ElementSelectorAndMonitor, Guid.Empty, InheritType.Inherit);

            // Only the first settings object is checked, and it is written back only if it is a
            // ModComSettings.
            if (settings != null && settings.Length >= 1)
            {
                if (settings[0] is ModComSettings ModComSettings)
                {
                    ModComSettings.VirtualTrees = VirtualTrees;        // переносим список активных деревьев в глобальные настройки                
                    Shell.SetMySettings(settings, SettingsType.Logic, ElementType.ElementSelectorAndMonitor, Guid.Empty);
                }
            }



            List<InstalledModule> modules = AppStartup.ModuleRegistry.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToList();

            // The settings update above runs for every panel type, but module notification happens
            // only for the subsystem tree panel.
            if (elementType != ElementType.ElementSelectorSubsystemTree)
            {
                return;
            }

            foreach (InstalledModule module in modules)
            {
                if (module.Module is IDeviceSelector)
                {
                    // Each module's failure is logged on its own, so the loop goes on to the
                    // remaining modules.
                    try
                    {
                        module.Module.FireChanges(module.ShellProvider, SettingsType.Logic | SettingsType.ViewSelector, elementType, null, Guid.Empty);
                    }
                    catch (Exception e)
                    {
                        Shell.Logger.LogFatal("Ошибка установки состояния ElementSelectorAndMonitor для модуля", e, module);
                    }
                }
            }
        }




        // сообщение о смене виртуального дерева
        private void OnSelectedIdChanged(object sender, EventArgs e)
        {
            // A value that is not a Guid, such as an empty selection, maps to Guid.Empty.
            CurrentVirtualTreeGuid = (DetailsEditItem.EditValue is Guid virtualTreeComboSelected) ? virtualTreeComboSelected : Guid.Empty;
            ReadTU(SettingsType.ViewSelector, ElementType.ElementSelectorSubsystemTree, Shell, ImageStore, false, true, Shell.Guid, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Components is null-checked because it may never have been created.
                if (Components != null)
                {
                    Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
