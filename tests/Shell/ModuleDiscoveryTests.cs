using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using Xunit;

namespace Tests.Shell
{
    /// <summary>A module the shell should find (the shell lists modules of the UI contract): Tests.dll lies in the shell's folder (tests/bin).</summary>
    [ModuleInfo("Discovery test module", "Tests", "Found by the module discovery test", "DiscoveryTestModule", false)]
    public class DiscoveryTestModule : global::AGInterfaces.UI.IAutoGRAPHModule
    {
        public IAutoGRAPHShell InitializedWith;
        public int InitializeCalls;

        public void Initialize(IAutoGRAPHShell shellProvider) { InitializeCalls++; InitializedWith = shellProvider; }
        public void Close(IAutoGRAPHShell shellProvider) { }
        public IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element) => null;
        public void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }
        public SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid) => null;
        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version) { }
        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid) => null;
        public Tuple<string, string> RecommendedClassName(Type selectorType) => null;
        public global::AGInterfaces.UI.ModuleControl[] GetModuleControls(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
            global::AGInterfaces.UI.ModuleControlsFlags flags, object modCom, object modInd, object grpCom, object elmCom) => null;
        public void ServerLog(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, global::AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid) { }
    }

    /// <summary>A module whose [ModuleInfo] lacks its name: the shell must not list it.</summary>
    [ModuleInfo("", "Tests", "Incomplete module info", "IncompleteInfoModule", false)]
    public class IncompleteInfoModule : DiscoveryTestModule
    {
    }

    /// <summary>A module without [ModuleInfo]: the shell must not list it.</summary>
    public class UnmarkedModule : global::AGInterfaces.UI.IAutoGRAPHModule
    {
        public void Initialize(IAutoGRAPHShell shellProvider) { }
        public void Close(IAutoGRAPHShell shellProvider) { }
        public IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element) => null;
        public void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }
        public SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid) => null;
        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version) { }
        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid) => null;
        public Tuple<string, string> RecommendedClassName(Type selectorType) => null;
        public global::AGInterfaces.UI.ModuleControl[] GetModuleControls(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
            global::AGInterfaces.UI.ModuleControlsFlags flags, object modCom, object modInd, object grpCom, object elmCom) => null;
        public void ServerLog(global::AGInterfaces.UI.IAutoGRAPHShell shellProvider, global::AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid) { }
    }

    /// <summary>A module whose constructor fails.</summary>
    [ModuleInfo("Failing test module", "Tests", "Its constructor throws", "FailingTestModule", false)]
    public class FailingTestModule : DiscoveryTestModule
    {
        public FailingTestModule() { throw new InvalidOperationException("cannot start"); }
    }

    public class ModuleDiscoveryTests
    {
        [Fact]
        public void ModuleInBinIsFoundAndAddedToScheme()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();

            var found = GlobalSettingsConstructor.availableModules.Where(m => m.Assembly == typeof(DiscoveryTestModule).Assembly).ToList();
            var info = Assert.Single(found, m => m.Type == typeof(DiscoveryTestModule));
            Assert.Equal("Discovery test module", info.ModuleName);
            Assert.Equal("Tests", info.GroupName);
            Assert.DoesNotContain(found, m => m.Type == typeof(IncompleteInfoModule) || m.Type == typeof(UnmarkedModule));

            var settings = new GlobalSettings();
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var first = constructor.installModuleAsync(settings, info, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();
            var second = constructor.installModuleAsync(settings, info, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();

            Assert.Empty(errors);
            var module = Assert.IsType<DiscoveryTestModule>(first.Module);
            Assert.Equal(1, module.InitializeCalls);
            Assert.Same(info, first.ModuleInfo);
            Assert.NotNull(first.ShellProvider);
            Assert.Equal(new[] { "Discovery test module", "Discovery test module 2" }, settings.installedModules.Select(m => m.Name));
            Assert.NotEqual(first.GUID, second.GUID);
        }

        [Fact]
        public void UIPartModuleIsListedOnceAsItsUIClass()
        {
            GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();

            var charts = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.ModuleName == "Charts");
            Assert.Equal(typeof(global::AutoGRAPHCharts.UI.ChartsViewer), charts.Type);
        }

        [Fact]
        public void ModuleThatCannotBeCreatedIsNotAdded()
        {
            GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            // the base constructor logs the failure (the program's own shows it in a message box)
            var constructor = new GlobalSettingsConstructor();
            var info = GlobalSettingsConstructor.availableModules.Single(m => m.Type == typeof(FailingTestModule));
            var settings = new GlobalSettings();

            var result = constructor.installModuleAsync(settings, info, new Dictionary<AutoGRAPHShell.InstalledModule, string>(),
                null, null, null, null, null, null, null).GetAwaiter().GetResult();

            Assert.Null(result);
            Assert.Empty(settings.installedModules);
        }
    }
}
