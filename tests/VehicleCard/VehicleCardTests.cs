using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHVehicleCard;
using AutoGRAPHVehicleCard.UI;
using DevExpress.XtraEditors;
using Moq;
using Xunit;
using ElementType = AGInterfaces.ElementType;
using IAutoGRAPHSettings = AGInterfaces.IAutoGRAPHSettings;
using ModuleControl = AGInterfaces.UI.ModuleControl;
using RegistryProperty = AGInterfaces.RegistryProperty;
using RegistryProvider = AGInterfaces.ModuleProviders.IPropertiesRegistryProvider;
using SettingsType = AGInterfaces.SettingsType;
using UIModule = AGInterfaces.UI.IAutoGRAPHModule;
using UIShell = AGInterfaces.UI.IAutoGRAPHShell;
using UIViewerProvider = AGInterfaces.UI.ModuleProviders.IViewerProvider;
using ViewerProvider = AGInterfaces.ModuleProviders.IViewerProvider;

namespace Tests.VehicleCard
{
    /// <summary>
    /// The vehicle card module as the shell drives it: found beside the shell, added to a scheme,
    /// its sheets asked for, filled with their settings and shown; a fake properties registry keeps the
    /// card's values of one device (own values and values inherited from its groups).
    /// </summary>
    internal sealed class CardHost : IDisposable
    {
        internal const string Prefix = "Interface.VehicleCard.ElmDevComOptCertSheet.";
        internal readonly Mock<UIShell> Shell = new Mock<UIShell> { DefaultValue = DefaultValue.Mock };
        internal readonly Mock<RegistryProvider> Registry = new Mock<RegistryProvider>();
        internal readonly Mock<ViewerProvider> Viewer = new Mock<ViewerProvider>();
        internal readonly UIModule Module;
        internal readonly Guid DeviceId = Guid.NewGuid();
        /// <summary>Values of the device by property name; the flag says the value is inherited.</summary>
        internal readonly Dictionary<string, Tuple<object, bool>> Values = new Dictionary<string, Tuple<object, bool>>();
        internal readonly List<RegistryProperty> Saved = new List<RegistryProperty>();
        private readonly Form form = new Form();

        internal CardHost()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = GlobalSettingsConstructor.availableModules.Single(m => m.Type.Name == "VehicleCardModule");
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var installed = constructor.CreateSchemeModule(new GlobalSettings(), info, errors, null, null, null);
            Assert.Empty(errors);
            Module = Assert.IsAssignableFrom<UIModule>(installed.Module);

            Viewer.As<UIViewerProvider>();
            Shell.Setup(s => s.PropertiesRegistry).Returns(Registry.Object);
            Shell.Setup(s => s.Viewer).Returns(Viewer.Object);
            Registry.Setup(r => r.GetProps(It.IsAny<ElementType>(), It.IsAny<Guid>(), true, It.IsAny<RegistryProperty[]>(), It.IsAny<DateTime>()))
                .Callback((ElementType e, Guid g, bool i, RegistryProperty[] props, DateTime d) =>
                {
                    foreach (var prop in props)
                    {
                        Tuple<object, bool> value;
                        Values.TryGetValue(prop.name, out value);
                        prop.value = value?.Item1;
                        prop.inherited = value != null && value.Item2;
                    }
                });
            Registry.Setup(r => r.SetProps(It.IsAny<ElementType>(), It.IsAny<Guid>(), It.IsAny<RegistryProperty[]>(), false, It.IsAny<DateTime>()))
                .Callback((ElementType e, Guid g, RegistryProperty[] props, bool s, DateTime d) => Saved.AddRange(props));
        }

        /// <summary>The settings objects of a kind, as the shell asks the module for them.</summary>
        internal IAutoGRAPHSettings[] Settings(ElementType element)
        {
            return Module.GetSettingsObject(Shell.Object, SettingsType.Module, element);
        }

