using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;
using static Tests.Shell.DesignerWizardsTests;
using static Tests.Shell.ElementsWindowJobsTests;

namespace Tests.Shell
{
    /// <summary>
    /// The device-data handler's designer, in the elements window on a device, adds a parameter to the distances',
    /// engines', identifiers' or geofences' group and shows the group's wizard for it; what is set there is the
    /// parameter's settings after the window's OK and in the scheme saved and opened again.
    /// </summary>
    public class GroupWizardsTests
    {
        /// <summary>A distance read from the distance the device data gives (picked in its wizard's list).</summary>
        [Fact]
        public void DistanceAddedInTheDesignerKeepsTheDistancePickedInItsWizard()
        {
            InDesignerOfNewDevice(designer =>
            {
                var wizard = Assert.IsType<DistanceUC>(Added(designer, ParamGroupType.Distance));
                var analog = Field<DevExpress.XtraEditors.LookUpEdit>(wizard, "lookUpEditAnalog");
                Assert.True(analog.Enabled);
                analog.ItemIndex = 0;
            }, stored =>
            {
                var distance = Assert.IsType<DistanceSettings>(Single(stored, ParamGroupType.Distance).Settings);
                Assert.False(distance.ByOdometer);
                Assert.Equal(nameof(DataArrays.run), distance.DistanceFieldName);
            });
        }

        /// <summary>
        /// An engine whose motohours are counted by a sensor added before it, its fuel by the motohours (the way shown by
        /// its caption) at the norm its wizard starts with.
        /// </summary>
        [Fact]
        public void EngineAddedInTheDesignerKeepsItsMotohoursSensorAndFuelCountingSetInItsWizard()
        {
            Guid sensor = Guid.Empty;
            InDesignerOfNewDevice(designer =>
            {
                Assert.IsType<SensorUC>(Added(designer, ParamGroupType.Sensor));
                sensor = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").GetExpressionListByType(ParamGroupType.Sensor).Single().ParamGuid;
                var wizard = Assert.IsType<EnginesUC>(Added(designer, ParamGroupType.Engine));
                Field<DevExpress.XtraEditors.LookUpEdit>(wizard, "lookUpMotohours").EditValue = sensor;
                var counting = Field<DevExpress.XtraEditors.LookUpEdit>(wizard, "lookUpConsumptionType");
                counting.EditValue = FuelConsumptionType.ByMotohours;
                Assert.Equal(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions.LabelTexts.str_ByMotohours, counting.Text);
            }, stored =>
            {
                var engine = Assert.IsType<EngineSettings>(Single(stored, ParamGroupType.Engine).Settings);
                Assert.Equal(sensor, engine.MotohoursSensorParamGuid);
                Assert.Equal(ParamType.Expression, engine.MotohoursIsBaseParam);
                Assert.Equal(FuelConsumptionType.ByMotohours, engine.FuelConsumptionType);
                Assert.Equal(1, Convert.ToInt32(engine.FuelByMHNormVoRP.value)); // the norm the wizard of a new engine starts with
            });
        }

        /// <summary>
        /// An identifier read from the speed part picked in its wizard's drop-down tree; the wizard shown again for it
        /// shows that expression.
        /// </summary>
        [Fact]
        public void IdentifierAddedInTheDesignerKeepsTheExpressionPickedInItsWizard()
        {
            Guid speedPart = Guid.Empty;
            InDesignerOfNewDevice(designer =>
            {
                var wizard = Assert.IsType<IdentificatorsUC>(Added(designer, ParamGroupType.ID));
                var designerParams = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams");
                speedPart = designerParams.GetCommonExpressionByChildType(CommonChildType.Speed).ParamGuid;
                PickInTree(wizard, speedPart);
                string shown = (string)wizard.ContainerEditParam.EditValue;
                Assert.StartsWith(designerParams.Single(p => p.ParamGuid == speedPart).ParamDescription, shown);
                Guid identifier = designerParams.GetExpressionListByType(ParamGroupType.ID).Single().ParamGuid;
                RunWizard(designer, CommonChildType.Speed);
                var again = Assert.IsType<IdentificatorsUC>(Focused(designer, identifier));
                Assert.Equal(shown, again.ContainerEditParam.EditValue);
            }, stored =>
            {
                var identifier = Assert.IsType<IdentificatorsSettings>(Single(stored, ParamGroupType.ID).Settings);
                Assert.Equal(speedPart, identifier.ExpressionGuid);
            });
        }

