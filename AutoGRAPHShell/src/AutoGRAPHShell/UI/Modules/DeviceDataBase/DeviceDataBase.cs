/*
 * Keeps device data files in a per-serial-number folder and edits their fixed-length records on
 * request. EraseItem, SaveEntriesToFile and SplitFile each find the device's folder from its
 * serial number. They then erase, copy or cut records, with the record size taken from the file
 * extension by GetItemLength. A file-system watcher on the data folder feeds events into a short
 * Forms timer. When the timer fires, many raw events become one InvalidSources notice, and
 * FireChanges restarts the watcher when the data folder setting changes. Errors are logged through
 * the shell and reported as false, not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataBase;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
	public sealed class DeviceDataBase : AutoGRAPHShell.Modules.DeviceDataBase.DeviceDataBase, AGInterfaces.UI.IDeviceDataBase, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
	{
		/// <summary>
		/// Created by WatchFolder and dropped by Stop; null while nothing is watched.
		/// </summary>
		private FileSystemWatcher _watcher;

		/// <summary>
		/// Change kinds gathered since the last timer tick; timer1_Tick reads them and then clears
		/// them.
		/// </summary>
		private WatcherChangeTypes _events;

		/// <summary>
		/// Debounce timer; it is non-null only between the first buffered event and its tick.
		/// </summary>
		private Timer _timer;

		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ServerLog logData, HostSetting hostSettings, Guid guid)
		{
		}

		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// The first shell passed in is kept, and later calls do not replace it.
			if (base.baseShellProvider == null)
			{
				base.baseShellProvider = baseShellProvider;
			}
			// Option sheets are supplied only for module-independent device settings; every other
			// combination gets null.
			if (type == SettingsType.ModuleIndependent && element == ElementType.Device)
			{
				return new ModuleControl[3]
				{
					new DeviceDataBaseModIndOptDataSheet(),
					new DeviceDataBaseModIndOptPhotoSheet(),
					new DeviceDataBaseModIndOptSheet()
				};
			}
			return null;
		}

		/// <summary>
		/// Processes files in dictionary order and stops at the first missing file or failed erase,
		/// so files handled before that point stay modified.
		/// </summary>
		public bool EraseItem(AGInterfaces.UI.IAutoGRAPHShell shell, Guid guid, Dictionary<string, int[]> fileEntries)
		{
			if (string.IsNullOrWhiteSpace(_absDataFolder))
			{
				return false;
			}
			int? serialNumber = ((AGInterfaces.IAutoGRAPHShell)shell).GetSerialNumber(guid);
			if (!serialNumber.HasValue)
			{
				return false;
			}
			foreach (KeyValuePair<string, int[]> fileEntry in fileEntries)
			{
				string dataFilePath = Path.Combine(_absDataFolder, string.Format("{0}", serialNumber), fileEntry.Key);
				if (!File.Exists(dataFilePath))
				{
					return false;
				}
				if (!EraseEntries(shell, dataFilePath, fileEntry.Value))
				{
					return false;
				}
			}
			return true;
		}

		private static bool EraseEntries(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, string fileName, int[] positions)
		{
			// The record size comes from the extension, so a file with any other extension is
			// refused before it is opened.
			int entryLength = GetItemLength(fileName);
			if (entryLength == -1)
			{
				return false;
			}
			byte[] erasedItem = CreateErasedItem(entryLength);
			try
			{
				// OpenWrite does not truncate, so only the bytes at the chosen offsets are
				// overwritten and the rest of the file is kept.
				using (FileStream fileStream = File.OpenWrite(fileName))
				{
					foreach (int entryIndex in positions)
					{
						// The record index is turned into a byte offset; for example, index 3 in
						// an .adb file starts at 3 × 12 = 36.
						fileStream.Position = entryIndex * entryLength;
						fileStream.Write(erasedItem, 0, erasedItem.Length);
					}
				}
				return true;
			}
			catch (Exception exception)
			{
				((AGInterfaces.IAutoGRAPHShell)baseShellProvider).Logger.LogError("Ошибка при стирании файла", exception, Array.Empty<object>());
				return false;
			}
		}

		/// <summary>
		/// An erased record is all bytes set to 0xFF, the same length as one record.
		/// </summary>
		private static byte[] CreateErasedItem(int itemLength)
		{
			byte[] erasedItem = new byte[itemLength];
			for (int i = 0; i < erasedItem.Length; i++)
			{
				erasedItem[i] = byte.MaxValue;
			}
			return erasedItem;
		}

		/// <summary>
		/// Returns false for a missing data folder, a blank name or an unknown serial number rather
		/// than throwing.
		/// </summary>
		public bool FileExists(AGInterfaces.UI.IAutoGRAPHShell shell, Guid guid, string fileName)
		{
			if (string.IsNullOrWhiteSpace(_absDataFolder))
			{
				return false;
			}
			if (fileName == null || string.IsNullOrWhiteSpace(fileName))
			{
				return false;
			}
			int? serialNumber = ((AGInterfaces.IAutoGRAPHShell)shell).GetSerialNumber(guid);
			if (!serialNumber.HasValue)
			{
				return false;
			}
			return File.Exists(Path.Combine(_absDataFolder, $"{serialNumber}", fileName));
		}

		/// <summary>
		/// Cuts a record file at record index pos, writing the head and tail to two new files in
		/// the same device folder.
		/// </summary>
		public bool SplitFile(AGInterfaces.UI.IAutoGRAPHShell shell, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
		{
			if (string.IsNullOrWhiteSpace(_absDataFolder))
			{
				return false;
			}
			if (fileName == null || string.IsNullOrWhiteSpace(fileName))
			{
				return false;
			}
			int? serialNumber = ((AGInterfaces.IAutoGRAPHShell)shell).GetSerialNumber(guid);
			if (!serialNumber.HasValue)
			{
				return false;
			}
			string sourcePath = Path.Combine(_absDataFolder, $"{serialNumber}", fileName);
			if (!File.Exists(sourcePath))
			{
				return false;
			}
			// The extension of fileName is the same as that of sourcePath, so the record size
			// matches the file being read.
			int entryLength = GetItemLength(fileName);
			if (entryLength == -1)
			{
				return false;
			}
			byte[] firstPart;
			byte[] secondPart;
			try
			{
				using (FileStream fileStream = File.OpenRead(sourcePath))
				{
					// Head length is pos records; for example, pos 10 in an .olv file gives 160
					// bytes, and the tail is whatever follows.
					firstPart = new byte[pos * entryLength];
					fileStream.Read(firstPart, 0, firstPart.Length);
					secondPart = new byte[fileStream.Length - firstPart.Length];
					fileStream.Read(secondPart, 0, secondPart.Length);
				}
			}
			catch (Exception exception)
			{
				((AGInterfaces.IAutoGRAPHShell)shell).Logger.LogError("Ошибка при распилении файла " + fileName, exception, Array.Empty<object>());
				return false;
			}
			// A blank target name skips that part, so a caller can keep only the head or only the
			// tail.
			if (!string.IsNullOrWhiteSpace(newFileName1))
			{
				string firstPartPath = Path.Combine(_absDataFolder, $"{serialNumber}", newFileName1);
				if (!SaveFile(shell, firstPartPath, firstPart))
				{
					return false;
				}
			}
			if (!string.IsNullOrWhiteSpace(newFileName2))
			{
				string secondPartPath = Path.Combine(_absDataFolder, $"{serialNumber}", newFileName2);
				if (!SaveFile(shell, secondPartPath, secondPart))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the record size in bytes for the two record formats, or -1 as the marker callers
		/// check for any other extension.
		/// </summary>
		private static int GetItemLength(string fileName)
		{
			string extension = Path.GetExtension(fileName);
			if (string.Compare(extension, ".olv", ignoreCase: true) == 0)
			{
				return 16;
			}
			if (string.Compare(extension, ".adb", ignoreCase: true) == 0)
			{
				return 12;
			}
			return -1;
		}

		/// <summary>
		/// File.Create replaces any existing file of that name.
		/// </summary>
		private static bool SaveFile(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, string newFileName, byte[] content)
		{
			try
			{
				using (FileStream fileStream = File.Create(newFileName))
				{
					fileStream.Write(content, 0, content.Length);
				}
				return true;
			}
			catch (Exception exception)
			{
				((AGInterfaces.IAutoGRAPHShell)baseShellProvider).Logger.LogError("Ошибка при сохранении файла " + newFileName, exception, Array.Empty<object>());
				return false;
			}
		}

		/// <summary>
		/// Copies the selected records of several files, in dictionary order, into one new file in
		/// the device folder.
		/// </summary>
		public bool SaveEntriesToFile(AGInterfaces.UI.IAutoGRAPHShell shell, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
		{
			if (string.IsNullOrWhiteSpace(_absDataFolder))
			{
				return false;
			}
			if (fileName == null || string.IsNullOrWhiteSpace(fileName))
			{
				return false;
			}
			int? serialNumber = ((AGInterfaces.IAutoGRAPHShell)shell).GetSerialNumber(guid);
			if (!serialNumber.HasValue)
			{
				return false;
			}
			List<byte> joinedContent = new List<byte>();
			foreach (KeyValuePair<string, int[]> fileEntry in fileEntries)
			{
				string sourcePath = Path.Combine(_absDataFolder, $"{serialNumber}", fileEntry.Key);
				if (!File.Exists(sourcePath))
				{
					return false;
				}
				// GetContent returns an empty array on failure, so a file that cannot be read adds
				// nothing instead of stopping the copy.
				joinedContent.AddRange(GetContent(shell, sourcePath, fileEntry.Value));
			}
			// The target is written only if at least one record was collected.
			if (!joinedContent.Any())
			{
				return false;
			}
			string targetPath = Path.Combine(_absDataFolder, $"{serialNumber}", fileName);
			return SaveFile(shell, targetPath, joinedContent.ToArray());
		}

		/// <summary>
		/// Reads each listed record into a shared buffer and appends a copy of it, keeping the
		/// order given in positions.
		/// </summary>
		private static byte[] GetContent(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, string fileName, int[] positions)
		{
			int entryLength = GetItemLength(fileName);
			if (entryLength == -1)
			{
				return new byte[0];
			}
			byte[] itemBuffer = new byte[entryLength];
			List<byte> collectedBytes = new List<byte>();
			try
			{
				using (FileStream fileStream = File.OpenRead(fileName))
				{
					foreach (int entryIndex in positions)
					{
						fileStream.Position = entryIndex * entryLength;
						fileStream.Read(itemBuffer, 0, itemBuffer.Length);
						collectedBytes.AddRange(itemBuffer);
					}
				}
				return collectedBytes.ToArray();
			}
			catch (Exception exception)
			{
				((AGInterfaces.IAutoGRAPHShell)baseShellProvider).Logger.LogError("Ошибка при отсеивании записей из файла " + Path.GetFileName(fileName), exception, Array.Empty<object>());
				return new byte[0];
			}
		}

		/// <summary>
		/// Creates the folder if needed, then watches it and all subfolders for name, size and
		/// write changes.
		/// </summary>
		private void WatchFolder(string folder)
		{
			try
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				_watcher = new FileSystemWatcher(folder)
				{
					IncludeSubdirectories = true,
					NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite)
				};
				_watcher.Changed += _watcher_Changed;
				_watcher.Created += _watcher_Changed;
				_watcher.Deleted += _watcher_Changed;
				_watcher.Renamed += _watcher_Renamed;
				_watcher.EnableRaisingEvents = true;
			}
			catch (Exception ex)
			{
				// On failure the watcher is cleared, so no partly set-up watcher stays active.
				Stop();
				base.baseShellProvider.Logger.LogError("Невозможно мониторить изменения в папке папке данных", ex, new object[1] { ex.Message });
			}
		}

		/// <summary>
		/// Unhooks every handler that WatchFolder attached before dropping the watcher, so no
		/// further events reach this object.
		/// </summary>
		private void Stop()
		{
			if (_watcher != null)
			{
				_watcher.EnableRaisingEvents = false;
				_watcher.Changed -= _watcher_Changed;
				_watcher.Created -= _watcher_Changed;
				_watcher.Deleted -= _watcher_Changed;
				_watcher.Renamed -= _watcher_Renamed;
				_watcher = null;
			}
		}

		/// <summary>
		/// Filters raw events and forwards the relevant ones to ChangedFsEvent through the shell's
		/// InvokeMethod.
		/// </summary>
		private void _watcher_Changed(object sender, FileSystemEventArgs e)
		{
			// Change events on directories are ignored; if the attribute check throws, the error
			// is logged and the event still goes through.
			if (e.ChangeType == WatcherChangeTypes.Changed)
			{
				try
				{
					if (new FileInfo(e.FullPath).Attributes.HasFlag(FileAttributes.Directory))
					{
						return;
					}
				}
				catch (Exception exception)
				{
					base.baseShellProvider.Logger.LogError("При добавлении файла возникла ошибка", exception, Array.Empty<object>());
				}
			}
			string extension = Path.GetExtension(e.Name);
			// Names with one of the four data extensions pass. Any other name must be a
			// seven-character number from 1 to 9999999, so "0001234" passes and "12345" or
			// "data.txt" is dropped.
			if (string.Compare(extension, ".olv", ignoreCase: true) != 0 && string.Compare(extension, ".adb", ignoreCase: true) != 0 && string.Compare(extension, ".bin", ignoreCase: true) != 0 && string.Compare(extension, ".dev", ignoreCase: true) != 0)
			{
				if (e.Name.Length != 7)
				{
					return;
				}
				if (!int.TryParse(e.Name, out var folderNumber))
				{
					return;
				}
				if (folderNumber < 1 || folderNumber > 9999999)
				{
					return;
				}
			}
			base.baseShellProvider.InvokeMethod(new Action(() => ChangedFsEvent(e.ChangeType)));
		}

		/// <summary>
		/// Renames are forwarded without filtering.
		/// </summary>
		private void _watcher_Renamed(object sender, RenamedEventArgs e)
		{
			base.baseShellProvider.InvokeMethod(new Action(() => ChangedFsEvent(e.ChangeType)));
		}

		/// <summary>
		/// Each event merges its kind into _events and restarts a 200 ms countdown, so a burst of
		/// events gives a single notice after the burst ends.
		/// </summary>
		private void ChangedFsEvent(WatcherChangeTypes mainCT)
		{
			_events |= mainCT;
			if (_timer == null)
			{
				_timer = new Timer();
				_timer.Tick += timer1_Tick;
			}
			else
			{
				_timer.Stop();
			}
			_timer.Interval = 200;
			_timer.Start();
		}

		private void KillTimer()
		{
			if (_timer != null)
			{
				_timer.Stop();
				_timer.Tick -= timer1_Tick;
				_timer = null;
			}
		}

		/// <summary>
		/// The timer is removed first, so the next event starts a new countdown.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			KillTimer();
			((AGInterfaces.UI.IAutoGRAPHShell)base.baseShellProvider).DeviceDataBase.InvalidSources((_events == WatcherChangeTypes.Changed) ? SourceChangeType.FilesChanged : SourceChangeType.FilesListChanged);
			_events = 0;
		}

		/// <summary>
		/// Stops watching and discards any pending notice after the base close.
		/// </summary>
		public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);
			Stop();
			KillTimer();
		}

		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
			// Compares the old and new module-independent device settings, treating missing old
			// settings as null folders.
			if ((types & SettingsType.ModuleIndependent) == SettingsType.ModuleIndependent && element == ElementType.Device)
			{
				IAutoGRAPHSettings[] myPrevSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleIndependent, ElementType.Device, default(Guid), InheritType.Inherit);
				ModIndSettings modIndSettings = ((myPrevSettings != null && myPrevSettings.Length >= 1) ? (myPrevSettings[0] as ModIndSettings) : null);
				ModIndSettings newModIndSettings = (ModIndSettings)shellProvider.GetMySettings(SettingsType.ModuleIndependent, ElementType.Device, default(Guid), InheritType.Inherit)[0];
				string previousDataFolder = ((modIndSettings != null) ? modIndSettings.dataFolder : null);
				// The folder names are compared case-insensitively, so a change in letter case
				// alone does not restart the watcher.
				if (string.Compare(newModIndSettings.dataFolder, previousDataFolder, ignoreCase: true) != 0)
				{
					Stop();
					// Watching restarts on _absDataFolder after the base FireChanges call, and
					// sources are marked as changed lists.
					WatchFolder(_absDataFolder);
					((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.FilesListChanged);
				}
				string previousPhotoFolder = ((modIndSettings != null) ? modIndSettings.photoFolder : null);
				// Photo changes are reported only once schemeLoaded is set.
				if (string.Compare(newModIndSettings.photoFolder, previousPhotoFolder, ignoreCase: true) != 0 && schemeLoaded)
				{
					((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.PhotoChanged);
				}
			}
			// Any base-group settings change is reported as a security change.
			if ((types & SettingsType.BaseGroup) == SettingsType.BaseGroup)
			{
				((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DeviceDataBase.InvalidSources(SourceChangeType.SecurityChanged);
			}
		}

		/// <summary>
		/// Access is granted if at least one validator allows the serial number; with no validators
		/// it is denied.
		/// </summary>
		public override bool CheckDeviceAccess(int serialNo)
		{
			lock (_deviceAccessValidatorLocker)
			{
				return _deviceAccessValidator.Any((IDeviceAccessInfo e) => e.IsDeviceAllowed(serialNo));
			}
		}

		public void InvalidSources(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SourceChangeType changeType)
		{
			shellProvider.DeviceDataBase.InvalidSources(changeType);
		}

		public int[] GetSNArray()
		{
			// Returns a new array made under the lock, so the caller can enumerate it without
			// holding the lock.
			lock (_snSetLocker)
			{
				return _serialNumbers.ToArray();
			}
		}

		SortedDictionary<string, ServerSecurityInfo> AGInterfaces.UI.IDeviceDataBase.GetAllRoles()
		{
			lock (_securityInfoByRoleNameLocker)
			{
				return _securityInfoByRoleName;
			}
		}

		ServerSecurityInfo AGInterfaces.UI.IDeviceDataBase.GetSecurityInfo(int serial)
		{
			lock (_securityInfoBySnLocker)
			{
				// An unknown serial number gives null.
				if (_securityInfoBySn.TryGetValue(serial, out var value))
				{
					return value;
				}
				return null;
			}
		}
	}
}