        /// <summary>The shell asks for the sheet, fills it from its settings object and shows it.</summary>
        internal T Open<T>(SettingsType type, ElementType element, object settings, object modComSettings = null) where T : ModuleControl
        {
            var sheet = Assert.IsType<T>(Assert.Single(Module.GetModuleControls(Shell.Object, type, element, default(global::AGInterfaces.UI.ModuleControlsFlags), modComSettings, null, null, null)));
            Shell.Setup(s => s.GetMyPanels()).Returns(new ModuleControl[] { sheet });
            sheet.GetSettings(Shell.Object, settings, element, DeviceId);
            sheet.bs.DataSource = settings;
            sheet.Dock = DockStyle.Fill;
            form.Controls.Add(sheet);
            form.Show();
            Application.DoEvents();
            return sheet;
        }

        internal static T Field<T>(object sheet, string name)
        {
            return (T)sheet.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }

    public class VehicleCardTests
    {
        [Fact]
        public void ModuleOptionsSheetSwitchesAutomaticSaving()
        {
            using (var host = new CardHost())
            {
                var settings = Assert.IsType<ModComSettings>(Assert.Single(host.Settings(ElementType.NonTracking)));
                Assert.True(settings.autosetSettings);

                var sheet = host.Open<VehicleCardModComOptSheet>(SettingsType.Module, ElementType.NonTracking, settings);
                var check = CardHost.Field<CheckEdit>(sheet, "checkEdit1");
                Assert.Equal(true, check.EditValue);

                check.EditValue = false;
                check.DataBindings[0].WriteValue();
                Assert.False(settings.autosetSettings);
            }
        }

        [Fact]
        public void CertificateSheetInSettingsShowsTheDeviceValuesAndSavesOnlyOwnOnes()
        {
            using (var host = new CardHost())
            {
                host.Values[CardHost.Prefix + "txtMake"] = Tuple.Create<object, bool>("VOLVO", false);
                host.Values[CardHost.Prefix + "txtVIN"] = Tuple.Create<object, bool>("YV1", true);
                var modCom = new ModComSettings { autosetSettings = true };
                var settings = Assert.IsType<ElmDevComSettings>(Assert.Single(host.Settings(ElementType.Device)));
                settings.name = CardHost.Prefix + "txtMake";

                var sheet = host.Open<VehicleCardElmDevComOptCertSheet>(SettingsType.Module, ElementType.Device, settings, new IAutoGRAPHSettings[] { modCom });
                var make = CardHost.Field<TextEdit>(sheet, "txtMake");
                var vin = CardHost.Field<ButtonEdit>(sheet, "txtVIN");
                Assert.Equal("VOLVO", make.EditValue);
                Assert.False(make.Properties.ReadOnly);
                Assert.Equal("YV1", vin.EditValue);
                Assert.True(vin.Properties.ReadOnly);
                // A device without a default parent gets one made for it.
                host.Registry.Verify(r => r.SetProps(ElementType.Device, host.DeviceId, It.Is<RegistryProperty>(p => p.name == "DefaultParentID" && p.IsDirectory), false, It.IsAny<DateTime>()));

                make.EditValue = "SCANIA";
                sheet.SetSettings(host.Shell.Object, settings, ElementType.Device, host.DeviceId);

                // Saved without asking (automatic saving is on): the values at the device's own
                // level, not the inherited one.
                var saved = host.Saved.Single(p => p.name == CardHost.Prefix + "txtMake");
                Assert.Equal("SCANIA", saved.value);
                Assert.False(saved.inherited);
                Assert.DoesNotContain(host.Saved, p => p.name == CardHost.Prefix + "txtVIN");
            }
        }

