using System;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using Moq;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The device selector's provider tells the viewers linked to the selector, and only them, that the sources changed.</summary>
    public class DeviceSelectorProviderTests
    {
        private static AutoGRAPHShell.InstalledModule Install(GlobalSettings settings, string name, Mock module)
        {
            var info = new ModuleClassInfo(new ModuleInfoAttribute(name, "Tests", name, name, false), ModuleType.Normal, module.Object.GetType(), null, null);
            var installed = new AutoGRAPHShell.InstalledModule(name, Guid.NewGuid(), (AGInterfaces.UI.IAutoGRAPHModule)module.Object, info, null, null, settings);
            installed.ShellProvider = installed.CreateShellProvider();
            settings.installedModules.Add(installed);
            return installed;
        }

        private static Mock<T> Module<T>() where T : class
        {
            var mock = new Mock<T>();
            mock.As<AGInterfaces.UI.IAutoGRAPHModule>();
            return mock;
        }

        [Fact]
        public void InvalidSourcesReachesOnlyTheViewersLinkedToTheSelector()
        {
            var settings = new GlobalSettings();
            var selector = Install(settings, "Selector", Module<IDeviceSelector>());
            var otherSelector = Install(settings, "Other", Module<IDeviceSelector>());
            var linked = Module<IViewer>();
            var autoLinked = Module<IViewer>();
            var foreign = Module<IViewer>();
            Install(settings, "Linked", linked).LinkedModules = new[] { selector };
            Install(settings, "AutoLinked", autoLinked).AutoLinkedModules = new[] { selector };
            Install(settings, "Foreign", foreign).LinkedModules = new[] { otherSelector };
            var sender = Guid.NewGuid();

            new DeviceSelectorProvider(selector.ShellProvider, selector).InvalidSources(SourceChangeType.SelectionChanged, sender);

            linked.Verify(v => v.InvalidSources(It.IsAny<IAutoGRAPHShell>(), SourceChangeType.SelectionChanged, sender), Times.Once());
            autoLinked.Verify(v => v.InvalidSources(It.IsAny<IAutoGRAPHShell>(), SourceChangeType.SelectionChanged, sender), Times.Once());
            foreign.Verify(v => v.InvalidSources(It.IsAny<IAutoGRAPHShell>(), It.IsAny<SourceChangeType>(), It.IsAny<Guid>()), Times.Never());
        }
    }
}
