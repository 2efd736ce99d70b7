using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHDashboard;
using AutoGRAPHDashboard.UI;
using AutoGRAPHShell.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Presets.PresetManager;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Moq;
using Xunit;
using DashboardModule = AutoGRAPHDashboard.UI.DashboardModule;
using CustomizationForm = AutoGRAPHDashboard.UI.CustomizationForm;
using IViewerProvider = AGInterfaces.ModuleProviders.IViewerProvider;
using IUIViewerProvider = AGInterfaces.UI.ModuleProviders.IViewerProvider;

namespace Tests.Dashboard
{
    /// <summary>
    /// The dashboard module as the shell drives it: a fake shell whose viewer describes the current
    /// device's parameters and hands out their values, and keeps the settings the panel saves; the
    /// module's panel opened in a shown form.
    /// </summary>
    internal sealed class DashboardHost : IDisposable
    {
        internal readonly Mock<global::AGInterfaces.UI.IAutoGRAPHShell> Shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
        internal readonly Mock<IViewerProvider> Viewer = new Mock<IViewerProvider>();
        internal readonly Mock<IUIViewerProvider> UIViewer;
        internal readonly DashboardModule Module = new DashboardModule();
        internal readonly Dictionary<Guid, IAutoGRAPHSettings[]> Saved = new Dictionary<Guid, IAutoGRAPHSettings[]>();
        internal readonly List<DevPrmsGroupInfo> Parameters = new List<DevPrmsGroupInfo>();
        internal SortedDictionary<string, object> Values = new SortedDictionary<string, object>();
        internal Guid Device = Guid.NewGuid();
        internal DashboardPanel Panel;
        private Form form;

        /// <param name="tripSelected">True: a trip is selected (values of the current point); false:
        /// no trip, the device's online records are used.</param>
        internal DashboardHost(bool tripSelected = true)
        {
            UIViewer = Viewer.As<IUIViewerProvider>();
            SourceInfo source = tripSelected ? new SourceInfo() : null;
            UIViewer.Setup(v => v.GetCurrentDSGroupOrDevice(out source)).Returns(() => Device);
            UIViewer.Setup(v => v.GetCurrentTSGroupOrDevice()).Returns(() => tripSelected ? Device : Guid.Empty);
            UIViewer.Setup(v => v.GetDevPrmsGroupInfoArray(It.IsAny<DevPrmsType>(), It.IsAny<ImagesSize>())).Returns(() => Parameters.ToArray());
            Viewer.Setup(v => v.GetDevPrmsGroupInfoArray(It.IsAny<Guid>(), It.IsAny<DevPrmsType>(), It.IsAny<ImagesSize>())).Returns(() => Parameters.ToArray());
            UIViewer.Setup(v => v.GetParams(It.IsAny<bool>(), It.IsAny<IDisposable>())).Returns(() => Values);
            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
            Shell.Setup(s => s.GetMySettings(SettingsType.ModuleIndividual, ElementType.Widget, It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns((SettingsType t, ElementType e, Guid g, InheritType i) => Saved.TryGetValue(g, out var s) ? s : null);
            Shell.Setup(s => s.SetMySettings(It.IsAny<IAutoGRAPHSettings[]>(), SettingsType.ModuleIndividual, ElementType.Widget, It.IsAny<Guid>()))
                .Callback((IAutoGRAPHSettings[] s, SettingsType t, ElementType e, Guid g) => Saved[g] = s);
        }

        /// <summary>A parameter description as the viewer gives it.</summary>
        internal static DevPrmsGroupInfo Param(string name, ReturnType type, double min = 0, double max = 0, string unit = null)
        {
            var entry = typeof(DevPrmInfo).IsSubclassOf(typeof(DevPrmsGroupInfo)) ? (object)new DevPrmInfo() : new DevPrmsGroupInfo();
            var p = (DevPrmInfo)entry;
            p.name = p.param = name;
            p.returnType = type;
            p.min = min;
            p.max = max;
            p.unit = unit;
            return (DevPrmsGroupInfo)entry;
        }

        /// <summary>The shell asks the module for its panel and shows it.</summary>
        internal DashboardPanel Open()
        {
            ModuleControl[] controls = Module.GetModuleControls(Shell.Object, SettingsType.RootComponentSettings, ElementType.Module,
                ModuleControlsFlags.None, null, null, null, null);
            Panel = Assert.IsType<DashboardPanel>(Assert.Single(controls));
            form = new Form { Size = new Size(900, 700) };
            Panel.Dock = DockStyle.Fill;
            form.Controls.Add(Panel);
            form.Show();
            Application.DoEvents();
            return Panel;
        }

        internal T Field<T>(string name) => Field<T>(Panel, name);

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal LayoutControl Layout => Field<LayoutControl>("layoutControl1");

        internal List<LayoutControlItem> Items => Layout.Root.Items.OfType<LayoutControlItem>().ToList();

        internal List<GaugeControl> Gauges => Items.Select(i => i.Control).OfType<GaugeControl>().ToList();

        /// <summary>Answers the next modal dialog of type T once it shows.</summary>
        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                Application.Idle -= idle;
                answer(dialog);
            };
            Application.Idle += idle;
        }

