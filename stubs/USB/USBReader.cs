// Stand-in for the maker's USB library: the reader that watches one adapter, downloads the memory
// of the device found on it page by page, and erases it.
using System;
using System.Threading;
using System.Threading.Tasks;
using USBDevices;

namespace USB
{
    public class USBReader
    {
        private readonly USBDevice port;
        private Timer watch;
        private Action devicesChanged;

        public USBReader(USBDevice port)
        {
            this.port = port;
        }

        public event Func<DeviceInfo, AutoDownload> OnDeviceInit;
        public event Action<int> OnDeviceConnected;
        public event Action<DeviceInfo> OnDeviceDisconnected;
        public event Action<DeviceInfo, int, int> OnEraseProgress;
        public event Action<DeviceInfo, int> OnEraseComplete;
        public event Func<DeviceInfo, int, byte[], DataAction> OnDataArrived;
        public event Action<DeviceInfo, CompleteReason> OnDataComplete;

        /// <summary>The device found on the adapter, or null.</summary>
        public DeviceInfo CurrentDevice { get; private set; }

        /// <summary>Starts looking for a device once a second; devicesChanged is called when one comes or goes.</summary>
        public void Start(Action devicesChanged)
        {
            this.devicesChanged = devicesChanged;
            watch = new Timer(_ => Poll(), null, 0, 1000);
        }

        public void Stop()
        {
            watch?.Dispose();
            watch = null;
            port.Close();
        }

        private void Poll()
        {
            if (CurrentDevice != null)
                return;
            DeviceInfo device;
            if (!port.TryOpen(out device))
                return;
            CurrentDevice = device;
            OnDeviceConnected?.Invoke(1);
            devicesChanged?.Invoke();
            if (OnDeviceInit?.Invoke(device) == AutoDownload.Start)
                DownloadAsync(CancellationToken.None);
        }

        /// <summary>Reads the filled pages in order, handing each to OnDataArrived, then reports how it ended.</summary>
        public Task DownloadAsync(CancellationToken cancel)
        {
            var device = CurrentDevice;
            return Task.Run(() =>
            {
                try
                {
                    for (int page = 0; page < device.PagesFilled; page++)
                    {
                        var data = port.ReadPage(page);
                        var action = OnDataArrived?.Invoke(device, page, data) ?? DataAction.Continue;
                        if (action == DataAction.Abort || cancel.IsCancellationRequested)
                        {
                            OnDataComplete?.Invoke(device, CompleteReason.Breaked);
                            return;
                        }
                    }
                    OnDataComplete?.Invoke(device, CompleteReason.Success);
                }
                catch (System.IO.IOException)
                {
                    Lost(device);
                }
            });
        }

        /// <summary>Erases the device's memory and reports it erased.</summary>
        public Task EraseAsync(int index)
        {
            var device = CurrentDevice;
            return Task.Run(() =>
            {
                try
                {
                    OnEraseProgress?.Invoke(device, index, device.PagesFilled);
                    port.Erase();
                    OnEraseComplete?.Invoke(device, index);
                }
                catch (System.IO.IOException)
                {
                    Lost(device);
                }
            });
        }

        private void Lost(DeviceInfo device)
        {
            CurrentDevice = null;
            OnDeviceDisconnected?.Invoke(device);
            devicesChanged?.Invoke();
        }
    }
}
