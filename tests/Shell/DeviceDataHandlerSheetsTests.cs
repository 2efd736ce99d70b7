using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.XtraEditors;
using Moq;
using Xunit;

namespace Tests.Shell
{
    public class DeviceDataHandlerSheetsTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void OnlineSheetShowsThePreviewModeAndStoresTheOneChosen()
        {
            var formatters = new Mock<IDataViewerFormatters>();
            formatters.Setup(f => f.ToCustomString(It.IsAny<object>(), "h")).Returns((object v, string f) => ((TimeSpan)v).TotalHours + " h");
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.GetFormatters()).Returns(formatters.Object);

            using (var sheet = new DeviceDataHandlerGrpComOptOnlineSheet())
            {
                var settings = new OnlineCalcSettings { previewMode = RecentDataPreviewMode.byTime, fixedPeriodHours = 6, fromTime = new TimeSpan(8, 30, 0) };
                sheet.GetSettings(shell.Object, settings, ElementType.Group, Guid.Empty);

                Assert.True(Field<CheckEdit>(sheet, "byTimeCheckEdit").Checked);
                Assert.Equal("6 h", Field<LabelControl>(sheet, "intervalLabel").Text);

                // the check edits act as radio buttons: choosing one clears the others
                Field<CheckEdit>(sheet, "hourlyIntervalsCheckEdit").Checked = true;
                Assert.False(Field<CheckEdit>(sheet, "byTimeCheckEdit").Checked);

                sheet.SetSettings(shell.Object, settings, ElementType.Group, Guid.Empty);
                Assert.Equal(RecentDataPreviewMode.hourlyIntervals, settings.previewMode);
                Assert.Equal(new TimeSpan(8, 30, 0), settings.fromTime);
            }
        }

        [Fact]
        public void FiltrationSheetShowsAndStoresTheTimeFiltration()
        {
            using (var sheet = new DeviceDataHandlerGrpIndOptFiltrationSheet())
            {
                var settings = new FltrCorrSettings { timeFiltrationSettings = null };
                sheet.SetSettings(null, settings, ElementType.Device, Guid.Empty);
                Assert.NotNull(settings.timeFiltrationSettings);

                settings.timeFiltrationSettings.timeFiltrationByFCT = true;
                sheet.GetSettings(null, settings, ElementType.Device, Guid.Empty);
                Assert.True(Field<CheckEdit>(sheet, "timeFiltrationByFCTChb").Checked);
                Assert.False(Field<CheckEdit>(sheet, "skipTimeUntilCDCdb").Checked);

                Field<CheckEdit>(sheet, "skipTimeUntilCDCdb").Checked = true;
                sheet.SetSettings(null, settings, ElementType.Device, Guid.Empty);
                Assert.True(settings.timeFiltrationSettings.skipTimeUntilCD);
            }
        }

        /// <summary>A task condition part as the container makes it (the real one needs the element selector).</summary>
        public class ConditionPart : BasicTaskUC
        {
            public ConditionPart(AGInterfaces.UI.IAutoGRAPHShell shell, Guid guid, List<TaskParameterItem> parameters, BasicTaskContainer parent)
                : base(shell, guid)
            {
            }

            private TaskContainerSettings restored;

            public override TaskContainerSettings GetSettings()
            {
                return restored;
            }

            public override void RestoreSettings(TaskContainerSettings settings)
            {
                restored = settings;
            }
        }

        /// <summary>The parameters' preview (the parameters sheet's preview button) shows each parameter's caption and description.</summary>
        [Fact]
        public void PreviewShowsTheParametersCaptionAndDescription()
        {
            var calc = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { new DeviceParameter { name = "Speed", caption = "Speed km/h", description = new StoreMultiCaption("Speed over ground") } } };
            using (var form = new DeviceDataHandlerPreviewForm())
            {
                foreach (var (field, value) in new (string, object)[] { ("calcSettings", calc), ("corrSettings", new CorrByPrmsSettings { alineTrack = new ConditionProps(), registerMovement = new ConditionProps() }), ("exceptionTexts", new Dictionary<string, string>()) })
                    typeof(DeviceDataHandlerPreviewForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
                form.Show();
                var shown = Field<DevExpress.XtraGrid.GridControl>(form, "parameterGridView").DisplayedRows.Single();
                Assert.Equal(new[] { "Speed km/h", "Speed over ground" }, shown.Skip(1).Take(2));
            }
        }

        /// <summary>
        /// The implements' types sheet (the module's options) shows a stored type's image and keeps the image picked in its type
        /// cell after the window's OK.
        /// </summary>
        [Fact]
        public void TypesSheetShowsAndKeepsTheTypesImage()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler));
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            var settings = new ModComSettings { implementTypes = new[] { new GFTypeDescription { id = 1, type = "Plough.png" } } };
            var sheet = module.GetModuleControls(shell.Object, SettingsType.Common, ElementType.Module, default(AGInterfaces.UI.ModuleControlsFlags), null, null, null, null)
                .OfType<DeviceDataHandlerModComOptTypesSheet>().Single(t => Field<ElementType>(t, "elementType") == ElementType.Device);
            using (var window = new Form())
            {
                window.Controls.Add(sheet);
                sheet.GetSettings(shell.Object, settings, ElementType.Module, Guid.Empty);
                window.Show();
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "gridView");
                var column = Field<DevExpress.XtraGrid.Columns.GridColumn>(sheet, "typeColumn");
                Assert.Equal("Plough.png", view.GetRowCellValue(0, column));
                view.SetRowCellValue(0, column, "Harrow.png"); // as the cell's image combo posts the image picked
                sheet.SetSettings(shell.Object, settings, ElementType.Module, Guid.Empty);
            }
            Assert.Equal("Harrow.png", Assert.Single(settings.implementTypes).type);
        }

        /// <summary>
        /// On the parameters sheet a parameter of a kind that no kind box filters, hidden by a search, shows again once the search
        /// is cleared.
        /// </summary>
        [Fact]
        public void ParametersSheetShowsAParameterAgainOnceTheSearchIsCleared()
        {
            using (var sheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet())
            {
                var synchronizer = (AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer)Activator.CreateInstance(typeof(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null }, null);
                synchronizer.grpsAndPrms.Add(new DeviceParameter { name = "speed", caption = "Speed", list = DevPrmsType.Analog });
                synchronizer.grpsAndPrms.Add(new DeviceParameter { name = "fuel", caption = "Fuel", list = DevPrmsType.Analog });
                typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField("Synchronizer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sheet, synchronizer);
                Invoke(sheet, "PopulateParameterTree");
                var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "ParamTree");
                var search = Field<ButtonEdit>(sheet, "SearchEdit");

                search.Text = "oil"; // typed in the search box: no parameter is named so
                Assert.Equal(new[] { false, false }, tree.Nodes.Select(n => n.Visible));
                search.Text = "";
                Assert.Equal(new[] { true, true }, tree.Nodes.Select(n => n.Visible));
            }
        }

        private static void Invoke(object target, string name)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, null);
        }

        [Fact]
        public void TaskContainerRebuildsNestedGroupsFromSettings()
        {
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.TranslateForm(It.IsAny<ContainerControl>())).Returns((ContainerControl c) => c);
            var stored = new TaskContainerSettings
            {
                Operator = Operators.And,
                childList =
                {
                    new TaskConditionsSettings { Operator = Operators.Or, ParamName = "Speed" },
                    new TaskContainerSettings
                    {
                        Operator = Operators.Or,
                        childList =
                        {
                            new TaskConditionsSettings { Operator = Operators.Or, ParamName = "Fuel" },
                            new TaskConditionsSettings { Operator = Operators.And, ParamName = "Zone" },
                        }
                    }
                }
            };

            using (var container = new BasicTaskContainer(typeof(ConditionPart), OperatorType.Leaf, shell.Object, Guid.Empty, new List<TaskParameterItem>()))
            {
                container.RestoreSettings(stored);
                TaskContainerSettings read = container.GetSettings();

                Assert.Equal(2, read.childList.Count);
                var names = read.childList.Select(c => (c as TaskConditionsSettings)?.ParamName).ToList();
                Assert.Contains("Speed", names);
                TaskContainerSettings group = read.childList.Single(c => !(c is TaskConditionsSettings));
                Assert.Equal(Operators.Or, group.Operator);
                Assert.Equal(new[] { "Fuel", "Zone" }, group.childList.Cast<TaskConditionsSettings>().Select(c => c.ParamName).OrderBy(n => n));
            }
        }

        /// <summary>
        /// In a task's GIS filter list a click on a filter's finish cell and on its invert cell ticks each: the yes/no fields are
        /// edited as check boxes.
        /// </summary>
        [Fact]
        public void TaskGeoFenceFinishAndInvertCellsTickAtAClick()
        {
            using (var form = new Form { Size = new System.Drawing.Size(700, 400) })
            {
                var body = new TaskBodyUC { Dock = DockStyle.Fill };
                form.Controls.Add(body);
                form.Show();
                var fence = new GeoFenceForTask();
                body.SetGeoFencesList(new List<GeoFenceForTask> { fence });
                var table = Field<DevExpress.XtraGrid.GridControl>(body, "gridControlGeozones").Controls.OfType<DataGridView>().Single();

                MainWindowJobsTests.ClickCell(table, 2, 0, 10);
                MainWindowJobsTests.ClickCell(table, 3, 0, 10);

                Assert.True(fence.IsFinish);
                Assert.True(fence.Invert);
            }
        }

        /// <summary>
        /// On the geofence properties sheet a key pressed in an inherited field makes it the element's own (that key not typed);
        /// typing then goes on in the sheet's fields.
        /// </summary>
        [Fact]
        public void GeoFencePropertiesSheetTakesTypingAfterAnInheritedFieldIsMadeOwn()
        {
            var registry = new Mock<AGInterfaces.ModuleProviders.IPropertiesRegistryProvider>();
            registry.Setup(r => r.GetProps(It.IsAny<ElementType>(), It.IsAny<Guid>(), true, It.IsAny<RegistryProperty[]>(), It.IsAny<DateTime>()))
                .Callback((ElementType element, Guid guid, bool inherited, RegistryProperty[] properties, DateTime time) => properties[0].inherited = true);
            var shell = new Mock<AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.PropertiesRegistry).Returns(registry.Object);
            shell.Setup(s => s.GetElementNodeInfo(It.IsAny<ElementType>(), It.IsAny<Guid>())).Returns(new GroupOrElementInfo { Parent = new GroupOrElementInfo() });
            using (var sheet = new DeviceDataHandlerGrpComOptGFPropsSheet())
            {
                sheet.GetSettings(shell.Object, new GFPropsSettings(), ElementType.Group, Guid.NewGuid());
                var press = new Func<BaseEdit, bool>(edit =>
                {
                    var e = new KeyPressEventArgs('7');
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { e });
                    return e.Handled;
                });
                var inherited = Field<LookUpEdit>(sheet, "typeLookUpEdit");
                Assert.True(inherited.Properties.ReadOnly);
                Assert.True(press(inherited));
                Assert.False(inherited.Properties.ReadOnly);
                var name = Field<ButtonEdit>(sheet, "propertyButtonEdit");
                press(name);
                Assert.False(press(name));
                Assert.False(press(inherited));
            }
        }
    }
}
