using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHScheduleControl;
using AutoGRAPHScheduleControl.UI;
using AutoGRAPHShell.Classes;
using Moq;
using Xunit;
using UIModule = AutoGRAPHScheduleControl.UI.ScheduleControl;
using UIShell = global::AGInterfaces.UI.IAutoGRAPHShell;

namespace Tests.ScheduleControl
{
    /// <summary>Hands the panel a rule file as the user would pick it.</summary>
    internal sealed class MemorySource : RuleSourceBase
    {
        internal byte[] Content;
        public override RSFileResult Load() => new RSFileResult("rules.xml", Content);
        public override byte[] Load(string fileName) => Content;
        public override RSFileResult Save(string fileName, byte[] content, bool saveAs) => new RSFileResult(fileName, content);
    }

    /// <summary>
    /// The schedule module as the shell drives it: a fake shell with a scheme holding a trips selector
    /// (which gives, per device, the geofence the device was in at each sample) and a device data base;
    /// the module's panel opened in a shown form.
    /// </summary>
    internal sealed class ScheduleHost : IDisposable
    {
        internal static DateTime L(int h, int m) => new DateTime(2026, 1, 10, h, m, 0, DateTimeKind.Local);

        internal readonly Mock<UIShell> Shell = new Mock<UIShell>();
        internal readonly Mock<global::AGInterfaces.UI.ITripsSelector> Trips = new Mock<global::AGInterfaces.UI.ITripsSelector>();
        internal readonly Dictionary<Guid, global::AGInterfaces.IAutoGRAPHModule> Scheme = new Dictionary<Guid, global::AGInterfaces.IAutoGRAPHModule>();
        internal readonly Dictionary<Guid, GraphArrays> TripsByDevice = new Dictionary<Guid, GraphArrays>();
        internal readonly Dictionary<Guid, GroupOrElementInfo> Devices = new Dictionary<Guid, GroupOrElementInfo>();
        internal readonly ModIndSettings Settings = new ModIndSettings { parameterName = "GeoFence", dateTimeFormat = "dd.MM HH:mm" };
        internal readonly UIModule Module;
        internal MainPanel Panel;
        private Guid computed;
        private Form form;

        internal ScheduleHost(bool withTrips = true)
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == typeof(UIModule));
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            Module = Assert.IsType<UIModule>(constructor.CreateSchemeModule(new GlobalSettings(), info, errors, null, null, null).Module);
            Assert.Empty(errors);

