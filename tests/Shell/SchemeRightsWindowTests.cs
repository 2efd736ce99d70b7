using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using DryIoc;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.SchemeItems;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>The rights window (scheme menu) shown to a signed-in user: what they may change in it.</summary>
    public class SchemeRightsWindowTests : IDisposable
    {
        private readonly Container previousContainer = GlobalSettings.Container;

        public SchemeRightsWindowTests()
        {
            var container = new Container();
            container.RegisterInstance<ILocale>(new LocaleImpl("EN", null, new List<ModuleClassInfo>()));
            container.RegisterInstance<NLog.ILogger>(NLog.LogManager.GetLogger("test"));
            GlobalSettings.Container = container;
        }

        public void Dispose()
        {
            GlobalSettings.Container = previousContainer;
        }

        private static IDataLoader SignIn(string login)
        {
            var session = new DataLoaderCreator(new AccessTokenRepository())
                .Create(new ServerV5 { Address = new NetServerAddress("127.0.0.1", 2225) }, UserCredentialsCreator.CreateUserCredentials(false, login, "pw", false), 5000);
            Assert.Equal(ServerErrorCode.Authorized, session.Authorization());
            return session;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Opens the rights window's element for the user and returns, once loaded, how far the panel lets them change
        /// rights on schemes (Allow: every scheme's right cells get rules; otherwise the cells stay empty).
        /// </summary>
        private static RightStateAdvanced SchemeRightsState(IDataLoader loader, Action<object> look = null)
        {
            using (var form = new Form())
            using (var element = new SchemeUserRightsManagerElement(loader))
            {
                form.Controls.Add(element);
                form.Show();
                var panel = Field(element, "_usersSchemesPanel");
                var clock = Stopwatch.StartNew();
                var status = (Control)Field(element, "_loaderStatusLabel");
                // loaded, and the loading task has ended (its last step shows "ready" again)
                while ((Field(panel, "SelectedUgoObjects") == null || status.Text != element.str_StatusReady) && clock.Elapsed < TimeSpan.FromSeconds(10))
                    Application.DoEvents();
                Assert.NotNull(Field(panel, "SelectedUgoObjects"));
                look?.Invoke(panel);
                return (RightStateAdvanced)Field(panel, "RightState");
            }
        }

        [Fact]
        public void UserWithoutTheRightToManageSchemeRightsGetsNoRightToChange()
        {
            var operatorLoader = SignIn("operator");
            string driver = "driver-" + Guid.NewGuid().ToString("N");
            operatorLoader.GetUserManager().SetRights(new UgoObjectAdv { Name = driver, Type = ObjectType.User },
                new[] { new UserRight { RightType = RightType.UserManagement, RightState = RightState.Deny },
                        new UserRight { RightType = RightType.ManageRightsSchemes, RightState = RightState.Deny } });

            Assert.Equal(RightStateAdvanced.Allow, SchemeRightsState(operatorLoader));
            Assert.False(SchemeRightsState(SignIn(driver)).HasFlag(RightStateAdvanced.Allow));
        }

        [Fact]
        public void SchemesTreeNamesTheSchemeAndItsSectionsAndKeepsARightSetInItsCell()
        {
            // a scheme uploaded with the sections the program's upload makes: the scheme store and the geofences (Conditions)
            var loader = SignIn("rights-" + Guid.NewGuid().ToString("N"));
            Guid schemeId = Guid.NewGuid();
            var header = new System.IO.MemoryStream();
            new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(new SchemeStoreInfo { GUID = schemeId,
                Caption = new StoreMultiCaption { UseIndividualCaption = true, IndividualCaption = schemeId.ToString("N") } }, header);
            var transaction = loader.GetSchemeLoader().BeginTransaction(schemeId);
            Assert.Equal(SchemeAccessResult.OK, transaction.AddScheme(System.Text.Encoding.UTF8.GetString(header.ToArray())));
            transaction.AddItems(new List<SchemeItem> { new SchemeSection(Guid.Empty, Guid.NewGuid(), "", SectionType.SchemeStore, new byte[1]),
                new SchemeSection(Guid.Empty, Guid.NewGuid(), "Zones", SectionType.Conditions, null) }, null).Wait();
            Assert.Equal(SchemeAccessResult.OK, transaction.Commit());
            Func<DevExpress.XtraTreeList.TreeList, DevExpress.XtraTreeList.Nodes.TreeListNode> scheme = tree => tree.NodesIterator.All.Single(n => tree.GetRowCellDisplayText(n, tree.Columns[0]) == schemeId.ToString("N"));
            // the schemes tree once the signed-in user is picked (the panel follows the users tree's focus once it rests)
            Func<object, DevExpress.XtraTreeList.TreeList> picked = panel =>
            {
                for (var clock = Stopwatch.StartNew(); Field(panel, "currentUgoObject") == null && clock.Elapsed < TimeSpan.FromSeconds(5);)
                    Application.DoEvents();
                return (DevExpress.XtraTreeList.TreeList)Field(panel, "secondaryTreeList");
            };

            SchemeRightsState(loader, panel =>
            {
                var names = (UsersSchemesRightsPanel)panel;
                var tree = picked(panel);
                Assert.Equal(new[] { names.str_SchemeFileName, names.str_TypePrefixGeofences + ": Zones" }.OrderBy(n => n),
                    scheme(tree).Nodes.Select(n => tree.GetRowCellDisplayText(n, tree.Columns[0])).OrderBy(n => n));
                // the scheme's read cell for the user: its editor's button pressed, then the rights saved
                tree.FocusedNode = scheme(tree);
                tree.FocusedColumn = tree.Columns[1];
                tree.ShowEditor();
                var editor = (DevExpress.XtraEditors.ButtonEdit)tree.ActiveEditor;
                editor.PerformClick(editor.Properties.Buttons[0]);
                Control element = tree;
                while (!(element is SchemeUserRightsManagerElement))
                    element = element.Parent;
                element.GetType().GetMethod("SaveData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(element, null);
            });
            SchemeRightsState(loader, panel =>
            {
                var tree = picked(panel);
                object rule = tree.GetRowCellValue(scheme(tree), tree.Columns[1]);
                Assert.Equal(RightStateAdvanced.Allow, rule.GetType().GetMethod("GetRightState").Invoke(rule, null));
            });
        }

        [Fact]
        public void RightsTreesShowTheObjectsAndSchemeSectionsUnderTheirOwners()
        {
            // a folder holding a user, and a scheme with a section, as the element hands them to the panel
            var shell = typeof(SchemeUserRightsManagerElement).Assembly;
            var create = shell.GetType("AutoGRAPHShell.UI.SchemeUserRightsManager.TreeUgoObjectAdvBase").GetMethod("CreateFrom");
            var objects = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(create.ReturnType));
            objects.Add(create.Invoke(null, new object[] { new UgoObjectAdv { Name = "Depot", Type = ObjectType.UgoObject, OwnerName = "" } }));
            objects.Add(create.Invoke(null, new object[] { new UgoObjectAdv { Name = "driver", Type = ObjectType.User, OwnerName = "Depot" } }));
            var structure = new ServerProtocol.Universal.Version5.SchemeItems.SchemeStructure { Id = Guid.NewGuid() };
            Guid maps = Guid.NewGuid();
            structure.Sections.Add(new ServerProtocol.Universal.Version5.SchemeItems.SchemeSection(Guid.Empty, maps, "Maps",
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.Common, null));
            structure.Sections.Add(new ServerProtocol.Universal.Version5.SchemeItems.SchemeSection(maps, Guid.NewGuid(), "Layers",
                ServerProtocol.Universal.Version5.SchemeItems.SectionType.Common, null));
            var tree = Activator.CreateInstance(shell.GetType("TreelikeScheme"), "Fleet", structure);
            var info = Activator.CreateInstance(shell.GetType("SchemeRevisionInfo"), "Fleet", new SchemeInfo(structure.Id, 1, RightType.Access, ""), tree);
            var infos = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(info.GetType()));
            infos.Add(info);
            using (var panel = new UsersSchemesRightsPanel())
            {
                panel.GetType().GetMethod("UpdateRightsData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { "Depot", new InheritedUserRight[0], infos, objects });
                var users = (DevExpress.XtraTreeList.TreeList)Field(panel, "RightsTreeList");
                var driver = users.NodesIterator.All.Single(n => users.GetRowCellDisplayText(n, (DevExpress.XtraTreeList.Columns.TreeListColumn)Field(panel, "NameColumn")) == "driver");
                Assert.Equal(1, driver.Level);
                var schemes = (DevExpress.XtraTreeList.TreeList)Field(panel, "secondaryTreeList");
                Assert.Equal(new[] { 0, 1, 2 }, schemes.NodesIterator.All.Select(n => n.Level).OrderBy(l => l).ToArray()); // a section under its scheme, one under it
            }
        }
    }
}
