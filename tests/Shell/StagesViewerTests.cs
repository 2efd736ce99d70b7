using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.StagesViewer;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using Moq;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;

namespace Tests.Shell
{
    public class StagesViewerTests
    {
        [Fact]
        public void ColoursSheetShowsTheModuleColoursAndWritesTheEditedOnesBack()
        {
            var settings = new ModComSettings();
            settings.colors[(int)ModComSettings.ColorType.Ascending] = 0x111111;
            settings.colors[(int)ModComSettings.ColorType.Line1] = 0x222222;
            settings.colors[(int)ModComSettings.ColorType.Line2] = 0x333333;
            settings.colors[(int)ModComSettings.ColorType.Line3] = 0x444444;

            using (var sheet = new StagesViewerModComOptSheet())
            using (var form = new Form())
            {
                sheet.GetSettings(null, settings, ElementType.Module, Guid.Empty);
                form.Controls.Add(sheet);
                form.Show();
                var grid = Descendants(sheet).OfType<GridControl>().Single();
                Assert.Same(sheet.colorItems, grid.DataSource);
                Assert.Equal(sheet.colorItems.Select(c => c.Description), grid.DisplayedRows.Select(r => r[1])); // each colour's name
                Assert.Equal(new[] { 0x111111, 0x222222, 0x333333, 0x444444 }, sheet.colorItems.Select(c => c.Color));

                sheet.colorItems[3].Color = 0x00FF00;
                var edited = new ModComSettings();
                sheet.SetSettings(null, edited, ElementType.Module, Guid.Empty);
                Assert.Equal(new[] { 0x111111, 0x222222, 0x333333, 0x00FF00 }, edited.colors);
            }
        }

