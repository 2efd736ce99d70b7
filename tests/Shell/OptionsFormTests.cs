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
    }
}
