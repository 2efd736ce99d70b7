using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OfflineDeviceProvider;
using DevExpress.XtraEditors;
using USB;
using Xunit;

namespace Tests.Shell
{
    public class OfflineDeviceProviderTests
    {
        [Fact]
        public void ModuleWatchesItsReadersAndReportsNoDeviceWhileNoneIsPlugged()
        {
            Tests.Hosting.ModuleHostingTests.MainWindow(); // the shell places module panels in its main window
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var info = Assert.Single(GlobalSettingsConstructor.availableModules, m => m.Type == typeof(AutoGRAPHShell.UI.Modules.OfflineDeviceProvider.OfflineDeviceProvider));
            var errors = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
            var installed = constructor.installModuleAsync(new GlobalSettings(), info, errors, null, null, null, null, null, null, null).GetAwaiter().GetResult();
            Assert.Empty(errors);
            var module = (AutoGRAPHShell.UI.Modules.OfflineDeviceProvider.OfflineDeviceProvider)installed.Module;
            try
            {
                Assert.IsType<ModIndSettings>(Assert.Single(module.GetSettingsObject(null, SettingsType.Individual, ElementType.Element)));
                Assert.IsType<OfflineDeviceProviderPanel>(Assert.Single(module.GetModuleControls(null, SettingsType.Module, ElementType.Common,
                    global::AGInterfaces.UI.ModuleControlsFlags.None, null, null, null, null)));

                module.DownloadingStart();
                module.EraseStart();
                Assert.Empty(module.GetDevAccessInfo(null).GetDeviceList());
                Assert.Empty(module.GetAuthenticateResults());
                Assert.Empty(module.GetServers());
            }
            finally
            {
                module.Close(null);
            }
        }

        /// <summary>A device on the adapter with two filled pages, as a reader finds it.</summary>
        private sealed class TwoPagePort : USBDevices.USBDevice
        {
            public override bool TryOpen(out DeviceInfo device)
            {
                device = new DeviceInfo(new DeviceItem("4321"), 2, false);
                return true;
            }

            public override byte[] ReadPage(int page) => new byte[] { (byte)page, 1, 2 };
            public override void Erase() { }
            public override void Close() { }
        }

        /// <summary>A device found on an adapter is downloaded at once, with no start pressed: all its pages are saved in the data folder.</summary>
        [Fact]
        public void DeviceFoundOnTheAdapterIsDownloadedWholeWithoutAStartPressed()
        {
            Tests.Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Tests.Shell.ElementsWindowJobsTests.LoadedWith(settings, "OfflineDeviceProvider", "DeviceDataBase");
                added.LinkedModules = settings.installedModules.Where(m => m.Module is global::AGInterfaces.IDeviceDataBase).ToArray();
                var module = (AutoGRAPHShell.UI.Modules.OfflineDeviceProvider.OfflineDeviceProvider)added.Module;
                module.FireChanges(added.ShellProvider, SettingsType.Module, ElementType.Common, null, Guid.Empty);
                string saved = null;
                module.OnFileWrite += (guid, serial, size, file) => saved = file;
                var reader = (USBReader)module.GetType().GetMethod("PrepareReader", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(module, new object[] { new USBReader(new TwoPagePort()) });
                try
                {
                    reader.Start(() => { });
                    Assert.True(Tests.Hosting.ModuleJobsHostingTests.Pump(() => saved != null));
                    Assert.Equal(new byte[] { 0, 1, 2, 1, 1, 2 }, System.IO.File.ReadAllBytes(saved));
                }
                finally
                {
                    reader.Stop();
                    if (saved != null)
                        System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(saved), true);
                }
            });
        }

        [Fact]
        public void PanelLogsWhatTheReaderReportsUnderTheDevicesSerial()
        {
            using (var form = new Form())
            {
                var panel = new OfflineDeviceProviderPanel();
                form.Controls.Add(panel);
                form.Show();
                var progress = (IOfflineInfoProgress)panel;
                var log = panel.Controls.OfType<ListBoxControl>().Single();
                var device = new DeviceInfo(new DeviceItem("1234"), 10, false);

                progress.Init(device);
                progress.AddLog(device, "saved");
                progress.DataArrived(3, 10);
                progress.Disconnected(device);

                Assert.Equal(new[] { "1234 : " + panel.str_Init, "1234 : saved", string.Format(panel.str_Disconnected, "1234") },
                    log.Items.Cast<string>().ToArray());
            }
        }
    }
}
