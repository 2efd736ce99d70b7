using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AGInterfaces.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using Moq;
using Xunit;

namespace Tests.Shell
{
    public class ValueOrReestrEditorTests
    {
        private static object Member(object owner, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Type type = owner.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, flags);
                if (field != null)
                    return field.GetValue(owner);
                type = type.BaseType;
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        [Fact]
        public void EditorOffersTheRegistryPropertiesOfItsTypeAndTakesTheOneChosen()
        {
            Guid scheme = Guid.NewGuid();
            var registry = new Mock<IPropertiesRegistryProvider>();
            registry.Setup(r => r.GetPropTypes(ElementType.Scheme, scheme, true)).Returns(new Dictionary<string, PropType>
            {
                { "tankVolume", PropType.Double }, { "driverName", PropType.String }, { "speedLimit", PropType.Double }
            });
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.PropertiesRegistry).Returns(registry.Object);

            using (var editor = new ValueOrReestrPopupContainer())
            {
                var given = new ValueOrReestrParam { value = 5m };
                editor.EditValue = given;
                Assert.NotSame(given, editor.EditValue);
                Assert.Equal(5m.ToString(), editor.Text);

                editor.setAGParams(shell.Object, scheme, PropType.Double);
                editor.ShowPopup();
                var popup = (ValueOrReestrPopupContainerPopupForm)Member(editor, "popupForm");
                var control = (ValueOrReestrUC)Member(popup, "valueControl");
                var list = (ListBoxControl)Member(control, "paramsListBox");
                Assert.Equal(new[] { "tankVolume", "speedLimit" }, list.Items.Cast<object>().Select(i => i.ToString()).ToArray());

                ((CheckEdit)Member(control, "reestrRadio")).Checked = true;
                Assert.False(((CheckEdit)Member(control, "valueRadio")).Checked);
                list.SelectedItem = "speedLimit";
                control.GetType().GetMethod("okButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null, EventArgs.Empty });

                var chosen = Assert.IsType<ValueOrReestrParam>(editor.EditValue);
                Assert.True(chosen.IsReestrUsed);
                Assert.Equal("speedLimit", chosen.ParamName);
                Assert.Equal("speedLimit", editor.Text);
                Assert.False(popup.Visible);
                popup.Dispose();
            }
        }

        /// <summary>
        /// One editor takes a registry property for a first value, then a plain number for a second: the first value keeps its
        /// registry property (the second is edited in its own object, not in the first's).
        /// </summary>
        [Fact]
        public void EditorKeepsTheFirstValueWhenASecondIsEditedAfterIt()
        {
            Guid scheme = Guid.NewGuid();
            var registry = new Mock<IPropertiesRegistryProvider>();
            registry.Setup(r => r.GetPropTypes(ElementType.Scheme, scheme, true)).Returns(new Dictionary<string, PropType> { { "speedLimit", PropType.Double } });
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.PropertiesRegistry).Returns(registry.Object);

            using (var editor = new ValueOrReestrPopupContainer())
            {
                editor.EditValue = new ValueOrReestrParam { value = 5m };
                editor.setAGParams(shell.Object, scheme, PropType.Double);
                var popup = (ValueOrReestrPopupContainerPopupForm)Member(editor, "popupForm");
                var control = (ValueOrReestrUC)Member(popup, "valueControl");
                var ok = control.GetType().GetMethod("okButton_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                editor.ShowPopup();
                ((CheckEdit)Member(control, "reestrRadio")).Checked = true;
                ((ListBoxControl)Member(control, "paramsListBox")).SelectedItem = "speedLimit";
                ok.Invoke(control, new object[] { null, EventArgs.Empty });
                var first = Assert.IsType<ValueOrReestrParam>(editor.EditValue);

                editor.EditValue = new ValueOrReestrParam { value = 7m };
                editor.ShowPopup();
                ok.Invoke(control, new object[] { null, EventArgs.Empty });

                var second = Assert.IsType<ValueOrReestrParam>(editor.EditValue);
                Assert.False(second.IsReestrUsed);
                Assert.Equal(7m, second.value);
                Assert.True(first.IsReestrUsed);
                Assert.Equal("speedLimit", first.ParamName);
                popup.Dispose();
            }
        }
    }
}
