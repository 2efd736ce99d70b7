using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI;
using DevExpress.XtraTab;
using Moq;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Hosting
{
    /// <summary>
    /// The modules' panels and settings sheets in the running shell, doing their job on data the shell hands them: a scheme
    /// opened by the shell's constructor, the module's panel fed through its shell provider, its sheets in the shell's windows.
    /// </summary>
    public class ModuleDataHostingTests
    {
        static readonly Guid Device = Guid.NewGuid();
        static readonly Type AppState = typeof(MainForm).Assembly.GetType("AppState", true);

        static AutoGRAPHShell.InstalledModule Added(string assembly, AGInterfaces.IAutoGRAPHSettings stored = null)
        {
            ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == assembly);
            var added = ModuleHostingTests.OpenSchemeWith(info, stored);
            AppState.GetField("AppSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, added.Settings);
            return added;
        }

        /// <summary>The scheme's trips and device selector (on a trip of the device), linked to the module: what the shell's viewer hands the module comes from it.</summary>
        static Mock<AGInterfaces.UI.ITripsSelector> LinkedSelector(AutoGRAPHShell.InstalledModule added)
        {
            var selector = new Mock<AGInterfaces.UI.ITripsSelector>();
            SourceInfo trip = new SourceInfo();
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(Device);
            selector.As<AGInterfaces.UI.IDeviceSelector>().Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), out trip)).Returns(Device);
            added.LinkedModules = new AutoGRAPHShell.InstalledModule[]
            {
                new AutoGRAPHShell.UI.Classes.InstalledModule("Trips", Guid.NewGuid(), selector.Object, added.ModuleInfo, null, null, added.Settings)
            };
            return selector;
        }

        static T Panel<T>(AutoGRAPHShell.InstalledModule added) => Assert.IsType<T>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));

        /// <summary>
        /// The elements window on a device the shell placed under the scheme's root group lists the charts module's option; its two
        /// sheets show and load the settings the device takes from the root group (the module's own settings for devices the scheme gave it).
        /// </summary>
        [Fact]
        public void ChartsSheetsOpenInTheElementsWindowOnADeviceWithItsSettings()
        {
            var added = Added("AutoGRAPHCharts.UI");
            var root = added.Settings.Devices.Nodes.Single();
            var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = root };
            Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
            var inherited = Assert.IsType<AutoGRAPHCharts.ModIndSettings>(Assert.Single(root.GrpIndSettings.getSettings(added)));
            inherited.AggregatePoints = true; // as set on the group
            inherited.ShowIcons = false;

            // the window remembers the option last shown: the module's own one
            var store = new AutoGRAPHShell.ElementsFormStore { guid = van.GUID, selectedClassName = added.ModuleInfo.TypeName, selectedModuleName = added.Name };
            using (var form = new ElementsForm { OptionsStore = store, SelectedElementType = ElementType.Device })
            {
                form.Show();
                Application.DoEvents();

                var tabs = Field<XtraTabControl>(form, "optionsTabs");
                tabs.SelectedTabPageIndex = 1;
                var sheets = tabs.TabPages.Cast<XtraTabPage>().Select(p => Assert.Single(p.Controls.Cast<Control>())).ToList();
                Assert.False(Field<DevExpress.XtraEditors.CheckEdit>(Assert.IsType<AutoGRAPHCharts.UI.ChartsAppearanceModIndOptSheet>(sheets[0]), "showIconsCheck").Checked);
                Assert.True(Field<DevExpress.XtraEditors.CheckEdit>(Assert.IsType<AutoGRAPHCharts.UI.ChartsTechModIndOptSheet>(sheets[1]), "aggregatePointsCheck").Checked);
                form.Close(); // as the shell's dialog ends: the window lets go of its elements
            }
        }

        /// <summary>A scheme the shell saves and opens again keeps the module's settings its device holds.</summary>
        [Fact]
        public void SchemeSavedAndOpenedAgainKeepsADevicesModuleSettings()
        {
            var added = Added("AutoGRAPHCharts.UI");
            var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = added.Settings.Devices.Nodes.Single() };
            van.ElmIndSettings.updateSettings(added, new IAutoGRAPHSettings[] { new AutoGRAPHCharts.ModIndSettings { AggregatePoints = true } });
            Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
            added.Settings.CurrentScheme = new AutoGRAPHShell.AGScheme("Saved scheme", Guid.NewGuid());
            AppState.GetField("FullScreenWindow", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new FullScreenForm());

            Assert.True((bool)AppState.GetMethod("SaveCurrentScheme", BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null).Invoke(null, null));
            var storage = (AutoGRAPHShell.SchemeStorage.ISchemeStorage)AppState.GetProperty("SchemeStorage").GetValue(null);
            var opened = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            ModuleHostingTests.LoadScheme(opened, storage.Load(added.Settings.CurrentScheme.GUID));
            storage.Remove(added.Settings.CurrentScheme.GUID);

            var module = Assert.Single(opened.installedModules, m => m.ModuleInfo == added.ModuleInfo);
            var settings = opened.GetMySettings(SettingsType.Individual, ElementType.Device, van.GUID, InheritType.Default, module);
            Assert.True(Assert.IsType<AutoGRAPHCharts.ModIndSettings>(Assert.Single(settings)).AggregatePoints);
        }

        /// <summary>The charts panel lists the parameters the scheme's trips selector gives and draws a checked one from its data.</summary>
        [Fact]
        public void ChartsPanelDrawsTheDeviceParameterTheShellGivesIt()
        {
            var added = Added("AutoGRAPHCharts.UI");
            var selector = LinkedSelector(added);
            selector.Setup(s => s.GetCharts()).Returns(new[] { Charts.ChartsHost.Parameter("speed", ChartType.Continuous, System.Drawing.Color.Red.ToArgb()) });
            selector.Setup(s => s.GetCurrentTripGraph(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), "speed", It.IsAny<AbscissType>())).Returns(Charts.ChartsHost.TimeGraph(new[] { 10d, 50d, 20d }));
            var panel = Panel<AutoGRAPHCharts.UI.ChartsViewerPanel>(added);

            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.devsConnectionUp, Guid.Empty);
            var tree = Charts.ChartsHost.Find<DevExpress.XtraTreeList.TreeList>(panel);
            tree.ToggleCheck(Assert.Single(tree.Nodes));

            var series = Assert.Single(Charts.ChartsHost.Find<DevExpress.XtraCharts.ChartControl>(panel).Series);
            Assert.Equal(new[] { 10d, 50d, 20d }, series.Points.Select(p => p.Values[0]));
        }

        /// <summary>The dashboard's gauge bound to the device's parameter shows its value the shell gives; the panel opens its customization form.</summary>
        [Fact]
        public void DashboardGaugeShowsTheDeviceParameterTheShellGivesAndItsCustomizationFormOpens()
        {
            var added = Added("AutoGRAPHDashboard.UI");
            var selector = LinkedSelector(added);
            selector.Setup(s => s.GetDevPrmsGroupInfoArray(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), It.IsAny<DevPrmsType>(), It.IsAny<ImagesSize>()))
                .Returns(new[] { Dashboard.DashboardHost.Param("Speed", ReturnType.Double, 0, 200, "km/h") });
            selector.Setup(s => s.GetParams(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), It.IsAny<bool>(), It.IsAny<IDisposable>()))
                .Returns(new System.Collections.Generic.SortedDictionary<string, object> { ["Speed"] = 88.0 });
            var panel = Panel<AutoGRAPHDashboard.UI.DashboardPanel>(added);
            typeof(UserControl).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { EventArgs.Empty }); // the main window shows it

            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.Device, Guid.Empty);

            var layout = Field<DevExpress.XtraLayout.LayoutControl>(panel, "layoutControl1");
            var gauge = Assert.Single(layout.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().Select(i => i.Control).OfType<DevExpress.XtraGauges.Win.GaugeControl>());
            Assert.Equal(88f, ((DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge)gauge.Gauges[0]).Scales[0].Value);
            Field<DevExpress.XtraBars.BarCheckItem>(panel, "barCheckItemRepairMode").Checked = true;
            using (var form = Assert.IsType<AutoGRAPHDashboard.UI.CustomizationForm>(layout.CustomizationForm))
            {
                layout.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().Single(i => i.Control == gauge).Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { "Speed" }, Field<System.Collections.Generic.List<DevPrmInfo>>(form, "m_Parameters").Select(p => p.name));
            }
        }

        /// <summary>The photo viewer shows one camera view per camera of the settings the scheme hands the module.</summary>
        [Fact]
        public void PhotoViewerShowsAViewPerCameraOfTheSchemesSettings()
        {
            var stored = new AutoGRAPHPhotoViewer.ElmIndSettings { CamerasInfos = new[] { 1, 3 }.Select(c => new AutoGRAPHPhotoViewer.CameraInfo(c, System.Drawing.Rectangle.Empty, 0)).ToList() };
            var added = Added("AutoGRAPHPhotoViewer.UI", stored);

            var panel = Panel<AutoGRAPHPhotoViewer.UI.PhotoViewerPanel>(added);

            Assert.Equal(new[] { 1, 3 }, PhotoViewer.PhotoHost.Find<AutoGRAPHPhotoViewer.UI.CameraViewUC>(panel).Select(c => c.CameraNum));
        }

        /// <summary>The photo viewer of a new scheme (no stored settings) keeps a camera chosen in its panel in its own settings.</summary>
        [Fact]
        public void PhotoViewerInANewSchemeKeepsTheCameraChosenInItsPanel()
        {
            var added = Added("AutoGRAPHPhotoViewer.UI");
            var panel = Panel<AutoGRAPHPhotoViewer.UI.PhotoViewerPanel>(added);
            var combo = Field<DevExpress.XtraEditors.CheckedComboBoxEdit>(panel, "cfcbEdit");

            combo.ShowPopup();
            PhotoViewer.PhotoHost.Find<DevExpress.XtraEditors.CheckedListBoxControl>(((DevExpress.Utils.Win.IPopupControl)combo).PopupWindow).Single().SetItemChecked(1, true);
            Application.DoEvents();
            panel.GetType().GetMethod("BtnToggleSelectCameras_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, EventArgs.Empty });

            var kept = Assert.IsType<AutoGRAPHPhotoViewer.ElmIndSettings>(Assert.Single(added.IndividualSettings));
            Assert.Equal(new[] { 2 }, kept.CamerasInfos.Select(c => c.CameraNum));
        }

        /// <summary>The property card docks the card of the list the scheme's card settings name, laid out with their properties.</summary>
        [Fact]
        public void PropertyCardPanelShowsTheCardOfTheListTheSchemeNames()
        {
            var card = new AutoGRAPHPropertyCard.PropertyControls { ApplyTo = ElementType.GeoFences, Controls = new[] { PropertyCard.CardHost.Item("Zone", PropType.String, "ZONE") } };
            var added = Added("AutoGRAPHPropertyCard.UI", card);

            var panel = Panel<AutoGRAPHPropertyCard.UI.PropertyCardPanel>(added);

            Assert.Equal("Geofences", panel.Text);
            Assert.IsType<DevExpress.XtraEditors.TextEdit>(PropertyCard.CardHost.Find<DevExpress.XtraEditors.BaseEdit>(panel).Single(e => (string)e.Tag == "ZONE"));
        }
    }
}
