using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using GlobalSettingsConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using PropertiesRegistryProvider = AutoGRAPHShell.Classes.ModuleProviders.PropertiesRegistryProvider;

namespace Tests.Shell
{
    /// <summary>An opened scheme comes into the settings; the registry's properties are read through the groups.</summary>
    public class SchemeOpeningTests
    {
        [Fact]
        public void OpenedSchemeBringsItsElementTreeAndItsAvailableModules()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = GlobalSettingsConstructor.availableModules.Single(m => m.Type == typeof(DiscoveryTestModule));
            var images = GlobalSettingsConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            Guid root = Guid.NewGuid(), sub = Guid.NewGuid(), car = Guid.NewGuid(), moduleGuid = Guid.NewGuid();
            var opening = new SchemeOpeningResult
            {
                SchemeStore = new SchemeStore
                {
                    Modules = new[]
                    {
                        new CustomStoreModule { ClassName = "Nowhere.MissingModule", ModuleName = "Missing", ModuleGuid = Guid.NewGuid() },
                        new CustomStoreModule { ClassName = info.TypeFullName, ModuleName = "Stored name", ModuleGuid = moduleGuid },
                        new CustomStoreModule { ClassName = images.TypeFullName, ModuleName = "Stored images", ModuleGuid = Guid.NewGuid() },
                    },
                },
                // The subgroup is stored before its parent: the tree still comes parents first.
                DevicesStore = new ElementsStore
                {
                    Groups = new[] { new GroupStore { GUID = sub, Name = "Sub", ParentGUID = root }, new GroupStore { GUID = root, Name = "Root" } },
                    Elements = new[] { new ElementStore { GUID = car, Name = "Car", ParentGUID = sub } },
                },
            };
            var settings = new GlobalSettings();

            var result = constructor.LoadSchemeAsync(settings, opening).GetAwaiter().GetResult();

            Assert.True(result.Recompiling);
            var module = Assert.Single(settings.installedModules, m => m.ModuleInfo == info);
            Assert.Equal("Stored name", module.Name);
            // the shell's built-in modules the scheme lacks are added for it, the one it stores is kept alone; the selectors
            // the shell adds for modules that link to them are not
            Assert.Equal("Stored images", Assert.Single(settings.installedModules, m => m.ModuleInfo == images).Name);
            Assert.All(new[] { settings.deviceDataHandlerModule, settings.propertiesRegistryModule, settings.timeZoneSelectorModule, settings.serialNumberSelectorModule },
                builtIn => Assert.Contains(builtIn, settings.installedModules));
            Assert.DoesNotContain(settings.installedModules, m => m.Module is IDeviceSelector || m.Module is ITimeSpanSelector);
            Assert.Equal(moduleGuid, module.GUID);
            Assert.Equal(1, ((DiscoveryTestModule)module.Module).InitializeCalls);
            var nodes = settings.Devices.Nodes;
            Assert.Equal(new[] { root, sub, car }, nodes.Select(n => n.GUID));
            Assert.Same(nodes[1], nodes[2].Parent);
            Assert.Equal(new[] { car }, nodes[1].Children.Select(c => c.GUID));
        }

        [Fact]
        public void RegistryPropertyIsReadFromTheGroupAndItsValueTableAtTheTime()
        {
            var settings = new GlobalSettings();
            var info = new AutoGRAPHShell.UI.Classes.ModuleClassInfo(new ModuleInfoAttribute("Registry", "Tests", "Registry", "Registry", false),
                ModuleType.Normal, typeof(DiscoveryTestModule), null, null);
            var registry = new AutoGRAPHShell.InstalledModule("Registry", Guid.NewGuid(), new DiscoveryTestModule(), info, null, null, settings);
            registry.ShellProvider = registry.CreateShellProvider();
            settings.installedModules.Add(registry);
            settings.propertiesRegistryModule = registry;

            var group = new ElementNode("Group") { GUID = Guid.NewGuid(), Type = GroupNodeType.Group };
            var car = new ElementNode("Car") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = group };
            var table = new PropertyTable(PropType.Double);
            table.addEntry(new PropertyTableItem { endDT = new DateTime(2020, 1, 1), value = 50.0 });
            table.addEntry(new PropertyTableItem { startDT = new DateTime(2020, 1, 1), value = 60.0 });
            group.GrpComSettings.updateSettings(registry, new IAutoGRAPHSettings[]
            {
                new GrpComSettings { properties = new[] { new RegistryProperty("Tank") { ID = Guid.NewGuid(), type = PropType.Double, value = table } } },
            });
            settings.Devices.Set(new[] { group, car });
            var provider = new PropertiesRegistryProvider(registry.ShellProvider, registry);

            var inherited = new RegistryProperty("tank");
            provider.GetProps(ElementType.Device, car.GUID, true, inherited, new DateTime(2019, 6, 1));
            var own = new RegistryProperty("Tank");
            provider.GetProps(ElementType.Device, car.GUID, false, own);

            Assert.Equal(50.0, inherited.value);
            Assert.Null(own.value);
            Assert.Equal(PropType.Double, provider.GetPropTypes(ElementType.Device, car.GUID, true)["TANK"]);
        }
    }
}
