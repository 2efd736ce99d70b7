using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using Tests.Hosting;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    /// <summary>The elements window's sheets save what is typed into them.</summary>
    public class ElementsWindowJobsTests
    {
        /// <summary>
        /// The elements window, as the main window opens it on a device, shows the vehicle card's certificate sheet; a value
        /// typed into it and the window's OK put it in the device's registry properties in the scheme.
        /// </summary>
        [Fact]
        public void ValueSetInADevicesSheetIsInTheDevicesSettingsInTheSchemeAfterOK()
        {
            MainForm window = ModuleHostingTests.MainWindow();
            const string make = "Interface.VehicleCard.ElmDevComOptCertSheet.txtMake";
            var info = ModuleClass("AutoGRAPHVehicleCard.UI");
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = new AutoGRAPHShell.AGScheme("Test scheme", Guid.NewGuid()), progressBar = window };
            object previous = State("AppSettings", settings), previousFullScreen = State("FullScreenWindow", new FullScreenForm());
            var timer = new Timer { Interval = 200 };
            try
            {
                var stored = new[] { info, AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type.Name == "PropertiesRegistry") }
                    .Select(m => new AutoGRAPHShell.CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray();
                ModuleHostingTests.Loaded(new AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor().LoadSchemeAsync(settings,
                    new AutoGRAPHShell.SchemeOpeningResult { SchemeStore = new AutoGRAPHShell.SchemeStore { Modules = stored } }));
                var added = Assert.Single(settings.installedModules, m => m.Module.GetType() == info.Type);
                // a device in the root group, which holds the card's group settings (as a scheme's groups do)
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                ((AutoGRAPHShell.ElementNode)van.Parent).GrpComSettings.Settings[info] = new AGInterfaces.IAutoGRAPHSettings[] { new AutoGRAPHVehicleCard.ElmDevComSettings() };
                Exception failure = null;
                timer.Tick += (sender, e) =>
                {
                    var form = State("CustomSetupWindow", null) as ElementsForm;
                    State("CustomSetupWindow", form);
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    try
                    {
                        // the card's option of the device, focused as a click in the options tree does
                        var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                        var option = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").First(n => n.iModule == added && n.Type == AGInterfaces.SettingsType.ElementType);
                        options.FocusedNode = options.FindNodeByKeyID(option.ID);
                        Invoke(form, "fillControlsWithoutErrorFlash");
                        var page = Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage;
                        var sheet = Assert.IsType<AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet>(Assert.Single(page.Controls.Cast<Control>()));
                        Field<DevExpress.XtraEditors.TextEdit>(sheet, "txtMake").EditValue = "SCANIA";
                        Invoke(form, "HandleButtonClick", Field<object>(form, "browseButton"), EventArgs.Empty); // the OK button
                    }
                    catch (Exception ex) { failure = ex; form.Close(); }
                };
                timer.Start();

                typeof(MainForm).GetMethod("ShowElementsForm", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, new object[] { window, AGInterfaces.ElementType.Device, van.GUID, null });

                Assert.Null(failure);
                var property = new AGInterfaces.RegistryProperty(make);
                ((AGInterfaces.IAutoGRAPHShell)added.ShellProvider).PropertiesRegistry.GetProps(AGInterfaces.ElementType.Device, van.GUID, false, property);
                Assert.Equal("SCANIA", property.value);
            }
            finally
            {
                timer.Dispose();
                State("AppSettings", previous);
                State("FullScreenWindow", previousFullScreen);
            }
        }
    }
}
