using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using JallaDex;
using JallaDex.UI;
using Tests.Hosting;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Maps
{
    /// <summary>The map module's sheets in the options and elements windows keep what is set in them.</summary>
    public class MapSettingsSheetsTests
    {
        /// <summary>
        /// The options window lists the map class's common sheets (its map list first); a zoom step set on its parameters
        /// page is the class's settings after the window's Apply.
        /// </summary>
        [Fact]
        public void ZoomStepSetInTheMapsCommonSheetIsTheClasssAfterApply()
        {
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("JallaDex.UI"), null);
            object previous = State("AppSettings", added.Settings);
            try
            {
                using (var form = OptionsWindowOn(added, out ucModuleCommonVecMaps _, SettingsType.Common))
                {
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => Field<object>(p.Tag, "Module") is ucModuleCommonPrm);
                    Invoke(form, "buildParameter"); // the page chosen is made
                    var sheet = Assert.IsType<ucModuleCommonPrm>(Assert.Single(pages.SelectedTabPage.Controls.Cast<Control>()));
                    Field<DevExpress.XtraEditors.ZoomTrackBarControl>(sheet, "tbZoom").EditValue = 70;
                    Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                }
                Assert.Equal(70, Assert.IsType<setModuleCommon>(Assert.Single(added.CommonSettings)).stepVectorZoom);
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>
        /// The elements window, opened on the devices' root group, shows the map module's own sheet for the group; the group
        /// marked a task group there is so in the scheme after OK, where the map reads it.
        /// </summary>
        [Fact]
        public void TaskGroupMarkedInADeviceGroupsMapSheetIsTheGroupsAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "MapModule");
                var group = settings.Devices.Nodes.Single();
                EditSheetAndOK(window, added, group.GUID, sheet =>
                {
                    var check = Field<DevExpress.XtraEditors.CheckEdit>(Assert.IsType<ucDeviceSettings>(sheet), "checkEdit1");
                    Assert.True(check.Enabled);
                    check.Checked = true;
                }, SettingsType.Individual);
                var stored = ((IAutoGRAPHShell)added.ShellProvider).GetMySettings(SettingsType.Individual, ElementType.Mobitel, group.GUID, InheritType.DelegaterAndOwn);
                Assert.True(Assert.IsType<setModuleMapsDevice>(Assert.Single(stored)).IsTaskGroup);
                added.Module.Close(added.ShellProvider); // the map's list update the OK started ends with the scheme's module
            });
        }

        /// <summary>
        /// The elements window shows the map's three hint sheets for a device group (vehicle, track, stages); a template
        /// typed on the stages' sheet is the group's common map settings after OK.
        /// </summary>
        [Fact]
        public void StagesHintTypedInADeviceGroupsSheetIsTheGroupsAfterOK()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "MapModule");
                var group = settings.Devices.Nodes.Single();
                InElementsWindow(window, group.GUID, form =>
                {
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    var option = Field<System.Collections.Generic.List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").First(n => n.iModule == added && n.Type == SettingsType.Common);
                    options.FocusedNode = options.FindNodeByKeyID(option.ID);
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs");
                    tabs.SelectedTabPage = tabs.TabPages[2];
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    var sheet = Assert.IsType<ucDeviceCommonSettingsHint>(Assert.Single(tabs.SelectedTabPage.Controls.Cast<Control>()));
                    Field<DevExpress.XtraEditors.MemoEdit>(sheet, "memoEdit").Text = "%NAME%";
                });
                var stored = ((IAutoGRAPHShell)added.ShellProvider).GetMySettings(SettingsType.Common, ElementType.Device, group.GUID, InheritType.DelegaterAndOwn);
                Assert.Equal("%NAME%", Assert.IsType<setModuleMapsCommonDevice>(Assert.Single(stored)).templatHintStages);
                added.Module.Close(added.ShellProvider);
            });
        }

        /// <summary>
        /// The options window's internet maps and routing keys pages show each map's name and each routing service's caption
        /// and key; a key typed in either grid is kept after Apply (the map library's key; the routing keys' file).
        /// </summary>
        [Fact]
        public void InternetMapsAndRoutingKeysShowTheirRowsAndKeepATypedKey()
        {
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("JallaDex.UI"), null);
            object previous = State("AppSettings", added.Settings);
            string userData = AutoGRAPHShell.Classes.GlobalSettings.userDataFolder;
            var bing = ((Array)Type.GetType("InternetMaps.OnLineMapInfoArray, InternetMaps").GetField("onLineMapInfo").GetValue(null)).GetValue(1);
            AutoGRAPHShell.Classes.GlobalSettings.userDataFolder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var timer = new Timer { Interval = 200 };
            try
            {
                var boxes = new System.Collections.Generic.List<string>(); // no keys' file yet: no box at the first opening
                timer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList()) { boxes.Add(box.Text); box.DialogResult = DialogResult.OK; } };
                timer.Start();
                using (var form = OptionsWindowOn(added, out ucModuleCommonVecMaps _, SettingsType.Common))
                {
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    var maps = (ucModuleCommonInternetMaps)Page(form, pages, typeof(ucModuleCommonInternetMaps));
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(maps, "gridView");
                    Assert.Equal("BingMap", view.GetRowCellDisplayText(1, Field<DevExpress.XtraGrid.Columns.GridColumn>(maps, "colAddedIco")));
                    view.SetRowCellValue(1, Field<DevExpress.XtraGrid.Columns.GridColumn>(maps, "colTileAddress"), "K1"); // the Bing map's key
                    var keys = (ucModuleCommonRoutingKeys)Page(form, pages, typeof(ucModuleCommonRoutingKeys));
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(keys, "gridView").SetRowCellValue(1, Field<DevExpress.XtraGrid.Columns.GridColumn>(keys, "gridColumn2"), "M2"); // the second service's key
                    Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty);
                }
                Assert.Equal("K1", Field<string>(bing, "publicApiKey")); // the map library's key, which its key file keeps
                using (var form = OptionsWindowOn(added, out ucModuleCommonVecMaps _, SettingsType.Common)) // reopened: the key read from the file
                {
                    var keys = (ucModuleCommonRoutingKeys)Page(form, Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages"), typeof(ucModuleCommonRoutingKeys));
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(keys, "gridView");
                    Assert.Equal(Field<InternetServiceMapParam[]>(keys, "RoutingMaps")[1].Caption + " M2", view.GetRowCellDisplayText(1, Field<DevExpress.XtraGrid.Columns.GridColumn>(keys, "gridColumn1"))
                        + " " + view.GetRowCellDisplayText(1, Field<DevExpress.XtraGrid.Columns.GridColumn>(keys, "gridColumn2")));
                }
                Assert.Empty(boxes);
            }
            finally
            {
                timer.Dispose();
                bing.GetType().GetField("publicApiKey").SetValue(bing, null);
                System.IO.Directory.Delete(AutoGRAPHShell.Classes.GlobalSettings.userDataFolder, true);
                AutoGRAPHShell.Classes.GlobalSettings.userDataFolder = userData;
                State("AppSettings", previous);
            }
        }

        /// <summary>
        /// The internet maps' cache page notes that a folder inside the user data folder is kept relative to it.
        /// </summary>
        [Fact]
        public void CacheFolderInsideTheUserDataFolderShowsTheRelativeNote()
        {
            var added = ModuleHostingTests.OpenSchemeWith(ModuleClass("JallaDex.UI"), null);
            object previous = State("AppSettings", added.Settings);
            try
            {
                using (var form = OptionsWindowOn(added, out ucModuleCommonVecMaps _, SettingsType.Common, show: true))
                {
                    var cache = (ucModuleCommonInternetMapsCache)Page(form, Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages"), typeof(ucModuleCommonInternetMapsCache));
                    Field<DevExpress.XtraEditors.ButtonEdit>(cache, "cacheFolderEdit").Text = System.IO.Path.Combine(AutoGRAPHShell.Classes.GlobalSettings.userDataFolder, "Tiles");
                    Assert.True(Field<DevExpress.XtraEditors.LabelControl>(cache, "relativeToLabel").Visible);
                }
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>The options window's page of the sheet type, chosen and made.</summary>
        private static Control Page(Form form, DevExpress.XtraTab.XtraTabControl pages, Type sheet)
        {
            pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => sheet.IsInstanceOfType(Field<object>(p.Tag, "Module")));
            Invoke(form, "buildParameter");
            return Assert.Single(pages.SelectedTabPage.Controls.Cast<Control>());
        }
    }
}
