using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Hosting
{
    /// <summary>The modules' panels and sheets do their jobs in the running shell, on the data the shell hands them.</summary>
    public class ModuleJobsHostingTests
    {
        static readonly Type AppStateType = typeof(MainForm).Assembly.GetType("AppState");

        internal static object State(string name, object value)
        {
            FieldInfo field = AppStateType.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            PropertyInfo property = field == null ? AppStateType.GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) : null;
            object previous = field != null ? field.GetValue(null) : property.GetValue(null);
            if (field != null) field.SetValue(null, value); else property.SetValue(null, value);
            return previous;
        }

        internal static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        internal static AutoGRAPHShell.UI.Classes.ModuleClassInfo ModuleClass(string assembly)
        {
            BaseConstructor.GetInstance<BaseConstructor>();
            return Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == assembly);
        }

        /// <summary>
        /// A button made in the toolbar editor of the options window, its program set in the action editor, is applied: the
        /// main window's toolbar is made again with it, and the button starts the program.
        /// </summary>
        [Fact]
        public void ButtonMadeInTheToolbarEditorOfTheOptionsWindowStartsItsProgramFromTheMainWindowsToolbar()
        {
            MainForm window = ModuleHostingTests.MainWindow();
            string touched = Path.Combine(Path.GetTempPath(), "toolbar-" + Guid.NewGuid().ToString("N"));
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHUserPanel.UI"), new AutoGRAPHUserPanel.ModIndSettings());
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = window;
            object previous = State("AppSettings", added.Settings);
            try
            {
                var form = OptionsWindowOn(added, out AutoGRAPHUserPanel.UI.Form.UserPanelSettingsForm editor);

                var create = (DevExpress.XtraBars.BarSubItem)Field<DevExpress.XtraBars.Bar>(editor, "barMain").ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single().Item;
                create.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single(l => l.Item.Caption == editor.str_AddButtonCaption).Item.PerformClick();
                var action = Field<object>(editor, "actionSettingsForm");
                Field<DevExpress.XtraEditors.TextEdit>(action, "txtActionApp").Text = "/usr/bin/touch";
                Field<DevExpress.XtraEditors.TextEdit>(action, "txtArguments").Text = touched;
                Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button

                var bars = Field<DevExpress.XtraBars.BarManager>(window, "barManager");
                var bar = Assert.Single(bars.Bars.Cast<DevExpress.XtraBars.Bar>(), b => b.Tag == added);
                var button = Assert.Single(bar.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>()).Item;
                Assert.Equal(editor.str_NewButton + " 1", button.Hint);
                form.Dispose();

                button.PerformClick();
                for (int i = 0; i < 100 && !File.Exists(touched); i++)
                    Thread.Sleep(50);
                Assert.True(File.Exists(touched));
                File.Delete(touched);
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>
        /// The fields processing options sheet, applied in the options window, hands its settings to the module's panel in the
        /// main window, which the module's toolbar button then shows.
        /// </summary>
        [Fact]
        public void FieldsProcessingOptionsAppliedInTheOptionsWindowReachItsPanelWhichItsButtonShows()
        {
            MainForm window = ModuleHostingTests.MainWindow();
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHFieldsProcessing.UI"), new AutoGRAPHFieldsProcessing.ModIndSettings { SaveImages = true });
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = window;
            object previous = State("AppSettings", added.Settings);
            try
            {
                var form = OptionsWindowOn(added, out AutoGRAPHFieldsProcessing.UI.FieldsProcessingModIndOptSheet sheet);
                Field<DevExpress.XtraEditors.CheckEdit>(sheet, "checkEdit1").Checked = false;
                Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                form.Dispose();

                var panel = (AutoGRAPHFieldsProcessing.UI.FieldsProcessingPanel)Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels());
                Assert.False(Field<AutoGRAPHFieldsProcessing.ModIndSettings>(panel, "moduleSettings").SaveImages);
                var dock = (DevExpress.XtraBars.Docking.DockPanel)panel.Parent;
                dock.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                var bars = Field<DevExpress.XtraBars.BarManager>(window, "barManager");
                Assert.Single(bars.Bars.Cast<DevExpress.XtraBars.Bar>(), b => b.Tag == added).ItemLinks[0].Item.PerformClick();
                Assert.Equal(DevExpress.XtraBars.Docking.DockVisibility.Visible, dock.Visibility);
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>The options window (as the main window opens it) with the pages of the module's own settings shown.</summary>
        static OptionsForm OptionsWindowOn<T>(AutoGRAPHShell.InstalledModule module, out T sheet)
        {
            var form = new OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore(), SelectedElementType = AGInterfaces.ElementType.Options };
            Invoke(form, "OptionsForm_Load", form, EventArgs.Empty);
            var option = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "treeViewNodes").First(n => n.iModule == module && n.Type == AGInterfaces.SettingsType.Individual);
            var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "treeList");
            tree.FocusedNode = tree.FindNodeByKeyID(option.ID);
            Invoke(form, "searchDebouncing_Tick", null, EventArgs.Empty); // the focus rested: its pages are made
            sheet = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages").TabPages.Cast<DevExpress.XtraTab.XtraTabPage>()
                .SelectMany(p => p.Controls.OfType<T>()).Single();
            return form;
        }

        internal static void Invoke(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

        /// <summary>
        /// The elements window, as the main window opens it on a device, shows the vehicle card's certificate sheet of the
        /// device (the shell's own rights: editable) with the device's values in the shell's properties registry.
        /// </summary>
        [Fact]
        public void VehicleCertificateSheetOfADeviceOpensInTheElementsWindowWithTheDevicesRegistryValues()
        {
            const string make = "Interface.VehicleCard.ElmDevComOptCertSheet.txtMake";
            MainForm window = ModuleHostingTests.MainWindow();
            var info = ModuleClass("AutoGRAPHVehicleCard.UI");
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = new AutoGRAPHShell.AGScheme("Test scheme", Guid.NewGuid()), progressBar = window };
            object previous = State("AppSettings", settings), previousFullScreen = State("FullScreenWindow", new FullScreenForm());
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            try
            {
                // a scheme with the card and the shell's properties registry and main image selector (the registry's sheet, shown too, draws with its images)
                var stored = new[] { info }.Concat(BaseConstructor.availableModules.Where(m => m.Type.Name == "PropertiesRegistry" || m.Type.Name == "MainImageSelector"))
                    .Select(m => new AutoGRAPHShell.CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray();
                ModuleHostingTests.Loaded(new AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor().LoadSchemeAsync(settings,
                    new AutoGRAPHShell.SchemeOpeningResult { SchemeStore = new AutoGRAPHShell.SchemeStore { Modules = stored } }));
                var added = Assert.Single(settings.installedModules, m => m.Module.GetType() == info.Type);
                // a device the shell adds to the scheme
                var shell = (AGInterfaces.IAutoGRAPHShell)added.ShellProvider;
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(shell.SetElementNodes(AGInterfaces.ElementType.Device, new[] { van }));
                shell.PropertiesRegistry.SetProps(AGInterfaces.ElementType.Device, van.GUID, new[] { new AGInterfaces.RegistryProperty(make) { value = "VOLVO" } }, false);
                Exception failure = null;
                string shown = null;
                timer.Tick += (sender, e) =>
                {
                    var form = State("CustomSetupWindow", null) as ElementsForm;
                    State("CustomSetupWindow", form);
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    try
                    {
                        // the vehicle card's option of the device, focused as a click in the options tree does
                        var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                        var option = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").First(n => n.iModule == added && n.Type == AGInterfaces.SettingsType.ElementType);
                        options.FocusedNode = options.FindNodeByKeyID(option.ID);
                        form.GetType().GetMethod("fillControlsWithoutErrorFlash", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                        var page = Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage;
                        var sheet = Assert.IsType<AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet>(Assert.Single(page.Controls.Cast<Control>()));
                        Assert.True(sheet.Enabled); // full rights: editable
                        var text = Field<DevExpress.XtraEditors.TextEdit>(sheet, "txtMake");
                        shown = (string)text.EditValue;
                        Assert.False(text.Properties.ReadOnly); // the device's own value
                    }
                    catch (Exception ex) { failure = ex; }
                    form.Close();
                };
                timer.Start();

                typeof(MainForm).GetMethod("ShowElementsForm", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, new object[] { window, AGInterfaces.ElementType.Device, van.GUID, null });

                Assert.Null(failure);
                Assert.Equal("VOLVO", shown);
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
