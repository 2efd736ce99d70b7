/*
 * Builds a context menu of device commands from an element's settings and, when a command is
 * clicked, shows its text together with the device's serial number in a message box. GetBarItems
 * loads the element's DeviceCommandsSettings. RecursionCommandsQuery groups the flat item list by
 * ParentId, and ProcessCommandsQuery walks those groups downward from Guid.Empty. Along the way it
 * turns ContextBarButton items into clickable buttons and any other item into a submenu.
 * GetModuleControls supplies the settings form for element settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
using AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls;
namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender
{
    public class DeviceCommandSender : AutoGRAPHShell.Modules.DeviceCommandSender.DeviceCommandSender, IDeviceContextMenuItemProvider
    {


        #region Send Command
        /// <summary>
        /// Shows the commands for the device together with its serial number.
        /// </summary>
        /// <param name="deviceId">Defines which device we should handle.</param>
        /// <param name="commandName">Caption of the command.</param>
        /// <param name="commands">String of commands which we should send.</param>
        public void DoCommands(System.Guid deviceId, string commandName, string commands)
        {
            var serialNumber = _shellProvider.GetSerialNumber(deviceId);
            // When the device has no serial number the message starts with an empty line; for
            // serial 12345 and commands "A;B" the text is "12345", a newline, then "A;B".
            var message = (serialNumber.HasValue ? serialNumber.Value.ToString() : string.Empty) + Environment.NewLine + commands;

            DevExpress.XtraEditors.XtraMessageBox.Show(message, commandName);

        }
        #endregion Send Command


        /// <summary>
        /// Get setting forms for current module.
        /// </summary>
        /// <param name="flags">Flags which indicate what kind of settings we should return.</param>
        /// <returns>List of controls which should apeear in system settings.</returns>
        public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, AGInterfaces.SettingsType type, AGInterfaces.ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {

            // Only element-level settings are handled; every other settings type gets no controls.
            if (type != SettingsType.Element)
                return null;


            // Within element settings, only plain elements get the commands form; other element
            // types fall through to null.
            if (element == ElementType.Element)
            {
                return new ModuleControl[]
                {
                    new CommandsSettingsForm()
                };
            }

            return null;
        }

        public AGInterfaces.UI.AgContextBarItem[] GetBarItems(Guid elementId)
        {
            var element = _shellProvider.GetElementNodeInfo(ElementType.Element, elementId);
            if (element == null) return null;

            // Only plain element nodes get a commands menu; root and other group nodes return
            // null.
            if (element.Type == GroupNodeType.Root)
                return null;

            if (element.Type != GroupNodeType.Element)
                return null;

            // Settings are resolved for this element and converted to DeviceCommandsSettings,
            // whose ContextBarItems list holds the flat menu definition.
            var codSettings = _shellProvider.GetMySettings(SettingsType.Element, ElementType.Element, elementId, InheritType.AnyObjectComeFirst).To<DeviceCommandsSettings>();
            IList<AgContextBarItem> items = RecursionCommandsQuery(elementId, codSettings.ContextBarItems);
            // Null means there are no configured items or none sit at the top level, so no menu is
            // added.
            if (items == null)
                return null;

            var barmenu = new AGInterfaces.UI.AgContextBarMenu(str_CommandsCaption, true, items);
            return new AGInterfaces.UI.AgContextBarItem[] { barmenu };
        }

        public AGInterfaces.UI.AgContextBarItem[] GetBarItems(IList<Guid> elementIds)
        {
            // A multi-element selection gets no commands menu.
            return null;
        }

        private IList<AgContextBarItem> RecursionCommandsQuery(Guid elementId, IList<IContextBarItem> items)
        {
            if (items == null || !items.Any())
                return null;

            // Items sharing a ParentId end up in one list under that key; top-level items are
            // those whose ParentId is Guid.Empty.
            var groups = items.GroupBy(i => i.ParentId).ToDictionary(i => i.Key, i => i.ToList());
            return ProcessCommandsQuery(elementId, Guid.Empty, groups);
        }

        private List<AgContextBarItem> ProcessCommandsQuery(Guid elementId, Guid parentId, IDictionary<Guid, List<IContextBarItem>> groups)
        {
            List<IContextBarItem> currentItems;
            // A parent with no children yields null, so a submenu without entries keeps null
            // Items.
            if (!groups.TryGetValue(parentId, out currentItems))
                return null;

            var items = new List<AgContextBarItem>(currentItems.Count);

            foreach (var item in currentItems)
            {
                var barItem = ProcessCommandsQuery(elementId, item);
                var barMenu = barItem as AgContextBarMenu;
                // Submenus are filled by recursing on the item's own Id, so nesting depth in
                // settings becomes recursion depth here.
                if (barMenu != null)
                    barMenu.Items = ProcessCommandsQuery(elementId, item.Id, groups);

                items.Add(barItem);
            }

            return items;
        }

        private AgContextBarItem ProcessCommandsQuery(Guid elementId, IContextBarItem item)
        {
            var button = item as ContextBarButton;
            if (button != null)
            {
                var barItem = new AgContextBarButton(item.Caption, item.BeginGroup);
                barItem.Description = item.Description;
                // The handler captures this element, the caption and the command text; a click
                // displays them through DoCommands rather than sending anything.
                barItem.Click += (s, e) => DoCommands(elementId, item.Caption, button.Commands);
                return barItem;
            }

            // Any item that is not a button becomes a submenu whose Items are filled in by the
            // caller.
            return new AgContextBarMenu(item.Caption, item.BeginGroup, null);

        }


        #region IContextMenuItemProvider
        /// <summary>
        /// The body is empty, so server log notifications are ignored by this module.
        /// </summary>
        public void ServerLog(IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }


        #endregion



    }
}
