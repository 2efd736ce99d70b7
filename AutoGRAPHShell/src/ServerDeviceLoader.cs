/*
 * Copies each device's .bin files from a local download folder into that device's folder under the
 * shell's data folder, and reports per-device progress through State. ThreadLoaderHandler runs a
 * loop that waits on the stop and immediate-load signals, with a timeout taken from the module
 * settings. On each pass it reloads the device list, seeds one state entry per serial, then calls
 * LoadDevice for each device in turn. LoadDevice copies new files whole and appends only the
 * missing tail of files that already exist; a pass that appended any bytes starts the next pass
 * without waiting. _dataFolder must be resolved before LoadDevice runs, and Label sets the
 * earliest file name taken on a device's first copy.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using BINParser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

sealed class ServerDeviceLoader : DeviceLoaderBase, AGInterfaces.IServerLoader
{
    /// <summary>
    /// Raised only after bytes are appended to an existing target file, not after a whole-file
    /// copy.
    /// </summary>
    public event FileWriteDelegate OnFileWrite;

    readonly string _downloadFolder;
    /// <summary>
    /// Filled in by ThreadLoaderHandler at start and again on every pass; LoadDevice builds target
    /// paths from it.
    /// </summary>
    string _dataFolder;
    /// <summary>
    /// Used only for devices whose SortData flag is set.
    /// </summary>
    private readonly IDataSortHandler _service = new DataSortHandler(string.Empty);

    internal ServerDeviceLoader(string serverName, string downloadFolder, IAutoGRAPHShell shell, IDevicePanel panel, ServerDeviceItem[] devices, TextLabels labels, bool onlyCheckIn, ModIndSettings settings) : base(serverName, shell, panel, labels, devices)
    {
        _downloadFolder = downloadFolder;
        State.StartLoading(string.Format(labels.Label11, devices.Length), null);
        // Label becomes the lower bound on file names when a device's target folder holds no .bin
        // files yet.
        Label = FormatCutoffDate(settings, false);
    }

    private bool LoadDevice(ServerDeviceItem device)
    {
        bool result = false;
        PDeviceItem deviceState = State[device.Serial];
        try
        {
            // Folder names are the serial padded to five digits, so serial 42 gives "00042".
            string downloadPath = Path.Combine(_dataFolder, device.Serial.ToString("D5"));

            if (device.SortData)
            {
                downloadPath = _service.FixDirectoryPath(downloadPath);
            }

            string localPath = Path.Combine(_downloadFolder, device.Serial.ToString("D5"));



            int count = 0;

            if (Directory.Exists(localPath))
            {

                if (!Directory.Exists(downloadPath))
                {
                    Directory.CreateDirectory(downloadPath);
                }
                string mask = device.Serial.ToString("D5") + "_";
                // Picks the greatest existing file name in descending string order, taken as the
                // newest file already copied.
                var lastFileNamePart = Directory.EnumerateFiles(downloadPath, mask + "*.bin")
                    .Select(Path.GetFileNameWithoutExtension).OrderByDescending(s => s).FirstOrDefault();
                if (string.IsNullOrEmpty(lastFileNamePart))
                {
                    // With nothing copied yet, the cutoff label stands in, so only files named at
                    // or after "00042_" plus Label are taken.
                    lastFileNamePart = mask + Label;
                }
                // The case-insensitive ">= 0" test keeps the newest copied file itself, so it can
                // be topped up if its source has grown since.
                IEnumerable<string> fileMasksUpdate = Directory.EnumerateFiles(localPath, mask + "*.bin").Where(s => string.Compare(Path.GetFileNameWithoutExtension(s), lastFileNamePart, true) >= 0);

                FileInfo[] filesUpdate = fileMasksUpdate.Select(f => new FileInfo(f)).ToArray();
                // Total size of the selected files; it is the denominator for each device's
                // percentage.
                int summ = filesUpdate.Any() ? filesUpdate.Sum(info => (int)info.Length) : 0;

                if (filesUpdate.Any())
                {
                    string lastFileName = string.Empty;
                    foreach (FileInfo fileInfo in filesUpdate)
                    {
                        byte[] data = null;
                        lastFileName = Path.Combine(downloadPath, Path.GetFileName(fileInfo.Name));
                        if (!File.Exists(lastFileName))
                        {
                            File.Copy(fileInfo.FullName, lastFileName);
                        }
                        else
                        {
                            using (FileStream fFrom = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (FileStream fTo = new FileStream(lastFileName, FileMode.Append, FileAccess.Write, FileShare.Read))
                            {
                                // Only the bytes the source has beyond the target's length are
                                // appended: a 1000-byte source with a 600-byte target reads 400
                                // bytes from offset 600.
                                int fileSize = (int)(fFrom.Length - fTo.Length);
                                if (fileSize < 0)
                                {
                                    // A target longer than its source ends this device at once
                                    // with false, and the remaining files are left unprocessed.
                                    return false;
                                }

                                if (fileSize == 0)
                                {
                                    // Files already the same length skip the state update and
                                    // event below and go on to the next file.
                                    continue;
                                }

                                // Holds only the latest appended size, but once set it stays above
                                // zero, so the method returns true if any append happened.
                                count = fileSize;
                                data = new byte[fileSize];
                                fFrom.Seek(fTo.Length, SeekOrigin.Begin);
                                fFrom.Read(data, 0, data.Length);
                                fTo.Write(data, 0, data.Length);

                                fTo.Close();
                                fFrom.Close();
                            }
                            OnFileWrite?.Invoke(device.ID, device.Serial, data.Length, lastFileName);
                        }


                        // Progress shows the file name with its first eight characters removed.
                        deviceState.LastFileName = Path.GetFileNameWithoutExtension(fileInfo.Name).Substring(8);
                        deviceState.Recv = (int)fileInfo.Length;
                        // RecvTotal adds the whole file length, even when only part of it was
                        // appended.
                        deviceState.RecvTotal += (int)fileInfo.Length;
                        // For example, 300 bytes counted out of a 1200-byte total gives 25
                        // percent.
                        deviceState.Percent = (int)(deviceState.RecvTotal / (double)summ * 100);
                        State.AddItem(deviceState);

                        if (device.SortData)
                        {
                            GlobalSettings.LogDebug("File optimized and coped to: " + lastFileName);
                            // After a whole-file copy, data is still null when it is passed on
                            // here.
                            _service.ResortBinaries(device.Serial, Path.Combine(_dataFolder, device.Serial.ToString("D5")),
                                lastFileName, data);
                        }

                        // The stop signal is polled between files, so a stop request ends the copy
                        // after the current file.
                        if (StopSignal.WaitOne(0))
                        {
                            break;
                        }
                    }
                    deviceState.LastFileName = string.IsNullOrEmpty(lastFileName) ? "" : Path.GetFileNameWithoutExtension(lastFileName).Substring(8);
                    State.AddItem(deviceState);
                }
                else
                {
                    // Nothing newer to copy, so the shown name comes from the newest copied file,
                    // or from the cutoff label.
                    deviceState.LastFileName = Path.GetFileNameWithoutExtension(lastFileNamePart).Substring(8);
                    State.AddItem(deviceState);
                }
                Thread.Sleep(20);
            }
            deviceState.State = StatesConnect.Finish;
            State.AddItem(deviceState);
            // Whole-file copies alone leave count at zero, so they do not trigger an immediate new
            // pass.
            result = count > 0;
        }
        catch (Exception exception)
        {
            // Any exception marks this device as failed and puts the message in the loader's
            // status, then the caller moves on to the next device.
            deviceState.State = StatesConnect.ErrorFile;
            State.AddItem(deviceState);
            GlobalSettings.LogWarn("Error: " + exception.Message, exception);
            State.StartLoading(exception.Message, null);
            result = false;
        }
        return result;
    }

    protected override void ThreadLoaderHandler()
    {
        ServerDeviceItem[] devices = default;

        _dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
        GlobalSettings.LogInfo("Start loading, devices: " + Devices.Length + ", source: " + _downloadFolder + ", target: " + _dataFolder);
        Trace.WriteLine("Process devices: " + Devices.Length + ", source: " + _downloadFolder, "AutoGRAPH");
        // Without both a source and a target folder the thread ends at once with a status message.
        if (string.IsNullOrEmpty(_dataFolder) || string.IsNullOrEmpty(_downloadFolder))
        {
            State.StartLoading(StatusCodes.Label04, null);
            return;
        }

        ModIndSettings settings = Shell.GetMySettings(SettingsType.OnlineDeviceProvider, ElementType.Module, Guid.Empty, InheritType.Inherit)[0] as ModIndSettings;
        // WaitAny returns 0 for the stop signal and 1 for the immediate-load signal.
        var waitThreads = new[] { StopSignal, ImmediateLoadSignal };
        // Label is kept only if it is non-empty and does not contain ":\"; otherwise it is
        // replaced with the fixed value shown.
        Label = !string.IsNullOrEmpty(Label) && !Label.Contains(":\\")
            ? Label
            : "\\Melrerex.ru\\";
        bool restart = false;
        while (true)
        {
            // The timeout is zero after a pass that appended data, otherwise requestPeriod
            // seconds, or one day when it is zero; a requestPeriod of 60 gives 60000 ms.
            int index = WaitHandle.WaitAny(waitThreads, (!restart ? (settings.requestPeriod == 0 ? 24 * 60 * 60 * 1000 : settings.requestPeriod * 1000) : 0));
            if (index == 0)
            {
                Trace.WriteLine("Process Abort: " + ItemKey, "AutoGRAPH");
                State.StartLoading(StatusCodes.Label10, "");
                // The loop ends only if the stop signal still reads as set when checked again;
                // otherwise it goes back to waiting.
                if (StopSignal.WaitOne(0))
                {
                    break;
                }
                continue;
            }

            _dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
            Trace.WriteLine("Process Loading: " + ItemKey, "AutoGRAPH");
            State.Progress = 0;
            State.State = LoaderState.Active;
            State.View.UpdateState();
            devices = LoadDevices();

            if (devices.Any())
            {
                Dictionary<int, PDeviceItem> deviceStates = new Dictionary<int, PDeviceItem>();
                foreach (var device in devices)
                {
                    PDeviceItem data = new PDeviceItem(device.Serial, device, "", 0)
                    {
                        LastFileName = string.Empty,
                        Recv = 0,
                        LengthLocal = 0,
                        RecvTotal = 0,
                        Serial = device.Serial,
                        State = StatesConnect.Connected,
                        ID = device.ID
                    };
                    // With duplicate serials, the later device's state entry replaces the earlier
                    // one.
                    if (!deviceStates.ContainsKey(device.Serial))
                    {
                        deviceStates.Add(device.Serial, data);
                    }
                    else
                    {
                        deviceStates[device.Serial] = data;
                    }
                }

                State.LoadItems(deviceStates);
                if (StopSignal.WaitOne(0))
                {
                    break;
                }

                restart = false;
                foreach (var device in devices)
                {
                    // One device that appended bytes is enough to set restart for the whole pass.
                    if (LoadDevice(device))
                    {
                        restart = true;
                    }
                    if (StopSignal.WaitOne(0))
                    {
                        break;
                    }
                }

                if (StopSignal.WaitOne(0))
                {
                    break;
                }

                State.Progress = 0;
                var devicesStates = State.GetItems();
                // After a full pass every listed device is shown as Off again.
                foreach (var device in devicesStates)
                {
                    device.State = StatesConnect.Off;
                    State.AddItem(device);
                }

                if (restart)
                {
                    // Skips the idle wait below; the zero timeout at the top of the loop then lets
                    // the next pass begin at once.
                    continue;
                }
            }
            State.State = LoaderState.Off;
            State.View.UpdateState();
            CloseStreams();

            // Cleared so that a request made before this point does not end the idle wait early.
            ImmediateLoadSignal.Reset();
            // After this wait the loop returns to its top, where the wait there runs again unless
            // a signal is set.
            WaitHandle.WaitAny(waitThreads, (settings.requestPeriod == 0 ? 24 * 60 * 60 * 1000 : settings.requestPeriod * 1000));
            if (StopSignal.WaitOne(0))
            {
                break;
            }
        }
        CloseStreams();

        GlobalSettings.LogInfo("Download stop from: " + ItemKey);
        Trace.WriteLine("Process Finish: " + ItemKey, "AutoGRAPH");

        // Both signals are cleared and LoaderThread is set to null so the loader can be started
        // again later.
        StopSignal.Reset();
        ImmediateLoadSignal.Reset();
        LoaderThread = null;
        if (StopCallback != null)
        {
            StopCallback(this);
            // The stop callback runs once and is cleared so a later stop does not invoke it again.
            StopCallback = null;
        }
    }

    public void ApplySettings(object parameter)
    {
        Shell.Logger.LogDebug("Connecting to device... ({0}).", this, "Type Status");
        ((IServerLoader)this).Stop(null);
        ModIndSettings settings = parameter as ModIndSettings;
        Label = FormatCutoffDate(settings, false);
        ((IServerLoader)this).Start();
    }

    /// <summary>
    /// No host setting is provided; callers always get null.
    /// </summary>
    public AGInterfaces.HostSetting GetServerInfo() => null;
}
