/*
 * Plugs a properties-registry module into the shell: it supplies option sheets for group and
 * module settings and a single toolbar button. Clicking that button builds a parameter-type
 * registry property named "DOALLFIRMWAREINFORMATION" and opens the group property editor for the
 * current group, writing a log message before and after. The click handler relies on
 * _baseShellProvider, which this class assigns only inside GetModuleControls, so that method has
 * to run before the button is clicked.
 */
#region Usings

using System;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Properties;
using AGInterfaces;
using AGInterfaces.UI;
using System.Drawing;
using AutoGRAPHShell.UI.Modules;

using AutoGRAPHShell.Classes;
using DevExpress.XtraGrid.Columns;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

using AutoGRAPHShell.UI.Controls;
#endregion

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public sealed class PropertiesRegistry : AutoGRAPHShell.Modules.PropertiesRegistry.PropertiesRegistry, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IBarItems
    {
        public event EventHandler BarItemsChanged;

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(
            AGInterfaces.UI.IAutoGRAPHShell baseShellProvider,
            AGInterfaces.UI.ServerLog serverLog,
            HostSetting settings,
            Guid uniqueID)
        {
        }

        /// <summary>
        /// Picks the sheets by settings type: Group gets a group options sheet, and Module gets a
        /// parameters sheet only when the element is Executable. Every other combination returns
        /// null, and the flags and settings objects are not read.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only the first provider is stored and later calls keep it, though the group sheet
            // always receives the provider from the current call.
            if (_baseShellProvider == null)
            {
                this._baseShellProvider = baseShellProvider;
            }

            switch (type)
            {
                case SettingsType.Group:
                    return new ModuleControl[] { new PropertiesRegistryGrpComOptSheet(element, baseShellProvider) };
                case SettingsType.Module:
                    if (element == ElementType.Executable)
                    {
                        return new ModuleControl[] { new PropertiesRegistryModComOptPrmsSheet() };
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// A new button and a new handler subscription are created on each call; flags and
        /// maxGroupIndex are not used.
        /// </summary>
        public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            AGBarButton bitemDoAllFirmwareInformation = new AGBarButton(
               Language.getPredefinedValue(0),
               AutoGRAPHShell.UI.Properties.Resources.fetchSystemInformation, new Size(32, 32), true, true, false);

            bitemDoAllFirmwareInformation.ItemClick += new AGBarEventHandler(bitemDoAllFirmwareInformation_ItemClick);

            return new AGBarItem[] { bitemDoAllFirmwareInformation};
        }

        void bitemDoAllFirmwareInformation_ItemClick(object sender, AGBarEventArgs e)
        {
            RegistryProperty rp = new RegistryProperty("DOALLFIRMWAREINFORMATION") { type = PropType.Parameter };
            // The main window state is refreshed before the editor opens, and the second log line
            // is written only after ShowGroupPropertyEditor returns.
            AppStartup.MainWindow.UpdateState();
            GlobalSettings.LogInfo(Language.getPredefinedValue(3));
            _baseShellProvider.PropertiesRegistry.ShowGroupPropertyEditor(ElementType.Group, AppStartup.AppSettings.GetCurrentGroupId(), rp, false, true);
            GlobalSettings.LogInfo(Language.getPredefinedValue(5));
        }
    }
}