        /// <summary>
        /// A geofence parameter over a geofence of the scheme checked in its wizard's tree of the scheme's geofences (the
        /// repository's geofence look-up the wizard takes its settings from); the wizard shown again for it has it checked.
        /// </summary>
        [Fact]
        public void GeoFenceAddedInTheDesignerKeepsTheGeofenceCheckedInItsWizard()
        {
            Guid market = Guid.Empty;
            InDesignerOfNewDevice(designer =>
            {
                IAutoGRAPHShell shell = Field<AGInterfaces.UI.IAutoGRAPHShell>(designer, "Shell");
                var zones = new AutoGRAPHShell.ElementNode("Zones") { Type = GroupNodeType.Group, Parent = shell.GetElementNodes(ElementType.GeoFence, Guid.Empty, true).Single() };
                var fences = new[] { "Market", "Station" }.Select(name => new AutoGRAPHShell.ElementNode(name) { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = zones }).ToArray();
                Assert.True(shell.SetElementNodes(ElementType.GeoFence, new[] { zones }.Concat(fences).ToArray()));
                market = fences[0].GUID;
                var wizard = Assert.IsType<GeoFencesUC>(Added(designer, ParamGroupType.GeoFence));
                var tree = Field<DevExpress.XtraEditors.TreeListLookUpEdit>(wizard, "teGeoObjects").Properties.TreeList;
                var node = tree.GetNodeList().Single(n => ((AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode)tree.GetDataRecordByNode(n)).GUID == market);
                tree.ToggleCheck(node);
                Field<DevExpress.XtraEditors.CheckEdit>(wizard, "cbFullGeofence").Checked = true;
                Guid parameter = Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").GetExpressionListByType(ParamGroupType.GeoFence).Single().ParamGuid;
                RunWizard(designer, CommonChildType.Speed);
                var again = Field<DevExpress.XtraEditors.TreeListLookUpEdit>(Assert.IsType<GeoFencesUC>(Focused(designer, parameter)), "teGeoObjects").Properties.TreeList;
                Assert.Equal(new[] { "Market" }, again.GetAllCheckedNodes().Select(n => ((AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode)again.GetDataRecordByNode(n)).Name));
            }, stored =>
            {
                var geofence = Assert.IsType<GeoFenceSettings>(Single(stored, ParamGroupType.GeoFence).Settings);
                Assert.Equal(new[] { market }, geofence.GFGuidList);
                Assert.False(geofence.ByProperty);
                Assert.True(geofence.supportOverlays);
            });
        }

