/*
 * Grants per-device directory locks for the length of a file request, backed by an exclusive
 * hidden .lock file in the device's data folder. The first lock on a device creates the folder,
 * opens the lock file and keeps its stream. Further request types on the same device share that
 * stream. Each granted lock is a token object mapped to its device and request type, and a type
 * already held on that device is refused with null. Releasing the last request type on a device
 * closes the stream, so other processes can take the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading
{
	class DeviceDirectoryLocker : DirectoryLockerBase, IDisposable
	{
		private const bool ENABLE_DEBUG_LOG = false;

		private class LockRecord
		{
			public int DeviceId { get; set; }
			public RequestFileType RequestType { get; set; }
		}

		private class OpenFileEntry
		{
			public HashSet<RequestFileType> RequestTypes { get; } = new HashSet<RequestFileType>();
			public Stream FileStream { get; set; }
		}

		private IAutoGRAPHShell _autoGRAPHShell;
		/// <summary>
		/// The setter ignores null and the current value, so once set the shell can only be swapped
		/// for another instance.
		/// </summary>
		public override IAutoGRAPHShell Shell { get { return _autoGRAPHShell; } set { if (value != null && this._autoGRAPHShell != value) this._autoGRAPHShell = value; } }

		protected bool isDisposed = false;
		/// <summary>
		/// Null when no shell is set; the direct cast requires the shell to also implement the UI
		/// variant of the interface.
		/// </summary>
		private string DeviceDataBasePath { get { var shell = (AGInterfaces.UI.IAutoGRAPHShell)Shell; return shell?.DevicesProvider.GetDataFolder(); } }
		/// <summary>
		/// Maps each issued token to its owner. Tokens are bare objects, so lookups go by
		/// reference.
		/// </summary>
		private readonly IDictionary<object, LockRecord> _lockedObjects = new Dictionary<object, LockRecord>();
		/// <summary>
		/// One entry per device serial whose lock file is open, with the request types currently
		/// using it.
		/// </summary>
		private readonly IDictionary<int, OpenFileEntry> _deviceLocks = new Dictionary<int, OpenFileEntry>();

		public DeviceDirectoryLocker()
		{
		}

		/// <summary>
		///		Только одно чтение и одна запись в один момент времени.
		/// </summary>
		public override object LockDeviceDirectory(int deviceSerial, RequestFileType reqType)
		{
			// Both public methods take the instance lock, and the private helpers rely on it being
			// held.
			lock (this)
				return LockDeviceDirectoryStd(deviceSerial, reqType);
		}

		public override void UnlockDeviceDirectory(object obj)
		{
			lock (this)
			{
				// Unknown or already released tokens are ignored, so a second unlock does nothing.
				if (!_lockedObjects.TryGetValue(obj, out var lockObj))
					return;
				_lockedObjects.Remove(obj);
				var entry = _deviceLocks[lockObj.DeviceId];
				entry.RequestTypes.Remove(lockObj.RequestType);
				// The file stays open while any other request type on the device is still held.
				if (!entry.RequestTypes.Any())
				{
					entry.FileStream.Close();
					_deviceLocks.Remove(lockObj.DeviceId);
				}
			}
		}

		private object LockDeviceDirectoryByStream(int deviceSerial, RequestFileType reqType)
		{
			// - папка и .lock в данный момент ещё не существуют, создаём.
			var curDevPath = Path.Combine(DeviceDataBasePath, deviceSerial.ToString());
			try
			{
				Directory.CreateDirectory(curDevPath);
			}
			catch (IOException ioex)
			{
				// The rethrown exception adds the failing path to the message.
				throw new IOException(ioex.Message + Environment.NewLine + "Путь" + curDevPath);
			}

			// FileShare.None makes the open fail while another handle has the file, and
			// CreateLockFile then returns null.
			if (!(CreateLockFile(Path.Combine(curDevPath, DeviceFile.LockFileName)) is FileStream fs))
				// - файл .lock уже занят (обычно другим процессом).
				return null;

			_deviceLocks.Add(deviceSerial, new OpenFileEntry { RequestTypes = { reqType }, FileStream = fs });
			return LockReqStd(deviceSerial, reqType);
		}

		private object LockDeviceDirectoryStd(int deviceSerial, RequestFileType reqType)
		{
			if (!_deviceLocks.TryGetValue(deviceSerial, out var lockObj))
			{
				return LockDeviceDirectoryByStream(deviceSerial, reqType);
			}

			// A second lock of the same type on a device gets null; the timed overload in the base
			// class retries such refusals.
			if (lockObj.RequestTypes.Contains(reqType))
				return null;
			else
				lockObj.RequestTypes.Add(reqType);

			return LockReqStd(deviceSerial, reqType);
		}

		private object LockReqStd(int deviceSerial, RequestFileType reqType)
		{
			var obj = new object();
			_lockedObjects.Add(obj, new LockRecord { DeviceId = deviceSerial, RequestType = reqType });
			return obj;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Repeat calls do nothing.
			if (this.isDisposed)
				return;

			if (disposing)
			{
				lock (this)
				{
					this._lockedObjects.Clear();
					foreach (var fileStream in this._deviceLocks.Values)
						fileStream.FileStream.Close();
				}
			}
			this.isDisposed = true;
		}
	}

}
