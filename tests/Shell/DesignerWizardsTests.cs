using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>The device-data handler's parameter designer, in the elements window on a device, runs its wizards.</summary>
    public class DesignerWizardsTests
    {
        /// <summary>
        /// The device's parameters designer (the handler's first sheet of a device) lists the parameter groups and the common
        /// group's parts; the working time control part, focused, shows its wizard; what is set in it is kept in the part when
        /// the processed-area part and the speed part are focused next and set in their wizards; after the window's OK they are the parts' settings in
        /// the device's parameter settings, the parts parameters of the device, and a scheme saved with them and opened again
        /// keeps them.
        /// </summary>
        [Fact]
        public void CommonPartsSetInTheirWizardsAreTheDevicesAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var wizard = Assert.IsType<WorkingTimeControlUC>(RunWizard(Assert.IsType<DesignerPanel>(sheet), CommonChildType.WorkingTimeControl));
                    Field<DevExpress.XtraEditors.CheckEdit>(wizard, "maxDrivingTimeOvertimeCheckEdit").Checked = true;
                    Field<DevExpress.XtraEditors.SpinEdit>(wizard, "maxDrivintTimeSpinEdit").EditValue = 270m;
                    // the next part focused: what the first one's wizard shows is kept in it
                    var areas = Assert.IsType<AreasUC>(RunWizard((DesignerPanel)sheet, CommonChildType.AreaCalculation));
                    Field<DevExpress.XtraEditors.CheckEdit>(areas, "prcbEnable").Checked = true;
                    Field<DevExpress.XtraEditors.SpinEdit>(areas, "seCaptureTimeout").EditValue = 15m;
                    var speed = Assert.IsType<SpeedUC>(RunWizard((DesignerPanel)sheet, CommonChildType.Speed));
                    Field<DevExpress.XtraEditors.SpinEdit>(speed, "spinEditMinValue").EditValue = 75m;
                });
                Kept(DeviceParameters(added, van.GUID));

                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                Kept(DeviceParameters(Assert.Single(reopened.installedModules, m => m.GUID == added.GUID), van.GUID));
            });

            void Kept(CalcPrmsSettings stored)
            {
                var part = stored.designerParamsList.GetCommonExpressionByChildType(CommonChildType.WorkingTimeControl);
                var control = Assert.IsType<WorkingTimeControlSettings>(part.Settings);
                Assert.True(control.OvertimeControlEnabled);
                Assert.Equal(270m, control.MaximumDrivingTime);
                Assert.Contains(stored.parameters.OfType<DeviceParameter>(), p => p.byDesigner && p.name == part.ParamField);
                var fields = Assert.IsType<FieldsSettings>(stored.designerParamsList.GetCommonExpressionByChildType(CommonChildType.AreaCalculation).Settings);
                Assert.True(fields.EnableFieldsComputing);
                Assert.Equal(15, fields.CaptureTimeout);
                Assert.Equal(75m, Assert.IsType<SpeedSettings>(stored.designerParamsList.GetCommonExpressionByChildType(CommonChildType.Speed).Settings).MaximumLimit);
            }
        }

        /// <summary>
        /// A sensor added under the designer's sensors group shows the sensor wizard; the expression it is read from is
        /// picked in its drop-down tree (closing it gives the sensor's description) and the sensor set off: after the
        /// window's OK, and in the scheme saved and opened again, the sensor's settings read that expression, off, compared.
        /// </summary>
        [Fact]
        public void SensorAddedInTheDesignerKeepsTheExpressionPickedInItsWizardAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                Guid speedPart = Guid.Empty;
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var designer = Assert.IsType<DesignerPanel>(sheet);
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
                    var designerParams = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams");
                    speedPart = designerParams.GetCommonExpressionByChildType(CommonChildType.Speed).ParamGuid;
                    tree.FocusedNode = tree.FindNodeByKeyID(designerParams.GetParamByType(ParamGroupType.Sensor).ParamGuid);
                    Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
                    var sensor = Assert.IsType<SensorUC>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>()));
                    Field<DevExpress.XtraEditors.ImageComboBoxEdit>(sensor, "imcbOnOff").EditValue = false;
                    var sensorTree = Field<DevExpress.XtraTreeList.TreeList>(sensor, "paramTree");
                    sensorTree.FocusedNode = sensorTree.FindNodeByKeyID(speedPart);
                    sensor.ContainerEditParam.ShowPopup();
                    sensor.ContainerEditParam.ClosePopup();
                    Assert.StartsWith(designerParams.Single(p => p.ParamGuid == speedPart).ParamDescription, (string)sensor.ContainerEditParam.EditValue);
                });
                Kept(DeviceParameters(added, van.GUID));

                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                Kept(DeviceParameters(Assert.Single(reopened.installedModules, m => m.GUID == added.GUID), van.GUID));

                void Kept(CalcPrmsSettings stored)
                {
                    var sensor = Assert.IsType<SensorSettings>(Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Sensor).Settings);
                    Assert.False(sensor.SensorOn);
                    Assert.Equal(speedPart, sensor.ExpressionGuid);
                    Assert.True(sensor.IsCompared);
                }
            });
        }

        /// <summary>
        /// A click on the button the designer's sensors group row shows adds a sensor, "Sensors 1", and shows its wizard; a click on
        /// the sensor row's delete button (its last) removes it.
        /// </summary>
        [Fact]
        public void SensorsRowsButtonAddsASensorWithItsWizardAndItsDeleteButtonRemovesIt()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "paramTree");
                    var sensors = tree.FindNodeByKeyID(Field<System.Collections.Generic.List<DesignerParam>>(sheet, "designerParams").GetParamByType(ParamGroupType.Sensor).ParamGuid);
                    tree.MakeNodeVisible(sensors);
                    ClickCell(tree, sensors, -tree.RowHeight / 2);
                    Assert.Equal("Sensors 1", Assert.Single(Field<System.Collections.Generic.List<DesignerParam>>(sheet, "designerParams").OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Sensor).ParamDescription);
                    Assert.IsType<SensorUC>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(sheet, "scrollHost").Controls.OfType<BasicUC>()));
                    ClickCell(tree, tree.FocusedNode, -tree.RowHeight / 2);
                    Assert.DoesNotContain(Field<System.Collections.Generic.List<DesignerParam>>(sheet, "designerParams").OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Sensor);
                });
            });
        }

        /// <summary>Focuses the designer's part of the common group and gives the wizard it shows.</summary>
        internal static BasicUC RunWizard(DesignerPanel panel, CommonChildType part)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(panel, "paramTree");
            var expression = Field<System.Collections.Generic.List<DesignerParam>>(panel, "designerParams").GetCommonExpressionByChildType(part);
            tree.FocusedNode = tree.FindNodeByKeyID(expression.ParamGuid);
            return Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(panel, "scrollHost").Controls.OfType<BasicUC>());
        }

        internal static CalcPrmsSettings DeviceParameters(AutoGRAPHShell.InstalledModule module, Guid device)
        {
            return ((IAutoGRAPHShell)module.ShellProvider).GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, device).OfType<CalcPrmsSettings>().Single();
        }

        /// <summary>The scheme (its module and devices) saved in a scheme folder and loaded back, as the shell's scheme storage does.</summary>
        internal static AutoGRAPHShell.SchemeOpeningResult SavedAndLoaded(AutoGRAPHShell.UI.Classes.GlobalSettings settings, AutoGRAPHShell.InstalledModule module)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                var logger = NLog.LogManager.GetLogger("test");
                var names = new ManualFullSchemeFileNameGenerator(folder);
                var storage = new QuantSchemeStorage(logger, names, new FilesSchemeContentStorage(logger, names), null,
                    new SharpSchemeSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings),
                    new ElementSerializer(new MsgPackElementSettingsSerializer(MsgPack.Serialization.MessagePackSerializer.Get<AutoGRAPHSettings[]>()))) { CanSaveToSync = false };
                Guid id = settings.CurrentScheme.GUID;
                var stored = new AutoGRAPHShell.CustomStoreModule { ClassName = module.ModuleInfo.TypeFullName, ModuleName = module.ModuleInfo.ModuleName, ModuleGuid = module.GUID };
                Assert.True(storage.Save(id, new AutoGRAPHShell.SchemeOpeningResult
                {
                    SchemeStore = new AutoGRAPHShell.SchemeStore { GUID = id, Modules = new[] { stored } },
                    SecurityStore = new AutoGRAPHShell.SecurityStore(),
                    DevicesStore = new AutoGRAPHShell.ElementsStore(settings.Devices.Nodes)
                }));
                return storage.Load(id);
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A sensor's description and off description typed on its main settings page are shown again when the focus comes
        /// back to the sensor, and are the sensor's after OK.
        /// </summary>
        [Fact]
        public void SensorsDescriptionsTypedOnItsMainSettingsPageAreKept()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var designer = Assert.IsType<DesignerPanel>(sheet);
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
                    var sensors = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").GetParamByType(ParamGroupType.Sensor).ParamGuid;
                    tree.FocusedNode = tree.FindNodeByKeyID(sensors);
                    Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
                    var page = Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls[0];
                    Field<DevExpress.XtraEditors.CheckEdit>(page, "OffStatusCb").Checked = true;
                    Field<DevExpress.XtraEditors.ButtonEdit>(page, "DescriptionButton").MaskBox.Text = "Door open";
                    Field<DevExpress.XtraEditors.ButtonEdit>(page, "OffDescriptionButton").MaskBox.Text = "Door shut";
                    var sensor = tree.FocusedNode;
                    tree.FocusedNode = tree.FindNodeByKeyID(sensors);
                    tree.FocusedNode = sensor;
                    page = Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls[0];
                    Assert.Equal("Door open", Field<DevExpress.XtraEditors.ButtonEdit>(page, "DescriptionButton").EditValue);
                    Assert.Equal("Door shut", Field<DevExpress.XtraEditors.ButtonEdit>(page, "OffDescriptionButton").EditValue);
                });
                var kept = Assert.IsType<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings.SensorMainSettings>(
                    Assert.Single(DeviceParameters(added, van.GUID).designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Sensor).MainSettings);
                Assert.Equal("Door open", kept.DescriptionCaption);
                Assert.Equal("Door shut", kept.OffDescriptionCaption);
            });
        }
    }
}
