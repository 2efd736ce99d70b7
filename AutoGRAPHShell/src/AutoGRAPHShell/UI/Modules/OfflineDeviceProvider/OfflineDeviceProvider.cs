/*
 * Connects USB readers to the shell's offline device provider. Initialize creates two readers, one
 * per USB device kind, wires them to the same handlers and starts them; Close stops them. When a
 * reader initializes a device it asks for automatic download, and the arriving pages build up in a
 * memory stream. On success that stream is written to a per-device, per-month file under the
 * shell's data folder and announced through OnFileWrite. Progress and state go to a sink chosen in
 * FireChanges, and the serials of present devices are reported as access and authentication info
 * under a loopback endpoint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using AutoGRAPHShell.UI.Properties;
using USB;
using HostEndPoint = AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint;

namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
    public sealed class OfflineDeviceProvider : global::AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineDeviceProvider,
        AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IBarItems, AGInterfaces.UI.IServerInfo
    {
        /// <summary>
        /// Filled in Initialize in a fixed order. Every method that looks for a device takes the
        /// first reader that has one, so when both readers have a device the first one wins.
        /// </summary>
        List<USBReader> readers = new List<USBReader>();

        /// <summary>
        /// Assigned in FireChanges. Every handler and the start, stop and erase methods report
        /// through it.
        /// </summary>
        IOfflineInfoProgress progress;
        /// <summary>
        /// Replaced on each device init and each download start. OnDataArrived polls it, so a
        /// cancel takes effect at the next page.
        /// </summary>
        CancellationTokenSource stopDownloading;
        internal AGBarButton primaryBarButton;
        internal AGBarButton secondaryBarButton;
        /// <summary>
        /// Raised after a successful save with an empty guid, the numeric serial, the byte count
        /// and the file path.
        /// </summary>
        public event FileWriteDelegate OnFileWrite;
        /// <summary>
        /// Handlers are attached before base initialization, and readers start only after it. Each
        /// reader's callback goes through InvokeMethod so the shell refreshes its device list for
        /// added, renamed or updated sources.
        /// </summary>
        public override void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            readers.Add(PrepareReader(new USBReader(new USBDevices.USBDeviceAG())));
            readers.Add(PrepareReader(new USBReader(new USBDevices.USBDeviceFTDI())));
            base.Initialize(shellProvider);
            foreach (var r in readers)
                r.Start(()=>shellProvider.InvokeMethod(new Action(()=>((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DevicesProvider.InvalidSources(SourceChangeType.Add | SourceChangeType.Name | SourceChangeType.Update))));
        }
        
        /// <summary>
        /// Does nothing until a download or a device init has created a token source. Cancelling
        /// only sets the flag; the reader stops when OnDataArrived returns Abort.
        /// </summary>
        public override void DownloadingStop()
        {
            if (stopDownloading != null)
            {
                stopDownloading.Cancel();
                progress.SetState(OfflineProviderState.Stopped);
            }
        }

        /// <summary>
        /// Subscribes all seven reader events to this provider and returns the same reader, so it
        /// can be used inline when the list is filled.
        /// </summary>
        private USBReader PrepareReader(USBReader r)
        {
            r.OnDeviceInit += OnDeviceInit;
            r.OnDeviceConnected += OnDeviceConnected;
            r.OnDeviceDisconnected += OnDeviceDisconnected;
            r.OnEraseProgress += OnEraseProgress;
            r.OnEraseComplete += OnEraseComplete;
            r.OnDataArrived += OnDataArrived;
            r.OnDataComplete += OnDataComplete;
            return r;
        }

        /// <summary>
        /// With no device on any reader it returns without changing state. Completion comes back
        /// through OnEraseComplete.
        /// </summary>
        public override void EraseStart()
        {
            var rr = readers.FirstOrDefault(rs => rs.CurrentDevice != null);
            if (rr==null)
                return;
            progress.SetState(OfflineProviderState.Erasing);
            rr.EraseAsync(0);
        }

        /// <summary>
        /// A fresh token and an empty buffer are set before the async download, so bytes or a
        /// cancel from an earlier run cannot carry into this one.
        /// </summary>
        public override void DownloadingStart()
        {
            var rr = readers.FirstOrDefault(rs => rs.CurrentDevice != null);
            if (rr == null)
                return;
            stopDownloading = new CancellationTokenSource();
            accumulator = new MemoryStream();
            rr.DownloadAsync(stopDownloading.Token);

            progress.SetState(OfflineProviderState.Reading);
            progress.AddLog(rr.CurrentDevice, str_Begin);
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog type, HostSetting settings, Guid senderGuid)
        {
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            foreach (var r in readers)
                r.Stop();
        }

        /// <summary>
        /// Module settings get the main panel, and individual settings get the option sheet only
        /// for a single element. Every other combination yields null.
        /// </summary>
        public ModuleControl[] GetModuleControls(
            AGInterfaces.UI.IAutoGRAPHShell shellProvider, 
            SettingsType type, ElementType element, ModuleControlsFlags flags, 
            object modComSettingsObject, 
            object modIndSettingsObject, 
            object grpComSettingsObject, 
            object elmComSettingsObject
            )
        {
            switch(type)
            {
                case SettingsType.Module:
                    return new ModuleControl[] {new OfflineDeviceProviderPanel()};
                case SettingsType.Individual:
                    if(element == ElementType.Element)
                        return new ModuleControl[] {new OfflineDeviceProviderModIndOptSheet()};
                    break;
            }
            return null;
        }

        public event EventHandler BarItemsChanged;
        /// <summary>
        /// Builds new buttons on each call and overwrites both fields. Each button takes this
        /// module's first panel and clicks that panel's own button; it does nothing when the panel
        /// is not an OfflineDeviceProviderPanel.
        /// </summary>
        AGBarItem[] IBarItems.GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ModuleControlsFlags flags, int flagIndex)
        {
            primaryBarButton = new AGBarButton(Resources.StrDownloadingStartDownloading, Resources.SvgResource055, new Size(32, 32), true, false, false);
            primaryBarButton.ItemClick += (e, f) =>
            {
                var panel = f.ShellProvider.GetMyPanels()[0] as OfflineDeviceProviderPanel;
                if (panel != null)
                    panel.StartButton.PerformClick();
            };
            secondaryBarButton = new AGBarButton(Resources.StrDownloadingStopDownloading, Resources.SvgResource029, new Size(32, 32), true, false, false);
            secondaryBarButton.ItemClick += (e, f) =>
            {
                var panel = f.ShellProvider.GetMyPanels()[0] as OfflineDeviceProviderPanel;
                if (panel != null)
                    panel.EraseButton.PerformClick();
            };
            return new AGBarItem[]{primaryBarButton, secondaryBarButton};
        }

        /// <summary>
        /// Uses the first panel when it is an OfflineDeviceProviderPanel and a stub otherwise, so
        /// handlers always have a target even with no panel shown. Attach then links the sink to
        /// this provider.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            var panel = panels != null && panels.Any() ? panels[0] as OfflineDeviceProviderPanel : null;

            progress = panel == null ? (IOfflineInfoProgress)new OnlineInfoProgressStub() : panel;
            progress.Attach(this);
        }

        /// <summary>
        /// Collects the serials of devices present on any reader. Serials that do not parse as int
        /// are skipped, and duplicates collapse in the set.
        /// </summary>
        public override IDeviceAccessInfo GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            var usbDevSerials = new HashSet<int>();
            foreach (var r in readers)
            {
                var d = r.CurrentDevice;
                if (d == null)
                    continue;
                int serNum;
                if (!int.TryParse(r.CurrentDevice.Item.Serial, out serNum)) continue;
                usbDevSerials.Add(serNum);
            }
            Dictionary<HostEndPoint, HashSet<int>> serIds = new Dictionary<HostEndPoint, HashSet<int>>();
            // All local USB devices share one loopback key with zero ports. With no devices the
            // map stays empty.
            if (usbDevSerials.Any())
                serIds.Add(new HostEndPoint("127.0.0.1", 0, 0), usbDevSerials);
            return new ServerDeviceAccessInfo(serIds, new Dictionary<HostEndPoint, int>(), new NullAccessInfo());
        }

        public void RequestDataForElements(AGInterfaces.UI.IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements)
        {
        }

        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
        }

        public void SetRouteStatus(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int Status)
        {
        }

        /// <summary>
        /// Only Success saves. Breaked clears the buffer and logs; any other reason returns and
        /// leaves the buffer and state untouched.
        /// </summary>
        void OnDataComplete(DeviceInfo _device, CompleteReason _result)
        {
            if (_result != CompleteReason.Success)
            {
                if (_result == CompleteReason.Breaked)
                {
                    accumulator = new MemoryStream();
                    progress.AddLog(_device, str_Breaked);
                    progress.SetState(OfflineProviderState.Stopped);
                }
                return;
            }
            string root = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DevicesProvider.GetDataFolder();
            DateTime dt = DateTime.Now;
            // Example: serial "42" in bin format gives root\ptplus_data\0000042_yy\0000042_MM.bin,
            // where yy and MM are the current two-digit year and month. A later download in the
            // same month replaces that file.
            string filename = string.Format(@"{0}\ptplus_data\{1}_{2}\{1}_{3}.{4}", root,
                Int32.Parse(_device.Item.Serial).ToString("D7"), dt.ToString("yy"), dt.ToString("MM"),
                _device.IsSBIN ? "sbin" : "bin");

            string dirname = Path.GetDirectoryName(filename);
            if (!Directory.Exists(dirname))
                Directory.CreateDirectory(dirname);
            // ToArray copies the whole buffer, whatever its position.
            var data = accumulator.ToArray();
            try
            {
                File.WriteAllBytes(filename, data);
                progress.AddLog(_device, string.Format(str_Completed, data.Length));
            }
            catch (Exception e)
            {
                GlobalSettings.LogError(@"TestStack: OnDeviceInit ошибка сохранения файла. file " + filename + @", message: " + e.Message, e);
                // Rethrowing after logging skips the event, the buffer reset and the state change
                // below.
                throw;
            }
            if (OnFileWrite != null)
                OnFileWrite(Guid.Empty, Int32.Parse(_device.Item.Serial), data.Length, filename);
            // The buffer is emptied only after listeners are told, so the next download starts
            // clean.
            accumulator = new MemoryStream();
            progress.SetState(OfflineProviderState.Stopped);
        }

        void OnDeviceConnected(int num)
        {
            progress.Connected(num);
        }

        /// <summary>
        /// _num is zero-based, so it is shown one-based against the device's filled page count. The
        /// page is buffered before the cancel check, so the page that arrives after a stop is still
        /// kept.
        /// </summary>
        DataAction OnDataArrived(DeviceInfo _device, int _num, byte[] _data)
        {
            progress.DataArrived(_num + 1, _device.PagesFilled);
            accumulator.Write(_data, 0, _data.Length);
            return stopDownloading.IsCancellationRequested ? DataAction.Abort : DataAction.Continue;
        }

        /// <summary>
        /// Drops any partial download, so a reconnect cannot append to stale bytes.
        /// </summary>
        void OnDeviceDisconnected(DeviceInfo _device)
        {
            progress.Disconnected(_device);
            accumulator = new MemoryStream();
        }

        /// <summary>
        /// Every newly initialized device gets a fresh token and buffer and answers Start.
        /// Downloading therefore begins without DownloadingStart being called.
        /// </summary>
        AutoDownload OnDeviceInit(DeviceInfo _device)
        {
            progress.Init(_device);
            stopDownloading = new CancellationTokenSource();
            accumulator = new MemoryStream();
            return AutoDownload.Start;
        }

        /// <summary>
        /// Resets the progress counters to zero before returning to the stopped state.
        /// </summary>
        void OnEraseComplete(DeviceInfo arg1, int arg2)
        {
            progress.DataArrived(0,0);
            progress.SetState(OfflineProviderState.Stopped);
        }

        void OnEraseProgress(DeviceInfo arg1, int arg2, int arg3)
        {
        }

        /// <summary>
        /// Collects serials the same way as GetDevAccessInfo, but wraps them in a
        /// ServerAuthenticateResult built with false and true flags.
        /// </summary>
        public Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults()
        {
            var usbDevSerials = new HashSet<int>();
            foreach (var r in readers)
            {
                var d = r.CurrentDevice;
                if (d == null)
                    continue;
                int serNum;
                if (!int.TryParse(r.CurrentDevice.Item.Serial, out serNum)) continue;
                usbDevSerials.Add(serNum);
            }
                
            var serIds = new Dictionary<HostEndPoint, ServerAuthenticateResult>();
            if (usbDevSerials.Any())
                serIds.Add(new HostEndPoint("127.0.0.1", 0, 0), new ServerAuthenticateResult(false, usbDevSerials, true));
            return serIds;
        }
    }
}
