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
    /// <summary>The designer's tank, level, temperature and final parameters wizards, on a device in the elements window.</summary>
    public class LevelWizardsTests
    {
        /// <summary>
        /// A tank added under the designer's tanks group shows the tank wizard; the fuel level it is read from is picked in its
        /// drop-down tree and its detection of lowerings and additional raising limit set: after the window's OK, and in the
        /// scheme saved and opened again, the tank's settings keep them.
        /// </summary>
        [Fact]
        public void TankAddedInTheDesignerKeepsItsLevelAndDetectionAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            Guid level = Guid.Empty;
            InDesigner(designer =>
            {
                Added<LevelUC>(designer, ParamGroupType.FuelLevel);
                level = LastExpression(designer).ParamGuid;
                var tank = Added<TankUC>(designer, ParamGroupType.Tanks);
                Picked(tank, level);
                Field<DevExpress.XtraEditors.LookUpEdit>(tank, "lookUpEditTypelowering").EditValue = ChangesDetectionType.WithMaxMinvalues;
                Field<DevExpress.XtraEditors.CheckEdit>(tank, "checkEditRaisingLimitDO").Checked = true;
                Field<DevExpress.XtraEditors.SpinEdit>(tank, "spinEditOffLimitInMovingRaising").EditValue = 12m;
            }, stored =>
            {
                var tank = Assert.IsType<TankSettings>(Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Tanks).Settings);
                Assert.Equal(level, tank.ExpressionGuid);
                Assert.Equal(ChangesDetectionType.WithMaxMinvalues, tank.TypeLowering);
                Assert.True(tank.IsAdditionalLimitRaising);
                Assert.Equal(12, tank.OffLimitInMovingRaising);
            });
        }

        /// <summary>
        /// A consumption counted by tank offers the device's tanks (the expressions added under the designer's tanks group) on
        /// its first page: the one picked is the consumption's tank after OK and after save and open.
        /// </summary>
        [Fact]
        public void ConsumptionByTankOffersTheDevicesTanksAndKeepsTheOnePicked()
        {
            Guid tank = Guid.Empty;
            InDesigner(designer =>
            {
                Added<TankUC>(designer, ParamGroupType.Tanks);
                tank = LastExpression(designer).ParamGuid;
                Added<ConsumptionUC>(designer, ParamGroupType.Consumption);
                var page = Assert.IsType<ConsumptionMainSettingsUC>(Assert.Single(Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls.Cast<System.Windows.Forms.Control>()));
                Field<DevExpress.XtraEditors.CheckEdit>(page, "rbtnConsumptionByTank").Checked = true;
                var tanks = Field<DevExpress.XtraEditors.LookUpEdit>(page, "lupTanks");
                Assert.Equal(new[] { tank }, ((System.Collections.IEnumerable)tanks.Properties.DataSource).Cast<DesignerParamExpression>().Select(t => t.ParamGuid));
                tanks.EditValue = tank;
            }, stored =>
            {
                var main = Assert.IsType<ConsumptionMainSettings>(Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Consumption).MainSettings);
                Assert.Equal(ConsumptionType.ByTank, main.ConsumptionType);
                Assert.Equal(tank, main.ParamOfConsumptionByTank);
            });
        }

        /// <summary>
        /// A fuel level added under its group shows the level wizard and the level's main settings page; the sensor it is read
        /// from is picked, its divisor and the page's noise reduction and filter (checked in its drop-down) set: shown again
        /// after the focus left it (the page at its height, the wizard below it inside the sheet), after OK and after save
        /// and open they are the level's settings and main settings.
        /// </summary>
        [Fact]
        public void FuelLevelAddedInTheDesignerKeepsItsSourceAndMainSettingsAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            Guid sensor = Guid.Empty, filter = Guid.Empty;
            InDesigner(designer =>
            {
                Added<SensorUC>(designer, ParamGroupType.Sensor);
                sensor = LastExpression(designer).ParamGuid;
                Add(designer, ParamGroupType.FilterSettingsGroup);
                filter = LastExpression(designer).ParamGuid;
                var level = Added<LevelUC>(designer, ParamGroupType.FuelLevel);
                Picked(level, sensor);
                Field<DevExpress.XtraEditors.SpinEdit>(level, "numSred").EditValue = 4m;
                var page = Assert.IsType<LevelMainSettingsUC>(Assert.Single(Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls.Cast<System.Windows.Forms.Control>()));
                Field<DevExpress.XtraEditors.CheckEdit>(page, "chkReduceNoise").Checked = true;
                Field<DevExpress.XtraEditors.SpinEdit>(page, "extNoiseReduceTime").EditValue = 7m;
                CheckedFirstFilter(page, "extEmbeddedFilters");
                ShownAgain(designer, sensor);
                var head = Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel");
                var wizard = Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost");
                Assert.Equal(new LevelMainSettingsUC().Height + 3, head.Height);
                Assert.True(wizard.Top >= head.Bottom && wizard.Right <= wizard.Parent.ClientSize.Width);
            }, stored =>
            {
                var level = Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.FuelLevel);
                var settings = Assert.IsType<LevelSettings>(level.Settings);
                Assert.Equal(sensor, settings.ExpressionGuid);
                Assert.Equal(4m, settings.Divisor);
                var main = Assert.IsType<LevelMainSettings>(level.MainSettings);
                Assert.True(main.ReduceNoise);
                Assert.Equal(7m, main.NoiseTolerance);
                Assert.Equal(new[] { filter }, main.FiltrationExpressionGuidList);
            });
        }

        /// <summary>
        /// The final parameters' part of the common group shows its wizard, which lists the handler's status images (made when the
        /// scheme opens), and a temperature's main settings page (the same images) keeps its diagram's limit and its filter: shown
        /// again after the focus left it, after OK and after save and open both are the device's.
        /// </summary>
        [Fact]
        public void FinalParamsAndTemperaturePagesShowTheStatusImagesAndKeepTheirSettingsAfterOKAndAfterTheSchemeIsSavedAndOpened()
        {
            Guid filter = Guid.Empty;
            InDesigner(designer =>
            {
                Assert.NotNull(DesignerPanel.SmallImages);
                var final = Assert.IsType<FinalParamsUC>(RunWizard(designer, CommonChildType.FinalParams));
                Field<DevExpress.XtraEditors.CheckEdit>(final, "oldDataCheckEdit").Checked = true;
                Field<DevExpress.XtraEditors.SpinEdit>(final, "oldDataLifetimeEdit").EditValue = 30m;
                Add(designer, ParamGroupType.FilterSettingsGroup);
                filter = LastExpression(designer).ParamGuid;
                Add(designer, ParamGroupType.Temperature);
                var page = Assert.IsType<TemperatureMainSettingsUC>(Assert.Single(Field<DevExpress.XtraEditors.PanelControl>(designer, "editPanel").Controls.Cast<System.Windows.Forms.Control>()));
                Field<DevExpress.XtraEditors.SpinEdit>(page, "upperCriticalLimitEdit").EditValue = 90m;
                CheckedFirstFilter(page, "filtrationParamsEdit");
                ShownAgain(designer, filter);
            }, stored =>
            {
                var final = Assert.IsType<FinalParamsSettings>(stored.designerParamsList.GetCommonExpressionByChildType(CommonChildType.FinalParams).Settings);
                Assert.True(final.NeedOldData);
                Assert.Equal(30, final.OldDataTimeLimit);
                var temperature = Assert.Single(stored.designerParamsList.OfType<DesignerParamExpression>(), p => p.ParamGroupType == ParamGroupType.Temperature);
                Assert.Equal(90m, Assert.IsType<TemperatureMainSettings>(temperature.MainSettings).UpperCriticalLimit);
                Assert.Equal(new[] { filter }, Assert.IsType<TemperatureMainSettings>(temperature.MainSettings).FiltrationExpressionGuidList);
            });
        }

        /// <summary>Opens the device's designer in the elements window of a new scheme, runs the job, OK; checks the device's parameter settings, then again in the scheme saved and opened.</summary>
        private static void InDesigner(Action<DesignerPanel> job, Action<CalcPrmsSettings> kept)
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet => job(Assert.IsType<DesignerPanel>(sheet)));
                kept(DeviceParameters(added, van.GUID));
                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                kept(DeviceParameters(Assert.Single(reopened.installedModules, m => m.GUID == added.GUID), van.GUID));
            });
        }

        /// <summary>Focuses the designer's group of the kind and adds an expression to it (its plus button), which gets the focus.</summary>
        private static void Add(DesignerPanel designer, ParamGroupType group)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").GetParamByType(group).ParamGuid);
            Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
        }

        /// <summary>Adds an expression to the group and gives the wizard the designer shows for it.</summary>
        private static T Added<T>(DesignerPanel designer, ParamGroupType group) where T : BasicUC
        {
            Add(designer, group);
            return Assert.IsType<T>(Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>()));
        }

        private static DesignerParamExpression LastExpression(DesignerPanel designer)
        {
            return Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").OfType<DesignerParamExpression>().Last();
        }

        /// <summary>Checks the first filter in the page's drop-down, as a click in its list does.</summary>
        private static void CheckedFirstFilter(BasicMainSettingsUC page, string combo)
        {
            var filters = Field<DevExpress.XtraEditors.CheckedComboBoxEdit>(page, combo);
            filters.ShowPopup();
            Tests.PhotoViewer.PhotoHost.Find<DevExpress.XtraEditors.CheckedListBoxControl>(((DevExpress.Utils.Win.IPopupControl)filters).PopupWindow).Single().SetItemChecked(0, true);
            System.Windows.Forms.Application.DoEvents();
            filters.ClosePopup();
        }

        /// <summary>Focuses another parameter and the one left again, so its page is shown again from what was kept.</summary>
        private static void ShownAgain(DesignerPanel designer, Guid other)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
            var left = tree.FocusedNode;
            tree.FocusedNode = tree.FindNodeByKeyID(other);
            tree.FocusedNode = left;
        }

        /// <summary>Picks the expression in the wizard's drop-down tree and closes it, as a click and the drop-down's close do.</summary>
        private static void Picked(BasicItemUC wizard, Guid expression)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(wizard, "paramTree");
            wizard.ContainerEditParam.ShowPopup();
            tree.FocusedNode = tree.FindNodeByKeyID(expression);
            Assert.NotNull(tree.FocusedNode);
            wizard.ContainerEditParam.ClosePopup();
        }
    }
}
