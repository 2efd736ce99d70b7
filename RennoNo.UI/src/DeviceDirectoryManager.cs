/*
 * Keeps per-device photo directories locked by holding Control.ini open in each device's subfolder
 * of the shell's photo folder, and saves and checks photo files under that folder. A lock call
 * returns an opaque token that must be passed back to unlock. One dictionary maps tokens to device
 * indexes and another maps device indexes to the open streams, and both are changed under a lock
 * on the manager. Dispose closes every stream still held.
 */
using AGInterfaces.UI;
using RennoNo.UI.Module.Loading;
using ServerProtocol;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.IO;

internal class DeviceDirectoryManager : PhotoDirectoryLockerBase, IDisposable
{
    const bool UseNetworkFolder = false;

    private AGInterfaces.IAutoGRAPHShell shell;
    protected bool isDisposed;

    public override AGInterfaces.IAutoGRAPHShell Shell
    {
        get => shell;
        // A null value is ignored, so once set the shell can be replaced but not cleared.
        set
        {
            if (value == null) return;
            if (shell != value) shell = value;
        }
    }

    private string PhotoFolder => (((IAutoGRAPHShell)Shell)?.DevicesProvider.GetPhotoFolder());

    private readonly IDictionary<object, int> directoryLocks = new Dictionary<object, int>();                           // Каталоги, доступ к которым заблокирован
    private readonly IDictionary<int, Stream> controlFileLocks = new Dictionary<int, Stream>();                         // замки в виде открытых файлов Control.ini  [LoadingIndex, Stream]

    /// <summary>
    /// Returns null when this manager already holds the device's directory or the lock file could
    /// not be created; otherwise a new token.
    /// </summary>
    public override object LockDeviceDirectory(int devIndex)
    {
        lock (this)
            return LockDeviceDirectoryInternal(devIndex);
    }

    public override void UnlockDeviceDirectory(object lockObj)
    {
        lock (this)
        {
            // An unknown or already released token is ignored, so a second unlock with the same
            // token does nothing.
            if (!directoryLocks.TryGetValue(lockObj, out int devIndex)) return;

            directoryLocks.Remove(lockObj);

            controlFileLocks[devIndex].Close();
            controlFileLocks.Remove(devIndex);
        }
    }

    private object CreateLockFile(int devIndex)                                                         // определение замка
    {
        string deviceFotoBox = Path.Combine(PhotoFolder, devIndex.ToString());
        // The device subfolder must exist before Control.ini can be opened inside it.
        Directory.CreateDirectory(deviceFotoBox);

        var controlFileLock = PhotoDirectoryLockerBase.CreateLockFile(Path.Combine(deviceFotoBox, "Control.ini"));

        if (controlFileLock == null)
            return null;

        // The stream is recorded before the token is made, so every token maps to a device index
        // that has an open stream.
        controlFileLocks.Add(devIndex, controlFileLock);
        return LockObj(devIndex);
    }

    private object LockDeviceDirectoryInternal(int devIndex)                                            // определение замка
    {
        if (controlFileLocks.ContainsKey(devIndex))
            return null;

        return CreateLockFile(devIndex);                                                                // Каталог не заблокирован другим потоком
    }

    private object LockObj(int lockId)
    {
        var lockObj = new object();
        directoryLocks.Add(lockObj, lockId);
        return lockObj;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
        // After the first call, Dispose returns at once.
        if (isDisposed) return;

        if (disposing)
        {
            lock (this)
            {
                directoryLocks.Clear();

                foreach (var stream in controlFileLocks.Values)
                    stream.Close();
            }
        }

        isDisposed = true;
    }
}

internal class PhotoFileStore : IPhotoProvider, IPhotoSaver
{
    private readonly ServerProtocol.IErrorLogger logger;
    private AGInterfaces.IAutoGRAPHShell shell;
    public AGInterfaces.IAutoGRAPHShell Shell
    {
        get => shell;
        set => shell = value;
    }

    /// <summary>
    /// Empty when there is no shell, so paths are then built from the photo's own directory and
    /// file name alone.
    /// </summary>
    protected string PhotoFolder => (((IAutoGRAPHShell)Shell)?.DevicesProvider.GetPhotoFolder() ?? string.Empty);

    public PhotoFileStore(ServerProtocol.IErrorLogger logger)
    {
        this.logger = logger;
    }

    public bool Exists(PhotoInfo photoInfo)
    {
        return File.Exists(Path.Combine(PhotoFolder, photoInfo.GetDirectory(), photoInfo.GetFilename()));
    }

    /// <summary>
    /// Creates the photo's directory if needed and writes the data, replacing an existing file; any
    /// exception is logged through the injected logger, if there is one, and reported as false.
    /// </summary>
    public bool Save(PhotoInfo photoInfo)
    {
        bool result = false;

        string dir = Path.Combine(PhotoFolder, photoInfo.GetDirectory());
        string file = Path.Combine(dir, photoInfo.GetFilename());
        try
        {
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(file, photoInfo.Data);
            result = true;
        }
        catch (System.Exception ex)
        {
            LogException(ex);
            return false;
        }

        return result;
    }

    protected void LogException(System.Exception ex)
    {
        logger?.Error(ex);
    }
}
