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
