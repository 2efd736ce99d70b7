/*
 * Connects USB device readers to the shell's offline download panel, so that a device's memory can
 * be read into a file or erased. Each download or erase targets the first reader that has a
 * current device. A download streams data chunks into an in-memory accumulator, and a cancellation
 * token lets the user stop it. When the reader reports completion, the bytes are written under the
 * shell's data folder and file listeners are notified. The `info` sink is chosen in FireChanges
 * and must be set before any start, stop or reader callback runs, because all of them report
 * progress and state through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using USB;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.XtraBars;
using TKCommon;


namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
    public sealed class OfflineDeviceProvider : AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineDeviceProvider,
        AGInterfaces.UI.IDeviceProvider,
        AGInterfaces.UI.IAutoGRAPHModule,
        AGInterfaces.IAutoGRAPHModule,
        IBarItems,
        IServerInfo
    {
        public OfflineDeviceProvider()
        {
        }

        public event FileWriteDelegate OnFileWrite;
        private IOfflineInfoProgress info;
        internal AGBarButton primaryBarButton;
        internal AGBarButton secondaryBarButton;
        /// <summary>
        /// Created anew for each download and each device info read, so cancelling one download
        /// never affects a later one.
        /// </summary>
        private CancellationTokenSource canceler = null;
        private List<USBReader> readers = new List<USBReader>();

        //------------------------------------
        // Events
        //
        private EventHandler eventBarItemsChanged;

        public event EventHandler BarItemsChanged
        {
            // Lock-free subscription: the combined delegate is only stored if no other thread
            // replaced the field in between, otherwise the loop retries with the fresh value.
            add { EventHandler temp; do { temp = this.eventBarItemsChanged; } while (System.Threading.Interlocked.CompareExchange(ref this.eventBarItemsChanged, (EventHandler)System.Delegate.Combine(temp, value), temp) != temp); }
            remove { EventHandler temp; do { temp = this.eventBarItemsChanged; } while (System.Threading.Interlocked.CompareExchange(ref this.eventBarItemsChanged, (EventHandler)System.Delegate.Remove(temp, value), temp) != temp); }
        }


        /// <summary>
        /// Stop
        /// </summary>
        public void DownloadingStop()
        {
            // Does nothing before the first download or device read, since no token exists yet.
            if (canceler != null)
            {
                canceler.Cancel();
                this.info.SetState(AutoGRAPHShell.Modules.OfflineDeviceProvider.OfflineProviderState.Stopped);
            }
        }

        /// <summary>
        /// Erase
        /// </summary>
        public void EraseStart()
        {
            // Only the first reader with a connected device is used; with none, the call returns
            // silently without changing the panel state.
            var reader = readers.FirstOrDefault(data => data.CurrentDevice != null);
            if (reader == null)
            { 
                return;
            }

            this.info.SetState(OfflineProviderState.Erasing);
            reader.EraseAsync(0);
        }

        /// <summary>
        /// Download
        /// </summary>
        public void DownloadingStart()
        {
            var reader = readers.FirstOrDefault(data => data.CurrentDevice != null);
            if (reader == null)
            {
                return;
            }

            // A new token replaces any earlier one, so Reader_Data checks cancellation against
            // this download only.
            canceler = new CancellationTokenSource();

            //
            // Start download
            //
            reader.DownloadAsync(canceler.Token);

            // Drops any bytes left from an earlier read so the saved file holds only this
            // download's data.
            this.accumulator = new MemoryStream();

            this.info.AddLog(reader.CurrentDevice, str_Begin);
            this.info.SetState(OfflineProviderState.Reading);
        }


        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell s, ServerLog l, HostSetting hs, Guid deviceGuid)
        {
        }


        #region Override
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            foreach (var reader in this.readers)
            {
                reader.Stop();
            }
        }


        #region Virtual functions

        public ModuleControl[] GetModuleControls(
            AGInterfaces.UI.IAutoGRAPHShell shellProvider,
            SettingsType type,
            ElementType element,
            ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject)
        {
            // The Server settings get the download panel; Options get the individual options sheet
            // only for an individual element. Every other combination yields null.
            switch (type)
            {
                case SettingsType.Server:
                    return new ModuleControl[] { new OfflineDeviceProviderPanel() };

                case SettingsType.Options:
                    switch (element)
                    {
                        case ElementType.IndividualElement:
                            return new ModuleControl[] { new OfflineDeviceProviderModIndOptSheet() };

                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        private void ButtonErase_ItemClick(object sender, AGBarEventArgs e)
        {
            // Toolbar clicks are routed through the panel's own button, so the toolbar and the
            // panel share one path; nothing happens unless the first panel is the offline panel.
            var controls = e.ShellProvider.GetMyPanels();
            if (controls != null
                && controls.Length > 0
                && controls[0] is OfflineDeviceProviderPanel)
            {
                ((OfflineDeviceProviderPanel)controls[0]).EraseButton.PerformClick();
            }
        }

        private void ButtonDownload_ItemClick(object sender, AGBarEventArgs e)
        {
            var controls = e.ShellProvider.GetMyPanels();
            if (controls != null
                && controls.Length > 0
                && controls[0] is OfflineDeviceProviderPanel)
            {
                ((OfflineDeviceProviderPanel)controls[0]).StartButton.PerformClick();
            }
        }

        public override void FireChanges(
            AGInterfaces.IAutoGRAPHShell shellProvider,
            SettingsType types,
            ElementType element,
            PrevSettingsDelegates previousSettings,
            Guid senderGuid)
        {
            // If the shell has no offline panel, a stub becomes the sink so that later SetState,
            // AddLog and progress calls still have a target.
            var controls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (controls != null
                && controls.Any()
                && controls[0] is OfflineDeviceProviderPanel)
            {
                this.info = controls[0] as OfflineDeviceProviderPanel;
            }
            else
            {
                this.info = new OnlineInfoProgressStub();
            }
            this.info.Attach(this);
        }

        public override IDeviceAccessInfo GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // A set keeps each serial once; for example, serials "12", "12" and "abc" give {12},
            // because non-numeric serials are skipped.
            var ids = new HashSet<int>();
            foreach (var reader in this.readers)
            {
                var device = reader.CurrentDevice;
                if (device == null)
                {
                    continue;
                }
                int id;
                if (!int.TryParse(reader.CurrentDevice.Item.Serial, out id))
                {
                    continue;
                }
                ids.Add(id);
            }

            var servers = new Dictionary<HostEndPoint, HashSet<int>>();
            if (ids.Any())
            {
                // All devices are grouped under one endpoint; with no numeric serials the map
                // stays empty.
                servers.Add(new HostEndPoint("", 0, 0), ids);
            }
            return new ServerDeviceAccessInfo(servers, new Dictionary<HostEndPoint, int>(), new NullAccessInfo());
        }

        public void RequestDataForElements(AGInterfaces.UI.IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements)
        { }

        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        { }

        public void SetRouteStatus(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int Status)
        { }

        #endregion


        #region Event handling
        private void Reader_Complete(DeviceInfo device, CompleteReason reason)
        {
            switch (reason)
            {
                case CompleteReason.Breaked:
                    // A broken read throws away the partial data, so nothing is saved.
                    this.accumulator = new MemoryStream();
                    this.info.SetState(OfflineProviderState.Stopped);
                    this.info.AddLog(device, str_Breaked);
                    break;
                case CompleteReason.Completed:
                    //
                    // Сохранять в файл
                    //
                    string dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DevicesProvider.GetDataFolder();
                    var now = DateTime.Now;

                    // Сохранить считанные данные в папку
                    string fn = string.Format(@"{0}\{1}\{2}\{3}{4}",
                        dataFolder,
                        int.Parse(device.Item.Serial).ToString("D5"),
                        now.ToString("yyyy_MM_dd"),
                        now.ToString("HH_mm"),
                        device.IsSBIN ? ".sbin" : ".tem");

                    //
                    // Сохраняем в файл
                    //
                    string dirPath = Path.GetDirectoryName(fn);
                    // Device and day subfolders are created on first use.
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }

                    var bytes = accumulator.ToArray();
                    try
                    {
                        File.WriteAllBytes(fn, bytes);
                        this.info.AddLog(device, string.Format(str_Completed, bytes.Length));
                    }
                    catch (Exception x)
                    {
                        GlobalSettings.LogError("Ошибка записи.\n" + fn + "\nError: " + x.Message, x);
                        // The rethrow skips the OnFileWrite notification and the reset to Stopped.
                        throw;
                    }

                    if (OnFileWrite != null)
                    {
                        // Listeners get an empty Guid, the numeric serial, the byte count and the
                        // full path.
                        OnFileWrite(Guid.Empty, int.Parse(device.Item.Serial), bytes.Length, fn);
                    }

                    this.accumulator = new MemoryStream();
                    this.info.SetState(OfflineProviderState.Stopped);
                    break;
                // Any other reason leaves the accumulator and panel state untouched.
                default:
                    return;
            }
        }

        private void Reader_Connect(int protocolVersion)
        {
            this.info.Connected(protocolVersion);
        }

        private DataAction Reader_Data(DeviceInfo device, int i, byte[] bytes)
        {
            // The chunk index is zero-based, so i + 1 is the count of pages read, shown against
            // the device's filled page count.
            this.info.DataArrived(i + 1, device.PagesFilled);
            // The chunk is stored before the cancel check, so the chunk that arrives after a stop
            // is still kept in the accumulator.
            this.accumulator.Write(bytes, 0, bytes.Length);
            if (this.canceler.IsCancellationRequested)
            {
                // Break asks the reader to abort; the reader then reports Breaked through
                // Reader_Complete.
                return DataAction.Break;
            }
            return DataAction.None;
        }

        private void Reader_Disconnect(DeviceInfo device)
        {
            this.info.Disconnected(device);
            // A disconnect discards any partially read data.
            this.accumulator = new MemoryStream();
        }

        private AutoDownload Reader_ReadInfo(DeviceInfo device)
        {
            // On each newly identified device the panel is initialised and a fresh token and
            // accumulator are prepared, because returning Yes asks the reader to start downloading
            // right away without DownloadingStart.
            this.info.Init(device);
            this.canceler = new CancellationTokenSource();
            this.accumulator = new MemoryStream();
            return AutoDownload.Yes;
        }

        private void Reader_Empty(DeviceInfo device, int Index)
        {
            // Zero progress is shown and the state returns to Stopped.
            this.info.DataArrived(0, 0);
            this.info.SetState(OfflineProviderState.Stopped);
        }

        private void Reader_Mem(DeviceInfo device, int Index, int Ttl)
        {
        }
        #endregion


        #region Server work
        public Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults()
        {
            // Uses the same serial collection as GetDevAccessInfo, so both report the same set of
            // device numbers.
            var ids = new HashSet<int>();
            foreach (var reader in this.readers)
            {
                var dev = reader.CurrentDevice;
                if (dev == null)
                {
                    continue;
                }
                int id;
                if (!int.TryParse(reader.CurrentDevice.Item.Serial, out id))
                {
                    continue;
                }

                ids.Add(id);
            }

            var results = new Dictionary<HostEndPoint, ServerAuthenticateResult>();
            if (ids.Any())
            {
                // One result under the shared empty endpoint carries every numeric serial; with no
                // connected device the dictionary is returned empty.
                results.Add(new HostEndPoint("", 0, 0), new ServerAuthenticateResult(false, ids, true));
            }
            return results;
        }
        #endregion

        #endregion
    }
}