        /// <summary>Dashboard settings holding the given gauges, saved the way the panel saves them.</summary>
        internal static ModIndSettings Settings(params (IGauge gauge, GaugeTag tag)[] gauges)
        {
            var list = new List<GaugeSettings>();
            foreach (var (gauge, tag) in gauges)
            {
                using (var gc = new GaugeControl())
                {
                    gc.Gauges.Add(gauge);
                    list.Add(new GaugeSettings { Name = Guid.NewGuid().ToString(), Tag = tag, LayoutString = Zip(gc.SaveLayoutToStream), StyleString = Zip(gc.SaveStyleToStream) });
                }
            }
            return new ModIndSettings { BackColor = Color.Transparent.ToArgb(), GaugeSettingsList = list.ToArray() };
        }

        private static string Zip(Action<Stream> save)
        {
            using (var stream = new MemoryStream())
            {
                using (var gz = new GZipStream(stream, CompressionMode.Compress))
                    save(gz);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public void Dispose()
        {
            foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                open.Dispose();
            form?.Dispose();
        }
    }

    public class DashboardTests
    {
        [Fact]
        public void ShellFindsModuleAndAddsItToScheme()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == typeof(DashboardModule));
            Assert.Equal("Dashboard", info.ModuleName);

            var settings = new GlobalSettings();
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var added = constructor.CreateSchemeModule(settings, info, errors, null, null, null);

            Assert.Empty(errors);
            Assert.IsType<DashboardModule>(added.Module);
            Assert.Equal("Dashboard", Assert.Single(settings.installedModules).Name);
        }

