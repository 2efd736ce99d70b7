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
    /// <summary>The device-data handler's parameter designer runs the consumption wizard and its first page.</summary>
    public class ConsumptionWizardTests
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
                });
                Kept(DeviceParameters(added, van.GUID));

                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                Kept(DeviceParameters(Assert.Single(reopened.installedModules, m => m.GUID == added.GUID), van.GUID));

                void Kept(CalcPrmsSettings stored)
                {
                    var expression = Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Consumption);
                    var consumption = Assert.IsType<ConsumptionSettings>(expression.Settings);
                    Assert.Equal(ParamType.Expression, consumption.IsBaseParam);
                    Assert.Equal(speedPart, consumption.ExpressionGuid);
                    Assert.Equal(ConsumptionType.ByDiff, Assert.IsType<ConsumptionMainSettings>(expression.MainSettings).ConsumptionType);
                }
            });
        }
    }
}
