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

        /// <summary>
        /// The main window as Main makes it: the container with the shell's services, then MainForm, kept as AppState.MainWindow
        /// (made again on a test thread other than its own: the shell invokes on it and another thread's window never answers).
        /// </summary>
        internal static MainForm MainWindow()
        {
            Assembly shell = typeof(MainForm).Assembly;
            if (main != null && !main.InvokeRequired)
            {
                shell.GetType("AppState").GetField("MainWindow", BindingFlags.Public | BindingFlags.Static).SetValue(null, main);
                return main;
            }
            GiveTheDomainAnEntryAssembly();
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
        internal static void GiveTheDomainAnEntryAssembly()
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

        /// <summary>Waits for a scheme load on the window's thread, letting its continuations run there (a blocking wait deadlocks).</summary>
        internal static T Loaded<T>(System.Threading.Tasks.Task<T> task)
        {
            while (!task.IsCompleted)
                System.Windows.Forms.Application.DoEvents();
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Opens the scheme into the settings with the shell's constructor as the program does: they are the program's settings
        /// while it loads (the built-in modules it adds for them report there), their progress shown in the main window; the
        /// program's are put back after.
        /// </summary>
        internal static void LoadScheme(AutoGRAPHShell.UI.Classes.GlobalSettings settings, AutoGRAPHShell.SchemeOpeningResult opening)
        {
            var appSettings = typeof(MainForm).Assembly.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static);
            object before = appSettings.GetValue(null);
            settings.progressBar = settings.progressBar ?? MainWindow();
            appSettings.SetValue(null, settings);
            try
            {
                Loaded(new ShellConstructor().LoadSchemeAsync(settings, opening));
            }
            finally
            {
                appSettings.SetValue(null, before);
            }
        }

        /// <summary>
        /// A scheme holding the shell's main image selector (whose images the element selectors show) and one module of the class
        /// (with the stored settings given), with the devices given, is opened by the shell's constructor.
        /// </summary>
        internal static AutoGRAPHShell.InstalledModule OpenSchemeWith(AutoGRAPHShell.UI.Classes.ModuleClassInfo info, AGInterfaces.IAutoGRAPHSettings stored,
            AutoGRAPHShell.ElementsStore devices = null)
        {
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            var images = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var module = new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() };
            if (stored != null)
                module.NewSettings = new[] { new AGInterfaces.AutoGRAPHSettings(stored) };
            var opening = new AutoGRAPHShell.SchemeOpeningResult
            {
                SchemeStore = new AutoGRAPHShell.SchemeStore
                {
                    Modules = new[] { new AutoGRAPHShell.CustomStoreModule { ClassName = images.TypeFullName, ModuleName = images.ModuleName, ModuleGuid = Guid.NewGuid() }, module },
                },
                DevicesStore = devices,
            };

            LoadScheme(settings, opening);

            return Assert.Single(settings.installedModules, m => m.ModuleInfo == info);
        }

        [Theory]
        [InlineData("AutoGRAPHCharts.UI", "ChartsViewerPanel")]
        [InlineData("AutoGRAPHDashboard.UI", "DashboardPanel")]
        [InlineData("AutoGRAPHPhotoViewer.UI", "PhotoViewerPanel")]
        [InlineData("AutoGRAPHFieldsProcessing.UI", "FieldsProcessingPanel")]
        [InlineData("AutoGRAPHFinder.UI", "ucFinderViewer")]
        [InlineData("AutoGRAPHScheduleControl.UI", "MainPanel")]
        [InlineData("AutoGRAPHPropertyCard.UI", "PropertyCardPanel")] // the card of the list its settings name (devices at first)
        [InlineData("AutoGRAPHTasksEditor.UI", "ucMainForm")]
        [InlineData("AutoGRAPHTransportStopsEditor.UI", "ucMainForm")]
        [InlineData("AutoGRAPHMsgManager.UI", "MsgManagementPanel")]
        [InlineData("AutoGRAPHRSSReader.UI", "RSSReaderPanel")]
        [InlineData("SelriMex.UI", "SynchronizerPanel")]
        [InlineData("AutoGRAPHVehicleCard.UI", "VehicleCardElmDevComOptCertSheet")] // its card, given as the running one's
        [InlineData("AutoGRAPHUserManager.UI", "UserManagerPanel")] // asked as the server settings' (SettingsType.Server)
        [InlineData("AutoGRAPHTacho.UI", "MainPanel")]
        [InlineData("VeldaRel.UI", "ChatPanel")]
        [InlineData("JallaDex.UI", "ucModulMap")]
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
            var dock = Assert.IsAssignableFrom<DockPanel>(shown.Parent.Parent);
            Assert.Same(window, dock.DockManager.Form);
            // it shows where the shell placed it (floating), and the main window's item for it hides and shows it
            Assert.True(dock.FloatForm.Visible);
            var item = (DevExpress.XtraBars.BarItem)((Tuple<AutoGRAPHShell.InstalledModule, object>)dock.Tag).Item2;
            item.PerformClick();
            Assert.False(dock.FloatForm.Visible);
            item.PerformClick();
            Assert.True(dock.FloatForm.Visible);
            item.PerformClick();
            Assert.False(dock.FloatForm.Visible);
        }

        /// <summary>Closing the scheme closes each module, also one with an empty link slot (the charts' device selector): its panel goes.</summary>
        [Fact]
        public void SchemeCloseClosesAModuleWithAnEmptyLinkSlot()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var added = OpenSchemeWith(Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "AutoGRAPHCharts.UI"), null);
            Assert.Contains(null, added.LinkedModules);
            var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels());
            object before = ModuleJobsHostingTests.State("AppSettings", added.Settings);
            try
            {
                typeof(MainForm).Assembly.GetType("AppState").GetMethod("CloseAllInstalledModules", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                ModuleJobsHostingTests.State("AppSettings", before);
            }
            Assert.True(panel.IsDisposed);
        }

        /// <summary>
        /// The options window (as the main window opens it) lists the module's class (Common) or own (Individual) settings the
        /// shell gave it, and the option's sheets open on them.
        /// </summary>
        [Theory]
        [InlineData("AutoGRAPHScheduleControl.UI", AGInterfaces.SettingsType.Individual, "ModIndSheet")]
        [InlineData("AutoGRAPHUserPanel.UI", AGInterfaces.SettingsType.Individual, "UserPanelSettingsForm")]
        [InlineData("AutoGRAPHPropertyCard.UI", AGInterfaces.SettingsType.Individual, "UCProps")]
        [InlineData("AutoGRAPHFieldsProcessing.UI", AGInterfaces.SettingsType.Individual, "FieldsProcessingModIndOptSheet")]
        [InlineData("AutoGRAPHVehicleCard.UI", AGInterfaces.SettingsType.Common, "VehicleCardModComOptSheet")]
        [InlineData("VeldaRel.UI", AGInterfaces.SettingsType.Individual, "ChatModIndOptPathsSheet")]
        [InlineData("AutoGRAPHMonitor.UI", AGInterfaces.SettingsType.Individual, "ModIndSheet")]
        [InlineData("AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector", AGInterfaces.SettingsType.Common, "ElementSelectorModComOptFrmtSheet")]
        [InlineData("AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer", AGInterfaces.SettingsType.Common, "StagesViewerModComOptSheet")]
        [InlineData("AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer", AGInterfaces.SettingsType.Individual, "StagesViewerModIndOptTabsSheet")]
        public void ModulesSettingsSheetOpensInTheOptionsWindow(string assembly, AGInterfaces.SettingsType kind, string sheet)
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            // a module of its own assembly, or the shell's built-in module by its class
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == assembly || m.TypeFullName == assembly);
            var added = OpenSchemeWith(info, null);
            Assembly shell = typeof(MainForm).Assembly;
            shell.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, added.Settings);

            var form = new OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore(), SelectedElementType = AGInterfaces.ElementType.Options };
            Invoke(form, "OptionsForm_Load", form, EventArgs.Empty);
            var nodes = (List<AutoGRAPHShell.OptionsTreeViewNode>)Field(form, "treeViewNodes");
            var option = nodes.First(n => n.iModule == added && n.Type == kind);
            var tree = (DevExpress.XtraTreeList.TreeList)Field(form, "treeList");
            tree.FocusedNode = tree.FindNodeByKeyID(option.ID);
            Invoke(form, "buildTabPage", option, null, Field(form, "roles"));

            var pages = ((DevExpress.XtraTab.XtraTabControl)Field(form, "xtcPages")).TabPages;
            var shown = pages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Tag.GetType().GetField("Module").GetValue(p.Tag)).ToList();
            Assert.Contains(sheet, shown.Select(c => c.GetType().Name));
            Assert.Contains(pages.Cast<DevExpress.XtraTab.XtraTabPage>().SelectMany(p => p.Controls.Cast<System.Windows.Forms.Control>()), c => c.GetType().Name == sheet);
        }

        /// <summary>A module added in the constructor gets its own settings and, with no view settings given, the ones it makes for its panels.</summary>
        [Fact]
        public void ModuleAddedInTheConstructorGetsItsOwnAndItsViewSettings()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "AutoGRAPHCharts.UI");

            var added = new ShellConstructor().CreateSchemeModule(new AutoGRAPHShell.UI.Classes.GlobalSettings(), info, null, null, null, null);

            Assert.IsType<AutoGRAPHCharts.ModIndSettings>(Assert.Single(added.IndividualSettings));
            Assert.IsType<AutoGRAPHCharts.ChartViewerSettings>(Assert.Single(added.ViewSettings));
        }

        /// <summary>
        /// A module that names a device selector gets one, added by the shell on its panel's selector control when the scheme
        /// opens, and it lists the scheme's devices.
        /// </summary>
        [Fact]
        public void ModuleNamingADeviceSelectorGetsOneListingTheSchemesDevices()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "AutoGRAPHFinder.UI");
            var group = new AutoGRAPHShell.GroupStore { GUID = Guid.NewGuid(), Name = "Trucks" };
            var truck = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Truck 1", ParentGUID = group.GUID };

            var finder = OpenSchemeWith(info, null, new AutoGRAPHShell.ElementsStore { Groups = new[] { group }, Elements = new[] { truck } });

            var selector = Assert.Single(finder.AutoLinkedModules);
            Assert.IsType<AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector>(selector.Module);
            var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)selector.ShellProvider).GetMyPanels());
            Assert.IsType<AGInterfaces.UI.DeviceSelectorControl>(panel.Parent);
            var listed = (List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>)((DevExpress.XtraTreeList.TreeList)Field(panel, "treeList")).DataSource;
            Assert.Equal(new[] { "Trucks", "Truck 1" }, listed.Take(2).Select(n => n.Name)); // then the devices' data sources
        }

        /// <summary>A module's device selector opens with the view settings the saved scheme keeps for it, and no error.</summary>
        [Fact]
        public void DeviceSelectorOfAModuleOpensWithTheViewSettingsTheSchemeKeeps()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var constructor = new ShellConstructor();
            var selector = constructor.CreateSchemeModule(new AutoGRAPHShell.UI.Classes.GlobalSettings(),
                Assert.Single(BaseConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector)), null, null, null, null);
            var kept = new AutoGRAPHShell.Modules.ElementSelector.ModDevIndSettings();
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();

            typeof(ShellConstructor).GetMethod("LoadViewSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(constructor, new object[] { selector, "Finder@DeviceSelector",
                new AutoGRAPHShell.SchemeLoadingResult(), new AutoGRAPHShell.CustomStoreModule { NewSettings = new[] { new AGInterfaces.AutoGRAPHSettings(kept) } }, errors, false });

            Assert.Empty(errors);
            Assert.Same(kept, Assert.Single(selector.ViewSettings));
        }

        /// <summary>
        /// The finder added to a new scheme as the constructor's add button does: the device selector the shell adds on its panel
        /// draws with the images of the main image selector the new scheme holds (no error), the panel's menu item is named and its
        /// controls get their windows.
        /// </summary>
        [Fact]
        public void FinderAddedToANewSchemeRaisesNoErrorAndItsPanelItemIsNamed()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "AutoGRAPHFinder.UI");
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            LoadScheme(settings, new AutoGRAPHShell.SchemeOpeningResult());
            var constructor = new ShellConstructor();
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();

            var finder = Loaded(constructor.installModuleAsync(settings, info, errors, null, null, null, null, null, null, null));

            Assert.Empty(errors);
            var dock = Assert.IsAssignableFrom<DockPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)finder.ShellProvider).GetMyPanels()).Parent.Parent);
            Assert.Equal("Finder", ((DevExpress.XtraBars.BarItem)((Tuple<AutoGRAPHShell.InstalledModule, object>)dock.Tag).Item2).Caption);
            // shown, the selector's panel (no caption of its own) gets its window
            Assert.NotEqual(IntPtr.Zero, Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)Assert.Single(finder.AutoLinkedModules).ShellProvider).GetMyPanels()).Handle);
        }

        /// <summary>A module's panel made the main window's active one makes its module the active one and paints (its border).</summary>
        [Fact]
        public void ModulePanelMadeActiveMakesItsModuleActiveAndPaints()
        {
            MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "AutoGRAPHCharts.UI");
            var added = OpenSchemeWith(info, null);
            var dock = (DockPanel)Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()).Parent.Parent;
            var appSettings = typeof(MainForm).Assembly.GetType("AppState").GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static);
            object before = appSettings.GetValue(null);
            appSettings.SetValue(null, added.Settings);
            try
            {
                dock.DockManager.ActivePanel = dock;
                Assert.Same(added, added.Settings.activeModule);
                using (var bitmap = new System.Drawing.Bitmap(10, 10))
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                    Invoke(dock, "OnPaint", new System.Windows.Forms.PaintEventArgs(graphics, new System.Drawing.Rectangle(0, 0, 10, 10)));
            }
            finally
            {
                dock.DockManager.ActivePanel = null;
                appSettings.SetValue(null, before);
            }
        }

        static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        static void Invoke(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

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
