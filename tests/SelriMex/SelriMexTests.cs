using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using Npgsql;
using SelriMex.Settings;
using SelriMex.UI;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.SelriMex
{
    /// <summary>
    /// The dispatch database sync in the running shell: the connection applied in the options window starts a sync of the
    /// database's routes (PostgreSQL on this machine, made by SelriMex.UI/db/make-db.sh) into the scheme's geofences.
    /// </summary>
    public class SelriMexTests
    {
        const string DataSource = "127.0.0.1:5432/moap";

        /// <summary>Two routes with a segment and a stop each become two route groups holding their forward subgroup, segment line and stop point.</summary>
        [Fact]
        public void RoutesOfTheDatabaseAppearAsTheSchemesGeofencesAfterASync()
        {
            using var alone = Alone();
            Database("insert into ccp_graph.route (id, name) values (1, 'North'), (2, 'South')",
                "insert into ccp_graph.route_points (id, direction, rps_index, rsp_index, name, latitude, longitude, type, max_speed) values "
                + "(1, 0, 1, 1, 'Depot', 55.70, 37.60, 0, 60), (1, 0, 1, 2, 'Square', 55.71, 37.61, 0, 60), (1, 0, 2, 1, 'Square', 55.71, 37.61, 1, 0), "
                + "(2, 0, 1, 1, 'Park', 55.60, 37.50, 0, 40), (2, 0, 1, 2, 'Bridge', 55.61, 37.52, 0, 40), (2, 0, 2, 1, 'Bridge', 55.61, 37.52, 1, 0)");

            SyncedWith("moap", (shell, panel, messages) =>
            {
                var root = shell.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)[0];
                Assert.True(Pump(() => root.Children != null && root.Children.Count(c => c.Type == GroupNodeType.Group) == 2));
                foreach (var route in root.Children.Where(c => c.Type == GroupNodeType.Group))
                {
                    var forward = Assert.Single(route.Children);
                    Assert.Equal("Forward", forward.Name);
                    Assert.Equal(2, forward.Children.Length);
                    var kml = ((AGInterfaces.UI.IAutoGRAPHShell)shell);
                    Assert.IsType<KML.KMLPolyline>(kml.GetKMLObjectWithStyle(forward.Children[0], ElementType.GEOFENCE));
                    var stop = Assert.IsType<KML.KMLPoint>(kml.GetKMLObjectWithStyle(forward.Children[1], ElementType.GEOFENCE));
                    Assert.Equal(50, stop.Radius);
                }
                Assert.Equal(new[] { "North", "South" }, root.Children.Where(c => c.Type == GroupNodeType.Group).Select(c => c.Name).OrderBy(n => n));
            });
        }

        /// <summary>
        /// The routes the sync writes into the scheme under its name for the geofences (its Server tree, as MOAPSynchronizer calls
        /// SetElementNodes) reach the geofence selector's change notice: its tree lists them.
        /// </summary>
        [Fact]
        public void GeofenceSelectorListsTheRoutesTheSyncWrites()
        {
            Tests.Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var selector = Tests.Shell.ElementsWindowJobsTests.LoadedWith(settings, "GeoFenceSelector");
                var north = new AutoGRAPHShell.ElementNode("North") { Type = GroupNodeType.Group, Parent = settings.GeoFences.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)selector.ShellProvider).SetElementNodes(ElementType.Server, new[] { north }));
                var panel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)selector.ShellProvider).GetMyPanels());
                var tree = Field<DevExpress.XtraTreeList.TreeList>(panel, "treeList");
                Assert.Contains(north.GUID, ((List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode>)tree.DataSource).Select(node => node.GUID));
            });
        }

        /// <summary>A wrong password: the database refuses the sign-in, the panel shows its error and no geofence is made.</summary>
        [Fact]
        public void WrongPasswordIsRefused()
        {
            using var alone = Alone();
            Database("insert into ccp_graph.route (id, name) values (1, 'North')");

            SyncedWith("wrong", (shell, panel, messages) =>
            {
                Assert.True(Pump(() => messages.Any(m => m.message.Contains("28P01"))));
                var root = shell.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)[0];
                Assert.True(root.Children == null || root.Children.Length == 0);
            });
        }

        /// <summary>
        /// The database (one on this machine) to this test alone, until disposed: a test of another run going on at the same
        /// time waits for it, 60 s at most (a lock of a session of its own, let go when the session ends).
        /// </summary>
        static IDisposable Alone()
        {
            var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=moap;Username=moap;Password=moap;Pooling=false");
            connection.Open();
            using (var command = new NpgsqlCommand("select pg_advisory_lock(16)", connection) { CommandTimeout = 60 })
                command.ExecuteNonQuery();
            return connection;
        }

        /// <summary>The routes' tables emptied, then the statements given run (as the database's login).</summary>
        static void Database(params string[] statements)
        {
            using (var connection = new NpgsqlConnection("Host=127.0.0.1;Port=5432;Database=moap;Username=moap;Password=moap"))
            {
                connection.Open();
                foreach (var sql in new[] { "delete from ccp_graph.route", "delete from ccp_graph.route_points" }.Concat(statements))
                    using (var command = new NpgsqlCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A scheme with the sync, its panel in the main window; the database's address, login and the password given typed in
        /// its connection sheet in the options window and applied (which starts a sync); then the check on the panel's messages.
        /// </summary>
        static void SyncedWith(string password, Action<IAutoGRAPHShell, SynchronizerPanel, List<SyncMessage>> check)
        {
            var window = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("SelriMex.UI"), null);
            var panel = Assert.IsType<SynchronizerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            object previous = State("AppSettings", added.Settings);
            var context = SynchronizationContext.Current;
            try
            {
                using (var form = OptionsWindowOn(added, out ModComConnectionSheet sheet, SettingsType.Common))
                {
                    form.Show();
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "textEdit_DataSource").Text = DataSource;
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "textEdit_Login").Text = "moap";
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "textEdit_Password").Text = password;
                    IntPtr handle = window.Handle; // made on this thread, which pumps it
                    SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(window)); // the window's thread, as in the program (making a control sets Mono's own)
                    Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                }
                var messages = Field<List<SyncMessage>>(panel, "syncMessages");
                Assert.True(Pump(() => Field<DevExpress.XtraBars.BarButtonItem>(panel, "barButtonItem1").Enabled && messages.Count > 0));
                check(added.ShellProvider, panel, messages);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                State("AppSettings", previous);
            }
        }
    }
}
