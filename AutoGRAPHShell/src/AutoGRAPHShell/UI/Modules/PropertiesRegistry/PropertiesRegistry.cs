/*
 * Exposes the properties registry to the shell as a module. It supplies settings sheets for
 * module-common and group-common settings, plus one toolbar button whose click opens the group
 * property editor. GetModuleControls stores the shell provider, and the click handler uses that
 * stored provider rather than the one passed to GetModuleBarItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Properties;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public sealed class PropertiesRegistry : global::AutoGRAPHShell.Modules.PropertiesRegistry.PropertiesRegistry, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IBarItems
    {
        #region Implementation of IAutoGRAPHModule

        public event EventHandler BarItemsChanged;

        /// <summary>
        /// Server log results are ignored by this module.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ServerLog result, HostSetting hostSettings, Guid id)
        {
        }

        #endregion Implementation of IAutoGRAPHModule

        #region Implementation of IModuleControl

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only the first provider is kept, so later calls passing a different provider do not
            // replace it.
            if (_baseShellProvider == null) 
                _baseShellProvider = baseShellProvider;

            switch (type)
            {
                // Cases are checked in order. A module-common request for a group gets the options
                // sheet. A group-common request for any element except CommonSetts gets a group
                // sheet for that element. Every other combination returns null.
                case SettingsType.ModuleCommonSettings when element == ElementType.Group:
                    return new PropertiesRegistryModComOptPrmsSheet[] { new PropertiesRegistryModComOptPrmsSheet() };

                case SettingsType.GroupCommon when element != ElementType.CommonSetts:
                    return new PropertiesRegistryGrpComOptSheet[] { new PropertiesRegistryGrpComOptSheet(element, baseShellProvider) };

                default:
                    return null;
            }
        }

        public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            // Each call builds a new button and wires it to the same click handler.
            var button = new AGBarButton("Свойства реестр", Resources.SvgResource049, new Size(32, 32), true, true, false);
            button.ItemClick += Button_ItemClick;
            return new AGBarItem[] { button };
        }

        private void Button_ItemClick(object sender, AGBarEventArgs e)
        {
            // A simple-string property named Prop1 is built here and handed to the editor.
            var prop1 = new RegistryProperty("Prop1")
            {
                type = PropType.SimpleString
            };
            AppState.ConsoleCommands.Do();
            GlobalSettings.LogInfo("PropertiesRegistry clicked");
            // The editor opens at module level, targeting the registry's default selection.
            _baseShellProvider.PropertiesRegistry.ShowGroupPropertyEditor(ElementType.Module, AppState.ModuleRegistry.GetDefaultSelectionGuid(), prop1, false, true);
            GlobalSettings.LogInfo("PropertiesRegistry editor shown");
        }

        #endregion Implementation of IModuleControl
    }
}
