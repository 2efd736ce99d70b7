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
    }
}
