using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.DesignerWizardsTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>The device-data handler's parameter designer runs the consumption wizard (with its first page) and the tech control wizard.</summary>
    public class ConsumptionAndTechControlWizardsTests
    {
        /// <summary>
        /// A consumption added under the designer's consumptions group shows the consumption wizard and, above it, its first
        /// page; the expression it is counted from is picked in the wizard's drop-down tree and the page set to the levels'
        /// difference: after the window's OK, and in the scheme saved and opened again, the consumption reads that
        /// expression and is worked out by the difference.
        /// </summary>
        [Fact]
        public void ConsumptionAddedInTheDesignerKeepsItsExpressionAndWayAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            Guid speedPart = Guid.Empty;
            InDesignerOfANewDevice(designer =>
            {
                var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
                var designerParams = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams");
                speedPart = designerParams.GetCommonExpressionByChildType(CommonChildType.Speed).ParamGuid;
                tree.FocusedNode = tree.FindNodeByKeyID(designerParams.GetParamByType(ParamGroupType.Consumption).ParamGuid);
                Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
                var page = Assert.IsType<ConsumptionMainSettingsUC>(Assert.Single(Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls.OfType<BasicMainSettingsUC>()));
                Field<DevExpress.XtraEditors.CheckEdit>(page, "rbtnDifferenceConsumption").Checked = true;
                var consumption = Assert.IsType<ConsumptionUC>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>()));
                var counters = Field<DevExpress.XtraTreeList.TreeList>(consumption, "paramTree");
                counters.FocusedNode = counters.FindNodeByKeyID(speedPart);
                consumption.ContainerEditParam.ShowPopup();
                consumption.ContainerEditParam.ClosePopup();
                Assert.StartsWith(designerParams.Single(p => p.ParamGuid == speedPart).ParamDescription, (string)consumption.ContainerEditParam.EditValue);
            }, (stored, shell, device) =>
            {
                var expression = Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Consumption);
                var consumption = Assert.IsType<ConsumptionSettings>(expression.Settings);
                Assert.Equal(ParamType.Expression, consumption.IsBaseParam);
                Assert.Equal(speedPart, consumption.ExpressionGuid);
                Assert.Equal(ConsumptionType.ByDiff, Assert.IsType<ConsumptionMainSettings>(expression.MainSettings).ConsumptionType);
            });
        }

        /// <summary>
        /// The designer's tech control part shows its wizard: an object added there and given a parameter (the object's
        /// Plus button, the parameter's row set in the detail view it shows) is, after the window's OK and in the scheme
        /// saved and opened again, the part's settings and an object the shell finds inspected on the device.
        /// </summary>
        [Fact]
        public void TechControlObjectAddedInItsWizardIsInspectedOnTheDeviceAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            InDesignerOfANewDevice(designer =>
            {
                var wizard = Assert.IsType<TechControlUC>(RunWizard(designer, CommonChildType.TechControl));
                Field<DevExpress.XtraEditors.SimpleButton>(wizard, "btnAddObject").PerformClick();
                Assert.True(Pump(() => Field<System.Collections.IList>(wizard, "prmListSource").Count > 0)); // the parameters it offers are read by a task the wizard starts
                var buttons = Field<DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit>(wizard, "Lookup_Object");
                Invoke(wizard, "Lookup_Object_ButtonPressed", buttons, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(buttons.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
                var parameters = Field<DevExpress.XtraGrid.Views.Grid.GridView>(wizard, "gv_DesignerRows").GetDetailView(0, 0);
                parameters.SetRowCellValue(0, parameters.Columns["Name"], "Hours");
                parameters.SetRowCellValue(0, parameters.Columns["Interval"], 250.0);
            }, (stored, shell, device) =>
            {
                var control = Assert.IsType<TechControlSettings>(stored.designerParamsList.GetCommonExpressionByChildType(CommonChildType.TechControl).Settings);
                var inspected = Assert.Single(control.InspectedObjects);
                Assert.False(string.IsNullOrEmpty(inspected.Name));
                var parameter = Assert.Single(inspected.Parameters);
                Assert.Equal("Hours", parameter.Name);
                Assert.Equal(250.0, parameter.Interval);
                Assert.Equal(inspected.Name, Assert.Single(shell.GetInspectedObjects(device)).Name);
            });
        }

        /// <summary>
        /// A consumption counted from the device's own parameter (a counter): the wizard offers it, shows the counter's
        /// impulses and coefficient once it is picked and, the consumption focused again, restores it by its field (the
        /// device's parameters are offered anew each time); the consumption keeps the counter's field.
        /// </summary>
        [Fact]
        public void ConsumptionCountedFromTheDevicesCounterKeepsTheCountersFieldAndShowsItAgain()
        {
            InDesignerOfANewDevice(designer =>
            {
                var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
                var designerParams = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams");
                tree.FocusedNode = tree.FindNodeByKeyID(designerParams.GetParamByType(ParamGroupType.Consumption).ParamGuid);
                Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
                Guid consumptionGuid = designerParams.Last().ParamGuid;
                var consumption = Assert.IsType<ConsumptionUC>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>()));
                var counters = Field<DevExpress.XtraTreeList.TreeList>(consumption, "paramTree");
                var counter = Assert.Single((System.Collections.Generic.List<DesignerParamExpression>)counters.DataSource, p => p.paramType == ParamType.BaseParam);
                counters.FocusedNode = counters.FindNodeByKeyID(counter.ParamGuid);
                consumption.ContainerEditParam.ShowPopup();
                consumption.ContainerEditParam.ClosePopup();
                Assert.True(consumption.panelMain.Visible);

                tree.FocusedNode = tree.FindNodeByKeyID(designerParams.GetCommonExpressionByChildType(CommonChildType.Speed).ParamGuid);
                tree.FocusedNode = tree.FindNodeByKeyID(consumptionGuid);
                consumption = Assert.IsType<ConsumptionUC>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>()));
                Assert.Equal("Flowmeter", (string)consumption.ContainerEditParam.EditValue);
                Assert.True(consumption.panelMain.Visible);
            }, (stored, shell, device) =>
            {
                var consumption = Assert.IsType<ConsumptionSettings>(Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Consumption).Settings);
                Assert.Equal(ParamType.BaseParam, consumption.IsBaseParam);
                Assert.Equal("Freq1", consumption.BaseParamField);
            }, new DeviceParameter { name = "Freq1", caption = "Flowmeter" });
        }

        /// <summary>
        /// A scheme with the device-data handler and a new device (with the parameters given): the designer of the device's parameters is edited in the
        /// elements window and OK pressed; what is kept is checked in the device's parameter settings then, and again in
        /// the scheme saved and opened again.
        /// </summary>
        private static void InDesignerOfANewDevice(Action<DesignerPanel> edit, Action<CalcPrmsSettings, AGInterfaces.UI.IAutoGRAPHShell, Guid> kept, params DeviceParameter[] parameters)
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                var own = DeviceParameters(added, van.GUID);
                own.parameters = own.parameters.Concat(parameters).ToArray();
                EditSheetAndOK(window, added, van.GUID, sheet => edit(Assert.IsType<DesignerPanel>(sheet)));
                kept(DeviceParameters(added, van.GUID), (AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider, van.GUID);

                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                var module = Assert.Single(reopened.installedModules, m => m.GUID == added.GUID);
                kept(DeviceParameters(module, van.GUID), (AGInterfaces.UI.IAutoGRAPHShell)module.ShellProvider, van.GUID);
            });
        }
    }
}
