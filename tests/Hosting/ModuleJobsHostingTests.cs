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

        /// <summary>Lets the window's thread run (work done on another thread is handed to it) until the condition holds, for at most 10 s.</summary>
        internal static bool Pump(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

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
                var before = Field<DevExpress.XtraBars.Bar>(added, "ShellBar"); // made with the scheme, empty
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
                Assert.Null(before.GetBarControl()); // the bar made before left the main window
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
                var dock = (DevExpress.XtraBars.Docking.DockPanel)panel.Parent.Parent;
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

        /// <summary>The options window (as the main window opens it) with the pages of the module's own settings (or of the kind given) shown (the window too if asked).</summary>
        internal static OptionsForm OptionsWindowOn<T>(AutoGRAPHShell.InstalledModule module, out T sheet, AGInterfaces.SettingsType type = AGInterfaces.SettingsType.Individual, bool show = false)
        {
            var form = new OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore(), SelectedElementType = AGInterfaces.ElementType.Options };
            if (show) form.Show(); // its Load makes the options tree
            else Invoke(form, "OptionsForm_Load", form, EventArgs.Empty);
            var option = Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "treeViewNodes").First(n => n.iModule == module && n.Type == type);
            var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "treeList");
            tree.FocusedNode = tree.FindNodeByKeyID(option.ID);
            Invoke(form, "searchDebouncing_Tick", null, EventArgs.Empty); // the focus rested: its pages are made
            sheet = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages").TabPages.Cast<DevExpress.XtraTab.XtraTabPage>()
                .SelectMany(p => p.Controls.OfType<T>()).Single();
            return form;
        }

        /// <summary>The rows a look-up's drop-down lists, opened as a click on its button opens it (and closed again).</summary>
        internal static string[] Listed(DevExpress.XtraEditors.LookUpEdit edit)
        {
            edit.ShowPopup();
            var popup = (Form)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetProperty("PopupForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
            string[] rows = popup.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
            edit.ClosePopup();
            return rows;
        }

        internal static void Invoke(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
    }
}
