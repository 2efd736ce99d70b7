/*
 * Stores and reads a small record (a LastInfo date and size) per serial number, as a file inside
 * the directory the file provider returns for that serial number. Shell must be assigned before
 * HasLastInfo, TryGetLastInfo or SetLastSort are called, because its setter builds the SchemeStore
 * that these methods check for and throw without. CanSortBy does not check for it. Failed reads,
 * writes and deletes are mostly logged as warnings through the shell's logger instead of being
 * thrown.
 */
using System;
using System.IO;
using AGInterfaces;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Sorting;

internal partial class LastInfoStore : ISortingState
{
    protected const string LastInfoFileName = "lastinfo.xml";

    private IAutoGRAPHShell _shell;
    private readonly IFileProvider _fileProvider;
    private SchemeStore _schemeStore;

    public IAutoGRAPHShell Shell
    {
        get { return _shell; }
        set
        {
            // Assigning the same shell again keeps the existing SchemeStore instead of building a
            // new one.
            if (_shell == value)
            {
                return;
            }
            _shell = value;
            _schemeStore = new SchemeStore(_shell);
        }
    }

    public LastInfoStore(IFileProvider fileProvider)
    {
        if (fileProvider == null)
        {
            throw new ArgumentNullException(StringLookup.cud(24955));
        }
        _fileProvider = fileProvider;
    }

    public bool HasLastInfo(int serialNumber)
    {
        if (_schemeStore == null)
        {
            throw new Exception(StringLookup.cud(24908));
        }
        return File.Exists(Path.Combine(_fileProvider.GetDirectoryPath(serialNumber, true), StringLookup.cud(24704)));
    }

    public bool TryGetLastInfo(int serialNumber, out LastInfo lastInfo)
    {
        lastInfo = null;
        if (_schemeStore == null)
        {
            throw new Exception(StringLookup.cud(24725));
        }
        string path = Path.Combine(_fileProvider.GetDirectoryPath(serialNumber, true), StringLookup.cud(24777));
        if (!File.Exists(path))
        {
            // A missing file still returns true with lastInfo left null, so callers must check
            // lastInfo as well as the result.
            return true;
        }
        bool result;
        FileStream stream = null;
        try
        {
            stream = File.OpenRead(path);
            lastInfo = _schemeStore.jj<LastInfo>(stream, true);
            result = true;
        }
        catch (IOException ex)
        {
            // Only IOException is caught here. Any other exception propagates, though the finally
            // block still closes the stream.
            Shell.Logger.LogWarn(ex.Message, ex, Array.Empty<object>());
            result = false;
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
        return result;
    }

    public void SetLastSort(int serialNumber, LastInfo lastInfo)
    {
        if (_schemeStore == null)
        {
            throw new Exception(StringLookup.cud(24794));
        }
        string directory = _fileProvider.GetDirectoryPath(serialNumber, true);
        string path = Path.Combine(directory, StringLookup.cud(24606));
        // The directory is created first so that the write does not fail on a folder that does not
        // exist yet.
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        try
        {
            _schemeStore.jj<LastInfo>(path, lastInfo, true);
        }
        catch (Exception ex)
        {
            // Any write failure is logged with the serial number appended and then swallowed, so
            // the caller cannot tell whether the record was saved.
            Shell.Logger.LogWarn(StringLookup.cud(24675) + serialNumber.ToString(), ex, Array.Empty<object>());
        }
    }

    /// <summary>
    /// Deletes this serial number's file if it is present. Returns true only when a file existed
    /// and was deleted, and false when it was absent or the delete threw, in which case the
    /// exception is logged.
    /// </summary>
    public bool CanSortBy(int serialNumber)
    {
        bool result;
        string path = Path.Combine(_fileProvider.GetDirectoryPath(serialNumber, true), StringLookup.cud(24659));
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
                result = true;
            }
            else
            {
                result = false;
            }
        }
        catch (Exception ex)
        {
            Shell.Logger.LogWarn(StringLookup.cud(26532) + serialNumber.ToString(), ex, Array.Empty<object>());
            result = false;
        }
        return result;
    }
}
