using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.DataViewer;
using ModComSettings = AutoGRAPHShell.Modules.DataViewer.ModComSettings;
using DevExpress.XtraGrid;
using Moq;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Shell
{
    /// <summary>The shell's data viewer in an opened scheme: its panel shows the entries its linked trips selector hands it.</summary>
    public class DataViewerPanelTests
    {
        static readonly Guid Device = Guid.NewGuid();
        static readonly DateTime Start = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>A scheme holding the data viewer, opened by the shell's constructor, with a trips selector linked to it.</summary>
        static AutoGRAPHShell.InstalledModule Opened(out Mock<AGInterfaces.UI.ITripsSelector> selector)
        {
            Tests.Hosting.ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.DataViewer.DataViewer));
            var added = Tests.Hosting.ModuleHostingTests.OpenSchemeWith(info, null);
            State("AppSettings", added.Settings);
            selector = new Mock<AGInterfaces.UI.ITripsSelector>();
            SourceInfo trip = new SourceInfo();
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(Device);
            selector.Setup(s => s.GetCurrentGroupOrDevice(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>(), out trip)).Returns(Device);
            selector.Setup(s => s.GetSourceInfoArray(It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(Tuple.Create(new[] { trip }, new SourceInfo[0]));
            var trips = new AutoGRAPHShell.UI.Classes.InstalledModule("Trips", Guid.NewGuid(), selector.Object, added.ModuleInfo, null, null, added.Settings);
            added.Settings.installedModules.Add(trips);
            added.LinkedModules = new AutoGRAPHShell.InstalledModule[] { trips };
            return added;
        }

        /// <summary>
        /// The trip the selector hands over: three entries of one file, two of kind 1 and one of kind 2, with the speed
        /// the device data handler computed for each.
        /// </summary>
        static OnlineInfo HandTrip(DataArrays arrays)
        {
            arrays.udt = new[] { Start, Start.AddSeconds(10), Start.AddSeconds(20) };
            arrays.typeID = new byte[] { 1, 1, 2 };
            arrays.intermedArray = new BitArray(3);
            arrays.fileID = new[] { (1 << 24) | 1, (1 << 24) | 2, (1 << 24) | 3 };
            arrays.oddTripID = new[] { 1, 1, 1 };
            arrays.evenTripID = new int[3];
            arrays.records = new BINParser.DeviceRecord[3];
            arrays.trackColor = new Color[3];
            arrays.cursorColor = new Color[3];
            arrays.cursorImgs = new int[3];
            arrays.tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[]
            {
                new DevPrmInfo { name = "speed", caption = "Speed", creationIndex = 0, row = ValueRow.Default, columnWidth = 60, returnType = ReturnType.Double }
            };
            arrays.tabular = new Array[] { new[] { 12.5, 50.0, 20.25 }, new ValueUpdateType[3] };
            arrays.loadersInfo = new[] { new LoaderInfo { fileName = "van.bin", offset = 0, length = 3, startDt = Start, endDt = Start.AddSeconds(20) } };
            var online = new OnlineInfo();
            // entries by kind, kinds from -2 on: two of kind 1, one of kind 2
            online.finalFields.TypifiedEntriesNumArray = new[] { 0, 0, 0, 2, 1 };
            online.finalFields.TypifiedIntermedEntriesNumArray = new int[5];
            return online;
        }

        [Fact]
        public void PanelDocksInTheMainWindowAndShowsTheEntriesOfTheTripTheSelectorHandsIt()
        {
            var added = Opened(out var selector);
            selector.Setup(s => s.GetDataArrays(It.IsAny<DataArrays>())).Returns<DataArrays>(HandTrip);
            var panel = Assert.IsType<DataViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent);
            Assert.NotEqual(IntPtr.Zero, panel.Handle); // shown
            // the shell calls on the window's thread, to which the module's loads report, as in the program (one load at a time)
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));

            // the shell tells the module its sources are in place, then the selector hands over its trip
            added.Module.FireChanges(added.ShellProvider, SettingsType.Filter, ElementType.CommonSetts, null, Guid.Empty);
            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.TripsSelection, Guid.Empty);

            var grid = Field<GridControl>(panel, "EntriesGrid2");
            Assert.True(Pump(() => grid.DisplayedRows.Length == 3));
            // each entry: its trip, file, place in the file, kind, and the speed
            Assert.Equal(new[] { "1|1|1|1|12.5", "1|1|2|1|50", "1|1|3|2|20.25" }, grid.DisplayedRows.Select(r => string.Join("|", r)));
        }

        /// <summary>The panel's statistic grid lists each kind of the trip's entries, its files grid the trip's file.</summary>
        [Fact]
        public void StatisticAndFilesGridsShowTheKindsAndTheFileOfTheTripTheSelectorHandsIt()
        {
            var added = Opened(out var selector);
            selector.Setup(s => s.GetDataArrays(It.IsAny<DataArrays>())).Returns<DataArrays>(HandTrip);
            var panel = Assert.IsType<DataViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));
            added.Module.FireChanges(added.ShellProvider, SettingsType.Filter, ElementType.CommonSetts, null, Guid.Empty);
            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.TripsSelection, Guid.Empty);

            var statistic = Field<GridControl>(panel, "StatisticsGrid");
            Assert.True(Pump(() => statistic.DisplayedRows.Length == 2));
            // each kind: its caption and kind, its entries, the intermediate ones, shown
            Assert.Equal(new[] { "1(1)|2|0|True", "2(2)|1|0|True" }, statistic.DisplayedRows.Select(r => string.Join("|", r)));
            Field<DevExpress.XtraTab.XtraTabControl>(panel, "StatisticTabs").SelectedTabPageIndex = 1; // the files page
            var files = Field<GridControl>(panel, "FilesGrid");
            Assert.True(Pump(() => files.DisplayedRows.Length == 1));
            // the file: its number, name, data base (none here), entries, first and last entry
            Assert.Equal(new[] { "1|van.bin||3|1|3||" }, files.DisplayedRows.Select(r => string.Join("|", r)));
        }

        /// <summary>
        /// Ctrl+Enter on a file of the files grid focuses the file's last entry, also where the next file's entries start at
        /// place 0.
        /// </summary>
        [Fact]
        public void CtrlEnterOnAFileFocusesItsLastEntryNotTheNextFilesFirst()
        {
            var added = Opened(out var selector);
            selector.Setup(s => s.GetDataArrays(It.IsAny<DataArrays>())).Returns<DataArrays>(arrays =>
            {
                OnlineInfo online = HandTrip(arrays);
                // the trip's last entry is the first of a second file, at place 0
                arrays.fileID = new[] { (1 << 24) | 1, (1 << 24) | 2, 2 << 24 };
                arrays.loadersInfo = new[]
                {
                    new LoaderInfo { fileName = "van.bin", offset = 0, length = 2, startDt = Start, endDt = Start.AddSeconds(10) },
                    new LoaderInfo { fileName = "van2.bin", offset = 0, length = 1, startDt = Start.AddSeconds(20), endDt = Start.AddSeconds(20) }
                };
                return online;
            });
            var panel = Assert.IsType<DataViewerPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel));
            added.Module.FireChanges(added.ShellProvider, SettingsType.Filter, ElementType.CommonSetts, null, Guid.Empty);
            ((AGInterfaces.IViewer)added.Module).InvalidSources(added.ShellProvider, SourceChangeType.TripsSelection, Guid.Empty);
            Field<DevExpress.XtraTab.XtraTabControl>(panel, "StatisticTabs").SelectedTabPageIndex = 1; // the files page
            var files = Field<GridControl>(panel, "FilesGrid");
            Assert.True(Pump(() => files.DisplayedRows.Length == 2));

            ((DevExpress.XtraGrid.Views.Grid.GridView)files.FocusedView).FocusedRowHandle = 0; // the first file
            Invoke(panel, "OnGridKeyDown", files, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return | System.Windows.Forms.Keys.Control));
            Assert.Equal(1, Field<DevExpress.XtraGrid.Views.BandedGrid.BandedGridView>(panel, "bandedView").FocusedRowHandle); // its second entry
        }

        [Fact]
        public void ColoursSheetInTheOptionsWindowShowsTheStoredColoursAndStoresTheEditedOne()
        {
            var added = Opened(out _);
            var stored = Assert.IsType<ModComSettings>(Assert.Single(added.CommonSettings));
            stored.colors[(int)ModComSettings.ColorType.OkPattern] = Color.Blue.ToArgb();
            using (var form = OptionsWindowOn(added, out DataViewerModComOptSheet sheet, SettingsType.Common))
            {
                form.Show();
                var colours = Field<GridControl>(sheet, "gridControlColors");
                Assert.True(Pump(() => colours.DataSource != null)); // the sheet lists its colours as it shows
                Assert.Equal(7, colours.DisplayedRows.Length);
                Assert.Equal(sheet.colorItems.Select(c => c.Description), colours.DisplayedRows.Select(r => r[1])); // each colour's name
                Assert.Equal(Color.Blue.ToArgb(), sheet.colorItems[(int)ModComSettings.ColorType.OkPattern].Color);

                sheet.colorItems[(int)ModComSettings.ColorType.RegularPattern].Color = Color.Red.ToArgb(); // picked in its colour cell
                Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
            }
            stored = Assert.IsType<ModComSettings>(Assert.Single(added.CommonSettings));
            Assert.Equal(Color.Red.ToArgb(), stored.colors[(int)ModComSettings.ColorType.RegularPattern]);
            Assert.Equal(Color.Blue.ToArgb(), stored.colors[(int)ModComSettings.ColorType.OkPattern]);
        }
    }
}