        /// <summary>
        /// The routes sheet (the handler's option of a device in the elements window, its tab clicked) lists the scheme's geofences
        /// by name (its route's list shows them by the same column name).
        /// </summary>
        [Fact]
        public void RoutesSheetListsTheGeofencesByName()
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler", "MainImageSelector");
                IAutoGRAPHShell shell = added.ShellProvider;
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(shell.SetElementNodes(ElementType.Device, new[] { van }));
                var market = new AutoGRAPHShell.ElementNode("Market") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = shell.GetElementNodes(ElementType.GeoFence, Guid.Empty, true).Single() };
                Assert.True(shell.SetElementNodes(ElementType.GeoFence, new[] { market }));
                InElementsWindow(window, van.GUID, form =>
                {
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    options.FocusedNode = options.FindNodeByKeyID(Field<System.Collections.Generic.List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes")
                        .First(n => n.iModule == added && n.Type == SettingsType.ElementType).ID);
                    Invoke(form, "fillControlsWithoutErrorFlash");
                    var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs");
                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => Field<object>(p.Tag, "Module") is RoutesListControl); // its tab clicked
                    var routes = tabs.SelectedTabPage.Controls.OfType<RoutesListControl>().Single();
                    var all = Field<DevExpress.XtraTreeList.TreeList>(routes, "treeListFilter");
                    string name = all.GetNodeList().Single(n => ((AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode)all.GetDataRecordByNode(n)).GUID == market.GUID).GetDisplayText(all.Columns[0]);
                    tabs.SelectedTabPageIndex = 0; // the window keeps its last tab for the next one (OptionsStore): the next tests' sheet is the first
                    Assert.Equal("Market", name);
                });
            });
        }

        /// <summary>The groups under their plural names (030's) are the groups the wizards are made for: a parameter added under each gets its group's wizard.</summary>
        [Fact]
        public void ParameterAddedUnderAGroupOfPluralNameGetsTheGroupsWizard()
        {
            InDesignerOfNewDevice(designer =>
            {
                Assert.IsType<SensorUC>(Added(designer, ParamGroupType.Sensors));
                Assert.IsType<DistanceUC>(Added(designer, ParamGroupType.Distances));
                Assert.IsType<EnginesUC>(Added(designer, ParamGroupType.Engines));
                Assert.IsType<GeoFencesUC>(Added(designer, ParamGroupType.GeoFences));
                Assert.IsType<ConsumptionUC>(Added(designer, ParamGroupType.Consumptions));
            }, stored => { });
        }

        /// <summary>A new device's handler sheet (the designer) edited and OK'd in the elements window; its parameters checked then and after save and load.</summary>
        static void InDesignerOfNewDevice(Action<DesignerPanel> edit, Action<CalcPrmsSettings> kept)
        {
            InScheme((window, settings) =>
            {
                var added = LoadedWith(settings, "DeviceDataHandler");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                EditSheetAndOK(window, added, van.GUID, sheet => edit(Assert.IsType<DesignerPanel>(sheet)));
                kept(DeviceParameters(added, van.GUID));

                var reopened = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = settings.CurrentScheme, progressBar = window };
                Tests.Hosting.ModuleHostingTests.LoadScheme(reopened, SavedAndLoaded(settings, added));
                kept(DeviceParameters(Assert.Single(reopened.installedModules, m => m.GUID == added.GUID), van.GUID));
            });
        }

        /// <summary>A parameter added under the designer's group of the kind (its Plus button); the wizard the designer shows for it.</summary>
        internal static BasicUC Added(DesignerPanel designer, ParamGroupType group)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(Field<System.Collections.Generic.List<DesignerParam>>(designer, "designerParams").GetParamByType(group).ParamGuid);
            Invoke(designer, "OnParamButtonPressed", null, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)));
            return Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>());
        }

        static BasicUC Focused(DesignerPanel designer, Guid param)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(designer, "paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(param);
            return Assert.Single(Field<DevExpress.XtraEditors.XtraScrollableControl>(designer, "scrollHost").Controls.OfType<BasicUC>());
        }

        /// <summary>The expression focused in the wizard's drop-down tree and the drop-down closed, which takes it.</summary>
        static void PickInTree(BasicItemUC wizard, Guid expression)
        {
            var tree = Field<DevExpress.XtraTreeList.TreeList>(wizard, "paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(expression);
            wizard.ContainerEditParam.ShowPopup();
            wizard.ContainerEditParam.ClosePopup();
        }

        static DesignerParamExpression Single(CalcPrmsSettings stored, ParamGroupType group)
        {
            return Assert.Single(stored.designerParamsList.GetExpressionListByType(group));
        }
    }
}
