/*
 * Runs a background polling loop that mirrors each device's files from a server root directory
 * into a local data folder, appending only the bytes a local copy lacks. ThreadLoaderHandler waits
 * on the stop and data-requested events or a configured period, reloads the device list, publishes
 * pending status entries and calls LoadFromDirectory for every device. A pass in which any device
 * received appended bytes makes the next pass start without waiting. ApplySettings stops the
 * loader, recomputes LocalPath from the new settings and starts it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using BINParser;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

//
// Represents custom content loader from Archive Directory
//
internal sealed class ServerDeviceLoader:ServerLoaderBase, IServerLoader
{

    public event FileWriteDelegate OnFileWrite;
    /// <summary>
    /// One sort handler shared by all devices; it is used only for devices whose SortData flag is
    /// set, to adjust the target directory and to resort newly written bytes.
    /// </summary>
    private readonly BINParser.IDataSortHandler i_FileSortHandler = new BINParser.DataSortHandler("");
    /// <summary>
    /// Source root passed at construction; each device's files are read from a subfolder named by
    /// its serial.
    /// </summary>
    private readonly string _CommonRootDir;
    /// <summary>
    /// Destination root, read from the shell's devices provider at thread start and again on every
    /// triggered pass, so it can change between passes.
    /// </summary>
    private string _CommonLocalRootDir;

    internal ServerDeviceLoader(string itag_title, string aServerRootDir, IAutoGRAPHShell aShell, DeviceContext aDataHandler,ServerDeviceItem[] theDevices ,LoaderMessages theMessages,bool aRecursive,ModIndSettings aSettings)
        : base(itag_title, aShell, aDataHandler, theMessages, theDevices)
    {
        _CommonRootDir = aServerRootDir;
        Notifier.SetMessage(string.Format(theMessages.DevicesFoundFormat, theDevices.Length), null);

        // LocalPath serves as the name suffix of the starting point when a device has no
        // destination file yet.
        LocalPath = FormatCutoffDate(aSettings, false);
    }
    /// <summary>
    /// Returns true only if at least one existing destination file was extended; fresh copies and
    /// unchanged files leave it false. Any exception marks the device ERROR and returns false.
    /// </summary>
    private bool LoadFromDirectory(ServerDeviceItem theDevice)
    {

        bool result = false;
        PDeviceItem theDeviceInfo = Notifier[theDevice.Serial];
        string remoteDir2=_CommonLocalRootDir;

        try
        {
            int theExistedLength = 0;
            remoteDir2 = System.IO.Path.Combine(_CommonLocalRootDir, theDevice.Serial.ToString());
            if(theDevice.SortData==true){remoteDir2=i_FileSortHandler.FixDirectoryPath(remoteDir2);}

            string localDir = _CommonRootDir;
            // Without a source subfolder nothing is copied, but the device is still marked DONE
            // below.
            if (Directory.Exists(System.IO.Path.Combine(localDir, theDevice.Serial.ToString())))
            {
                if (!Directory.Exists(remoteDir2))
                    Directory.CreateDirectory(remoteDir2);

                string fileTemplate = theDevice.Serial.ToString() + "";

                // Names are sorted descending as plain strings, so the first one is the newest
                // only when the part after the serial sorts in time order.
                var lastFileName = Directory.EnumerateFiles(remoteDir2, fileTemplate + "").Select(s => Path.GetFileNameWithoutExtension(s)).OrderByDescending(s => s).FirstOrDefault();
                if (string.IsNullOrEmpty(lastFileName))
                    lastFileName = fileTemplate + LocalPath;

                // The comparison is case-insensitive and uses >=, so the newest destination file
                // itself stays selected and a partly copied file is topped up on the next pass.
                var localFiles = Directory.EnumerateFiles(System.IO.Path.Combine(localDir, theDevice.Serial.ToString()), fileTemplate + "").Where(f => string.Compare(Path.GetFileNameWithoutExtension(f), lastFileName, true) >= 0).Select(f => new FileInfo(f)).ToArray();

                int length4Read = 0;
                // The summed lengths are the denominator for the percent shown per device.
                if (localFiles.Any())
                    length4Read = localFiles.Sum(fi => (int)fi.Length);


                if (localFiles.Any())
                {
                    //
                    // Copy files from localDir to remoteDir
                    //
                    string file2update = "";
                    foreach (var src_file_info in localFiles)
                    {
                        byte[] _array = null;

                        file2update = Path.Combine(remoteDir2, Path.GetFileName(src_file_info.Name));
                        if (!File.Exists(file2update))
                        {
                            File.Copy(src_file_info.FullName, file2update);
                        }
                        else
                        {
                            using (FileStream srcFS = new FileStream(src_file_info.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                using (FileStream dstFS = new FileStream(file2update, FileMode.Append, FileAccess.Write, FileShare.Read))
                                {
                                    // Assumes the destination holds a prefix of the source.
                                    // Example: source 1500 bytes, destination 1000 bytes gives 500
                                    // bytes, read from offset 1000 and appended.
                                    int need_write_len = (int)(srcFS.Length - dstFS.Length);
                                    if (need_write_len < 0)
                                    {
                                        // A destination longer than its source ends the whole
                                        // method at once, leaving the device state as it was.
                                        return false;
                                    }
                                    // An unchanged file skips the status refresh, the event, the
                                    // sort step and the stop check for that file.
                                    if (need_write_len==0){continue;}
                                    _array = new byte[need_write_len];
                                    // Only the last appended length is kept; any positive value
                                    // makes the method return true.
                                    theExistedLength = need_write_len;

                                    srcFS.Seek(dstFS.Length, SeekOrigin.Begin);
                                    srcFS.Read(_array, 0, _array.Length);
                                    dstFS.Write(_array, 0, _array.Length);
                                    dstFS.Close();
                                }
                                srcFS.Close();
                            }
                            // Fires only for appended files, not for files copied fresh.
                            if (OnFileWrite != null) OnFileWrite.Invoke(theDevice.ID, theDevice.Serial, _array.Length, file2update);
                        }

                        //
                        // Refresh Device Status
                        // 
                        theDeviceInfo.LastFileName = Path.GetFileNameWithoutExtension(src_file_info.Name).Substring(8);
                        // Recv and RecvTotal use whole source file lengths, not bytes transferred.
                        // Example: files of 600 and 400 bytes give a total of 1000, so Percent
                        // goes 60 then 100.
                        theDeviceInfo.Recv = (int)src_file_info.Length;
                        theDeviceInfo.RecvTotal += (int)src_file_info.Length;
                        theDeviceInfo.Percent = (int)(theDeviceInfo.RecvTotal / (double)length4Read * 100);
                        Notifier.UpdateDeviceRecv(theDeviceInfo);

                        if (theDevice.SortData)
                        {
                            GlobalSettings.LogDebug("" + file2update, new object[0]);
                            // For a fresh copy _array is still null and is passed as such; for an
                            // appended file only the new bytes are passed.
                            i_FileSortHandler.ResortBinaries(theDevice.Serial, System.IO.Path.Combine(_CommonLocalRootDir, theDevice.Serial.ToString()), file2update, _array);
                        }

                        // The stop event is checked between files, so a file already being copied
                        // is finished first.
                        if (StoppedEvent.WaitOne(0)) break;
                    }

                    // Substring(8) drops the first eight characters of the name; a shorter name
                    // throws, and the catch below turns that into the ERROR state.
                    theDeviceInfo.LastFileName = string.IsNullOrEmpty(file2update) ? string.Empty : Path.GetFileNameWithoutExtension(file2update).Substring(8);
                    Notifier.UpdateDeviceRecv(theDeviceInfo);


                }
                else
                {
                    theDeviceInfo.LastFileName = Path.GetFileNameWithoutExtension(lastFileName).Substring(8);
                    Notifier.UpdateDeviceRecv(theDeviceInfo);
                }

                //
                // Implement duty cycle
                //
                System.Threading.Thread.Sleep(20);

            }

            theDeviceInfo.State = PDeviceItem.DeviceLoadState.DONE;
            Notifier.UpdateDeviceRecv(theDeviceInfo);


            // Becomes true from any appended file, which lets the caller schedule an immediate
            // next pass.
            result = (theExistedLength > 0);

        }
        catch (Exception ex)
        {
            theDeviceInfo.State = PDeviceItem.DeviceLoadState.ERROR;
            Notifier.UpdateDeviceRecv(theDeviceInfo);
            GlobalSettings.LogWarn("" + ex.Message, ex);
            Notifier.SetMessage(ex.Message, null);
            result = false;
        }

        return result;

    }

    /// <summary>
    /// Thread body. It validates both roots, then loops: wait, reload devices, publish PENDING
    /// entries, load each device, reset states to NONE, then either loop at once or report SUCCESS
    /// and wait again. It exits only when StoppedEvent is set, then resets both events, clears
    /// loaderThread and invokes StopCallback once.
    /// </summary>
    protected override void ThreadLoaderHandler()
    {
        _CommonLocalRootDir = (Shell as AGInterfaces.UI.IAutoGRAPHShell).DevicesProvider.GetDataFolder();

        ServerDeviceItem[] aDeviceCollection = null;
        GlobalSettings.LogInfo("" + Devices.Length.ToString() + " " + _CommonRootDir + "" + _CommonLocalRootDir, new object[0]);
        Trace.WriteLine("" + Devices.Length.ToString() +" "+ _CommonRootDir,"Info");
        if (String.IsNullOrEmpty(_CommonLocalRootDir)) { Notifier.SetMessage(messages.NoDataFolder, null); return; }
        
        if (String.IsNullOrEmpty(_CommonRootDir)) { Notifier.SetMessage(messages.NoDataFolder, null); return; }
            

        ModIndSettings m_Settings = Shell.GetMySettings(SettingsType.Global, ElementType.Module, default(Guid), InheritType.KeepLocal)[0] as ModIndSettings;

        // Array order sets the WaitAny result: 0 means StoppedEvent, 1 means DataRequestedEvent,
        // and a timeout returns WaitTimeout; every result except 0 starts a pass.
        ManualResetEvent[] aRsetArray =
            {
            StoppedEvent,
            DataRequestedEvent
            };

        if (String.IsNullOrEmpty(LocalPath) || LocalPath.Contains(""))
            LocalPath = "\\";

        bool nowait = false;
        while (true)
        {
            EventWaitHandle[] aArray = aRsetArray;
            // Timeout is 0 after a pass that appended data; otherwise requestPeriod seconds, or 24
            // hours when the period is 0. Example: requestPeriod 30 gives 30000 ms.
            int theWaitResult = WaitHandle.WaitAny(aArray, (nowait) ? 0 : ((m_Settings.requestPeriod == 0) ? (int)TimeSpan.FromHours(24).TotalMilliseconds : m_Settings.requestPeriod * 1000));
            if (theWaitResult == 0)
            {
                Trace.WriteLine("" + itemKey, "Info");
                Notifier.SetMessage(messages.LoadingStopped, "");
            }
            else
            {
                _CommonLocalRootDir = (Shell as AGInterfaces.UI.IAutoGRAPHShell).DevicesProvider.GetDataFolder();
                Trace.WriteLine("" + itemKey, "Info");

                Notifier.Progress = 0;
                Notifier.State = LoaderState.UNDEFINED;
                Notifier.Provider.UpdateState();
                aDeviceCollection = LoadDevices();

                if (aDeviceCollection.Any() == true)
                {

                    // Keyed by serial, so a later device with the same serial replaces the earlier
                    // entry.
                    Dictionary<int, PDeviceItem> theDevices2Update = new Dictionary<int, PDeviceItem>();
                    foreach (var f1 in aDeviceCollection)
                    {

                        PDeviceItem pdi2 = new PDeviceItem(f1.Serial, f1, "", 0)
                        {
                            LastFileName = "",
                            Recv = 0,
                            LengthLocal = 0,
                            RecvTotal = 0,
                            Serial = f1.Serial,
                            State = PDeviceItem.DeviceLoadState.PENDING,
                            ID = f1.ID
                        };


                        if (!theDevices2Update.ContainsKey(f1.Serial))
                            theDevices2Update.Add(f1.Serial, pdi2);
                        else
                            theDevices2Update[f1.Serial] = pdi2;    // refreshing if possible
                    }
                    Notifier.UpdateDevices(theDevices2Update);

                    if (StoppedEvent.WaitOne(0))
                    {
                        break;
                    }

                    nowait = false;

                    foreach (var f1 in aDeviceCollection)
                    {
                        // Any device that gained appended bytes sets nowait for the next cycle.
                        if (LoadFromDirectory(f1) == true) nowait = true;
                        if (StoppedEvent.WaitOne(0)) break;
                    }
                    //
                    // Just break the current loading due to signaling on stop
                    // 
                    if (StoppedEvent.WaitOne(0) == true)
                    {
                        break;
                    }

                    Notifier.Progress = 0;

                    // After a full pass every known device is reset to NONE so the next pass
                    // starts from a neutral state.
                    PDeviceItem[] aPDeviceArray = Notifier.GetDeviceItems();
                    foreach (var dev in aPDeviceArray)
                    {
                        dev.State = PDeviceItem.DeviceLoadState.NONE;
                        Notifier.UpdateDeviceRecv(dev);
                    }

                    // Skips the SUCCESS report and the second wait, so the loop goes straight back
                    // to a zero-timeout wait.
                    if (nowait == true)
                        continue;
                }

                Notifier.State = LoaderState.SUCCESS;
                Notifier.Provider.UpdateState();
                CloseStreams();
                // DataRequestedEvent is manual-reset, so it is cleared here or the request just
                // served would trigger the next pass immediately; an idle cycle then waits here
                // and again at the loop top.
                DataRequestedEvent.Reset();
                WaitHandle.WaitAny(aArray, (m_Settings.requestPeriod == 0) ? (int)TimeSpan.FromHours(24).TotalMilliseconds : m_Settings.requestPeriod * 1000);
            }

            if (StoppedEvent.WaitOne(0) == true)
                break;


        }
         
        CloseStreams();
        GlobalSettings.LogInfo("" + itemKey, new object[0]);
        Trace.WriteLine(Environment.NewLine + "Terminating " + itemKey, "Info");
        
        // Resetting the events and clearing loaderThread lets the loader be started again later;
        // StopCallback is cleared after its call so it runs once per stop.
        StoppedEvent.Reset();
        DataRequestedEvent.Reset();
        loaderThread = null;

        if (StopCallback != null)
        {
            StopCallback.Invoke(this);
            StopCallback = null;
        }
    }


    /// <summary>
    /// Restarts the loader so the cutoff from the new settings takes effect; sender is expected to
    /// be ModIndSettings, otherwise null reaches FormatCutoffDate.
    /// </summary>
    public void ApplySettings(object sender)
    {
        Shell.Logger.LogDebug("", new object[] { this, "" });

        ((IServerLoader)this).Stop(null);

        ModIndSettings m_Settings = sender as ModIndSettings;

        LocalPath = FormatCutoffDate(m_Settings, false);

        ((IServerLoader)this).Start();
    }

    /// <summary>
    /// Always returns null; this loader reports no host setting.
    /// </summary>
    public HostSetting GetServerInfo()
    {
        return null;
    }
}
