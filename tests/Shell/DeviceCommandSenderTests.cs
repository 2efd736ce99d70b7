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
        /// The elements window, as the main window opens it on a device, shows the command sender's sheet; its applied check
        /// clicked (the device's own settings), a command added there (its caption and command lines typed) and the window's OK
        /// make it the device's commands menu in the scheme; another device has none.
        /// </summary>
        [Fact]
        public void CommandAddedInADevicesSheetIsInTheDevicesCommandsMenuAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceCommandSender");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                var truck = new AutoGRAPHShell.ElementNode("Truck") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = van.Parent };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van, truck }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Invoke(Assert.IsType<CommandsSettingsForm>(sheet), "btn_Add_Standard", sheet, EventArgs.Empty);
                    var command = Field<CommandSettingsControl>(sheet, "_cmdRender");
                    Field<DevExpress.XtraEditors.TextEdit>(command, "EdCaption").EditValue = "Save";
                    Field<CommandsEditorControl>(command, "CommandsEditorControl").Commands = "$AGNSAVECONFIG=1234♞";
                }, own: true);

                var module = (AutoGRAPHShell.UI.Modules.DeviceCommandSender.DeviceCommandSender)added.Module;
                Assert.Null(module.GetBarItems(truck.GUID));
                var menu = Assert.IsType<AGInterfaces.UI.AgContextBarMenu>(Assert.Single(module.GetBarItems(van.GUID)));
                var button = Assert.IsType<AGInterfaces.UI.AgContextBarButton>(Assert.Single(menu.Items));
                Assert.Equal("Save", button.Caption);
                Assert.Equal("$AGNSAVECONFIG=1234♞", Assert.IsType<AutoGRAPHShell.Modules.DeviceCommandSender.Settings.ContextBarButton>(Assert.Single(
                    ((AutoGRAPHShell.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings)((AGInterfaces.IAutoGRAPHShell)added.ShellProvider)
                        .GetMySettings(AGInterfaces.SettingsType.Common, AGInterfaces.ElementType.Device, van.GUID).Single()).ContextBarItems)).Commands);
            });
        }
        /// <summary>A command's name typed in the command sender's sheet is then drawn in the command's row of the sheet's list.</summary>
        [Fact]
        public void CommandsTypedNameIsDrawnInItsRowOfTheSheetsList()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceCommandSender");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    Invoke(sheet, "btn_Add_Standard", sheet, EventArgs.Empty);
                    string drawn = null;
                    Field<DevExpress.XtraTreeList.TreeList>(sheet, "_treeCommands").CustomDrawNodeCell += (sender, e) => drawn = e.CellText;
                    Assert.True(Pump(() => drawn != null));
                    Field<DevExpress.XtraEditors.TextEdit>(Field<CommandSettingsControl>(sheet, "_cmdRender"), "EdCaption").EditValue = "Save config";
                    Assert.True(Pump(() => drawn == "Save config"));
                });
            });
        }

        /// <summary>
        /// Right-clicking a device in the device selector opens its menu with the device's commands (those its command sender's
        /// sheet keeps for it); choosing one shows the device's serial number and the command.
        /// </summary>
        [Fact]
        public void CommandChosenInTheDeviceSelectorsMenuShowsTheSerialNumberAndTheCommand()
        {
            InScheme((window, settings) =>
            {
                var selector = LoadedWith(settings, "DeviceSelector", "DeviceCommandSender");
                var shell = (AGInterfaces.IAutoGRAPHShell)selector.ShellProvider;
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(shell.SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                settings.SetSerialNo(4321, van.GUID, AGInterfaces.ElementType.Device);
                var sender = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.DeviceCommandSender.DeviceCommandSender);
                ((AGInterfaces.IAutoGRAPHShell)sender.ShellProvider).SetMySettings(new[] { new AutoGRAPHShell.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings
                {
                    ContextBarItems = new[] { new AutoGRAPHShell.Modules.DeviceCommandSender.Settings.ContextBarButton { Caption = "Save", Commands = "$AGNSAVECONFIG=1234" } }
                } }, AGInterfaces.SettingsType.Common, AGInterfaces.ElementType.Device, van.GUID);

                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)shell).GetMyPanels());
                var tree = Field<DevExpress.XtraTreeList.TreeList>(panel, "treeList");
                tree.FocusedNode = tree.NodesIterator.All.Single(n => ((AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode)tree.GetDataRecordByNode(n))?.GUID == van.GUID);
                var menu = Field<DevExpress.XtraBars.PopupMenu>(panel, "ContextMenu");
                menu.ShowPopup(tree.PointToScreen(System.Drawing.Point.Empty)); // as the right click opens it
                var command = Field<DevExpress.XtraBars.BarItemLink[]>(panel, "ContextMenuLinks").Select(link => link.Item).OfType<DevExpress.XtraBars.BarButtonItem>().Single(item => item.Caption == "Save");
                menu.HidePopup();
                string shown = null;
                using (var boxes = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    boxes.Tick += delegate
                    {
                        var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null)
                            return;
                        shown = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                        box.Close();
                    };
                    boxes.Start();
                    command.PerformClick();
                }
                Assert.Equal("4321" + Environment.NewLine + "$AGNSAVECONFIG=1234", shown);
            });
        }

        /// <summary>
        /// The command wizard (the sheet's commands editor opens it) builds the navigator's command the way TaskInfo does, from
        /// the values typed in its parameters' controls; its OK is enabled once they are valid.
        /// </summary>
        [Fact]
        public void WizardBuildsTheNavigatorsServerCommandFromItsParameters()
        {
            using (var wizard = new ConfigCommandForm())
            {
                wizard.Show();
                var commands = Field<DevExpress.XtraEditors.LookUpEdit>(wizard, "ctrledtCommands");
                Assert.Equal("Set server", ((AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Command)commands.EditValue).Name);
                var parameters = Field<CommandControl>(wizard, "ctrlCommand").Controls[0].Controls.OfType<AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters.ParameterControl>().ToList();
                Field<DevExpress.XtraEditors.TextEdit>(parameters[0], "textBox").Text = "1234";
                Assert.False(Field<DevExpress.XtraEditors.SimpleButton>(wizard, "btnOK").Enabled); // the server is still empty
                Field<DevExpress.XtraEditors.TextEdit>(parameters[1], "textBox").Text = "example.org";
                Field<DevExpress.XtraEditors.SpinEdit>(parameters[2], "spinEdit").Value = 2225;

                Assert.Equal(TaskInfo.ConfigDeviceParam.GetServer1Gonfig("1234", "example.org", 2225), wizard.GetCommandText());
                Assert.Equal(wizard.GetCommandText(), Field<DevExpress.XtraEditors.TextEdit>(wizard, "txtCmd").Text);
                Assert.True(Field<DevExpress.XtraEditors.SimpleButton>(wizard, "btnOK").Enabled);
            }
        }
    }
}
