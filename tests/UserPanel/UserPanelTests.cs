using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHUserPanel;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI;
using AutoGRAPHUserPanel.UI.Form;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Moq;
using Xunit;
using ElementType = global::AGInterfaces.ElementType;
using IAutoGRAPHSettings = global::AGInterfaces.IAutoGRAPHSettings;
using InheritType = global::AGInterfaces.InheritType;
using SettingsType = global::AGInterfaces.SettingsType;
using UIModule = AutoGRAPHUserPanel.UI.UserPanelModule;
using UIShell = global::AGInterfaces.UI.IAutoGRAPHShell;

namespace Tests.UserPanel
{
    /// <summary>
    /// The user toolbar as the shell drives it: the module class found in the UI assembly, its toolbar
    /// editor opened on saved settings, the bar items it hands the shell, and the actions behind them.
    /// </summary>
    public class UserPanelTests : IDisposable
    {
        private readonly Mock<UIShell> shell = new Mock<UIShell>();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "userpanel-" + Guid.NewGuid().ToString("N"));
        private readonly List<System.Windows.Forms.Form> forms = new List<System.Windows.Forms.Form>();

        public UserPanelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            foreach (var form in forms)
                form.Dispose();
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
        }

        /// <summary>Closes each message box as soon as it shows and keeps its caption.</summary>
        private static List<string> CloseMessageBoxes(System.Windows.Forms.Timer timer)
        {
            var captions = new List<string>();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (var box in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            return captions;
        }

        private static ModIndSettings SavedToolbar(string touchedFile)
        {
            return new ModIndSettings
            {
                Items = new List<ItemSettingsBase>
                {
                    new ButtonItemSettings(new Bitmap(8, 8), "Touch", false,
                        new ApplicationActionSettings { ApplicationPath = "%UP_BIN%/touch", Arguments = touchedFile }),
                    new MenuItemSettings(null, "Tools", true, new List<ItemSettingsBase>
                    {
                        new ButtonItemSettings(null, "Script", true, new PowerShellActionSettings { Script = "Get-Date", SynchronousExecution = true })
                    })
                }
            };
        }

        private UserPanelSettingsForm OpenEditor(UIModule module, ModIndSettings settings)
        {
            var controls = module.GetModuleControls(shell.Object, SettingsType.RuntimeInd, ElementType.Module, global::AGInterfaces.UI.ModuleControlsFlags.None,
                null, new IAutoGRAPHSettings[] { settings }, null, null);
            var editor = Assert.IsType<UserPanelSettingsForm>(Assert.Single(controls));
            var form = new System.Windows.Forms.Form { Size = new Size(600, 700) };
            forms.Add(form);
            editor.Dock = DockStyle.Fill;
            form.Controls.Add(editor);
            form.Show();
            editor.GetSettings(shell.Object, settings, ElementType.Module, Guid.Empty);
            Application.DoEvents();
            return editor;
        }

        [Fact]
        public void ShellFindsModuleAndAddsItToScheme()
        {
            var constructor = global::AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<global::AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var info = Assert.Single(global::AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules, m => m.Type == typeof(UIModule));

            var settings = new global::AutoGRAPHShell.Classes.GlobalSettings();
            var errors = new Dictionary<global::AutoGRAPHShell.InstalledModule, string>();
            var added = constructor.CreateSchemeModule(settings, info, errors, null, null, null);

            Assert.Empty(errors);
            var module = Assert.IsType<UIModule>(added.Module);
            Assert.Single(settings.installedModules);
            Assert.IsType<ModIndSettings>(Assert.Single(module.GetSettingsObject(shell.Object, SettingsType.RuntimeInd, ElementType.Module)));
            Assert.Empty(module.GetSettingsObject(shell.Object, SettingsType.InputInd, ElementType.Group));
            Assert.Null(module.GetSettingsObject(shell.Object, SettingsType.RuntimeInd, ElementType.Group));
            Assert.Null(module.GetModuleControls(shell.Object, SettingsType.Common, ElementType.Module, global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null));
        }

        [Fact]
        public void ToolbarButtonStartsItsProgram()
        {
            Environment.SetEnvironmentVariable("UP_BIN", "/usr/bin");
            var touched = Path.Combine(dir, "touched");
            var module = new UIModule();
            shell.Setup(s => s.GetMySettings(SettingsType.RuntimeInd, ElementType.Module, It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns(new IAutoGRAPHSettings[] { SavedToolbar(touched) });
            var changed = 0;
            module.BarItemsChanged += delegate { changed++; };

            var items = module.GetModuleBarItems(shell.Object, global::AGInterfaces.UI.ModuleControlsFlags.None, 0);

            Assert.Equal(new[] { "Touch", "Tools" }, items.Select(i => i.Caption));
            var menu = Assert.IsType<global::AGInterfaces.UI.AGBarMenu>(items[1]);
            Assert.True(menu.BeginGroup);
            Assert.Equal("Script", Assert.Single(menu.Items).Caption);

            ((global::AGInterfaces.UI.AGBarButton)items[0]).OnItemClick();
            Wait(() => File.Exists(touched));
            Assert.True(File.Exists(touched));

            module.FireChanges(shell.Object, SettingsType.RuntimeInd, ElementType.Module, null, Guid.Empty);
            Assert.Equal(1, changed);
        }

        [Fact]
        public void EditorShowsSavedToolbarAndSavesItBack()
        {
            var module = new UIModule();
            var editor = OpenEditor(module, SavedToolbar("/tmp/x"));

            var saved = new ModIndSettings();
            editor.SetSettings(shell.Object, saved, ElementType.Module, Guid.Empty);

            Assert.Equal(2, saved.Items.Count);
            var button = Assert.IsType<ButtonItemSettings>(saved.Items[0]);
            Assert.Equal("Touch", button.Caption);
            Assert.Equal(new Size(8, 8), button.Image.Size);
            var app = Assert.IsType<ApplicationActionSettings>(button.Action);
            Assert.Equal("%UP_BIN%/touch", app.ApplicationPath);
            Assert.Equal("/tmp/x", app.Arguments);
            var menu = Assert.IsType<MenuItemSettings>(saved.Items[1]);
            Assert.True(menu.BeginGroup);
            Assert.Null(menu.Image);
            var script = Assert.IsType<ButtonItemSettings>(Assert.Single(menu.Items));
            Assert.True(script.BeginGroup);
            var ps = Assert.IsType<PowerShellActionSettings>(script.Action);
            Assert.Equal("Get-Date", ps.Script);
            Assert.True(ps.SynchronousExecution);
        }

        [Fact]
        public void EditorCreatesNumberedButtonsAndKeepsTheirEditedActions()
        {
            var editor = OpenEditor(new UIModule(), new ModIndSettings());
            var bar = Field<Bar>(editor, "barMain");
            var create = Assert.IsAssignableFrom<BarSubItem>(Assert.Single(bar.ItemLinks).Item);
            var createButton = create.ItemLinks.Select(l => l.Item).Single(i => i.Caption == editor.str_AddButtonCaption);
            var actionEditor = Field<ActionSettingsForm>(editor, "actionSettingsForm");
            var path = Field<TextEdit>(actionEditor, "txtActionApp");

            createButton.PerformClick();
            path.Text = "/bin/first";
            createButton.PerformClick();
            path.Text = "/bin/second";

            // New items stand before the "Create" submenu, numbered past the buttons already there.
            Assert.Equal(new[] { editor.str_NewButton + " 1", editor.str_NewButton + " 2", editor.str_AddCaption }, bar.ItemLinks.Select(l => l.Item.Caption));
            Assert.Equal(BarItemPaintStyle.CaptionInMenu, bar.ItemLinks[0].Item.PaintStyle);

            var saved = new ModIndSettings();
            editor.SetSettings(shell.Object, saved, ElementType.Module, Guid.Empty);
            Assert.Equal(new[] { "/bin/first", "/bin/second" },
                saved.Items.Cast<ButtonItemSettings>().Select(b => ((ApplicationActionSettings)b.Action).ApplicationPath));
        }

        [Fact]
        public void DetachedItemIsNotSaved()
        {
            var editor = OpenEditor(new UIModule(), SavedToolbar("/tmp/x"));
            var bar = Field<Bar>(editor, "barMain");

            bar.ItemLinks[0].Item.PerformClick();
            Field<SimpleButton>(editor, "buttonItemSettingsClose").PerformClick();

            var saved = new ModIndSettings();
            editor.SetSettings(shell.Object, saved, ElementType.Module, Guid.Empty);
            Assert.Equal("Tools", Assert.Single(saved.Items).Caption);
        }

        /// <summary>
        /// The action sheet of a button made in the toolbar editor shows each action type whole in its one-line group (the
        /// columns worked out from the group's size), side by side; a click on "PowerShell script" picks it.
        /// </summary>
        [Fact]
        public void EveryActionTypeShowsInItsGroupAndAClickPicksIt()
        {
            var editor = OpenEditor(new UIModule(), new ModIndSettings());
            var create = Assert.IsAssignableFrom<BarSubItem>(Assert.Single(Field<Bar>(editor, "barMain").ItemLinks).Item);
            create.ItemLinks.Select(l => l.Item).Single(i => i.Caption == editor.str_AddButtonCaption).PerformClick();
            var types = Field<RadioGroup>(Field<ActionSettingsForm>(editor, "actionSettingsForm"), "rgActionTypes");
            var choices = types.Controls[0].Controls.Cast<RadioButton>().ToList();

            Assert.Equal(2, choices.Count);
            Assert.All(choices, c => Assert.True(c.Top >= 0 && c.Top < types.Height && c.Height > c.Font.Height && c.Right <= types.Width
                && c.Width > TextRenderer.MeasureText(c.Text, c.Font).Width + 16, c.Text + " " + c.Bounds + " in " + types.Size));
            Assert.True(choices[0].Right <= choices[1].Left);
            choices[1].PerformClick();
            Assert.Equal("PowerShell", types.EditValue.ToString());
        }

        [Fact]
        public void TestButtonRunsTheActionAndReportsTheOutcome()
        {
            var actionEditor = new ActionSettingsForm();
            var form = new System.Windows.Forms.Form();
            forms.Add(form);
            form.Controls.Add(actionEditor);
            form.Show();
            Application.DoEvents();
            var events = new List<string>();
            actionEditor.TestActionStarted += delegate { events.Add("started"); };
            actionEditor.TestActionCompleted += delegate { events.Add("completed"); };
            var path = Field<TextEdit>(actionEditor, "txtActionApp");
            var test = Field<SimpleButton>(actionEditor, "simpleButtonTest");

            using (var timer = new System.Windows.Forms.Timer())
            {
                var boxes = CloseMessageBoxes(timer);
                path.Text = "/bin/true";
                test.PerformClick();
                path.Text = Path.Combine(dir, "missing-program");
                test.PerformClick();
                timer.Stop();

                Assert.Equal(new[] { actionEditor.str_ActionCompleted, actionEditor.str_ActionError }, boxes);
            }
            Assert.Equal(new[] { "started", "completed", "started", "completed" }, events);
        }

        [Fact]
        public void ApplicationActionReportsFailureAndResetsOnNextRun()
        {
            var action = new ActionApplication { ApplicationPath = Path.Combine(dir, "missing-program") };
            var events = new List<string>();
            action.Error += (s, e) => events.Add("error");
            action.Completed += delegate { events.Add("completed"); };

            action.Do();
            Assert.Equal(new[] { "error", "completed" }, events);
            Assert.True(action.LastExecutionEndedWithErrors);

            action.ApplicationPath = "/bin/true";
            action.Do();
            Assert.False(action.LastExecutionEndedWithErrors);
        }

        [Fact]
        public void PowerShellActionReportsTheMissingEngineInBothModes()
        {
            foreach (var synchronous in new[] { true, false })
            {
                var action = new ActionPowerShell { Script = "Get-Date", SynchronousExecution = synchronous };
                var errors = new List<string>();
                var completed = new ManualResetEventSlim();
                action.Error += (s, e) => errors.Add(e.Message);
                action.Completed += delegate { completed.Set(); };

                action.Do();

                Assert.True(completed.Wait(5000));
                Assert.Contains("PowerShell", Assert.Single(errors));
                Assert.True(action.LastExecutionEndedWithErrors);
            }
        }

        [Fact]
        public void ImageSelectorReturnsThePickedImage()
        {
            var images = new List<Image> { new Bitmap(16, 16), new Bitmap(48, 48) };
            using (var selector = new ImageSelector(images, new Size(32, 32)))
            {
                selector.Show();
                Application.DoEvents();
                var grid = Field<DevExpress.XtraGrid.GridControl>(selector, "gridControl1");
                var table = grid.Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, table.Rows.Count);
                table.CurrentCell = table.Rows[1].Cells[0];

                Field<SimpleButton>(selector, "btnApply").PerformClick();

                Assert.Same(images[1], selector.SelectedImage);
                Assert.Equal(DialogResult.OK, selector.DialogResult);
            }
        }

        [Fact]
        public void ImageSelectorApplyWithNoImageDoesNothing()
        {
            using (var selector = new ImageSelector(new List<Image>(), new Size(32, 32)))
            {
                selector.Show();
                Application.DoEvents();

                Field<SimpleButton>(selector, "btnApply").PerformClick();

                Assert.Null(selector.SelectedImage);
                Assert.Equal(DialogResult.None, selector.DialogResult);
            }
        }

        [Fact]
        public void ImageTravelsAsBase64()
        {
            var item = new ButtonItemSettings { Image = new Bitmap(5, 7) };
            var copy = new ButtonItemSettings { ImageBase64 = item.ImageBase64 };
            Assert.Equal(new Size(5, 7), copy.Image.Size);

            copy.ImageBase64 = "  ";
            Assert.Null(copy.Image);
            Assert.Null(copy.ImageBase64);
            Assert.Throws<FormatException>(() => copy.ImageBase64 = "not base64!");
        }
    }
}
