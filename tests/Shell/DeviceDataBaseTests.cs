using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>The shell's device data base in a scheme: its sheets in the elements window work on its data folder.</summary>
    public class DeviceDataBaseTests
    {
        /// <summary>
        /// The elements window, as the main window opens it on the devices, shows the data base's sheets; on its log-file sheet,
        /// with deleting on and a year kept, the delete button (answered Yes) deletes the device's older log files only.
        /// </summary>
        [Fact]
        public void LogFilesOlderThanTheKeptMonthsAreDeletedFromTheDataFolderByItsSheet()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataBase");
                string folder = Path.Combine(((AGInterfaces.IDeviceDataBase)added.Module).GetDataFolder(added.ShellProvider),
                    "9" + new Random().Next(100000, 999999));
                Directory.CreateDirectory(folder);
                string old = Path.Combine(folder, "dev-logdata-201001.log"), recent = Path.Combine(folder, "dev-logdata-" + DateTime.Now.ToString("yyyyMM") + ".log");
                File.WriteAllText(old, "old");
                File.WriteAllText(recent, "recent");
                var asked = new System.Collections.Generic.List<string>();
                // each message box shown is noted and answered Yes
                var boxes = new Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.GetType().Name == "MessageBoxForm");
                    if (box == null || box.DialogResult == DialogResult.Yes)
                        return;
                    asked.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = DialogResult.Yes;
                };
                boxes.Start();
                try
                {
                    InElementsWindow(window, Guid.Empty, form =>
                    {
                        var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                        var option = Field<System.Collections.Generic.List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes")
                            .First(n => n.iModule?.Name == added.Name && n.Type == AGInterfaces.SettingsType.Individual);
                        options.FocusedNode = options.FindNodeByKeyID(option.ID);
                        Invoke(form, "fillControlsWithoutErrorFlash");
                        var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs");
                        // a page gets its sheet once selected
                        var sheet = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(page =>
                        {
                            tabs.SelectedTabPage = page;
                            Application.DoEvents();
                            return page.Controls.OfType<AutoGRAPHShell.UI.Modules.DeviceDataBase.DeviceDataBaseModIndOptSheet>().SingleOrDefault();
                        }).Last(page => page != null);
                        var delete = Field<DevExpress.XtraEditors.SimpleButton>(sheet, "btnDelete");
                        Assert.False(delete.Enabled);
                        Field<DevExpress.XtraEditors.CheckEdit>(sheet, "cbOnOff").Checked = true;
                        Assert.Equal(12, Field<DevExpress.XtraEditors.LookUpEdit>(sheet, "lueKeepFilesChoice").EditValue);
                        delete.PerformClick();
                        for (int wait = 0; wait < 50 && File.Exists(old); wait++)
                            System.Threading.Thread.Sleep(100);
                    });
                    // the question, and no error on OK
                    Assert.Equal(new[] { string.Format(new AutoGRAPHShell.UI.Modules.DeviceDataBase.DeviceDataBaseModIndOptSheet().str_DeleteQuery, 1, 3 / (1024.0 * 1024.0)) }, asked);
                    Assert.False(File.Exists(old));
                    Assert.True(File.Exists(recent));
                }
                finally
                {
                    boxes.Dispose();
                    Directory.Delete(folder, true);
                }
            });
        }

        /// <summary>
        /// The access update the online device provider asks for at the end of its sign-in shows the main menu's rights item
        /// while a server's answer the provider keeps gives a role that supports security and shows it, and hides it when none does.
        /// </summary>
        [Fact]
        public void AccessUpdateShowsTheRightsItemWhileAServersRoleShowsSecurity()
        {
            InScheme((window, settings) =>
            {
                var dataBase = LoadedWith(settings, "DeviceDataBase", "OnlineDeviceProvider");
                var provider = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider);
                provider.LinkedModules = new[] { dataBase };
                // what the provider's sign-in keeps of a server's answer (the stand-in can give no role: the provider reads it
                // from a user attribute whose name is a hidden string)
                var answers = Field<System.Collections.Generic.Dictionary<AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint, AGInterfaces.ServerAuthenticateResult>>(provider.Module, "AuthResults");
                var server = new AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint("127.0.0.1", 2225, (int)AGInterfaces.ServerVersion.DEFAULT);
                var item = Field<DevExpress.XtraBars.BarItem>(window, "administrativeItem");
                // the provider's sign-in ends by telling its linked modules of the change
                Action update = () => provider.Module.GetType().GetMethod("InvalidateSources", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(provider.Module, null);

                answers[server] = new AGInterfaces.ServerAuthenticateResult(false, new int[0], false) { RoleName = "admin", ShowSecurityTab = true };
                update();
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, item.Visibility);

                answers[server] = new AGInterfaces.ServerAuthenticateResult(false, new int[0], false);
                update();
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Never, item.Visibility);
            });
        }

        /// <summary>The rights window the main menu's rights item opens shows the device data base's name in the first cell of its row.</summary>
        [Fact]
        public void RightsWindowShowsTheModulesNameFirst()
        {
            InScheme((window, settings) =>
            {
                var dataBase = LoadedWith(settings, "DeviceDataBase");
                string first = null;
                Loader.ExplorerTests.Answering<AutoGRAPHShell.UI.AdministrativeForm>(() => Field<DevExpress.XtraBars.BarItem>(window, "administrativeItem").PerformClick(), form =>
                {
                    try
                    {
                        var tree = Field<DevExpress.XtraTreeList.TreeList>(form, "treeList");
                        var cell = tree.ViewInfo.RowsInfo[tree.Nodes[0]].Cells[0].Bounds;
                        first = tree.Nodes[0].GetDisplayText(tree.CalcHitInfo(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2)).Column);
                    }
                    finally
                    {
                        form.Close();
                    }
                });
                Assert.Equal(dataBase.ModuleInfo.ModuleName, first);
            });
        }
    }
}