        [Fact]
        public void ModuleOffersViewerClassAndGlobalSettingsOnly()
        {
            global::AGInterfaces.IAutoGRAPHModule module = new DashboardModule();

            Assert.Equal("DashboardVeiwer", module.RecommendedClassName(typeof(global::AGInterfaces.IDeviceSelector)).Item2);
            Assert.Equal("TripsDashboardVeiwer", module.RecommendedClassName(typeof(global::AGInterfaces.ITripsSelector)).Item2);
            Assert.Null(module.RecommendedClassName(typeof(string)));
            Assert.IsType<ModIndSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.SoftwareGlobal, ElementType.Module)));
            Assert.Null(module.GetSettingsObject(null, SettingsType.SoftwareGlobal, ElementType.Device));
            Assert.Null(((global::AGInterfaces.UI.IAutoGRAPHModule)module).GetModuleControls(null, SettingsType.SoftwareGlobal, ElementType.Module, ModuleControlsFlags.None, null, null, null, null));
        }

        [Fact]
        public void PanelShowsDefaultGaugeBoundToDeviceSpeedAndFollowsCurrentEntry()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Speed", ReturnType.Double, 0, 200, "km/h"));
                host.Values["Speed"] = 88.0;
                host.Open();

                var gauge = Assert.IsType<CircularGauge>(Assert.Single(Assert.Single(host.Gauges).Gauges));
                Assert.Equal(200f, gauge.Scales[0].MaxValue);
                Assert.Equal(88f, gauge.Scales[0].Value);
                Assert.StartsWith("km/h", gauge.Labels[0].Text);

                host.Values = new SortedDictionary<string, object> { ["Speed"] = 42.0 };
                ((global::AGInterfaces.UI.IViewer)host.Module).SetCurrentEntry(host.Shell.Object, 5, DateTime.Now, PositionType.Begin, false, false, null);
                Assert.Equal(42f, gauge.Scales[0].Value);
            }
        }

        [Fact]
        public void WithoutTripTheLatestOnlineRecordGivesTheValue()
        {
            using (var host = new DashboardHost(tripSelected: false))
            {
                host.Parameters.Add(DashboardHost.Param("Speed", ReturnType.Double, 0, 200));
                var older = new OnlineInfo { finalParams = new SortedDictionary<string, object> { ["Speed"] = 10.0 } };
                older.finalFields.LastUDT = new DateTime(2024, 1, 1);
                var newer = new OnlineInfo { finalParams = new SortedDictionary<string, object> { ["Speed"] = 70.0 } };
                newer.finalFields.LastUDT = new DateTime(2024, 1, 2);
                host.UIViewer.Setup(v => v.GetOnlineInfoArray(host.Device)).Returns(new[] { newer, older });
                host.Open();

                var gauge = (CircularGauge)Assert.Single(host.Gauges).Gauges[0];
                Assert.Equal(70f, gauge.Scales[0].Value);
                host.UIViewer.Verify(v => v.GetParams(It.IsAny<bool>(), It.IsAny<IDisposable>()), Times.Never);
            }
        }

        [Fact]
        public void SavedDashboardComesBackForTheDevice()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Speed", ReturnType.Double, 0, 200));
                host.Open();
                host.Field<BarButtonItem>("barButtonItemCustomize").PerformClick();   // adds a text label
                var label = Assert.IsType<SimpleLabelItem>(host.Items.Last());
                label.Location = new Point(0, 400);
                host.Panel.BackColor = Color.DarkBlue;
                string gaugeName = host.Gauges[0].Name;
                host.Field<BarButtonItem>("barButtonItemSave").PerformClick();
                var saved = Assert.IsType<ModIndSettings>(Assert.Single(host.Saved[host.Device]));
                Assert.Equal("Speed", Assert.Single(saved.GaugeSettingsList).Tag.Parameter);
                host.Dispose();

                host.Open();

                Assert.Equal(Color.DarkBlue.ToArgb(), host.Panel.BackColor.ToArgb());
                var gauge = Assert.Single(host.Gauges);
                Assert.Equal(gaugeName, gauge.Name);
                Assert.Equal("Speed", ((GaugeTag)gauge.Tag).Parameter);
                Assert.Equal(200f, ((CircularGauge)gauge.Gauges[0]).Scales[0].MaxValue);
                var restored = Assert.Single(host.Items.OfType<SimpleLabelItem>());
                Assert.Equal(new Point(0, 400), restored.Location);
            }
        }

        [Fact]
        public void GaugesOfEachKindShowTheirParameter()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Rpm", ReturnType.Int, 0, 8000));
                host.Parameters.Add(DashboardHost.Param("Fuel", ReturnType.Double));
                host.Values["Rpm"] = 2500;
                host.Values["Odometer"] = "12345.6";
                host.Values["Mode"] = 3;
                var rpm = new CircularGauge("rpm");
                rpm.AddDefaultElements();
                rpm.Labels.Add(new DevExpress.XtraGauges.Win.Base.LabelComponent("CustomLabel"));
                var fuel = new LinearGauge("fuel");
                fuel.Scales.Add(new LinearScaleComponent("scale1"));
                var state = new StateIndicatorGauge("mode");
                state.Indicators.Add(new StateIndicatorComponent("lamp"));
                host.Saved[host.Device] = new IAutoGRAPHSettings[]
                {
                    DashboardHost.Settings(
                        (rpm, new GaugeTag { Parameter = "Rpm", SetMinMaxFromParameter = true, Devider = 2, MaxValue = 100 }),
                        (fuel, new GaugeTag { Parameter = "Fuel", SetMinMaxFromParameter = true, MinValue = 5, MaxValue = 60 }),
                        (new DigitalGauge("odo"), new GaugeTag { Parameter = "Odometer" }),
                        (state, new GaugeTag { Parameter = "Mode" }))
                };
                host.Open();
                host.Module.FireChanges(host.Shell.Object, SettingsType.Structure, ElementType.Module, null, Guid.Empty);

                var gauges = host.Gauges.Select(g => g.Gauges[0]).ToList();
                var rpmScale = ((CircularGauge)gauges[0]).Scales[0];
                Assert.Equal(80f, rpmScale.MaxValue);                                     // 8000 / 10^2
                Assert.Equal(25f, rpmScale.Value);
                Assert.StartsWith("x100", ((CircularGauge)gauges[0]).Labels[0].Text);
                var fuelScale = ((LinearGauge)gauges[1]).Scales[0];
                Assert.Equal(new[] { 5f, 60f, 5f }, new[] { fuelScale.MinValue, fuelScale.MaxValue, fuelScale.Value }); // 0..0 from the parameter: own range, no value
                Assert.Equal("12345.6", ((DigitalGauge)gauges[2]).Text);
                Assert.Equal(3, ((StateIndicatorGauge)gauges[3]).Indicators[0].StateIndex);
            }
        }

        [Fact]
        public void OtherDeviceBringsItsOwnRangesAndDashboard()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Speed", ReturnType.Double, 0, 200));
                host.Open();
                var first = Assert.Single(host.Gauges);

                host.Device = Guid.NewGuid();
                host.Parameters[0] = DashboardHost.Param("Speed", ReturnType.Double, 0, 300);
                host.Module.InvalidSources(host.Shell.Object, SourceChangeType.Device, Guid.Empty);
                Assert.Equal(300f, ((CircularGauge)first.Gauges[0]).Scales[0].MaxValue);

                var other = Guid.NewGuid();
                host.Saved[other] = new IAutoGRAPHSettings[] { DashboardHost.Settings((new DigitalGauge("d"), new GaugeTag { Parameter = "Speed" })) };
                host.Device = other;
                host.Values["Speed"] = 12.5;
                host.Module.InvalidSources(host.Shell.Object, SourceChangeType.Device, Guid.Empty);
                Assert.Equal(12.5.ToString(), Assert.IsType<DigitalGauge>(Assert.Single(host.Gauges).Gauges[0]).Text);
            }
        }

        [Fact]
        public void GaugeFromPresetIsAddedWithEmptyBinding()
        {
            using (var host = new DashboardHost())
            {
                host.Open();
                DashboardHost.Answer<PresetManagerForm>(f =>
                {
                    f.SelectedIndex = 1;
                    f.DialogResult = DialogResult.OK;
                });
                host.Field<BarButtonItem>("barButtonItemSetup").PerformClick();

                Assert.Equal(2, host.Gauges.Count);
                var added = host.Gauges[1];
                var linear = Assert.IsType<LinearGauge>(added.Gauges[0]);
                Assert.Equal("CustomLabel", Assert.Single(linear.Labels).Name);
                var tag = Assert.IsType<GaugeTag>(added.Tag);
                Assert.Equal(string.Empty, tag.Parameter);
                Assert.Equal(100f, tag.MaxValue);
            }
        }

        [Fact]
        public void CustomizationFormEditsTheSelectedGauge()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Speed", ReturnType.Double, 0, 200, "km/h"));
                host.Parameters.Add(DashboardHost.Param("Ignition", ReturnType.Bool));
                host.Parameters.Add(DashboardHost.Param("Gear", ReturnType.Byte));
                host.Parameters.Add(DashboardHost.Param("Altitude", ReturnType.Double));
                host.Open();
                host.Field<BarCheckItem>("barCheckItemRepairMode").Checked = true;
                var form = Assert.IsType<CustomizationForm>(host.Layout.CustomizationForm);
                Assert.False(DashboardHost.Field<LayoutControl>(form, "layoutControl1").Visible);

                var item = host.Items[0];
                item.Selected = true;
                Application.DoEvents();

                var parameters = DashboardHost.Field<List<DevPrmInfo>>(form, "m_Parameters");
                Assert.Equal(new[] { "Altitude", "Gear", "Ignition", "Speed" }, parameters.Select(p => p.name));
                Assert.Equal("Speed", ((DevPrmInfo)DashboardHost.Field<LookUpEdit>(form, "teParameterName").EditValue).name);
                var scale = ((CircularGauge)host.Gauges[0].Gauges[0]).Scales[0];
                var tag = (GaugeTag)host.Gauges[0].Tag;

                DashboardHost.Field<SpinEdit>(form, "sePMax").Value = 150;   // range taken from the parameter: stored only
                Assert.Equal(150f, tag.MaxValue);
                Assert.Equal(200f, scale.MaxValue);
                DashboardHost.Field<CheckEdit>(form, "cbSetMinMax").Checked = false;
                Assert.False(tag.SetMinMaxFromParameter);
                Assert.Equal(150f, scale.MaxValue);
                DashboardHost.Field<ComboBoxEdit>(form, "cbDivider").SelectedIndex = 1;  // x10
                Assert.Equal(1, tag.Devider);
                Assert.Equal(15f, scale.MaxValue);
                DashboardHost.Field<SpinEdit>(form, "nseLayoutControlWidth").Value = 300;
                Assert.Equal(300, item.Width);

                host.Layout.HideSelectedItems();
                Assert.Empty(host.Gauges);
                Assert.Empty(host.Layout.HiddenItems);
                Assert.False(DashboardHost.Field<LayoutControl>(form, "layoutControl1").Visible);
            }
        }

        [Fact]
        public void CustomizationFormOffersParametersFittingTheGaugeKind()
        {
            using (var host = new DashboardHost())
            {
                host.Parameters.Add(DashboardHost.Param("Ignition", ReturnType.Bool));
                host.Parameters.Add(DashboardHost.Param("Gear", ReturnType.Byte));
                host.Parameters.Add(DashboardHost.Param("Name", ReturnType.String));
                var state = new StateIndicatorGauge("s");
                state.Indicators.Add(new StateIndicatorComponent("lamp"));
                host.Saved[host.Device] = new IAutoGRAPHSettings[]
                {
                    DashboardHost.Settings((new DigitalGauge("d"), new GaugeTag { Parameter = "Name" }), (state, new GaugeTag { Parameter = "Gear" }))
                };
                host.Open();
                host.Field<BarCheckItem>("barCheckItemRepairMode").Checked = true;
                var form = (CustomizationForm)host.Layout.CustomizationForm;
                var parameters = DashboardHost.Field<List<DevPrmInfo>>(form, "m_Parameters");

                host.Items[0].Selected = true;
                Assert.Equal(new[] { "Gear", "Name" }, parameters.Select(p => p.name));
                Assert.Equal(LayoutVisibility.Always, DashboardHost.Field<LayoutControlItem>(form, "ltibDigitCount").Visibility);

                host.Items[0].Selected = false;
                host.Items[1].Selected = true;
                Assert.Equal(new[] { "Gear" }, parameters.Select(p => p.name));
                Assert.Equal(LayoutVisibility.Never, DashboardHost.Field<LayoutControlItem>(form, "ltibParameterMax").Visibility);
            }
        }
    }
}
