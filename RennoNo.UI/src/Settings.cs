/*
 * Keeps file-loading state across sessions. SchemeSettingsStore writes a list of loading-task
 * snapshots to a per-scheme file in the user data folder, and reads it back once, deleting the
 * file after the read. Shell must be set before either call, because it supplies the folder, the
 * scheme guid and the store. DeviceSettingsAccessor exposes the last tacho loading time, kept in
 * the scheme's user ViewSettings, as an ITimestamped timestamp. NullDeviceSettingsAccessor has the
 * same shape but always reports DateTime.MinValue and discards writes.
 */
#region

using AGInterfaces;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using System;
using System.Collections.Generic;
using System.Linq;
using LoadingTask = RennoNo.UI.Module.Loading.LoadingTask;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using File = System.IO.File;
using Path = System.IO.Path;

#endregion

internal class SchemeSettingsStore : ISnapshotProvider
{
    private const string FILE_EXTENSION = ".tss";
    private const bool SPLIT_BY_SCHEME = true;

    #region Properties
    private IAutoGRAPHShell _AutoGRAPHShell;

    public IAutoGRAPHShell Shell
    {
        get
        {
            return _AutoGRAPHShell;
        }
        set
        {
            // A null value is ignored, so the previous shell, guid and store stay in place.
            if (value == null)
                return;
            _AutoGRAPHShell = value;
            // The guid is captured when the shell is set; later changes to Shell.SchemeGuid are
            // not picked up.
            _schemeGuid = Shell.SchemeGuid;
            _Settings = new SchemeStore(_AutoGRAPHShell);
        }
    }
    #endregion

    #region Fields
    private SchemeStore _Settings;
    private Guid _schemeGuid;
    #endregion

    #region Methods

    /// <summary>
    /// Writes the list through the store. Nothing is written when no shell has been set or the list
    /// is null or empty, so an empty list leaves any earlier file in place.
    /// </summary>
    public void RestoreSnapshots(List<LoadingTask.IFileLoadingTaskSnapshot> taskList)
    {
        if (_Settings != null && taskList != null && taskList.Any())
            _Settings.Add(GetFileName(), taskList, SPLIT_BY_SCHEME);
    }

    public List<LoadingTask.IFileLoadingTaskSnapshot> CaptureSnapshots()
    {
        var fileName = GetFileName();

        // Null when no shell has been set.
        var taskList = _Settings?.Get<List<LoadingTask.IFileLoadingTaskSnapshot>>(fileName, SPLIT_BY_SCHEME);

        // Deleting after the read makes the snapshots one-shot: a second call finds nothing.
        // File.Delete does not throw when the file does not exist.
        File.Delete(fileName);

        return taskList;
    }

    private string GetFileName()
    {
        // Example: scheme guid G gives the path UserDataFolder/G.tss.
        return Path.Combine(Shell.UserDataFolder, _schemeGuid + FILE_EXTENSION);
    }
    #endregion
}

internal class DeviceSettingsAccessor : ITimestamped
{

    #region Properties

    private IAutoGRAPHShell _AutoGRAPHShell;

    public IAutoGRAPHShell Shell
    {
        get
        {
            return _AutoGRAPHShell;
        }
        set
        {
            _AutoGRAPHShell = value;
        }
    }

    /// <summary>
    /// Both accessors look up the first ViewSettings among the scheme's inherited user settings on
    /// every access. Without a shell the getter returns DateTime.MinValue and the setter does
    /// nothing.
    /// </summary>
    public DateTime LastTachoLoadingTime { get { return Shell == null ? DateTime.MinValue : AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(Shell.GetMySettings(SettingsType.User, ElementType.Scheme, default(Guid), InheritType.Inherited)).LastTachoLoadingDateTime; } set { if (Shell != null) AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(Shell.GetMySettings(SettingsType.User, ElementType.Scheme, default(Guid), InheritType.Inherited)).LastTachoLoadingDateTime = value; } }

    DateTime ITimestamped.Timestamp { get { return LastTachoLoadingTime; } set { LastTachoLoadingTime = value; } }
    #endregion

}

internal class NullDeviceSettingsAccessor : ITimestamped
{
    #region Properties

    private IAutoGRAPHShell _AutoGRAPHShell;

    public IAutoGRAPHShell Shell
    {
        get
        {
            return _AutoGRAPHShell;
        }
        set
        {
            _AutoGRAPHShell = value;
        }
    }

    /// <summary>
    /// Reads always give DateTime.MinValue and writes are discarded, whatever Shell holds.
    /// </summary>
    public DateTime LastTachoLoadingTime { get { return DateTime.MinValue; } set { } }

    DateTime ITimestamped.Timestamp { get { return LastTachoLoadingTime; } set { LastTachoLoadingTime = value; } }

    #endregion

}