        [Fact]
        public void TypingInAnInheritedFieldMakesItOwnAndFullResetReturnsItToTheParent()
        {
            using (var host = new CardHost())
            {
                host.Values[CardHost.Prefix + "txtVIN"] = Tuple.Create<object, bool>("YV1", true);
                var settings = new ElmDevComSettings();
                var sheet = host.Open<VehicleCardElmDevComOptCertSheet>(SettingsType.Module, ElementType.Device, settings, new IAutoGRAPHSettings[] { new ModComSettings() });
                var vin = CardHost.Field<ButtonEdit>(sheet, "txtVIN");
                var onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);

                var key = new KeyPressEventArgs('x');
                onKeyPress.Invoke(vin, new object[] { key });
                Assert.Equal('X', key.KeyChar);
                Assert.True(key.Handled);
                Assert.False(vin.Properties.ReadOnly);
                var own = host.Saved.Single(p => p.name == CardHost.Prefix + "txtVIN");
                Assert.Equal("YV1", own.value);
                Assert.False(own.inherited);

                // The field's button opens its menu; Full Reset saves it as inherited from the parent.
                host.Saved.Clear();
                vin.PerformClick(vin.Properties.Buttons[0]);
                CardHost.Field<DevExpress.XtraBars.PopupMenu>(sheet, "bm_TableMenu").HidePopup();
                CardHost.Field<DevExpress.XtraBars.BarButtonItem>(sheet, "bbFromParent").PerformClick();
                Assert.True(host.Saved.Single(p => p.name == CardHost.Prefix + "txtVIN").inherited);
                Assert.DoesNotContain(host.Saved, p => p.name != CardHost.Prefix + "txtVIN" && p.inherited);
            }
        }

        [Fact]
        public void KeysTypedAfterAnInheritedFieldIsMadeOwnReachTheField()
        {
            using (var host = new CardHost())
            {
                host.Values[CardHost.Prefix + "txtVIN"] = Tuple.Create<object, bool>("YV1", true);
                var sheet = host.Open<VehicleCardElmDevComOptCertSheet>(SettingsType.Module, ElementType.Device, new ElmDevComSettings(), new IAutoGRAPHSettings[] { new ModComSettings() });
                var vin = CardHost.Field<ButtonEdit>(sheet, "txtVIN");
                var onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                onKeyPress.Invoke(vin, new object[] { new KeyPressEventArgs('y') }); // the first key makes the field own

                var key = new KeyPressEventArgs('v');
                onKeyPress.Invoke(vin, new object[] { key });
                Assert.False(key.Handled);
            }
        }

        [Fact]
        public void RunningCertificateSheetIsLockedAndReloadsForTheSelectedDevice()
        {
            using (var host = new CardHost())
            {
                var sheet = host.Open<VehicleCardElmDevComOptCertSheet>(SettingsType.Running, ElementType.None, null);
                var make = CardHost.Field<TextEdit>(sheet, "txtMake");
                var vin = CardHost.Field<ButtonEdit>(sheet, "txtVIN");
                Assert.True(make.Properties.ReadOnly);
                Assert.False(vin.Properties.Buttons[0].Visible);
                Assert.False(CardHost.Field<PanelControl>(sheet, "panelControl1").Visible);

                var selected = Guid.NewGuid();
                host.Viewer.As<UIViewerProvider>().Setup(v => v.GetCurrentDSGroupOrDevice()).Returns(selected);
                host.Values[CardHost.Prefix + "txtMake"] = Tuple.Create<object, bool>("MAN", false);
                host.Module.FireChanges(host.Shell.Object, SettingsType.ElementTypes, ElementType.None, null, Guid.Empty);

                Assert.Equal("MAN", make.EditValue);
                Assert.Equal(selected, ((global::AGInterfaces.UI.IViewer)host.Module).GetCurrentGroupOrDevice(host.Shell.Object));
                host.Registry.Verify(r => r.GetProps(ElementType.Device, selected, true, It.IsAny<RegistryProperty[]>(), It.IsAny<DateTime>()));
            }
        }

        [Fact]
        public void EnterMovesToTheNextFieldAndUpBack()
        {
            using (var host = new CardHost())
            {
                var sheet = host.Open<VehicleCardElmDevComOptCertSheet>(SettingsType.Running, ElementType.None, null);
                var make = CardHost.Field<TextEdit>(sheet, "txtMake");
                var model = CardHost.Field<TextEdit>(sheet, "txtModel");
                var onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);

                var enter = new KeyEventArgs(Keys.Enter);
                onKeyDown.Invoke(make, new object[] { enter });
                Assert.True(enter.Handled);
                Assert.True(model.ContainsFocus);

                onKeyDown.Invoke(model, new object[] { new KeyEventArgs(Keys.Up) });
                Assert.True(make.ContainsFocus);
            }
        }
    }
}
