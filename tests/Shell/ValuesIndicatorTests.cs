using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using Moq;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    /// <summary>The shell's values indicator in an opened scheme: its panel docks in the main window and shows the device's current values.</summary>
    public class ValuesIndicatorTests
    {
        /// <summary>
        /// Linked to a trips selector on a device, the panel lists the parameters the selector gives and, told the devices changed,
        /// shows each one's current value in its format and unit; a parameter with a range is a bar at its share of the range
        /// (a favourite one also in the flow panel).
        /// </summary>
        [Fact]
        public void PanelShowsTheCurrentValuesOfTheDeviceParametersTheSelectorGives()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var added = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(
                BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.ValuesIndicator.ValuesIndicator)), null);
            var panel = Assert.IsType<AutoGRAPHShell.UI.Modules.ValuesIndicator.ValuesIndicatorPanel>(
                Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent).DockManager.Form);

            // the trips selector the scheme links to it, on a trip of the device
            var device = Guid.NewGuid();
            var trip = new SourceInfo();
            var selector = new Mock<AGInterfaces.UI.ITripsSelector>();
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), out trip)).Returns(device);
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(device);
            selector.Setup(s => s.GetSelectedUDT(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(ReportTimeSpan.Empty); // no period chosen: no stage values
            var speed = (DevPrmInfo)Dashboard.DashboardHost.Param("Speed", ReturnType.Double, 0, 200, "km/h");
            speed.format = "0";
            var ignition = (DevPrmInfo)Dashboard.DashboardHost.Param("Ignition", ReturnType.Boolean);
            selector.Setup(s => s.GetDevPrmsGroupInfoArray(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), DevPrmsType.ResultFirst, It.IsAny<ImagesSize>()))
                .Returns(new DevPrmsGroupInfo[] { speed, ignition });
            selector.Setup(s => s.GetParams(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), It.IsAny<bool>(), It.IsAny<IDisposable>()))
                .Returns(new SortedDictionary<string, object> { ["Speed." + AddValueType.None] = 88.0, ["Ignition." + AddValueType.None] = true });
            selector.Setup(s => s.GetStatuses(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), It.IsAny<bool>(), It.IsAny<IDisposable>()))
                .Returns(new SortedDictionary<string, AGInterfaces.UI.DevSwitchPrmStatusInfo> { ["Ignition." + AddValueType.None] = new AGInterfaces.UI.DevSwitchPrmStatusInfo("On", 0, StatusesDefinedType.LocalStandardSet) });
            added.LinkedModules = new AutoGRAPHShell.InstalledModule[]
            {
                new AutoGRAPHShell.UI.Classes.InstalledModule("Trips", Guid.NewGuid(), selector.Object, added.ModuleInfo, null, null, added.Settings)
            };
            typeof(UserControl).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { EventArgs.Empty }); // the main window shows it

            Invoke(panel, "SetFavoriteNames", (object)new[] { "Speed/" + AddValueType.None }); // as the panel's settings keep them
            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.Devices, Guid.Empty);

            var tree = Field<DevExpress.XtraTreeList.TreeList>(panel, "treeList");
            var rows = ((System.Collections.IEnumerable)tree.DataSource).Cast<AGInterfaces.CustomTreeListNode>().ToDictionary(n => n.name ?? n.Description ?? "", n => n);
            Assert.Equal("88 km/h", rows["Speed/" + AddValueType.None].GetType().GetProperty("DisplayText").GetValue(rows["Speed/" + AddValueType.None]));
            Assert.Equal(440, rows["Speed/" + AddValueType.None].GetType().GetProperty("Value").GetValue(rows["Speed/" + AddValueType.None])); // 88 of 0..200 on the bar's 0..1000
            Assert.Equal("On", rows["Ignition/" + AddValueType.None].GetType().GetProperty("DisplayText").GetValue(rows["Ignition/" + AddValueType.None]));
            // the favourite's editor in the flow panel: the leveled bar at that position, titled with the value's text
            var bar = Assert.IsType<AutoGRAPHShell.UI.Modules.ValuesIndicator.LeveledProgressBar>(
                ((DevExpress.XtraLayout.LayoutControlItem)Field<DevExpress.XtraLayout.LayoutControlGroup>(panel, "flowGroup").Items.FindByName("Speed/" + AddValueType.None)).Control);
            Assert.Equal(440, bar.EditValue);
            Assert.Equal("88 km/h", bar.Text);
        }
    }
}
