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
    }
}
