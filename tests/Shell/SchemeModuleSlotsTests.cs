using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Classes;
using Xunit;

namespace Tests.Shell
{
    public class SchemeModuleSlotsTests
    {
        [Fact]
        public void InstalledShellModuleTakesItsSlotAndAutoAddedModulesAreListedOnce()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var settings = new GlobalSettings();
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var imageInfo = Assert.Single(GlobalSettingsConstructor.availableModules,
                m => m.Type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var zoneInfo = Assert.Single(GlobalSettingsConstructor.availableModules,
                m => m.Type == typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector));

            var image = constructor.installModuleAsync(settings, imageInfo, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();
            var added = constructor.installModuleAsync(settings, zoneInfo, errors, null, null, null, null, image, null, null).GetAwaiter().GetResult();
            image.AddAutoLink(added);
            image.CreateAutoLinkedModulesArray();

            Assert.Empty(errors);
            Assert.Same(image, settings.mainImageSelectorModule);
            Assert.Equal(new[] { added }, image.AutoLinkedModules);
            Assert.Equal(new[] { image, added }, settings.GetModulesIncludesAutoAdded());
        }

        /// <summary>
        /// The map linked to a geofence selector is still linked to it, in the same slot, once the shell has saved the scheme and
        /// opened it again, and holds the scheme's geofence (its shape kept in the scheme's element file).
        /// </summary>
        [Fact]
        public void MapStaysLinkedToItsGeofenceSelectorWhenTheSchemeIsSavedAndOpenedAgain()
        {
            ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var maps = ElementsWindowJobsTests.LoadedWith(settings, "MapModule", "GeoFenceSelector");
                var slots = AutoGRAPHShell.UI.Classes.InstalledModule.PropertiesList.Where(p => p.LinkedBy.Any(t => t.IsAssignableFrom(maps.ModuleInfo.Type))).ToList();
                int slot = slots.FindIndex(p => p.Property == typeof(AGInterfaces.UI.IGeoFenceSelector));
                var selector = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector);
                maps.LinkedModules[slot] = selector;
                var yard = new AutoGRAPHShell.ElementNode("Yard") { Parent = settings.GeoFences.Nodes.Single() };
                yard.SetKMLObject(new KML.KMLPoint(new KML.KMLStyle { ID = "zone" }, yard.GUID, "Yard", 55.2, 37.2) { Radius = 300 }, new KML.KMLStyle { ID = "zone" }, null, AGInterfaces.ElementType.RootSettings);
                Assert.True(((AGInterfaces.IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(AGInterfaces.ElementType.GeoFence, new[] { yard }));

                var appState = typeof(AutoGRAPHShell.UI.MainForm).Assembly.GetType("AppState");
                Assert.True((bool)appState.GetMethod("SaveCurrentScheme", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, Type.EmptyTypes, null).Invoke(null, null));
                var storage = (AutoGRAPHShell.SchemeStorage.ISchemeStorage)appState.GetProperty("SchemeStorage").GetValue(null);
                var opened = new AutoGRAPHShell.UI.Classes.GlobalSettings();
                Tests.Hosting.ModuleHostingTests.LoadScheme(opened, storage.Load(settings.CurrentScheme.GUID));
                storage.Remove(settings.CurrentScheme.GUID);
                try
                {
                    var map = Assert.Single(opened.installedModules, m => m.ModuleInfo == maps.ModuleInfo);
                    Assert.Equal(slots.Count, map.LinkedModules.Length);
                    Assert.True(map.LinkedModules[slot]?.Module is AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector);
                    Assert.Contains(map.LinkedModules[slot], opened.installedModules);
                    var viewer = Tests.Hosting.ModuleJobsHostingTests.Field<object>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)map.ShellProvider).GetMyPanels()), "mapViewer");
                    var shapes = Tests.Hosting.ModuleJobsHostingTests.Field<Array>(Tests.Hosting.ModuleJobsHostingTests.Field<object>(viewer, "chpView"), "Features2").Cast<object>();
                    Assert.Equal(new[] { "Yard" }, shapes.Select(shape => Tests.Hosting.ModuleJobsHostingTests.Field<KML.KMLGeoObject>(shape, "GeoObject").Name));
                }
                finally
                {
                    foreach (var installed in opened.installedModules)
                        installed.Module.Close(installed.ShellProvider);
                }
            });
        }
    }
}
