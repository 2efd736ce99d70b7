using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars.Docking;
using DryIoc;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using ShellConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

namespace Tests.Hosting
{
    /// <summary>
    /// A module part joins the running shell: the shell's discovery lists its UI module class (its assembly lies in bin/),
    /// a scheme holding it is opened by the shell's constructor, which makes the module and docks its panel in the main window.
    /// </summary>
    public class ModuleHostingTests
    {
        static MainForm main;

        /// <summary>The main window as Main makes it: the container with the shell's services, then MainForm, kept as AppState.MainWindow.</summary>
        static MainForm MainWindow()
        {
            if (main != null)
                return main;
            GiveTheDomainAnEntryAssembly();
            Assembly shell = typeof(MainForm).Assembly;
            var container = new Container();
            AutoGRAPHShell.Classes.GlobalSettings.Container = container;
            container.RegisterInstance(typeof(NLog.ILogger), NLog.LogManager.GetLogger("Tests"));
            shell.GetType("AppState").GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            main = new MainForm();
            shell.GetType("AppState").GetField("MainWindow", BindingFlags.Public | BindingFlags.Static).SetValue(null, main);
            return main;
        }

        /// <summary>
        /// The shell reads its exe's config through the entry assembly, which a test domain lacks: an empty program run in
        /// the domain becomes it (no config, so every value is unset).
        /// </summary>
        static void GiveTheDomainAnEntryAssembly()
        {
            if (Assembly.GetEntryAssembly() != null)
                return;
            string folder = Path.Combine(Path.GetTempPath(), "hosting-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var program = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("HostingTestsEntry"), AssemblyBuilderAccess.Save, folder);
            var type = program.DefineDynamicModule("HostingTestsEntry.exe", "HostingTestsEntry.exe").DefineType("Entry");
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            program.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            program.Save("HostingTestsEntry.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "HostingTestsEntry.exe"));
        }

        /// <summary>A scheme holding one module of the class (with the stored settings given) is opened by the shell's constructor.</summary>
        static AutoGRAPHShell.InstalledModule OpenSchemeWith(AutoGRAPHShell.UI.Classes.ModuleClassInfo info, AGInterfaces.IAutoGRAPHSettings stored)
        {
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            var module = new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() };
            if (stored != null)
                module.NewSettings = new[] { new AGInterfaces.AutoGRAPHSettings(stored) };
            var opening = new AutoGRAPHShell.SchemeOpeningResult { SchemeStore = new AutoGRAPHShell.SchemeStore { Modules = new[] { module } } };

            new ShellConstructor().LoadSchemeAsync(settings, opening).GetAwaiter().GetResult();

            return Assert.Single(settings.installedModules);
        }

        [Theory]
        [InlineData("AutoGRAPHCharts.UI", "ChartsViewerPanel")]
        [InlineData("AutoGRAPHDashboard.UI", "DashboardPanel")]
        [InlineData("AutoGRAPHPhotoViewer.UI", "PhotoViewerPanel")]
        [InlineData("AutoGRAPHFieldsProcessing.UI", "FieldsProcessingPanel")]
        [InlineData("AutoGRAPHFinder.UI", "ucFinderViewer")]
        [InlineData("AutoGRAPHScheduleControl.UI", "MainPanel")]
        [InlineData("AutoGRAPHPropertyCard.UI", null)] // no card until its settings name the list it shows
        [InlineData("AutoGRAPHVehicleCard.UI", null)] // settings sheets only
        public void ModuleIsFoundAddedToASchemeAndItsPanelDocksInTheMainWindow(string assembly, string panel)
        {
            MainForm window = MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == assembly);
            var added = OpenSchemeWith(info, null);

            Assert.Same(info.Type, added.Module.GetType());
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels();
            if (panel == null)
            {
                Assert.True(panels == null || panels.All(p => p == null));
                return;
            }
            var shown = Assert.Single(panels);
            Assert.Equal(panel, shown.GetType().Name);
            var dock = Assert.IsAssignableFrom<DockPanel>(shown.Parent);
            Assert.Same(window, dock.DockManager.Form);
        }

        [Fact]
        public void UserToolbarStandsAmongTheMainWindowsBarsWithTheButtonsOfItsSettings()
        {
            MainForm window = MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type == typeof(AutoGRAPHUserPanel.UI.UserPanelModule));
            var toolbar = new AutoGRAPHUserPanel.ModIndSettings
            {
                Items = new List<AutoGRAPHUserPanel.Settings.ItemSettingsBase> { new AutoGRAPHUserPanel.Settings.ButtonItemSettings { Caption = "Run report" } },
            };

            var added = OpenSchemeWith(info, toolbar);

            var bars = (DevExpress.XtraBars.BarManager)typeof(MainForm).GetField("barManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            var bar = Assert.Single(bars.Bars.Cast<DevExpress.XtraBars.Bar>(), b => b.Tag == added);
            Assert.Equal(new[] { "Run report" }, bar.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item.Hint));
        }
    }
}
