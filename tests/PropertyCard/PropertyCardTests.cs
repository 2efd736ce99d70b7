using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.ModuleProviders;
using AGInterfaces.UI;
using AutoGRAPHPropertyCard;
using AutoGRAPHPropertyCard.UI;
using DevExpress.XtraEditors;
using Moq;
using Xunit;
using CardModule = AutoGRAPHPropertyCard.UI.PropertyCard;

namespace Tests.PropertyCard
{
    /// <summary>
    /// The property card module as the shell drives it: a fake shell holding the card settings and a
    /// properties registry with the values of one device; the module's panels opened in a shown form.
    /// </summary>
    internal sealed class CardHost : IDisposable
    {
        internal readonly Mock<global::AGInterfaces.UI.IAutoGRAPHShell> Shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
        internal readonly Mock<IPropertiesRegistryProvider> Registry = new Mock<IPropertiesRegistryProvider>();
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal readonly List<RegistryProperty[]> Saved = new List<RegistryProperty[]>();
        internal readonly global::AGInterfaces.UI.IAutoGRAPHModule Module = new CardModule();
        internal readonly Guid DeviceId = Guid.NewGuid();
        internal PropertyControls Card;
        private Form form;

        internal CardHost(PropertyControls card)
        {
            Card = card;
            Shell.Setup(s => s.PropertiesRegistry).Returns(Registry.Object);
            Shell.Setup(s => s.GetMySettings(It.IsAny<SettingsType>(), It.IsAny<ElementType>(), It.IsAny<Guid>(), It.IsAny<InheritType>()))
                .Returns(() => new IAutoGRAPHSettings[] { Card });
            Registry.Setup(r => r.GetPropsTable(It.IsAny<ElementType>(), DeviceId, true, It.IsAny<RegistryProperty[]>(), true))
                .Callback((ElementType e, Guid g, bool i, RegistryProperty[] props, bool t) =>
                {
                    foreach (var prop in props)
                        prop.value = Values.TryGetValue(prop.name, out var value) ? value : null;
                });
            Registry.Setup(r => r.SetPropsTable(ElementType.Devices, DeviceId, It.IsAny<RegistryProperty[]>()))
                .Callback((ElementType e, Guid g, RegistryProperty[] props) => Saved.Add(props));
        }

        internal static PropertyControlItem Item(string caption, PropType type, string property, params PropertyControlSubItem[] subItems)
        {
            return new PropertyControlItem { name = "ed" + property, caption = caption, propertyType = type, propertyName = property, subItems = subItems };
        }

        internal static PropertyControlItem Group(string caption, params PropertyControlItem[] children)
        {
            return new PropertyControlItem { name = "grp" + caption, caption = caption, hl = true, childItems = children };
        }

        /// <summary>The shell asks the module for its controls of a kind and shows the one it gets.</summary>
        internal T Open<T>(SettingsType type, ElementType element) where T : ModuleControl
        {
            var controls = Module.GetModuleControls(Shell.Object, type, element, ModuleControlsFlags.None, null, new IAutoGRAPHSettings[] { Card }, null, null);
            var control = Assert.IsType<T>(Assert.Single(controls));
            form = new Form { Size = new Size(700, 500) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        internal static T Editor<T>(Control card, string property) where T : BaseEdit
        {
            return Assert.IsType<T>(Find<BaseEdit>(card).Single(e => (string)e.Tag == property));
        }

        internal static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (var inner in Find<T>(child))
                    yield return inner;
            }
        }

        public void Dispose()
        {
            form?.Dispose();
        }
    }

    public class PropertyCardTests
    {
        private static PropertyControls DeviceCard()
        {
            return new PropertyControls
            {
                ApplyTo = ElementType.Devices,
                Controls = new[]
                {
                    CardHost.Item("Plate", PropType.String, "PLATE"),
                    CardHost.Item("Fuel", PropType.Enum, "FUEL", new PropertyControlSubItem { Value = 1, Caption = "Diesel" }, new PropertyControlSubItem { Value = 2, Caption = "Petrol" }),
                    CardHost.Item("Active", PropType.Boolean, "ACTIVE"),
                    CardHost.Group("Body", CardHost.Item("Mass", PropType.Number, "MASS"))
                }
            };
        }