            var computing = Trips.As<ITripsSelectorComputing>();
            if (withTrips)
            {
                Scheme.Add(Guid.NewGuid(), Trips.Object);
                Scheme.Add(Guid.NewGuid(), new Mock<global::AGInterfaces.UI.IDeviceDataBase>().Object);
            }
            Shell.Setup(s => s.GetModulesGuidArray(It.IsAny<Func<global::AGInterfaces.IAutoGRAPHModule, bool>>()))
                .Returns((Func<global::AGInterfaces.IAutoGRAPHModule, bool> p) => Scheme.Where(m => p(m.Value)).Select(m => m.Key).ToArray());
            Shell.Setup(s => s.GetModuleInfo(It.IsAny<Guid>()))
                .Returns((Guid g) => Scheme.ContainsKey(g) ? new ModuleInfo(g, Scheme[g], Shell.Object, "module") : null);
            Shell.Setup(s => s.GetMySettings(SettingsType.Individual, ElementType.Module, It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns(() => new IAutoGRAPHSettings[] { Settings });
            Shell.Setup(s => s.GetElementGuids(ElementType.Device)).Returns(() => Devices);
            Shell.Setup(s => s.GetElementGuids(ElementType.GeoFence)).Returns(new Dictionary<Guid, GroupOrElementInfo>());
            Shell.Setup(s => s.GetMyPanels()).Returns(() => new ModuleControl[] { Panel });

            computing
                .Setup(t => t.StartComputing(It.IsAny<UIShell>(), It.IsAny<Guid>(), It.IsAny<SourceInfo>(), It.IsAny<ReportTimeSpan>()))
                .Callback((UIShell s, Guid device, SourceInfo source, ReportTimeSpan span) => computed = device);
            Trips.Setup(t => t.GetCurrentTripGraph(It.IsAny<UIShell>(), "GeoFence", AbscissType.Time))
                .Returns(() => TripsByDevice.TryGetValue(computed, out var graph) ? graph : null);
        }

        /// <summary>A trip: the geofence (or Guid.Empty) at each local time.</summary>
        internal static GraphArrays Trip(params Tuple<DateTime, Guid>[] samples)
        {
            return new GraphArrays { ordinate = samples.Select(s => s.Item2).ToArray(), udt = samples.Select(s => s.Item1.ToUniversalTime()).ToArray() };
        }

        internal static SCRuleSimple Rule(Guid geoFence, DateTime? sd, DateTime? ed) => new SCRuleSimple { IDGF = geoFence, SD = sd, ED = ed };

        internal T Open<T>(SettingsType type, ElementType element) where T : ModuleControl
        {
            var control = Assert.IsType<T>(Assert.Single(Module.GetModuleControls(Shell.Object, type, element, ModuleControlsFlags.None, null, null, null, null)));
            form = form ?? new Form { Size = new Size(800, 500) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            if (control is MainPanel panel)
                Panel = panel;
            return control;
        }

        /// <summary>The user opens the rule file in the panel.</summary>
        internal void Load(SCFile file)
        {
            var stream = new MemoryStream();
            new XmlSerializer(typeof(SCFile), new[] { typeof(SCRuleSimple), typeof(SCRuleBatch) }).Serialize(stream, file);
            Panel.ruleSource = new MemorySource { Content = stream.ToArray() };
            Panel.btnOpen.PerformClick();
        }

        internal void Check()
        {
            var task = Panel.CheckRules();
            Assert.True(task.Wait(10000));
            Assert.True(task.Result);
            Application.DoEvents();
        }

        public void Dispose()
        {
            form?.Dispose();
        }
    }

    public class ScheduleControlTests
    {
        static readonly Guid Depot = Guid.NewGuid(), Client = Guid.NewGuid(), Shop = Guid.NewGuid();

        static Tuple<DateTime, Guid> At(int h, int m, Guid g) => Tuple.Create(ScheduleHost.L(h, m), g);

        [Fact]
        public void ShellAddsModuleWhosePanelAndSettingsSheetOpen()
        {
            using (var host = new ScheduleHost())
            {
                var panel = host.Open<MainPanel>(SettingsType.Variables, ElementType.Module);
                var sheet = host.Open<ModIndSheet>(SettingsType.Individual, ElementType.Module);

                Assert.True(panel.Visible && sheet.Visible);
                Assert.Equal("dd.MM HH:mm", panel.painter.timeFormat);
                Assert.Null(host.Module.GetModuleControls(host.Shell.Object, SettingsType.Individual, ElementType.Device, ModuleControlsFlags.None, null, null, null, null));
            }
        }

        [Fact]
        public void RulesAreCheckedAgainstTheTripsOfTheirDevice()
        {
            using (var host = new ScheduleHost())
            {
                var device = Guid.NewGuid();
                host.TripsByDevice[device] = ScheduleHost.Trip(At(7, 50, Guid.Empty), At(8, 10, Depot), At(8, 40, Depot), At(9, 5, Guid.Empty), At(10, 0, Shop), At(10, 30, Guid.Empty));
                var onTime = ScheduleHost.Rule(Depot, ScheduleHost.L(8, 0), ScheduleHost.L(9, 0));
                var missed = ScheduleHost.Rule(Client, ScheduleHost.L(12, 0), ScheduleHost.L(13, 0));
                var notYet = ScheduleHost.Rule(Depot, ScheduleHost.L(21, 0), ScheduleHost.L(22, 0));
                var shopAnyTime = ScheduleHost.Rule(Shop, null, null);
                var clientAnyTime = ScheduleHost.Rule(Client, null, null);
                var container = new SCContainer { IDDevice = device };
                container.Rules.AddRange(new SCRuleBase[] { onTime, missed, notYet, new SCRuleBatch { Rules = new List<SCRuleSimple> { shopAnyTime, clientAnyTime } } });
                host.Open<MainPanel>(SettingsType.Variables, ElementType.Module);
                host.Load(new SCFile { StartDate = ScheduleHost.L(0, 0), EndDate = ScheduleHost.L(20, 0), Containers = new List<SCContainer> { container } });

                host.Check();

                var rules = host.Panel.file.Containers.Single().Rules;
                SCRuleSimple Get(SCRuleSimple r) => rules.OfType<SCRuleSimple>().Concat(rules.OfType<SCRuleBatch>().SelectMany(b => b.Rules)).Single(x => x.ID == r.ID);
                Assert.Equal(RuleState.OK, Get(onTime).State);
                Assert.Equal(ScheduleHost.L(8, 10), Get(onTime).FSD);
                Assert.Equal(ScheduleHost.L(9, 5), Get(onTime).FED);
                Assert.Equal(DateState.Later, Get(onTime).StartState);
                Assert.Equal(RuleState.Fail, Get(missed).State);
                Assert.Equal(RuleState.Unknown, Get(notYet).State);
                Assert.Equal(RuleState.OK, Get(shopAnyTime).State);
                Assert.Equal(RuleState.Fail, Get(clientAnyTime).State);
                Assert.Equal(RuleState.Fail, rules.OfType<SCRuleBatch>().Single().State);
                Assert.Equal("1/1", host.Panel.lbState.Text);
                host.Panel.rows.Refresh();
            }
        }

        [Fact]
        public void CheckWithoutTripsSelectorInSchemeIsRefused()
        {
            using (var host = new ScheduleHost(withTrips: false))
            {
                host.Open<MainPanel>(SettingsType.Variables, ElementType.Module);
                host.Load(new SCFile { StartDate = ScheduleHost.L(0, 0), EndDate = ScheduleHost.L(20, 0), Containers = new List<SCContainer> { new SCContainer() } });

                Assert.Null(host.Panel.CheckRules());
                Assert.False(string.IsNullOrEmpty(host.Panel.lbState.Text));
                Assert.False(host.Panel.checker.InProgress);
            }
        }

        [Fact]
        public void ShellChangesRefreshPanelAndCloseReleasesTheChecker()
        {
            using (var host = new ScheduleHost())
            {
                var device = Guid.NewGuid();
                host.Open<MainPanel>(SettingsType.Variables, ElementType.Module);
                host.Load(new SCFile { StartDate = ScheduleHost.L(0, 0), EndDate = ScheduleHost.L(20, 0), Containers = new List<SCContainer> { new SCContainer { IDDevice = device } } });
                host.Devices[device] = new GroupOrElementInfo { GUID = device, Type = GroupNodeType.Device, Name = "Truck 7" };
                host.Settings.dateTimeFormat = "HH:mm";

                host.Module.FireChanges(host.Shell.Object, SettingsType.Individual, ElementType.Module, null, Guid.Empty);
                Assert.Equal("HH:mm", host.Panel.painter.timeFormat);
                Assert.Equal("", host.Panel.file.Containers[0].Name);

                host.Module.FireChanges(host.Shell.Object, SettingsType.Structure, ElementType.Group, null, Guid.Empty);
                Assert.Equal("Truck 7", host.Panel.file.Containers[0].Name);

                host.Module.FireChanges(host.Shell.Object, SettingsType.Structure, ElementType.Element, null, Guid.Empty);
                Assert.NotNull(host.Panel.checker);
                host.Module.Close(host.Shell.Object);
                Assert.Null(host.Panel.checker);
            }
        }

        [Fact]
        public void ModuleGivesDefaultSettingsAndFillsAMissingDateFormat()
        {
            global::AGInterfaces.IAutoGRAPHModule module = new UIModule();

            var settings = Assert.IsType<ModIndSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.IndividualSettingsObject, ElementType.Module)));
            Assert.True(settings.showBatchName && settings.showGeofenceName && settings.showRuleState && settings.showRuleType && settings.showPlannedDateTime && settings.showActualDateTime);
            Assert.Null(module.GetSettingsObject(null, SettingsType.IndividualSettingsObject, ElementType.Group));
            Assert.Null(module.GetSettingsObject(null, SettingsType.Common, ElementType.Element));

