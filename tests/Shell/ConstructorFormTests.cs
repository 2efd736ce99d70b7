using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The scheme constructor window, opened as the main window opens it.</summary>
    public class ConstructorFormTests
    {
        private static readonly Type AppStateType = typeof(ConstructorForm).Assembly.GetType("AppState", true);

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
        public void OpenedConstructorListsTheAvailableModulesUnderTheirGroups()
        {
            // The module classes the shell finds beside itself (Tests.dll holds DiscoveryTestModule, group "Tests").
            AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.Classes.GlobalSettingsConstructor>();
            var settings = new GlobalSettings { CurrentScheme = new AGScheme("Test scheme", Guid.NewGuid()) };
            object previousSettings = SetState("AppSettings", settings);
            object previousConstructor = SetState("SettingsConstructor", new GlobalSettingsConstructor());
            object previousOptions = SetState("ConstructorOptions", new ConstructorSettings());
            try
            {
                using (var form = new ConstructorForm())
                {
                    form.Show();
                    Application.DoEvents();

                    var tree = Field<TreeList>(form, "moduleTreeList");
                    var nameColumn = Field<TreeListColumn>(form, "moduleNameColumn");
                    var groups = tree.Nodes.Cast<TreeListNode>().ToList();
                    var classNodes = groups.SelectMany(g => g.Nodes.Cast<TreeListNode>()).ToList();

                    Assert.Equal(AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Count, classNodes.Count);
                    TreeListNode testNode = Assert.Single(classNodes, n => ((ModuleClassInfo)n.Tag).Type == typeof(DiscoveryTestModule));
                    Assert.Equal("Tests", testNode.ParentNode.GetValue(nameColumn));
                    Assert.EndsWith("Discovery test module", (string)testNode.GetValue(nameColumn));
                    // No module of the class is in the (empty) scheme yet.
                    Assert.Equal(1, testNode.ImageIndex);

                    // "Basic" modules come first; the shell's own modules (no group) come last.
                    if (AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Any(m => m.GroupName == "Basic"))
                        Assert.Equal(form.str_BasicGroupName, groups.First().GetValue(nameColumn));
                    Assert.Equal(form.str_ExternalGroupName, groups.Last().GetValue(nameColumn));
                    Assert.All(groups.Last().Nodes.Cast<TreeListNode>(), n => Assert.True(string.IsNullOrEmpty(((ModuleClassInfo)n.Tag).GroupName)));
                }
            }
            finally
            {
                SetState("AppSettings", previousSettings);
                SetState("SettingsConstructor", previousConstructor);
                SetState("ConstructorOptions", previousOptions);
            }
        }
    }
}