        [Fact]
        public void ViewerCardShowsTheDevicesPropertiesReadOnly()
        {
            using (var host = new CardHost(DeviceCard()))
            {
                host.Values["PLATE"] = "AB123";
                host.Values["FUEL"] = "Petrol";
                host.Values["MASS"] = 1500m;
                var panel = host.Open<PropertyCardPanel>(SettingsType.Panels, ElementType.Devices);
                Assert.Equal("Objects", panel.Text);

                panel.GetSettings(host.Shell.Object, null, ElementType.Devices, host.DeviceId);

                Assert.Equal("AB123", CardHost.Editor<TextEdit>(panel, "PLATE").Text);
                Assert.Equal(1, CardHost.Editor<RadioGroup>(panel, "FUEL").SelectedIndex);
                Assert.Equal(CheckState.Indeterminate, CardHost.Editor<CheckEdit>(panel, "ACTIVE").CheckState);
                Assert.Equal(1500m, CardHost.Editor<SpinEdit>(panel, "MASS").EditValue);
                Assert.All(CardHost.Find<BaseEdit>(panel), e => Assert.True(e.ReadOnly));
            }
        }

        [Fact]
        public void SettingsSheetCardSavesTheEditedValuesUnderItsCategory()
        {
            using (var host = new CardHost(DeviceCard()))
            {
                RegistryProperty category = null;
                host.Registry.Setup(r => r.SetProps(ElementType.Devices, host.DeviceId, It.IsAny<RegistryProperty>(), false))
                    .Callback((ElementType e, Guid g, RegistryProperty p, bool s) => category = p);
                host.Values["PLATE"] = "AB123";
                host.Values["MASS"] = 1500m;
                var panel = host.Open<PropertyCardPanel>(SettingsType.ModuleInd, ElementType.Devices);
                panel.GetSettings(host.Shell.Object, null, ElementType.Devices, host.DeviceId);

                var plate = CardHost.Editor<TextEdit>(panel, "PLATE");
                Assert.False(plate.ReadOnly);
                plate.EditValue = "CD456";
                panel.SetSettings(host.Shell.Object, host.Card, ElementType.Devices, host.DeviceId);

                Assert.True(category.IsDirectory);
                Assert.Equal("PropertyCard", category.name);
                var saved = Assert.Single(host.Saved);
                Assert.Equal(new[] { "PLATE", "FUEL", "ACTIVE", "MASS" }, saved.Select(p => p.name));
                Assert.Equal("CD456", saved[0].value);
                Assert.Equal(1500m, saved[3].value);
                Assert.All(saved, p => Assert.Equal(category.ID, p.ParentID));
            }
        }

        [Fact]
        public void ClearedColourIsSavedAsNoValue()
        {
            var card = new PropertyControls { ApplyTo = ElementType.Devices, Controls = new[] { CardHost.Item("Plate", PropType.String, "PLATE"), CardHost.Item("Colour", PropType.Color, "COLOUR") } };
            using (var host = new CardHost(card))
            {
                host.Values["PLATE"] = "AB123";
                host.Values["COLOUR"] = Color.Red.ToArgb();
                var panel = host.Open<PropertyCardPanel>(SettingsType.ModuleInd, ElementType.Devices);
                panel.GetSettings(host.Shell.Object, null, ElementType.Devices, host.DeviceId);

                CardHost.Editor<ColorPickEdit>(panel, "COLOUR").EditValue = null;
                panel.SetSettings(host.Shell.Object, host.Card, ElementType.Devices, host.DeviceId);

                var saved = Assert.Single(host.Saved);
                Assert.Equal(new[] { "PLATE", "COLOUR" }, saved.Select(p => p.name));
                Assert.Equal("AB123", saved[0].value);
                Assert.Null(saved[1].value);
            }
        }

        [Fact]
        public void ValueTableShowsItsCurrentEntryAndIsNotTypedOver()
        {
            using (var host = new CardHost(DeviceCard()))
            {
                var table = new PropertyTable(PropType.String);
                table.addEntry(new PropertyTableItem(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1), "OLD"));
                table.addEntry(new PropertyTableItem(DateTime.Now.AddDays(-1), null, "NEW"));
                host.Values["PLATE"] = table;
                var panel = host.Open<PropertyCardPanel>(SettingsType.ModuleInd, ElementType.Devices);
                panel.GetSettings(host.Shell.Object, null, ElementType.Devices, host.DeviceId);

                var plate = CardHost.Editor<TextEdit>(panel, "PLATE");
                Assert.Equal("NEW", plate.Text);
                plate.EditValue = "typed";
                Assert.Equal("NEW", plate.EditValue);
            }
        }

