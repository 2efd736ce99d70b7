using System.Collections.Generic;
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
    }
}
