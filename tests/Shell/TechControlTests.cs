using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.UI.Modules.TechControl;
using Xunit;

namespace Tests.Shell
{
    public class TechControlTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tc-mileage-" + Guid.NewGuid().ToString("N"));

        public TechControlTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MileageSavedInTheDataFolderIsReadBackAndDeleted()
        {
            var device = Guid.NewGuid();
            var mileage = new Mileage(device, new byte[] { 1, 2, 3 });
            var first = new DeviceFileInfo("0001.bin", 1024, new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc));
            var second = new DeviceFileInfo("0002.bin", 2048, new DateTime(2024, 5, 2, 10, 0, 0, DateTimeKind.Utc));
            mileage.AddMileage(new FileMileage(null, first, second, new DateTime(2024, 5, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2024, 5, 2, 0, 0, 0, DateTimeKind.Utc),
                new[] { new PrmMileage("Engine hours", new DateTime(2024, 5, 2, 0, 0, 0, DateTimeKind.Utc), 12.5), new PrmMileage("Distance", new DateTime(2024, 5, 2, 0, 0, 0, DateTimeKind.Utc), null) }));
            mileage.AddMileage(new FileMileage(first, second, null, new DateTime(2024, 5, 2, 0, 0, 0, DateTimeKind.Utc), new DateTime(2024, 5, 3, 0, 0, 0, DateTimeKind.Utc),
                new[] { new PrmMileage("Engine hours", new DateTime(2024, 5, 3, 0, 0, 0, DateTimeKind.Utc), 7) }));
            IMileageIO io = new LocalDiskMileageIO();

            Assert.True(io.Save(mileage, folder));
            Mileage loaded = io.Load(folder);

            Assert.Equal(device, loaded.Device);
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.SettingsHash);
            Assert.Equal(new[] { "0001.bin", "0002.bin" }, loaded.FileMileages.Select(m => m.CurrDeviceFileInfo.FileName));
            Assert.Null(loaded.FileMileages[0].PrevDeviceFileInfo);
            Assert.Equal(2048, loaded.FileMileages[0].NextDeviceFileInfo.FileSize);
            Assert.Equal(first.FileLastModifiedTime, loaded.FileMileages[1].PrevDeviceFileInfo.FileLastModifiedTime);
            Assert.Equal(new double?[] { 12.5, null }, loaded.FileMileages[0].Parameters.Select(p => p.Value));
            Assert.Equal("Engine hours", loaded.FileMileages[1].Parameters.Single().Name);

            io.Delete(folder);
            Assert.Null(io.Load(folder));
        }

        [Fact]
        public void OptionsSheetShowsTheUpdateSettingsAndWritesTheEditedOnesBack()
        {
            var settings = new ModComSettings { Enabled = true, PeriodicUpdate = true, UpdatePeriod = TimeSpan.FromMinutes(90) };
            using (var sheet = new TechControlModComOptSheet())
            using (var form = new Form())
            {
                form.Controls.Add(sheet);
                form.Show();
                sheet.GetSettings(null, settings, ElementType.Module, Guid.Empty);
                var periodic = (CheckEdit)sheet.Controls.Find("checkEditPeriodicUpdate", true).Single();
                var autoRefresh = (CheckEdit)sheet.Controls.Find("checkEditAutoRefresh", true).Single();
                var period = (TimeSpanEdit)sheet.Controls.Find("timeSpanEditUpdatePeriod", true).Single();
                var service = (CheckEdit)sheet.Controls.Find("checkEditEnableService", true).Single();
                Assert.True(periodic.Checked);
                Assert.False(autoRefresh.Checked);
                Assert.Equal(TimeSpan.FromMinutes(90), period.TimeSpan);
                Assert.True(period.Enabled);

                autoRefresh.Checked = true;
                Assert.False(periodic.Checked);
                Assert.False(period.Enabled);
                service.Checked = false;
                Assert.False(periodic.Enabled);
                Assert.False(autoRefresh.Enabled);

                var edited = new ModComSettings();
                sheet.SetSettings(null, edited, ElementType.Module, Guid.Empty);
                Assert.False(edited.Enabled);
                Assert.False(edited.PeriodicUpdate);
                Assert.Equal(TimeSpan.FromMinutes(90), edited.UpdatePeriod);
            }
        }

        [Fact]
        public void SaveToAMissingFolderFailsAndUnreadableFileLoadsAsNothing()
        {
            IMileageIO io = new LocalDiskMileageIO();
            Assert.False(io.Save(new Mileage(Guid.NewGuid(), new byte[0]), Path.Combine(folder, "missing")));

            File.WriteAllText(Path.Combine(folder, "mileage.xml"), "not xml");
            Assert.Null(io.Load(folder));
        }
    }
}