        [Fact]
        public void CardDesignerKeepsTheEditorsItIsHanded()
        {
            var card = new PropertyControls
            {
                Controls = new[]
                {
                    CardHost.Item("Plate", PropType.Text, "PLATE"),
                    CardHost.Group("Body",
                        CardHost.Item("Mass", PropType.Number, "MASS"),
                        CardHost.Item("Fuel", PropType.RadioGroup, "FUEL", new PropertyControlSubItem { Value = 1, Caption = "Diesel" }))
                }
            };
            using (var host = new CardHost(card))
            {
                var designer = host.Open<UCProps>(SettingsType.ModuleInd, ElementType.OverallView);
                designer.GetSettings(host.Shell.Object, card, ElementType.OverallView, Guid.Empty);

                var stored = new PropertyControls();
                designer.SetSettings(host.Shell.Object, stored, ElementType.OverallView, Guid.Empty);

                Assert.NotEmpty(stored.Layout);
                Assert.Equal(new[] { "Plate", "Body" }, stored.Controls.Select(c => c.caption));
                Assert.Equal(PropType.Text, stored.Controls[0].propertyType);
                var body = stored.Controls[1];
                Assert.True(body.hl);
                Assert.Equal(new[] { "MASS", "FUEL" }, body.childItems.Select(c => c.propertyName));
                Assert.Equal(new[] { PropType.Number, PropType.RadioGroup }, body.childItems.Select(c => c.propertyType).ToArray());
                Assert.Equal("Diesel", Assert.Single(body.childItems[1].subItems).Caption);
            }
        }

        [Fact]
        public void CardDesignerLoadsAnEditorWithoutAPropertyNameInPink()
        {
            var card = new PropertyControls { Controls = new[] { CardHost.Item("Plate", PropType.Text, "PLATE"), CardHost.Item("Note", PropType.Text, null) } };
            using (var host = new CardHost(card))
            {
                var designer = host.Open<UCProps>(SettingsType.ModuleInd, ElementType.OverallView);
                designer.GetSettings(host.Shell.Object, card, ElementType.OverallView, Guid.Empty);

                var editors = CardHost.Find<BaseEdit>(designer).ToList();
                Assert.Equal(new[] { "PLATE", null }, editors.Select(e => (string)e.Tag));
                Assert.Equal(Color.Pink, editors[1].BackColor);
            }
        }

        [Fact]
        public void CardIsOfferedOnlyForTheListItAppliesTo()
        {
            using (var host = new CardHost(new PropertyControls { ApplyTo = ElementType.GeoFences }))
            {
                var module = host.Module;
                Assert.Null(module.GetModuleControls(host.Shell.Object, SettingsType.ModuleInd, ElementType.Devices, ModuleControlsFlags.None, null, host.Card, null, null));
                var card = Assert.IsType<PropertyCardPanel>(Assert.Single(module.GetModuleControls(host.Shell.Object, SettingsType.ModuleInd, ElementType.GeoFences, ModuleControlsFlags.None, null, host.Card, null, null)));
                Assert.Equal("Geofences", card.Text);

                host.Card = new PropertyControls { ApplyTo = ElementType.Object };
                // The core's Object list is the UI's Devices: the card of the devices.
                Assert.IsType<PropertyCardPanel>(Assert.Single(module.GetModuleControls(host.Shell.Object, SettingsType.Panels, ElementType.Devices, ModuleControlsFlags.None, null, null, null, null)));

                // Per-element settings exist only for the element type the scheme's card applies to.
                Assert.IsType<ElmIndSettings>(Assert.Single(module.GetSettingsObject(host.Shell.Object, SettingsType.Control, ElementType.Object)));
                Assert.Null(module.GetSettingsObject(host.Shell.Object, SettingsType.Control, ElementType.Driver));
                Assert.Equal(ElementType.Object, Assert.IsType<PropertyControls>(Assert.Single(module.GetSettingsObject(host.Shell.Object, SettingsType.Control, ElementType.Scheme))).ApplyTo);

                // An empty settings array is replaced by a default card.
                var result = module.SettingsObjectValidate(host.Shell.Object, new IAutoGRAPHSettings[0], new List<string>(), Guid.Empty);
                Assert.IsType<PropertyControls>(Assert.Single((IAutoGRAPHSettings[])result.settingsArray));
            }
        }

        [Fact]
        public void AddDialogReturnsTheChosenListKind()
        {
            using (var dialog = new ConstructorAddedType())
            {
                dialog.Show();
                var choice = (RadioGroup)typeof(ConstructorAddedType).GetField("radioGroup1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Assert.Equal(0, choice.SelectedIndex);
                choice.SelectedIndex = 2;
                dialog.Close();
                Assert.Equal(ElementType.GeoFences, dialog.AddedType);
            }
        }
    }
}
