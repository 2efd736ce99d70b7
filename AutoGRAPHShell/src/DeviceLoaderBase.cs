/*
 * Base for background loaders that run the abstract ThreadLoaderHandler on a background thread,
 * steered by a stop event and an immediate-load event. LoadDevices picks, from the configured
 * Devices, those that also appear in the shell's element tree with a serial and source settings,
 * or in the set passed to SetElements if one was given. For each picked device it creates a
 * per-serial folder and holds an exclusive lock file there. Those locks stay open across calls
 * until CloseStreams releases them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

abstract class DeviceLoaderBase
{
	const string FLP = ".lock";

	protected readonly string ItemKey;
	public string Key { get { return this.ItemKey; } }

	public bool InProgress { get { return this.LoaderThread != null; } }

	public string Label { get; set; }

	public IDevicePanel State { get; set; }

	// ============================ Внутренняя реализация ============================

	protected volatile Thread LoaderThread;

	protected const int StatusIdle = 0;
	protected const int StatusBusy = 1;
	protected readonly ManualResetEvent StopSignal;
	protected readonly ManualResetEvent ImmediateLoadSignal;

	protected readonly ServerDeviceItem[] Devices;
	protected readonly TextLabels StatusCodes;
	protected readonly IAutoGRAPHShell Shell;

	/// <summary>
	/// Open lock streams keyed by device serial; an entry means this loader holds that device's
	/// lock.
	/// </summary>
	readonly Dictionary<int, Stream> _Streams_OPEN1;
	protected Action<IServerLoader> StopCallback;

	GroupOrElementInfo[] devicesPACK;

	protected abstract void ThreadLoaderHandler();

	protected DeviceLoaderBase(string key, IAutoGRAPHShell Shell, IDevicePanel panel, TextLabels labels, ServerDeviceItem[] Devices)
	{
		this.ItemKey = key;
		this.Shell = Shell;
		this.State = panel;
		this.Devices = Devices;
		this.StopSignal = new ManualResetEvent(false);
		this.StopSignal.Reset();
		this.ImmediateLoadSignal = new ManualResetEvent(false);
		this.ImmediateLoadSignal.Reset();
		this.StatusCodes = labels;
		this._Streams_OPEN1 = new Dictionary<int, Stream>(this.Devices.Length);
	}

	/// <summary>
	/// Returns empty when the cutoff is off; otherwise the setting counts weeks, so a value of 2
	/// gives now minus 14 days, written yy.MM.dd for data and dd.MM.yy otherwise.
	/// </summary>
	protected string FormatCutoffDate(ModIndSettings mis4device, bool forData)
	{
		if (!mis4device.dontDownloadOldFiles) return "";
		DateTime dt = DateTime.Now;
		dt = dt.Subtract(TimeSpan.FromDays(7 * mis4device.dontDownloadOldFilesTime));
		return dt.ToString(forData ? "yy.MM.dd" : "dd.MM.yy");
	}

	/// <summary>
	/// The event is manual-reset, so it stays set until something resets it. A thread is started
	/// only if no loader thread is recorded.
	/// </summary>
	public void GetDataImmediately()
	{
		ImmediateLoadSignal.Set();
		Thread.Sleep(0);
		if (this.LoaderThread == null)
		{
			this.LoaderThread = new Thread(this.ThreadLoaderHandler) { IsBackground = true };
			this.LoaderThread.Start();
		}
	}

	public void Start()
	{
		// Unlike GetDataImmediately, this does not check LoaderThread first; it always replaces
		// the reference with a new thread.
		this.LoaderThread = new Thread(this.ThreadLoaderHandler) { IsBackground = true };
		this.LoaderThread.Start();
		Thread.Sleep(0);
	}

	public void Stop(Action<IServerLoader> EventOnStop)
	{
		// The callback is stored before the signal is raised, so it is already in place when the
		// loader thread can see the stop.
		StopCallback = EventOnStop;
		StopSignal.Set();
		Thread.Sleep(0);
		State.View.UpdateState();
	}

	public void SetElements(GroupOrElementInfo[] devs)
	{
		this.devicesPACK = devs;
	}

	protected ServerDeviceItem[] LoadDevices()
	{
		AGInterfaces.GroupOrElementInfo[] els = devicesPACK;
		if (els == null) els = Shell.GetElementNodes(ElementType.Element, Guid.Empty, true);
		// Keeps element nodes that have a serial and source settings, converted to
		// ServerDeviceItem for comparison.
		var loadedSerials = els
			.Where(e => e.Type == GroupNodeType.Element)
			.Select(e => getDeviceInfo0(e))
			.Where(x => x.serial != null && x.settingsSource != null)
			.Select(r => r.ToServerDeviceItem());
		// Intersect yields items from Devices that the comparer matches against the tree, so
		// configured devices missing from the tree are skipped.
		var loadedDevices = Devices.Intersect(loadedSerials, new ServerDeviceItemEqualityComparer(true)).ToList();
		if (!loadedDevices.Any())
		{
			State.StartLoading(StatusCodes.Label17, null);
			return new ServerDeviceItem[0];
		}
		string dbPath = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
		// A device whose lock file cannot be taken is dropped here.
		ServerDeviceItem[] actualDevices = loadedDevices.Where(device => __reconstructIndex(dbPath, device)).ToArray();
		if (!actualDevices.Any())
		{
			State.StartLoading(StatusCodes.Label16, null);
			return new ServerDeviceItem[0];
		}
		return actualDevices;
	}

	/// <summary>Воссоздает файл, если необходимо</summary>
	/// <returns>Если FALSE - устройство исключается из загрузки</returns>
	bool __reconstructIndex(string dbPath, ServerDeviceItem device)
	{
		// A lock already held counts as success, so repeated calls do not reopen the file.
		if (_Streams_OPEN1.ContainsKey(device.Serial)) return true;
		// The folder name is the serial padded to eight digits, for example 1234 gives "00001234".
		string devDir = Path.Combine(dbPath, device.Serial.ToString("00000000"));
		string fp = Path.Combine(devDir, ".lock");
		try
		{
			Directory.CreateDirectory(devDir);
			// FileShare.None makes the lock exclusive; if the file is in use or access fails, the
			// exception is swallowed and false excludes the device.
			_Streams_OPEN1.Add(device.Serial, File.Open(fp, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
			hide_ZeroLock(fp);
			return true;
		}
		catch (Exception) { }
		return false;
	}

	/// <summary>
	/// Setting the hidden flag is best effort; a failure leaves the lock held.
	/// </summary>
	static void hide_ZeroLock(string fp)
	{
		try
		{
			FileAttributes fa = File.GetAttributes(fp);
			if (!fa.HasFlag(FileAttributes.Hidden)) File.SetAttributes(fp, fa | FileAttributes.Hidden);
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Closing the streams releases the locks. Clearing the map lets the next LoadDevices take them
	/// again.
	/// </summary>
	protected void CloseStreams()
	{
		foreach (var item in _Streams_OPEN1)
		{
			item.Value.Close();
		}
		_Streams_OPEN1.Clear();
	}

	GSFN_IntermediateItem getDeviceInfo0(AGInterfaces.GroupOrElementInfo guEl)
	{
		// No device settings array is passed, so settingsDevice stays null and the resulting
		// password is always empty.
		return new GSFN_IntermediateItem(guEl, 
			Shell.GetSerialNumber(guEl.GUID),
			Shell.GetMySettings(SettingsType.DataDevInd, ElementType.Element, guEl.GUID, InheritType.MySelf),
			null);
	}
}
