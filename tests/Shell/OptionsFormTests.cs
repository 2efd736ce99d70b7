using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Moq;
using ModuleType = AutoGRAPHShell.Classes.ModuleType;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The options window, opened as the main window opens it, lists the modules' settings groups.</summary>
    public class OptionsFormTests
    {
        public class LookSettings : IAutoGRAPHSettings
        {
            public string[] Descriptions { get; set; }
        }

        private static readonly Type AppStateType = typeof(OptionsForm).Assembly.GetType("AppState", true);

        private static object SetState(string name, object value)
        {
            FieldInfo field = AppStateType.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object previous = field.GetValue(null);
            field.SetValue(null, value);
            return previous;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void SettingsGroupsStandUnderTheirGroupingOptionAndShareACopyOfTheSettings()
        {
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) };
            var moduleObject = new Mock<AGInterfaces.UI.IAutoGRAPHModule>().Object;
            var info = new ModuleClassInfo(new ModuleInfoAttribute("Look", "Tests", "Look", "Look", false), ModuleType.Normal, moduleObject.GetType(), null, null);
            var module = new AutoGRAPHShell.UI.Classes.InstalledModule("Look", Guid.NewGuid(), moduleObject, info, null, null, settings);
            module.CommonSettings = new IAutoGRAPHSettings[] { new LookSettings { Descriptions = new[] { "Look|Colours", "Look|Lines" } } };
            settings.installedModules.Add(module);
            object previousSettings = SetState("AppSettings", settings);
            try
            {
                using (var form = new OptionsForm { OptionsStore = new OptionsFormStore() })
                {
                    form.Show();
                    Application.DoEvents();

                    var tree = Field<TreeList>(form, "treeList");
                    var column = Field<TreeListColumn>(form, "colTreeListNode");
                    TreeListNode grouping = Assert.Single(tree.Nodes.Cast<TreeListNode>());
                    Assert.Equal("Look", grouping.GetDisplayText(column));
                    Assert.Equal(new[] { "Colours", "Lines" }, grouping.Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(column)).OrderBy(t => t));

                    var options = Field<List<OptionsTreeViewNode>>(form, "treeViewNodes").Where(n => n.Type == SettingsType.Common).ToList();
                    Assert.Equal(new[] { 0, 1 }, options.Select(n => n.SettingsGroupIndex));
                    Assert.Same(options[0].Settings, options[1].Settings);
                    Assert.NotSame(module.CommonSettings, options[0].Settings);
                    Assert.Equal(new[] { "Look|Colours", "Look|Lines" }, options[0].Settings[0].Descriptions);
                }
            }
            finally
            {
                SetState("AppSettings", previousSettings);
            }
        }

        /// <summary>
        /// The options window, as the main window opens it on a scheme with the stages viewer, lists in its module filter the modules'
        /// names (after "all"), and in the viewer's colours sheet the kinds of added value.
        /// </summary>
        [Fact]
        public void ModuleFilterAndTheColoursSheetsLookUpListTheirRowsTexts()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var info = Assert.Single(AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer));
            var added = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, null);
            object previousSettings = SetState("AppSettings", added.Settings);
            try
            {
                using (var form = Tests.Hosting.ModuleJobsHostingTests.OptionsWindowOn(added, out AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewerModComOptSheet sheet, SettingsType.Common, show: true))
                {
                    Assert.Equal(new[] { GlobalSettings.CommonFields.str_All, added.Caption }, Tests.Hosting.ModuleJobsHostingTests.Listed(Field<DevExpress.XtraEditors.LookUpEdit>(form, "cbModules")));
                    Assert.Equal(sheet.colorPrmTypeLookUpEditItems.Select(item => item.Display),
                        Tests.Hosting.ModuleJobsHostingTests.Listed(Field<DevExpress.XtraEditors.LookUpEdit>(sheet, "lookUpColorPrmType")));
                }
            }
            finally
            {
                SetState("AppSettings", previousSettings);
            }
        }
    }
}
