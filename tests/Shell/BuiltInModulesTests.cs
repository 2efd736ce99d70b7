using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.TimeZoneSelector;
using Xunit;

namespace Tests.Shell
{
    public class BuiltInModulesTests
    {
        internal static global::AGInterfaces.UI.IAutoGRAPHModule AddToScheme(Type moduleType)
        {
            Tests.Hosting.ModuleHostingTests.MainWindow(); // the shell places module panels in its main window
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == moduleType);
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var added = constructor.installModuleAsync(new GlobalSettings(), info, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();
            Assert.Empty(errors);
            return Assert.IsAssignableFrom<global::AGInterfaces.UI.IAutoGRAPHModule>(added.Module);
        }

        [Fact]
        public void TimeZoneSheetShowsTheGroupsZoneAndWritesTheChoiceBack()
        {
            var module = AddToScheme(typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector));
            Assert.IsType<GrpDevComSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.GroupCommon, ElementType.device)));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.device,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            Assert.Null(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.GeoFence,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));

            var zone = GrpDevComSettings.timeZones.First(z => z.Id != TimeZoneInfo.Local.Id);
            sheet.GetSettings(null, new GrpDevComSettings { useSystemTimeZone = false, timeZoneId = zone.Id }, ElementType.device, Guid.Empty);
            using (var form = new Form())
            {
                form.Controls.Add(sheet);
                form.Show();
                var edited = new GrpDevComSettings();
                sheet.SetSettings(null, edited, ElementType.device, Guid.Empty);
                Assert.Equal(zone.Id, edited.timeZoneId);
            }
        }

        [Fact]
        public void TimeZoneSheetKeepsAStoredOwnZoneChoiceWhenApplied()
        {
            var module = AddToScheme(typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector));
            var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.GroupCommon, ElementType.device,
                global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
            var zone = GrpDevComSettings.timeZones.First(z => z.Id != TimeZoneInfo.Local.Id);
            sheet.GetSettings(null, new GrpDevComSettings { useSystemTimeZone = false, timeZoneId = zone.Id }, ElementType.device, Guid.Empty);
            var edited = new GrpDevComSettings { useSystemTimeZone = true };
            sheet.SetSettings(null, edited, ElementType.device, Guid.Empty);
            Assert.False(edited.useSystemTimeZone);
        }

        [Fact]
        public void SerialNumberSelectorGivesEachDeviceItsSettings()
        {
            var module = AddToScheme(typeof(AutoGRAPHShell.UI.Modules.SerialNumberSelector.SerialNumberSelector));
            var settings = Assert.IsType<AutoGRAPHShell.Modules.SerialNumberSelector.DevComSettings>(
                Assert.Single(module.GetSettingsObject(null, SettingsType.ElementCommon, ElementType.device)));
            Assert.Null(settings.serialNumber);
            Assert.Null(module.GetSettingsObject(null, SettingsType.GroupCommon, ElementType.device));
        }
    }
}