        /// <summary>
        /// The module's stage tabs (its own settings) become the panel's pages when the sources change; the page shown gets its
        /// stages grid, handed the tab, which waits for a stage parameter picked (no stages yet: no trip is selected).
        /// </summary>
        [Fact]
        public void StagesViewerPanelDocksInTheMainWindowAndShowsItsTabsWhenTheSourcesChange()
        {
            var window = Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer));
            var tabs = new ModIndSettings { listParamTabStages = new List<ParamTabStages> { new ParamTabStages { stagesName = "engine", caption = "Engine" } } };
            var stages = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, tabs);

            var panel = Assert.IsType<StagesViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)stages.ShellProvider).GetMyPanels()));
            Assert.Same(window, Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent).DockManager.Form);

            ((AGInterfaces.IViewer)stages.Module).InvalidSources(stages.ShellProvider, AGInterfaces.SourceChangeType.SelectionChanged, Guid.Empty);
            var pages = Tests.Hosting.ModuleJobsHostingTests.Field<XtraTabControl>(panel, "tabElementStages").TabPages;
            var page = Assert.Single(pages.Cast<XtraTabPage>());
            Assert.Equal("Engine", page.Text);
            var grid = Assert.Single(page.Controls.OfType<StagesViewerControl>());
            Assert.Null(Tests.Hosting.ModuleJobsHostingTests.Field<object>(grid, "stageData"));
        }

        /// <summary>The panel's saved view (one tab) loaded while its tab and the tab's bar button are shown: one button per tab, captioned as the saved tab.</summary>
        [Fact]
        public void SavedViewLoadedOverShownTabsLeavesOneButtonPerTab()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer));
            var tabs = new ModIndSettings { listParamTabStages = new List<ParamTabStages> { new ParamTabStages { stagesName = "engine", caption = "Engine" } } };
            var stages = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, tabs);
            var panel = Assert.IsType<StagesViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)stages.ShellProvider).GetMyPanels()));
            ((AGInterfaces.IViewer)stages.Module).InvalidSources(stages.ShellProvider, AGInterfaces.SourceChangeType.SelectionChanged, Guid.Empty);

            panel.GetSettings(stages.ShellProvider, new ViewSettings { arrayItemViewSettings = new[] { new ItemViewSettings { stagesName = "Saved" } } }, ElementType.Module, Guid.Empty);
            var buttons = Tests.Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraBars.BarManager>(panel, "barManager").Bars[0].LinksPersistInfo;
            Assert.Equal(new[] { "Saved" }, buttons.Cast<DevExpress.XtraBars.LinkPersistInfo>().Select(l => l.Item.Caption));
        }

        static readonly Guid Device = Guid.NewGuid();

        /// <summary>
        /// What the device data handler computes for the device: its switch parameter "engine" (on when running), one trip
        /// and the trip's two stages of it (running, stopped).
        /// </summary>
        static readonly DevPrmInfo Engine = new DevPrmInfo
        {
            name = "engine", caption = "Engine", returnType = ReturnType.Double, creationIndex = 0, hasStatuses = true, onStatusesDefined = StatusesDefinedType.Defined,
            onStatusesInfo = new[] { Status("Running") },
            offStatusInfo = new[] { Status("Stopped") },
        };

        /// <summary>A state of the parameter, with its small picture (the grid's picture column is as wide as the pictures).</summary>
        static AGInterfaces.UI.DevSwitchPrmStatusInfo Status(string description) =>
            new AGInterfaces.UI.DevSwitchPrmStatusInfo(description, 0, StatusesDefinedType.Defined) { smallImages = new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16) } };

        static void ComputeTrip(Dictionary<Guid, DataArrays> dataArrays)
        {
            DataArrays arrays = dataArrays[Device];
            var start = new DateTime(2026, 5, 4, 8, 0, 0, DateTimeKind.Utc);
            arrays.computeInfo = new ComputeInfo { initInfo = new InitInfo { timeZoneInfo = TimeZoneInfo.Utc } };
            arrays.udt = new[] { start, start.AddHours(1), start.AddHours(2) };
            arrays.fileID = new[] { 1 << 24, (1 << 24) + 1, (1 << 24) + 2 };
            arrays.tripPrmsGroupInfoArray = new DevPrmsGroupInfo[]
            {
                new DevPrmInfo { name = "Mileage", caption = "Mileage", returnType = ReturnType.Double, creationIndex = 0, row = ValueRow.DataRow, columnWidth = 80 }
            };
            arrays.trip = new Array[] { new[] { 12.5 } };
            arrays.tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { Engine };
            var trip = new SharedTripInfo { startPos = 0, endPos = 2, startFileID = 1 << 24, endFileID = (1 << 24) + 2, timeSpan = new ReportTimeSpan(start, start.AddHours(2)) };
            trip.rangeStages["engine"] = new StageArrays
            {
                stagesInfoArray = new[]
                {
                    new StatusStage { index = 1, Status = 1, startPos = 0, endPos = 1, startDateTime = start, endDateTime = start.AddHours(1) },
                    new StatusStage { index = 2, Status = 0, startPos = 1, endPos = 2, startDateTime = start.AddHours(1), endDateTime = start.AddHours(2) },
                },
                stage = new Array[] { new[] { 1.0, 0.0 } },
            };
            arrays.tripsInfo = new[] { trip };
        }

        /// <summary>
        /// A scheme with the trips selector (its device selector and device data handler linked as the shell links them) and the
        /// stages viewer linked to it: the selector shows the trip the handler computes; the stage parameter picked in the tab's
        /// tree, the stages grid shows that trip's stages of it, each with its number and its state.
        /// </summary>
        static StagesViewerControl StagesShown()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
            AutoGRAPHShell.CustomStoreModule Stored(Type type) =>
                BaseConstructor.availableModules.Where(m => m.Type == type).Select(m => new AutoGRAPHShell.CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).Single();
            var stagesStored = Stored(typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer));
            stagesStored.NewSettings = new[] { new AutoGRAPHSettings(new ModIndSettings { listParamTabStages = new List<ParamTabStages> { new ParamTabStages { stagesName = "engine", caption = "Engine" } } }) };
            Tests.Hosting.ModuleHostingTests.LoadScheme(settings, new AutoGRAPHShell.SchemeOpeningResult
            {
                SchemeStore = new AutoGRAPHShell.SchemeStore
                {
                    Modules = new[] { Stored(typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector)), Stored(typeof(AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector)), stagesStored },
                },
            });
            Tests.Hosting.ModuleJobsHostingTests.State("AppSettings", settings); // the program's scheme (its panels paint their borders from it)
            var trips = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector);
            var stages = settings.installedModules.Single(m => m.Module is AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer);

            var handler = TripsSelectorTests.LinkDeviceSelectorAndHandler(trips, Device, ComputeTrip);
            handler.Setup(h => h.GetDevPrmsGroupInfoArray(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), Device, DevPrmsType.Stages, It.IsAny<ImagesSize>())).Returns(new DevPrmsGroupInfo[] { Engine });
            stages.LinkedModules = new[] { trips };

            // the shell tells the selector the scheme is in and its selectors changed; the selector shows the trip and hands it to
            // the viewers linked to it (its worker reports on the UI thread, as in the program)
            var tripsPanel = Assert.IsType<AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelectorPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider).GetMyPanels()));
            Assert.NotEqual(IntPtr.Zero, tripsPanel.Handle); // shown
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(tripsPanel));
            try
            {
                trips.Module.FireChanges(trips.ShellProvider, SettingsType.Scheme, ElementType.Module, null, Guid.Empty);
                trips.Module.FireChanges(trips.ShellProvider, SettingsType.GroupElementIndependent, ElementType.Module, null, Guid.Empty);
                var tripsSelector = (AGInterfaces.UI.ITripsSelector)trips.Module;
                Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => Tests.Hosting.ModuleJobsHostingTests.Field<GridControl>(tripsPanel, "gridControl").DisplayedRows.Length == 1
                    && !tripsSelector.TripsSelectorIsBusy((AGInterfaces.UI.IAutoGRAPHShell)trips.ShellProvider)), "the trip is not shown");
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }

            // the stages viewer has built its tab, whose tree lists the device's stage parameter
            var panel = Assert.IsType<StagesViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)stages.ShellProvider).GetMyPanels()));
            var page = Assert.Single(Tests.Hosting.ModuleJobsHostingTests.Field<XtraTabControl>(panel, "tabElementStages").TabPages.Cast<XtraTabPage>());
            var control = Assert.Single(page.Controls.OfType<StagesViewerControl>());
            var tree = Tests.Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraTreeList.TreeList>(control, "parameterTree");
            tree.FocusedNode = Assert.IsType<DevExpress.XtraTreeList.Nodes.TreeListNode>(tree.FindNodeByFieldValue("name", "engine")); // picked in the tree

            var grid = Tests.Hosting.ModuleJobsHostingTests.Field<GridControl>(control, "gridControl");
            Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => grid.DisplayedRows.Length == 2), "the stages are not shown");
            return control;
        }

        [Fact]
        public void StagesGridShowsTheStagesOfTheTripTheLinkedTripsSelectorHands()
        {
            var grid = Tests.Hosting.ModuleJobsHostingTests.Field<GridControl>(StagesShown(), "gridControl");
            // each stage: its state's picture (painted), its number, its state
            Assert.Equal(new[] { "|1|Running", "|2|Stopped" }, grid.DisplayedRows.Select(r => string.Join("|", r)));
        }

        /// <summary>
        /// The stages grid's export to csv (the report of the grid, a file of the temp folder named by the time) and to a workbook
        /// (written by a thread of its own to a new file of the temp folder): each holds the stages' text.
        /// </summary>
        /// <summary>The stages grouped by their state (as the group option groups them) and a group row focused: the position kept is the group's state.</summary>
        [Fact]
        public void FocusedGroupRowKeepsItsStatus()
        {
            var control = StagesShown();
            var view = Tests.Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Views.BandedGrid.BandedGridView>(control, "bandedGridView");
            view.SortInfo.Add(new DevExpress.XtraGrid.Columns.GridColumnSortInfo(Tests.Hosting.ModuleJobsHostingTests.Field<DevExpress.XtraGrid.Columns.GridColumn>(control, "parameterColumn"), DevExpress.Data.ColumnSortOrder.Ascending));
            view.GroupCount = 1;
            Tests.Hosting.ModuleJobsHostingTests.Field<GridControl>(control, "gridControl").Controls.OfType<DataGridView>().Single().CurrentCell = null; // the focus on the group row (handle -1: the stand-in shows no group rows)
            Tests.Hosting.ModuleJobsHostingTests.Invoke(control, "UpdateSelectedStage");
            Assert.Equal(1, Tests.Hosting.ModuleJobsHostingTests.Field<StagePosition>(control, "stagePosition").StatusId); // "Running", the group's first stage's
        }

        [Fact]
        public void ExportWritesTheStagesGridToCsvAndXlsx()
        {
            var control = StagesShown();
            var before = Directory.GetFiles(Path.GetTempPath());
            var written = new List<string>();
            try
            {
                Tests.Hosting.ModuleJobsHostingTests.Invoke(control, "OnSecondExtensionClick", null, null); // csv
                written.AddRange(Directory.GetFiles(Path.GetTempPath(), "*.repcsv").Except(before));
                string text = File.ReadAllText(Assert.Single(written));
                Assert.Contains("Running", text);
                Assert.Contains("Stopped", text);

                Tests.Hosting.ModuleJobsHostingTests.Invoke(control, "OnExportClick", null, null); // xlsx
                string xlsx = null;
                Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => (xlsx = Directory.GetFiles(Path.GetTempPath(), "*.xlsx").Except(before).FirstOrDefault()) != null), "no workbook written");
                written.Add(xlsx);
                ClosedXML.Excel.XLWorkbook book = null;
                Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => { try { book = new ClosedXML.Excel.XLWorkbook(xlsx); return true; } catch (Exception) { return false; } }));
                using (book)
                {
                    var values = book.Worksheets.First().CellsUsed().Select(c => c.GetString()).ToList();
                    Assert.Contains("\"Running\"", values); // the exporter writes each stage's number and state quoted
                    Assert.Contains("\"Stopped\"", values);
                }
            }
            finally
            {
                written.ForEach(File.Delete);
            }
        }

        /// <summary>
        /// The workbook export failing (the temp folder's workbook names of the next seconds are taken by folders): the user is told,
        /// in a message box, with the failure's message.
        /// </summary>
        [Fact]
        public void FailedWorkbookExportIsShownToTheUser()
        {
            var control = StagesShown();
            var taken = Enumerable.Range(0, 30).Select(s => Path.Combine(Path.GetTempPath(), DateTime.Now.AddSeconds(s).ToString("yyyy_MM_dd__HH-mm-ss") + ".xlsx")).ToList();
            taken.ForEach(d => Directory.CreateDirectory(d));
            try
            {
                Tests.Hosting.ModuleJobsHostingTests.Invoke(control, "OnExportClick", null, null); // xlsx
                Form box = null;
                Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm")) != null), "no message");
                Assert.Contains(Path.GetTempPath().TrimEnd('/'), (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box)); // the workbook's path the failure names
                box.BeginInvoke(box.Close);
                Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => !box.Visible));
            }
            finally
            {
                taken.ForEach(d => Directory.Delete(d));
            }
        }

        /// <summary>
        /// In the options window opened fresh, a row made through the stage tabs sheet's new-item row, then its Source cell (an image
        /// combo box, the window's first list editor) clicked twice: the editor opens and stays, the current cell on that cell.
        /// </summary>
        [Fact]
        public void StageTabsSheetKeepsTheFirstComboEditorOpenInTheCellClicked()
        {
            WithStageTabsRow((grid, table, click) =>
            {
                click(1, 0);
                click(1, 0);

                Assert.Single(grid.Controls.OfType<DevExpress.XtraEditors.ImageComboBoxEdit>());
                Assert.Equal(new System.Drawing.Point(1, 0), table.CurrentCellAddress);
            });
        }

        /// <summary>
        /// The stage tabs sheet's Source cell (an image combo box of the main window's stage images, one image "flag.png" there) opened:
        /// its list holds the entries (none image and flag); flag picked, Enter: the row keeps its value "flag.png", the cell shows "flag"; the
        /// blank entry picked after: the row has no image, the cell shows the blank entry.
        /// </summary>
        [Fact]
        public void StageTabsSourceCellListsTheStageImagesAndKeepsThePickedOne()
        {
            WithStageTabsRow((grid, table, click) =>
            {
                click(1, 0);
                click(1, 0);
                var combo = grid.Controls.OfType<DevExpress.XtraEditors.ImageComboBoxEdit>().Single();
                Assert.Equal(new[] { "", "flag" }, combo.Items.Cast<object>().Select(i => i.ToString()));
                combo.SelectedIndex = 1; // as a click on it in the open list
                Tests.Hosting.ModuleJobsHostingTests.Invoke(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));

                var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                Assert.Equal("flag.png", view.GetRowCellValue(0, view.Columns["currentLanguage"]));
                Assert.Equal("flag", table.Rows[0].Cells[1].Value);

                click(1, 0); // the blank entry (no image) picked with Up, Enter
                combo = grid.Controls.OfType<DevExpress.XtraEditors.ImageComboBoxEdit>().Single();
                Tests.Hosting.ModuleJobsHostingTests.Invoke(combo, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Tests.Hosting.ModuleJobsHostingTests.Invoke(combo, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.True(string.IsNullOrEmpty((string)view.GetRowCellValue(0, view.Columns["currentLanguage"])));
                Assert.Equal("", table.Rows[0].Cells[1].Value);
            }, "flag.png");
        }

        /// <summary>Runs the steps in the options window shown fresh on the stage tabs sheet, a row made through its new-item row ('P' typed
        /// in its name, Enter), with the stage images given (added to the main window's, removed after); the steps get the sheet's grid, its
        /// table and a click at a cell (column, row).</summary>
        private static void WithStageTabsRow(Action<GridControl, DataGridView, Action<int, int>> steps, params string[] stageImages)
        {
            var images = Tests.Hosting.ModuleJobsHostingTests.Field<DevExpress.Utils.ImageCollection>(Tests.Hosting.ModuleHostingTests.MainWindow(), "images");
            int count = images.Images.Count;
            foreach (string name in stageImages)
                images.AddImage(new System.Drawing.Bitmap(16, 16), name);
            BaseConstructor.GetInstance<BaseConstructor>();
            var stages = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer)), null);
            object previous = Tests.Hosting.ModuleJobsHostingTests.State("AppSettings", stages.Settings);
            try
            {
                using (Tests.Hosting.ModuleJobsHostingTests.OptionsWindowOn(stages, out StagesViewerModIndOptTabsSheet sheet, show: true))
                {
                    var grid = Descendants(sheet).OfType<GridControl>().Single();
                    var table = grid.Controls.OfType<DataGridView>().Single();
                    Action<int, int> click = (column, row) => MainWindowJobsTests.ClickCell(table, column, row, 4);
                    click(0, 0); // the new-item row's name, typed, Enter
                    Tests.Hosting.ModuleJobsHostingTests.Invoke(table, "OnKeyPress", new KeyPressEventArgs('P'));
                    Tests.Hosting.ModuleJobsHostingTests.Invoke(grid.Controls.OfType<DevExpress.XtraEditors.TextEdit>().Single(), "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    steps(grid, table, click);
                }
            }
            finally
            {
                Tests.Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
                while (images.Images.Count > count)
                    images.Images.RemoveAt(count);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