            settings.dateTimeFormat = "";
            var array = new IAutoGRAPHSettings[] { settings };
            var result = module.SettingsObjectValidate(null, array, new List<string>(), Guid.Empty);
            Assert.Same(array, result.settingsArray);
            Assert.False(string.IsNullOrEmpty(settings.dateTimeFormat));
        }

        [Fact]
        public void TripSamplesGroupIntoGeofenceRanges()
        {
            DateTime t0 = new DateTime(2026, 1, 10, 8, 0, 0, DateTimeKind.Utc);
            var times = Enumerable.Range(0, 5).Select(i => t0.AddMinutes(i)).ToArray();

            var ranges = new object[] { Depot, Depot.ToString(), Shop, null, Client }.GroupDateRanges(times);

            Assert.Equal(new[] { Depot, Shop, Client }, ranges.Select(r => r.SourceGuid));
            Assert.Equal(new[] { times[0], times[2], times[4] }, ranges.Select(r => r.StartDate));
            Assert.Equal(new[] { times[2], times[3], times[4] }, ranges.Select(r => r.EndDate));
        }

        [Fact]
        public void RuleWithOneDateMatchesTripsWithinTwoHoursOfIt()
        {
            var rule = ScheduleHost.Rule(Depot, ScheduleHost.L(8, 0), null);
            DateTime U(int h, int m) => ScheduleHost.L(h, m).ToUniversalTime();

            Assert.True(rule.IsInRange(Depot, U(7, 0), U(7, 30)));
            Assert.True(rule.IsInRange(Depot, U(9, 50), U(11, 0)));
            Assert.False(rule.IsInRange(Depot, U(10, 30), U(11, 0)));
            Assert.False(rule.IsInRange(Shop, U(7, 0), U(9, 0)));
            Assert.True(ScheduleHost.Rule(Depot, null, null).IsInRange(Depot, U(23, 0), U(23, 5)));
        }

        [Fact]
        public void RuleWithBothDatesMatchesOnlyTripsOverlappingIt()
        {
            var rule = ScheduleHost.Rule(Depot, ScheduleHost.L(12, 0), ScheduleHost.L(13, 0));
            DateTime U(int h, int m) => ScheduleHost.L(h, m).ToUniversalTime();

            Assert.True(rule.IsInRange(Depot, U(12, 30), U(14, 0)));
            Assert.False(rule.IsInRange(Depot, U(8, 10), U(9, 5)));
            Assert.False(rule.IsInRange(Depot, U(14, 0), U(15, 0)));
        }

        [Fact]
        public void UntimedRuleKeepsItsTripWhenAOneDateRuleTakesTheSameTrip()
        {
            using (var host = new ScheduleHost())
            {
                var device = Guid.NewGuid();
                host.TripsByDevice[device] = ScheduleHost.Trip(At(7, 50, Guid.Empty), At(8, 10, Depot), At(9, 5, Guid.Empty));
                var oneDate = ScheduleHost.Rule(Depot, ScheduleHost.L(8, 0), null);
                var untimed = ScheduleHost.Rule(Depot, null, null);
                var container = new SCContainer { IDDevice = device };
                container.Rules.AddRange(new SCRuleBase[] { oneDate, new SCRuleBatch { Rules = new List<SCRuleSimple> { untimed } } });
                host.Open<MainPanel>(SettingsType.Variables, ElementType.Module);
                host.Load(new SCFile { StartDate = ScheduleHost.L(0, 0), EndDate = ScheduleHost.L(20, 0), Containers = new List<SCContainer> { container } });

                host.Check();

                var rules = host.Panel.file.Containers.Single().Rules;
                Assert.Equal(RuleState.OK, rules.OfType<SCRuleSimple>().Single(x => x.ID == oneDate.ID).State);
                Assert.Equal(RuleState.OK, rules.OfType<SCRuleBatch>().Single().Rules.Single(x => x.ID == untimed.ID).State);
            }
        }

        [Fact]
        public void BatchStateAndDueTimeFollowItsRules()
        {
            var early = ScheduleHost.Rule(Depot, ScheduleHost.L(8, 0), null);
            var late = ScheduleHost.Rule(Depot, null, ScheduleHost.L(11, 0));
            var untimed = ScheduleHost.Rule(Depot, null, null);
            var batch = new SCRuleBatch { Rules = new List<SCRuleSimple> { late, untimed, early } };

            Assert.Equal(ScheduleHost.L(11, 0), batch.DueTime);
            Assert.Equal(RuleState.Unknown, batch.State);
            early.State = late.State = untimed.State = RuleState.OK;
            Assert.Equal(RuleState.OK, batch.State);
            late.State = RuleState.InProgress;
            Assert.Equal(RuleState.InProgress, batch.State);
            untimed.State = RuleState.Fail;
            Assert.Equal(RuleState.Fail, batch.State);

            var container = new SCContainer();
            var middle = ScheduleHost.Rule(Shop, ScheduleHost.L(9, 0), null);
            container.Rules.AddRange(new SCRuleBase[] { batch, middle, untimed.Clone() as SCRuleSimple });
            container.ResortRules();
            Assert.Equal(new DateTime?[] { null, ScheduleHost.L(9, 0), ScheduleHost.L(11, 0) }, container.Rules.Select(r => r.DueTime));
            var found = new List<SCContainer> { container }.FindRule(untimed.ID);
            Assert.Null(found.batch);
            Assert.Same(container, found.container);
        }

        [Fact]
        public void PaintersSizeRowsToTheCardsTheyDraw()
        {
            var single = ScheduleHost.Rule(Depot, null, null);
            var first = ScheduleHost.Rule(Shop, ScheduleHost.L(8, 0), ScheduleHost.L(9, 0));
            first.RuleType = SCRuleType.First;
            var last = ScheduleHost.Rule(Client, ScheduleHost.L(10, 0), null);
            last.RuleType = SCRuleType.Last;
            last.SetLocalDates(ScheduleHost.L(9, 0).ToUniversalTime(), ScheduleHost.L(9, 30).ToUniversalTime(), ScheduleHost.L(20, 0));
            var container = new SCContainer();
            container.Rules.AddRange(new SCRuleBase[] { single, new SCRuleBatch { Rules = new List<SCRuleSimple> { first, last } } });

            var expected = new Dictionary<RulePainterBase, int> { { new RulePainterStandard(), 162 }, { new RulePainterCompact(), 83 }, { new RulePainterNarrow(), 46 } };
            using (var bitmap = new Bitmap(400, 200))
            using (var g = Graphics.FromImage(bitmap))
                foreach (var pair in expected)
                {
                    RulePainterBase painter = pair.Key;
                    Assert.Equal(pair.Value, painter.GetRowHeight(container));
                    painter.DrawRules(g, new Rectangle(0, 0, 400, 200), container, new HashSet<Guid> { last.ID });

                    Assert.True(last.Bounds.Bottom < pair.Value && single.Bounds.Bottom < first.Bounds.Top);
                    Assert.Same(last, painter.GetRuleByPixel(container, new Point(last.Bounds.Left + 1, last.Bounds.Top + 1)));
                    Assert.Null(painter.GetRuleByPixel(container, new Point(399, 199)));
                }
        }
    }
}
