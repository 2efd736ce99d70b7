using System;
using System.Threading;
using System.IO;
using AGInterfaces;
using System.Linq;
using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal abstract class ServerLoaderBase
{
    /// <summary>
    /// Each prepared device gets a lock file with this name inside its own data folder.
    /// </summary>
    private const string LockFileName = ".lock";

    protected const int StatusIdle = 0;
    protected const int StatusBusy = 1;

    public string Key { get { return itemKey; } }

    /// <summary>
    /// True while a thread reference is held; in this class only Start and GetDataImmediately
    /// assign the field.
    /// </summary>
    public bool InProgress {  get { return loaderThread != null; } }

    /// <summary>
    /// Volatile, so a thread that checks the field sees the latest thread assigned to it.
    /// </summary>
    protected volatile Thread loaderThread = null;

    public string LocalPath { get { return dataFolder; } set { dataFolder = value; } }
    private string dataFolder = null;

    public DeviceContext Notifier { get { return notifier; } set { notifier = value; } }
    private DeviceContext notifier = null;

    protected readonly ManualResetEvent StoppedEvent = null;
    protected readonly ManualResetEvent DataRequestedEvent = null;
    protected readonly ServerDeviceItem[] Devices = null;
    /// <summary>
    /// Keyed by device serial and holds the open lock-file stream. A key being present means that
    /// device's folder is already locked, so PrepareDataFile skips it.
    /// </summary>
    private readonly Dictionary<int, Stream> devHshToStream = null;
    protected readonly IAutoGRAPHShell Shell = null;
    protected readonly string itemKey = null;
    protected readonly LoaderMessages messages = null;
    protected Action<IServerLoader> StopCallback = null;
    /// <summary>
    /// The element list given through SetElements. While it is null, LoadDevices asks Shell for the
    /// object nodes instead.
    /// </summary>
    private GroupOrElementInfo[] _devHshToStream;

    protected ServerLoaderBase(string nodeGuid, IAutoGRAPHShell _handle, DeviceContext notifier, LoaderMessages loaderMessages, ServerDeviceItem[] devices)
    {
        this.itemKey = nodeGuid;
        this.Shell = _handle;
        this.Notifier = notifier;
        Devices = devices;

        // Both events start unsignaled. A ManualResetEvent stays set until it is reset, so a stop
        // or data request is not lost if the loader thread checks for it later.
        StoppedEvent = new ManualResetEvent(initialState: false);
        StoppedEvent.Reset();
        DataRequestedEvent = new ManualResetEvent(initialState: false);
        DataRequestedEvent.Reset();

        this.messages = loaderMessages;
        // Capacity matches the configured device count, so devices must not be null here.
        this.devHshToStream = new Dictionary<int, Stream>(capacity: Devices.Length);
    }

    protected abstract void ThreadLoaderHandler();

    /// <summary>
    /// Returns an empty string when old-file skipping is off. Otherwise it returns now minus 7 ×
    /// dontDownloadOldFilesTime days, so a value of 2 gives a date 14 days back. fullFormat picks
    /// which of two format strings is used.
    /// </summary>
    protected string FormatCutoffDate(ModIndSettings settings, bool fullFormat)
    {
        if (!settings.dontDownloadOldFiles)
            return "";

        var cutoff = DateTime.Now.Subtract(TimeSpan.FromDays(7 * settings.dontDownloadOldFilesTime));
        return cutoff.ToString(fullFormat ? StringResolver.Decode("", 59786) : StringResolver.Decode("", 57820));
    }

    /// <summary>
    /// The request event is set before any thread starts, so a running thread sees the request. A
    /// new thread is created only when none is held.
    /// </summary>
    public void GetDataImmediately()
    {
        DataRequestedEvent.Set();
        Thread.Sleep(0);

        if (loaderThread is null)
        {
            loaderThread = new Thread(ThreadLoaderHandler)
            {
                IsBackground = true
            };
            loaderThread.Start();
        }
    }

    public void Start()
    {
        // Unlike GetDataImmediately, this does not check for an existing thread before assigning a
        // new one.
        loaderThread = new Thread(ThreadLoaderHandler)
        {
            IsBackground = true
        };

        loaderThread.Start();
        Thread.Sleep(0);
    }

    public void Stop(Action<IServerLoader> onFinish)
    {
        // The callback is stored before the event is signaled, so the loader thread can read it as
        // soon as it sees the stop.
        this.StopCallback = onFinish; 
        StoppedEvent.Set();
        Thread.Sleep(0);

        Notifier.StateHub.UpdateState();
    }

    public void SetElements(GroupOrElementInfo[] info)
    {
        _devHshToStream = info;
    }

    protected ServerDeviceItem[] LoadDevices()
    {
        // Uses the list from SetElements if one was given, otherwise all object nodes including
        // subnodes.
        var deviceNodes = this._devHshToStream
            ?? Shell.GetElementNodes(type: ElementType.OBJECT, desiredNode: new Guid(), includeSubnodes: true);

        // Keeps only end points that resolve to a serial number and carry DataSourceSettings, then
        // converts each one to a ServerDeviceItem.
        var various_devices = deviceNodes
          .Where(_ => _.Type == GroupNodeType.EndPoint)
          .Select(CreateIntermediateItem)
          .Where(_ => _.serial.HasValue && _.settingsSource != null)
          .Select(_ => _.ToServerDeviceItem());

        // Intersect returns the distinct configured devices that match a shell device under the
        // name-aware comparer. Configured devices that the shell no longer reports are dropped.
        var availableDevices = this.Devices.Intersect(various_devices, new ServerDeviceItemEqualityComparer(useNames: true))
       .ToList();

        if (!availableDevices.Any())
        {
            Notifier.ShowMessage(messages.NoAvailableDevices, null);
            return new ServerDeviceItem[0];
        }

        var dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
        var predoResult = PreparationData(dataFolder, availableDevices);
        // The Where in PreparationData is lazy, so ToArray is the point where the lock files are
        // actually opened.
        var resultDevices = predoResult.ToArray();

        if (!resultDevices.Any())
        {
            Notifier.ShowMessage(messages.NoPreparedDevices, null);
            return new ServerDeviceItem[0];
        }

        return resultDevices;
    }

    private IEnumerable<ServerDeviceItem> PreparationData(string datafolder, IEnumerable<ServerDeviceItem> devices)
    {
        return devices.Where(_ => PrepareDataFile(datafolder, _));
    }

    /// <summary>
    /// Returns true when the device's lock file is held by this loader, whether it was opened
    /// earlier or just now. It returns false when the lock can't be taken.
    /// </summary>
    private bool PrepareDataFile(string datafolder, ServerDeviceItem _)
    {
        bool ret = false;
        switch (this.devHshToStream.ContainsKey(_.Serial))
        {
            case true:
               return true;
        }

        // The serial is padded to four digits, so 42 becomes "0042", while 123456 stays "123456".
        var path = System.IO.Path.Combine(datafolder, _.Serial.ToString("0000"));
        var path2 = System.IO.Path.Combine(path, LockFileName);

        try
        {
            Directory.CreateDirectory(path);
            {
                // FileShare.None keeps the file exclusively open. A second opener fails, lands in
                // the catch and the device is left out. If Open throws, Add never runs, so nothing
                // is recorded.
                devHshToStream.Add(_.Serial, File.Open(path2, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));

                MakeHidden(path2);
                ret = true;
            }
        }
        catch (Exception ex)
        {
        }

        return ret;
    }

    /// <summary>
    /// Adds the Hidden flag and keeps the other attributes. Any error is ignored, so preparation
    /// still succeeds.
    /// </summary>
    private static void MakeHidden(string path)
    {
        try
        {
            var attr = File.GetAttributes(path);
            switch (attr.HasFlag(FileAttributes.Hidden))
            {
                case false:
                    {
                        File.SetAttributes(path, attr | FileAttributes.Hidden);
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Closing the streams releases the folder locks. Clearing the map makes the next LoadDevices
    /// reopen them.
    /// </summary>
    protected void CloseStreams()
    {
        foreach (var file in this.devHshToStream)
        {
            file.Value.Close();
        }
        this.devHshToStream.Clear();
    }

    private GSFN_IntermediateItem CreateIntermediateItem(GroupOrElementInfo from)
    {
        // The inherited DEVIND settings go in as the group settings, and no device settings are
        // passed. As a result settingsDevice stays null and the password becomes "".
        return new GSFN_IntermediateItem(
            from, Shell.GetSerialNumber(from.GUID),
            Shell.GetMySettings(AGInterfaces.SettingsType.DEVIND, ElementType.OBJECT, from.GUID, InheritType.INHERIT), null, null);
    }
}

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// Gathers a node's identity, parent name and selected settings so they can be turned into a
	/// ServerDeviceItem.
	/// </summary>
	public sealed class GSFN_IntermediateItem
    {
        public readonly Guid id = default;
        public readonly int? serial = default;
        public readonly string name = null;
        public readonly string group = null;

        public readonly DataSortSettings settingsSort = null;
        public readonly DataSourceSettings settingsSource = null;
        public readonly DevIndSettings settingsDevice = null;

        public readonly GroupOrElementInfo[] childrens = null;

        public GSFN_IntermediateItem(GroupOrElementInfo from, int? serial,
			IAutoGRAPHSettings[] _grpDevIndSettings,
			IAutoGRAPHSettings[] devIndSettings, GroupOrElementInfo[] childrens = null)
        {
            id = from.GUID;
            name = from.Name;
            // Nodes without a parent get an empty group name.
            group = from.Parent !=null ? from.Parent.Name : "";
			// _profile is the same array as _grpDevIndSettings, so both the sort and source
			// settings come from it.
			IAutoGRAPHSettings[] _profile = _grpDevIndSettings;
            this.serial = serial;

            switch (_profile != null)
            {
                case true:
                    {
                        // Takes the first DataSortSettings in the array, or null if there is none.
                        settingsSort
                              = _profile
                              .OfType<DataSortSettings>()
                              .FirstOrDefault();

                        break;
                    }
            }

            switch (_grpDevIndSettings != null)
            {
                case true:
                    {
                        settingsSource
                        = _grpDevIndSettings
                        .OfType<DataSourceSettings>()
                        .FirstOrDefault();

                        break;
                    }
            }

			switch (devIndSettings != null)
            {
                case true:
                    {
                        settingsDevice = devIndSettings
                        .OfType<DevIndSettings>()
                        .FirstOrDefault();

                        break;
                    }
            }

            this.childrens = childrens;
        }

        /// <summary>
        /// A missing serial becomes 0. forceSort is true only when source settings exist, sort
        /// settings exist and sortData is set.
        /// </summary>
        public ServerDeviceItem ToServerDeviceItem() => new ServerDeviceItem(
            id: id, serial: serial.GetValueOrDefault(),
                name: name, group: group,
                    password: settingsDevice is null ? "" : settingsDevice.password,
                        forceSort: settingsSource != null && settingsSort != null && settingsSort.sortData
        );
    }
}
