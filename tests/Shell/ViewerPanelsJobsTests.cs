using System;
using System.Linq;
using AGInterfaces;
using Tests.Hosting;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    /// <summary>Viewers in a scheme the shell opens: their view settings, the notices of their selectors, their cards.</summary>
    public class ViewerPanelsJobsTests
    {
        /// <summary>The shell's constructor, its error reports kept instead of shown in a message box.</summary>
        sealed class Constructor : AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor
        {
            public string Errors = string.Empty;
            protected override void HandleException(string str) { Errors += str + "\n"; }
        }

        /// <summary>
        /// Opens, as the shell does, a scheme of the module classes (named as the classes; each after the first linked to the
        /// first) with the devices named, its desktop holding the view settings given (of the first classes); gives the shell's error report.
        /// </summary>
        static string Open(AutoGRAPHShell.UI.Classes.GlobalSettings settings, string[] classes, string[] devices, params IAutoGRAPHSettings[] views) =>
            Open(settings, classes, devices, views, null);

        /// <summary>As Open, the second module's own settings stored in the scheme.</summary>
        static string Open(AutoGRAPHShell.UI.Classes.GlobalSettings settings, string[] classes, string[] devices, IAutoGRAPHSettings[] views, IAutoGRAPHSettings own)
        {
            BaseConstructor.GetInstance<BaseConstructor>();
            var stored = classes.Select(name => BaseConstructor.availableModules.Single(m => m.Type.Name == name))
                .Select((info, i) => new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.Type.Name, ModuleGuid = Guid.NewGuid(),
                    NewSettings = i == 1 && own != null ? new[] { new AutoGRAPHSettings(own) } : null }).ToArray();
            var group = new AutoGRAPHShell.GroupStore { GUID = Guid.NewGuid(), Name = "Fleet" };
            var constructor = new Constructor();
            object before = State("AppSettings", settings);
            try
            {
                ModuleHostingTests.Loaded(constructor.LoadSchemeAsync(settings, new AutoGRAPHShell.SchemeOpeningResult
                {
                    SchemeStore = new AutoGRAPHShell.SchemeStore
                    {
                        Modules = stored,
                        ModulesSettings = stored.Skip(1).Select(m => new AutoGRAPHShell.SchemeStoreModule { ModuleName = m.ModuleName, Links = new[] { new AutoGRAPHShell.SchemeStoreLinkTo { ModuleName = classes[0] } } }).ToArray(),
                    },
                    DevicesStore = new AutoGRAPHShell.ElementsStore { Groups = new[] { group }, Elements = devices.Select(n => new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = n, ParentGUID = group.GUID }).ToArray() },
                    DesktopViewStore = new AutoGRAPHShell.DesktopStore
                    {
                        Modules = views.Select((view, i) => new AutoGRAPHShell.CustomStoreModule
                        {
                            ModuleGuid = stored[i].ModuleGuid,
                            NewSettings = new[] { new AutoGRAPHSettings(view) },
                        }).ToArray(),
                    },
                }));
            }
            finally
            {
                State("AppSettings", before);
            }
            return constructor.Errors;
        }

        static AutoGRAPHShell.InstalledModule Module(AutoGRAPHShell.UI.Classes.GlobalSettings settings, string name) => settings.installedModules.Single(m => m.Name == name);

        /// <summary>Chooses the device in the device selector's tree, as a click on it does.</summary>
        static void Choose(AutoGRAPHShell.UI.Classes.GlobalSettings settings, Guid device)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)Module(settings, "DeviceSelector").ShellProvider).GetMyPanels()), "treeList");
            tree.FocusedNode = tree.FindNodeByKeyID(((System.Collections.Generic.List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>)tree.DataSource).Single(n => n.GUID == device).ID);
        }

        /// <summary>The errors the shell logs while the job runs (a failed call from one module into another among them).</summary>
        static string Logged(Action job)
        {
            var memory = new NLog.Targets.MemoryTarget { Layout = "${message} ${exception}" };
            var config = NLog.LogManager.Configuration ?? new NLog.Config.LoggingConfiguration();
            var rule = new NLog.Config.LoggingRule("*", NLog.LogLevel.Error, memory);
            config.LoggingRules.Add(rule);
            NLog.LogManager.Configuration = config;
            try
            {
                job();
            }
            finally
            {
                config.LoggingRules.Remove(rule);
                NLog.LogManager.Configuration = config;
            }
            return string.Join("\n", memory.Logs);
        }

        /// <summary>
        /// A scheme whose desktop keeps the values indicator's and the viewers player's view settings opens without an error
        /// report, each module holding its stored settings (and the online device provider, which compares the scheme's devices
        /// with those before the opening's notices).
        /// </summary>
        [Fact]
        public void ValuesIndicatorAndViewersPlayerOpenWithTheirStoredViewSettings()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var indicator = new AutoGRAPHShell.Modules.ValuesIndicator.ViewSettings { EnableFavorites = true };
                var player = new AutoGRAPHShell.Modules.ViewersPlayer.ViewSettings { speed = 600 };
                Assert.Equal(string.Empty, Open(settings, new[] { "ValuesIndicator", "ViewersPlayer", "OnlineDeviceProvider" }, new string[0], indicator, player));
                Assert.Same(indicator, Assert.Single(Module(settings, "ValuesIndicator").ViewSettings));
                Assert.Same(player, Assert.Single(Module(settings, "ViewersPlayer").ViewSettings));
            });
        }

        /// <summary>
        /// A scheme whose geofence selector and device selector are linked (to a trips selector) opens without an error report:
        /// the shell's opening notice to a linked module (AddInfo | SelectedDevices | MainImageElements) is not the geofence
        /// selector's ModuleImages; it is the trips selector's GroupElementIndependent: the trips selector follows the device selector.
        /// </summary>
        [Fact]
        public void GeofenceSelectorWithALinkedModuleOpensWithoutAnErrorAndTheTripsSelectorFollowsTheDeviceSelector()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                Assert.Equal(string.Empty, Open(settings, new[] { "TripsSelector", "DeviceSelector", "GeoFenceSelector" }, new[] { "Van" }));
                Assert.Equal(Module(settings, "DeviceSelector").GUID, ((AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector)Module(settings, "TripsSelector").Module).mainSelectorModuleGuid());
            });
        }

        /// <summary>
        /// In a scheme whose graphs and data viewers are linked to a device selector and a trips selector, the selectors'
        /// notices made while the panels are made (the device selector's, before the graphs viewer's panel) and the data viewer's
        /// asking the trips selector for its arrays before it computed any reach the viewers without an error.
        /// </summary>
        [Fact]
        public void GraphsAndDataViewersHearTheirSelectorsBeforeTheyHaveData()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                string logged = Logged(() =>
                {
                    Assert.Equal(string.Empty, Open(settings, new[] { "DeviceSelector", "GraphsViewer" }, new[] { "Van" }));
                    var trips = new AutoGRAPHShell.UI.Classes.GlobalSettings();
                    Open(trips, new[] { "TripsSelector", "DataViewer" }, new string[0]);
                    var viewer = (AGInterfaces.UI.IAutoGRAPHShell)Module(trips, "DataViewer").ShellProvider;
                    var arrays = new DataArrays();
                    Assert.Null(((AGInterfaces.UI.ModuleProviders.IViewerProvider)viewer.Viewer).GetDataArrays(arrays));
                    Assert.Null(arrays.udt);
                    foreach (var installed in trips.installedModules)
                        installed.Module.Close(installed.ShellProvider);
                });
                Assert.DoesNotContain("Cross-module call", logged);
            });
        }

        /// <summary>
        /// The vehicle card in a scheme shows its card as a panel; a device chosen in the linked device selector is the card's
        /// current device and the card shows the device's registry values.
        /// </summary>
        [Fact]
        public void VehicleCardShowsTheCardOfTheDeviceChosenInTheSelector()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                Assert.Equal(string.Empty, Open(settings, new[] { "DeviceSelector", "VehicleCardModule" }, new[] { "Van", "Truck" }));
                var card = Module(settings, "VehicleCardModule");
                var sheet = Assert.IsType<AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)card.ShellProvider).GetMyPanels()));
                var truck = settings.Devices.Nodes.Single(n => n.Name == "Truck").GUID;
                ((IAutoGRAPHShell)card.ShellProvider).PropertiesRegistry.SetProps(ElementType.Device, truck,
                    new RegistryProperty("Interface.VehicleCard.ElmDevComOptCertSheet.txtMake") { value = "SCANIA" }, false, new DateTime());

                Choose(settings, truck);

                Assert.Equal(truck, ((AGInterfaces.UI.IViewer)card.Module).GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)card.ShellProvider));
                Assert.Equal("SCANIA", Field<DevExpress.XtraEditors.TextEdit>(sheet, "txtMake").EditValue);
            });
        }

        /// <summary>
        /// The property card whose card shows the registry property "Make", linked to a device selector. Each device is given
        /// its Make in the elements window, as its user does: the properties registry's option checked (a click on its
        /// applied check: the device's own registry settings, not its group's), the property added in the registry's sheet,
        /// OK. A device chosen in the selector's tree is the card's device and the card shows the device's value, another
        /// device chosen its own.
        /// </summary>
        [Fact]
        public void PropertyCardShowsThePropertyOfTheDeviceChosenInTheSelector()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var design = new AutoGRAPHPropertyCard.PropertyControls { ApplyTo = ElementType.Devices, Controls = new[] { new AutoGRAPHPropertyCard.PropertyControlItem { name = "edMake", caption = "Make", propertyType = PropType.Text, propertyName = "Make" } } };
                Assert.Equal(string.Empty, Open(settings, new[] { "DeviceSelector", "PropertyCard" }, new[] { "Van", "Truck" }, new IAutoGRAPHSettings[0], design));
                var card = Assert.IsType<AutoGRAPHPropertyCard.UI.PropertyCardPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)Module(settings, "PropertyCard").ShellProvider).GetMyPanels()));
                var devices = new[] { "Van", "Truck" }.Select(name => settings.Devices.Nodes.Single(n => n.Name == name).GUID).ToArray();
                foreach (var (device, value) in new[] { (devices[0], "MAN"), (devices[1], "SCANIA") })
                    ElementsWindowJobsTests.InElementsWindow(window, device, form =>
                    {
                        var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                        var option = options.FindNodeByKeyID(Field<System.Collections.Generic.List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes")
                            .First(n => n.iModule?.Module is AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistry).ID);
                        options.FocusedNode = option;
                        Invoke(form, "fillControlsWithoutErrorFlash");
                        var check = options.ViewInfo.RowsInfo[option].Cells[1].Bounds;
                        Invoke(options, "OnMouseDown", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, check.X + 4, check.Y + 4, 0));
                        Invoke(form, "fillControlsWithoutErrorFlash");
                        var sheet = Assert.Single(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage.Controls.Cast<System.Windows.Forms.Control>());
                        Field<System.ComponentModel.BindingList<RegistryProperty>>(sheet, "propertyList").Add(new RegistryProperty("Make") { value = value });
                    });
                var make = Assert.Single(Tests.PropertyCard.CardHost.Find<DevExpress.XtraEditors.BaseEdit>(card), e => (string)e.Tag == "Make");

                Choose(settings, devices[1]);
                Assert.Equal("SCANIA", make.Text);
                Choose(settings, devices[0]);
                Assert.Equal("MAN", make.Text);
            });
        }
    }
}
