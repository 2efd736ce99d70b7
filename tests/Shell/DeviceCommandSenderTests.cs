using System;
using System.Linq;
using AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>The device command sender: commands set up for a device are its commands menu.</summary>
    public class DeviceCommandSenderTests
    {
        /// <summary>
        /// The elements window, as the main window opens it on a device, shows the command sender's sheet; a command added there
        /// (its caption and command lines typed) and the window's OK make it the device's commands menu in the scheme.
        /// </summary>
        [Fact]
        public void CommandAddedInADevicesSheetIsInTheDevicesCommandsMenuAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceCommandSender");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Invoke(Assert.IsType<CommandsSettingsForm>(sheet), "btn_Add_Standard", sheet, EventArgs.Empty);
                    var command = Field<CommandSettingsControl>(sheet, "_cmdRender");
                    Field<DevExpress.XtraEditors.TextEdit>(command, "EdCaption").EditValue = "Save";
                    Field<CommandsEditorControl>(command, "CommandsEditorControl").Commands = "$AGNSAVECONFIG=1234♞";
                });

                var module = (AutoGRAPHShell.UI.Modules.DeviceCommandSender.DeviceCommandSender)added.Module;
                var menu = Assert.IsType<AGInterfaces.UI.AgContextBarMenu>(Assert.Single(module.GetBarItems(van.GUID)));
                var button = Assert.IsType<AGInterfaces.UI.AgContextBarButton>(Assert.Single(menu.Items));
                Assert.Equal("Save", button.Caption);
                Assert.Equal("$AGNSAVECONFIG=1234♞", Assert.IsType<AutoGRAPHShell.Modules.DeviceCommandSender.Settings.ContextBarButton>(Assert.Single(
                    ((AutoGRAPHShell.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings)((AGInterfaces.IAutoGRAPHShell)added.ShellProvider)
                        .GetMySettings(AGInterfaces.SettingsType.Common, AGInterfaces.ElementType.Device, van.GUID).Single()).ContextBarItems)).Commands);
            });
        }
    }
}
