using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces.Classes;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>The main window's setup windows (roles and rights, elements), opened with a scheme as the main window opens them.</summary>
    public class MainWindowJobsTests
    {
        private static readonly Type AppStateType = typeof(MainForm).Assembly.GetType("AppState", true);

        private static object SetState(string name, object value)
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = AppStateType.GetField(name, flags);
            PropertyInfo property = field == null ? AppStateType.GetProperty(name, flags) : null;
            object previous = field != null ? field.GetValue(null) : property.GetValue(null);
            if (field != null) field.SetValue(null, value); else property.SetValue(null, value);
            return previous;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void WithScheme(Action run)
        {
            object previous = SetState("AppSettings", new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) });
            try { run(); }
            finally { SetState("AppSettings", previous); }
        }

        [Fact]
        public void ElementsWindowOpensAndFinishesItsLoad()
        {
            // the services and view settings the shell registers at the start
            var container = new DryIoc.Container();
            container.Register<IObjectExporterFactoryUI, AutoGRAPHShell.UI.Exporters.ObjectExporterFactoryUI>(DryIoc.Reuse.Singleton);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            AutoGRAPHShell.Classes.GlobalSettings.Container = container;
            object previousView = SetState("OptionsViewSettings", new OptionsFormViewSettings());
            try
            {
                WithScheme(() =>
                {
                    using (var form = new ElementsForm { OptionsStore = new ElementsFormStore() })
                    {
                        form.Show();
                        Application.DoEvents();

                        Assert.IsType<AutoGRAPHShell.UI.Exporters.ObjectExporterFactoryUI>(Field<IObjectExporterFactoryUI>(form, "ExporterFactory"));
                    }
                });
            }
            finally
            {
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
                SetState("OptionsViewSettings", previousView);
            }
        }

        [Fact]
        public void PartialExportWindowListsTheSchemesDevicesWithoutAMainImageSelector()
        {
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) };
            var group = new AutoGRAPHShell.ElementNode("Fleet") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Group };
            var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Element, Parent = group };
            settings.Devices.Set(new[] { group, van });
            object previous = SetState("AppSettings", settings);
            try
            {
                using (var form = new AutoGRAPHShell.UI.PartialExportScheme.PartialExportSchemeForm())
                {
                    form.Show();
                    Application.DoEvents();

                    var devices = Field<AutoGRAPHShell.UI.PartialExportScheme.ElementsTreeList>(form, "tlElements");
                    Assert.Equal(2, devices.DataSource.Count);
                    Assert.Equal(1, devices.CheckedItemsCount); // the van: every element starts chosen
                    var tree = Field<TreeList>(devices, "m_root");
                    Assert.Equal(new[] { "Fleet", "Van" }, tree.NodesIterator.All.Select(n => tree.GetRowCellDisplayText(n, tree.Columns[0])).OrderBy(t => t).ToArray());
                }
            }
            finally
            {
                SetState("AppSettings", previous);
            }
        }

        /// <summary>The desktop caption window (the main window's save desktop item) lists a caption's translations by language; a translation typed there is the caption's after OK.</summary>
        [Fact]
        public void DesktopCaptionWindowShowsTheTranslationsAndKeepsATypedOne()
        {
            object previousMain = SetState("MainWindow", null), previousFullScreen = SetState("FullScreenWindow", null);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            MainWindow();
            object previousOptions = SetState("ConstructorOptions", new ConstructorSettings()); // the window's size and view mode
            var caption = new AGInterfaces.StoreMultiCaption("Desk") { TranslateTable = new System.Collections.Generic.SortedDictionary<string, string> { { "de", "Tisch" } } };
            string shown = null;
            var timer = new Timer { Interval = 200 };
            try
            {
                timer.Tick += (sender, e) =>
                {
                    var form = Application.OpenForms.OfType<DesktopEditCaptionForm>().SingleOrDefault();
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "translationsGridView");
                    var language = Field<DevExpress.XtraGrid.Columns.GridColumn>(form, "valueGridColumn");
                    var translation = Field<DevExpress.XtraGrid.Columns.GridColumn>(form, "languageGridColumn");
                    shown = view.GetRowCellDisplayText(0, language) + " " + view.GetRowCellDisplayText(0, translation);
                    view.SetRowCellValue(0, translation, "Tafel");
                    Field<DevExpress.XtraEditors.SimpleButton>(form, "okButton").PerformClick();
                };
                timer.Start();
                using (var form = new DesktopEditCaptionForm(caption))
                    form.ShowDialog();
                Assert.Equal("de Tisch", shown);
                Assert.Equal("Tafel", caption.TranslateTable["de"]);
            }
            finally
            {
                timer.Dispose();
                SetState("ConstructorOptions", previousOptions);
                SetState("MainWindow", previousMain);
                SetState("FullScreenWindow", previousFullScreen);
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
            }
        }

        /// <summary>In the desktop caption window the new-item row goes once every language has a translation and is back when one is deleted
        /// (by the Delete key or a row's x button).</summary>
        [Fact]
        public void DesktopCaptionWindowShowsTheNewItemRowOnlyWhileALanguageIsLeft()
        {
            var shown = new System.Collections.Generic.List<string>();
            WithCaptionWindow((form, table, clickAt, rows) =>
            {
                Action<int, int> click = (column, row) => clickAt(column, row, 4);
                var keyDown = typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                // fr's row clicked, Delete: the new-item row under de; fr chosen in it, Enter: no new-item row; fr's x button (the first of
                // its language cell's two buttons, each a row high) clicked: fr removed, no editor left open, the new-item row back
                click(1, 1);
                keyDown.Invoke(table, new object[] { new KeyEventArgs(Keys.Delete) });
                shown.Add(rows());
                click(0, 1);
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new KeyPressEventArgs('f') });
                var editor = table.Parent.Controls.OfType<DevExpress.XtraEditors.LookUpEdit>().Single();
                editor.EditValue = "fr";
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
                shown.Add(rows());
                clickAt(0, 1, -table.GetCellDisplayRectangle(0, 1, false).Height * 3 / 2);
                shown.Add(rows() + " editors " + table.Parent.Controls.OfType<DevExpress.XtraEditors.BaseEdit>().Count());
                Field<DevExpress.XtraEditors.SimpleButton>(form, "cancelButton").PerformClick();
            });
            Assert.Equal(new[] { "de Tisch| ", "de Tisch|fr ", "de Tisch|  editors 0" }, shown);
        }

        /// <summary>A language already used, picked in the reopened window's new-item row, is refused; the value cell clicked then leaves the
        /// editor in its language cell, so the other used language picked next is refused too, a row's x button pressed meanwhile does
        /// nothing, and OK keeps the two translations.</summary>
        [Fact]
        public void DesktopCaptionWindowRefusesEveryUsedLanguage()
        {
            var shown = new System.Collections.Generic.List<string>();
            var caption = WithCaptionWindow((form, table, clickAt, rows) =>
            {
                clickAt(0, 2, 4);
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new KeyPressEventArgs('d') });
                var editor = table.Parent.Controls.OfType<DevExpress.XtraEditors.LookUpEdit>().Single();
                editor.EditValue = "de";
                clickAt(1, 2, 4);
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field<DevExpress.XtraGrid.GridControl>(form, "translationsGridControl").MainView;
                shown.Add(view.FocusedColumn.FieldName + " " + editor.ErrorText);
                editor.EditValue = "fr";
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyEventArgs(Keys.Enter) });
                clickAt(0, 1, -table.GetCellDisplayRectangle(0, 1, false).Height * 3 / 2); // fr's x button: the press is refused too
                shown.Add(rows() + " editing " + view.IsEditing);
                view.HideEditor();
                Field<DevExpress.XtraEditors.SimpleButton>(form, "okButton").PerformClick();
            });
            Assert.Equal(new[] { "Lang Duplicated language", "de Tisch|fr Table|  editing True" }, shown);
            Assert.Equal("de=Tisch fr=Table", string.Join(" ", caption.TranslateTable.Select(t => t.Key + "=" + t.Value)));
        }

        /// <summary>A left click on a grid's table at a cell, x from the cell's left (or from its right where negative), as the table takes it.</summary>
        internal static void ClickCell(DataGridView table, int column, int row, int x)
        {
            var cell = table.GetCellDisplayRectangle(column, row, false);
            foreach (var step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + (x >= 0 ? x : cell.Width + x), cell.Y + cell.Height / 2, 0) });
        }

        /// <summary>Runs the steps in the desktop caption window (full view) opened as the main window opens it for a caption with de and fr
        /// translations; the steps get the window, its table, a left click at a cell (x from its left, or from its right where negative) and
        /// the table's rows as shown. Returns the caption.</summary>
        private static AGInterfaces.StoreMultiCaption WithCaptionWindow(Action<DesktopEditCaptionForm, DataGridView, Action<int, int, int>, Func<string>> steps)
        {
            object previousMain = SetState("MainWindow", null), previousFullScreen = SetState("FullScreenWindow", null);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            MainWindow();
            object previousOptions = SetState("ConstructorOptions", new ConstructorSettings { EditCaptionViewMode = AutoGRAPHShell.Classes.FormViewMode.Full });
            var caption = new AGInterfaces.StoreMultiCaption("Desk") { TranslateTable = new System.Collections.Generic.SortedDictionary<string, string> { { "de", "Tisch" }, { "fr", "Table" } } };
            var timer = new Timer { Interval = 200 };
            try
            {
                timer.Tick += (sender, e) =>
                {
                    var form = Application.OpenForms.OfType<DesktopEditCaptionForm>().SingleOrDefault();
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    var table = Field<DevExpress.XtraGrid.GridControl>(form, "translationsGridControl").Controls.OfType<DataGridView>().Single();
                    steps(form, table, (column, row, x) => ClickCell(table, column, row, x), () => string.Join("|", table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue + " " + r.Cells[1].FormattedValue)));
                };
                timer.Start();
                using (var form = new DesktopEditCaptionForm(caption))
                    form.ShowDialog();
                return caption;
            }
            finally
            {
                timer.Dispose();
                SetState("ConstructorOptions", previousOptions);
                SetState("MainWindow", previousMain);
                SetState("FullScreenWindow", previousFullScreen);
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
            }
        }

        [Fact]
        public void TranslatorWindowIsMadeWithTheIconsItsListNames()
        {
            WithScheme(() =>
            {
                // the window as the main window's translator item makes it: its icon list takes the names its designer gives
                using (var form = new TranslatorForm())
                    Assert.Equal(21, Field<ImageList>(form, "iconList").Images.Keys.Count);
            });
        }

        /// <summary>A private method of the translator window, its own exception thrown as is.</summary>
        private static object Call(object owner, string name, params object[] args)
        {
            try { return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public class TranslatableTexts { [AGInterfaces.Translatable] public string str_Hello = "Hello"; }

        /// <summary>A language file whose tree fails to build: the error is shown and the window is usable again (not left disabled, waiting).</summary>
        [Fact]
        public void TranslatorShowsATreeThatFailedToBuildAndIsUsableAgain()
        {
            var boxes = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList()) { boxes.Add(box.Text); box.DialogResult = DialogResult.OK; } };
            timer.Start();
            try
            {
                WithScheme(() =>
                {
                    using (var form = new TranslatorForm())
                    {
                        _ = form.Handle; // made, not shown
                        typeof(TranslatorForm).GetField("currentLanguage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new LangItem("iv", System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xml"), "AutoGRAPHShell"));
                        // as the load starts: the window waits, its list of files disabled
                        form.Cursor = Cursors.AppStarting;
                        Field<Control>(form, "LanguageLookUp").Enabled = false;
                        Call(form, "OnTreeLoaded", null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new System.Xml.XmlException("Unexpected end of file."), false));
                        Assert.Equal(new[] { form.Text }, boxes);
                        Assert.True(Field<Control>(form, "LanguageLookUp").Enabled);
                        Assert.Equal(Cursors.Default, form.Cursor);
                    }
                });
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>A menu item's translated caption, saved and opened again, comes back to that item, also after an item without a caption.</summary>
        [Fact]
        public void TranslatorKeepsAMenuItemsTranslationAfterAnItemWithoutCaption()
        {
            WithScheme(() =>
            {
                using (var form = new TranslatorForm())
                {
                    var items = new AGInterfaces.UI.AGBarItem[] { new AGInterfaces.UI.AGBarButton(""), new AGInterfaces.UI.AGBarButton("Open") };
                    var document = new System.Xml.XmlDocument();
                    System.Xml.XmlElement saved = document.CreateElement("Saved"), target = document.CreateElement("Target");
                    Call(form, "AppendBarItems", document.CreateElement("Source"), saved, null, new TreeNode(), items);
                    ((System.Xml.XmlElement)saved.SelectSingleNode("BarItems/*[last()]")).SetAttribute("Caption", "Öffnen"); // translated and saved
                    Call(form, "AppendBarItems", document.CreateElement("Source"), target, saved, new TreeNode(), items);
                    Assert.Equal("Öffnen", ((System.Xml.XmlElement)target.SelectSingleNode("BarItems/*[last()]")).GetAttribute("Caption"));
                }
            });
        }

        public class TranslatableSettings { [AGInterfaces.Translatable] public string str_Title = "Title"; [AGInterfaces.Translatable] public TranslatableTexts Texts; }

        /// <summary>An object whose translatable nested object is not set yet gives its own texts to the translation tree.</summary>
        [Fact]
        public void TranslatorListsTheTextsOfAnObjectWithAnUnsetNestedObject()
        {
            WithScheme(() =>
            {
                using (var form = new TranslatorForm())
                {
                    var document = new System.Xml.XmlDocument();
                    System.Xml.XmlElement source = document.CreateElement("Source"), target = document.CreateElement("Target");
                    Assert.Equal(1, Call(form, "BuildFieldNodes", source, target, null, new TreeNode(), new TranslatableSettings(), "Fields", "Fields", 0));
                    Assert.Equal("<Fields><String id=\"str_Title\" Name=\"Title\" /></Fields>", source.InnerXml);
                }
            });
        }

        /// <summary>A field's translation in the language file opened again comes back into the new translation.</summary>
        [Fact]
        public void TranslatorKeepsTheSavedTranslationOfAField()
        {
            WithScheme(() =>
            {
                using (var form = new TranslatorForm())
                {
                    var document = new System.Xml.XmlDocument();
                    System.Xml.XmlElement source = document.CreateElement("Source"), target = document.CreateElement("Target"), saved = document.CreateElement("Saved");
                    saved.InnerXml = "<Fields><String id=\"str_Hello\" Name=\"Hallo\" /></Fields>";
                    Call(form, "BuildFieldNodes", source, target, saved, new TreeNode(), new TranslatableTexts(), "Fields", "Fields", 0);
                    Assert.Equal("<Fields><String id=\"str_Hello\" Name=\"Hallo\" /></Fields>", target.InnerXml);
                }
            });
        }

        /// <summary>The main window as Main makes it (the shell's services, then MainForm as AppState.MainWindow), in a domain given an entry assembly for its config.</summary>
        private static MainForm MainWindow()
        {
            Tests.Hosting.ModuleHostingTests.GiveTheDomainAnEntryAssembly();
            var container = new DryIoc.Container();
            container.RegisterInstance(typeof(NLog.ILogger), NLog.LogManager.GetLogger("Tests"));
            AutoGRAPHShell.Classes.GlobalSettings.Container = container;
            AppStateType.GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var window = new MainForm();
            SetState("MainWindow", window);
            SetState("FullScreenWindow", new FullScreenForm());
            return window;
        }

        /// <summary>Started with -lingua (translator mode), the main window is made with its translator items shown.</summary>
        [Fact]
        public void MainWindowInTranslatorModeShowsTheTranslatorItems()
        {
            object previousMain = SetState("MainWindow", null), previousFullScreen = SetState("FullScreenWindow", null);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            AutoGRAPHShell.Classes.GlobalSettings.IsTranslatorEnabled = true;
            try
            {
                MainForm window = MainWindow();
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, Field<DevExpress.XtraBars.BarItem>(window, "translateItem").Visibility);
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, Field<DevExpress.XtraBars.BarItem>(window, "translatorItem").Visibility);
            }
            finally
            {
                AutoGRAPHShell.Classes.GlobalSettings.IsTranslatorEnabled = false;
                SetState("MainWindow", previousMain);
                SetState("FullScreenWindow", previousFullScreen);
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
            }
        }

        [Fact]
        public void RightsWindowFromTheMainWindowKeepsAChangedRightInTheScheme()
        {
            object previousMain = SetState("MainWindow", null), previousFullScreen = SetState("FullScreenWindow", null);
            var previousContainer = AutoGRAPHShell.Classes.GlobalSettings.Container;
            MainForm window = MainWindow();
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var info = AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.Type.Assembly.GetName().Name == "AutoGRAPHVehicleCard.UI");
            // a scheme holding the module (its class has settings sheets), each element tree with its root group
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()), progressBar = window };
            foreach (var elements in new[] { settings.Devices, settings.GeoFences, settings.Drivers, settings.Implements, settings.Tasks })
                elements.Set(new[] { new AutoGRAPHShell.ElementNode("root") { GUID = Guid.NewGuid(), Type = AGInterfaces.GroupNodeType.Group } });
            var stored = new CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() };
            Tests.Hosting.ModuleHostingTests.LoadScheme(settings, new SchemeOpeningResult { SchemeStore = new SchemeStore { Modules = new[] { stored } } });
            object previous = SetState("AppSettings", settings);
            var levelsBefore = AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.ToDictionary(m => m, m => m.SecurityLevels);
            object previousReady = SetState("IsReady", false);
            var timer = new Timer { Interval = 200 };
            var apply = new Timer { Interval = 100 };
            // the window shows its focused row's sheet 300 ms after it opens; when this timer comes later (a busy machine) that
            // sheet may throw on a hidden-string binding, and an exception no handler takes opens Mono's modal exception dialog
            System.Threading.ThreadExceptionEventHandler taken = (sender, e) => { };
            Application.ThreadException += taken;
            try
            {
                // once the window shows: role "Dispatcher" added (its window answered), the first sheet's right of the class
                // (among the built-in modules' ones) raised from none to read only by a double click on its level cell, then OK once its sheet shows
                timer.Tick += (sender, e) =>
                {
                    var form = AppStateType.GetField("CustomSetupWindow", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null) as AdministrativeForm;
                    if (form == null || !form.Visible)
                        return;
                    timer.Stop();
                    form.BeginInvoke(() =>
                    {
                        var add = Application.OpenForms.OfType<AddRoleForm>().Single();
                        Field<DevExpress.XtraEditors.TextEdit>(add, "RoleNameEdit").Text = "Dispatcher";
                        Field<DevExpress.XtraEditors.SimpleButton>(add, "btOk").PerformClick();
                    });
                    Field<DevExpress.XtraBars.BarButtonItem>(form, "addSchemeItem").PerformClick();
                    var tree = Field<TreeList>(form, "treeList");
                    tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().First(n => n.Tag.GetType().GetProperty("Item1").GetValue(n.Tag) is AutoGRAPHShell.InstalledModule m && m.ModuleInfo == info);
                    tree.FocusedColumn = tree.Columns[4];
                    typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                    // OK once the focused cell's sheet shows in place of the one shown before (the window refuses to close on a sheet
                    // whose binding failed, as the first row's does when it showed before this timer came)
                    apply.Tick += delegate
                    {
                        if (Field<Control>(form, "progressPanel").Visible)
                            return;
                        apply.Stop();
                        Field<DevExpress.XtraEditors.SimpleButton>(form, "applyButton").PerformClick();
                    };
                    apply.Start();
                };
                timer.Start();

                typeof(MainForm).GetMethod("OnSecureElementClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, null });

                // the class's sheets for the new role: the one changed read only, the others none (a new role starts without rights)
                var level = Assert.Single(info.SecurityLevels, l => l.Key.role == "Dispatcher" && l.Value != SecurityLevel.Hidden);
                Assert.Equal(("VehicleCardModComOptSheet", SecurityLevel.ReadOnly), (level.Key.sheetName, level.Value));
                var schemeClass = Assert.Single(new SecurityStore(settings.installedModules).ClassesSettings, c => c.ClassName == info.TypeFullName);
                Assert.Equal(SecurityLevel.ReadOnly, schemeClass.SecurityLevels[level.Key]);
            }
            finally
            {
                Application.ThreadException -= taken;
                timer.Dispose();
                apply.Dispose();
                foreach (var classInfo in AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules)
                    classInfo.SecurityLevels = levelsBefore[classInfo];
                SetState("IsReady", previousReady);
                SetState("AppSettings", previous);
                SetState("MainWindow", previousMain);
                SetState("FullScreenWindow", previousFullScreen);
                AutoGRAPHShell.Classes.GlobalSettings.Container = previousContainer;
            }
        }
    }
}
