/*
 * Builds a device's context menu from its common settings and handles clicks on its buttons.
 * GetBarItems reads the device's settings, groups the stored items by ParentId, and recursively
 * turns them into buttons and submenus under one top-level menu. Each button click passes the
 * device id, its caption and its command text to DoCommands, which shows the device's serial
 * number and the commands in a message box. GetModuleControls offers the settings form only for
 * common device settings.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceCommandSender;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
using AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender
{
    public class DeviceCommandSender : global::AutoGRAPHShell.Modules.DeviceCommandSender.DeviceCommandSender, AGInterfaces.UI.IAutoGRAPHModule, IDeviceContextMenuItemProvider
    {
        public void ServerLog(IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public ModuleControl[] GetModuleControls(IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Normal settings get no controls; only the Common plus Device pair gets the form, and
            // every other pair gets null.
            if (type == SettingsType.Normal) return null;
            if (type == SettingsType.Common && element == ElementType.Device)
                return new[] { new CommandsSettingsForm() };
            return null;
        }

        public AgContextBarItem[] GetBarItems(Guid elementId)
        {
            IList<AgContextBarItem> result = null;

            // A menu is built only for an element node; a null node or a group leaves result null.
            GroupOrElementInfo groupOrElementInfo = _shellProvider.GetElementNodeInfo(ElementType.Device, elementId);
            if (groupOrElementInfo != null && groupOrElementInfo.Type == GroupNodeType.Element)
            {
                var commandsSettings = _shellProvider.GetMySettings(SettingsType.Common, ElementType.Device, elementId, InheritType.Inherit).To<DeviceCommandsSettings>();
                result = Get_ContextBarItems(elementId, commandsSettings.ContextBarItems);
            }

            // Returning null rather than an empty menu means no commands entry appears when there
            // is nothing to show.
            if (result == null)
                return null;

            AgContextBarMenu menu = new AgContextBarMenu(str_CommandsCaption, true, result);
            return new AgContextBarItem[] { menu };
        }

        public AgContextBarItem[] GetBarItems(IList<Guid> elementIds)
        {
            return null;
        }

        private IList<AgContextBarItem> Get_ContextBarItems(Guid groupId, IList<IContextBarItem> contextBarItems)
        {
            if (contextBarItems == null)
                return null;
            if (!contextBarItems.Any())
                return null;
            // Grouping by ParentId lets each recursion level find its children with one lookup,
            // e.g. A (parent Empty) and B (parent A) give {Empty: [A], A: [B]}.
            Dictionary<Guid, List<IContextBarItem>> cbiGroups = contextBarItems.GroupBy(v => v.ParentId).ToDictionary(v => v.Key, v => v.ToList());
            // Top-level items are those whose ParentId is Guid.Empty; groupId is the device id and
            // is carried unchanged to every button.
            return Get_ContextBarItems(groupId, Guid.Empty, cbiGroups);
        }

        private List<AgContextBarItem> Get_ContextBarItems(Guid parentIdByGroup, Guid parentIdByCbi, IDictionary<Guid, List<IContextBarItem>> cbiGroups)
        {
            List<IContextBarItem> cbiGroup;
            // A parent with no children yields null, so a submenu without children ends up with
            // null Items.
            if (!cbiGroups.TryGetValue(parentIdByCbi, out cbiGroup))
                return null;

            List<AgContextBarItem> result = new List<AgContextBarItem>(cbiGroup.Count);

            foreach (IContextBarItem cbi in cbiGroup)
            {
                AgContextBarItem item = Create_ContextBarItem(parentIdByGroup, cbi);
                AgContextBarMenu currentMenu = item as AgContextBarMenu;
                if (currentMenu != null)
                {
                    // Recursing with this item's Id as the parent fills the submenu with the items
                    // stored under it.
                    currentMenu.Items = Get_ContextBarItems(parentIdByGroup, cbi.Id, cbiGroups);
                }

                result.Add(item);
            }
            return result;
        }

        private AgContextBarItem Create_ContextBarItem(Guid parentIdByGroup, IContextBarItem contextBarItem)
        {
            // Any item that is not a ContextBarButton becomes a submenu below.
            var бариндекс = contextBarItem as ContextBarButton;
            if (бариндекс != null)
            {
                AgContextBarButton result = new AgContextBarButton(contextBarItem.Caption, contextBarItem.BeginGroup);
                result.Description = contextBarItem.Description;
                // The handler captures the device id and this item, so each click acts on the
                // values present when the menu was built.
                result.Click += (sender, e) =>
                    {
                        DoCommands(parentIdByGroup, contextBarItem.Caption, бариндекс.Commands);
                    };
                return result;
            }
            return new AgContextBarMenu(contextBarItem.Caption, contextBarItem.BeginGroup, null);
        }

        public void DoCommands(Guid deviceId, string commandName, string commands)
        {
            int? sn = _shellProvider.GetSerialNumber(deviceId);
            // A device with no serial number is shown as the literal text "<null>".
            string text = sn == null ? "<null>" : sn.Value.ToString();
            // The command name becomes the box title; the body is the serial number, a line break,
            // then the command text.
            XtraMessageBox.Show(text + Environment.NewLine + commands, commandName);
        }
    }
}
