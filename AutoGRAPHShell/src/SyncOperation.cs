/*
 * Abstract base that holds the connection settings, paths, retry count and status text for a
 * synchronization step, and leaves uploading to subclasses through Upload, which takes a file
 * list, a DesktopStore and an optional cancellation token. The constructor stores the source,
 * target, server and retry values and resets the shared completion event, so it starts unsignaled.
 * One static Newtonsoft serializer is shared by all instances; it ignores reference loops, writes
 * ISO dates and emits no type names.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoGRAPHShell;
using Newtonsoft.Json;

/// <summary>
/// Base class for a synchronization operation
/// </summary>
internal abstract class SyncOperation
{
    protected string SourcePath;
    protected int RetryCount;
    protected string TargetPath;
    protected string ServerName;
    /// <summary>
    /// Async progress popup
    /// </summary>
    protected AGInterfaces.IAsyncProgressPopup ProgressPopup = new AsyncProgressPopup();
    /// <summary>
    /// A manual-reset event stays set until Reset is called, so one Set releases every waiter.
    /// </summary>
    protected ManualResetEvent CompletionSignal = new ManualResetEvent(false);
    protected const int MaxBatchSize = 100000;
    /// <summary>
    /// Json serializer
    /// </summary>
    internal static readonly JsonSerializer SettingsSerializer = JsonSerializer.Create(new JsonSerializerSettings
    {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        DateFormatHandling = DateFormatHandling.IsoDateFormat,
        TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
        TypeNameHandling = TypeNameHandling.None
    });

    internal string ServerUrl;
    internal string UserName;
    internal string Password;
    internal string DatabaseName;
    internal string SchemeFolder;
    internal string OutputPath;
    internal string ErrorMessage;
    internal string StatusMessage;
    internal string LogFilePath;
    internal string ProfileName;
    internal string Description;
    /// <summary>
    /// Prepare
    /// </summary>
    /// <param name="files">File list</param>
    internal abstract Task<SyncOperation> Upload(string[] files, DesktopStore store, CancellationToken cancellationToken = default(CancellationToken));

    /// <summary>
    /// Constructor
    /// </summary>
    internal SyncOperation(string sourcePath, int retryCount, string targetPath, string serverName)
    {
        SourcePath = sourcePath;
        RetryCount = retryCount;
        TargetPath = targetPath;
        ServerName = serverName;
        // Reset leaves the event unsignaled, so a wait on it blocks until Set is called.
        CompletionSignal.Reset();
    }
}
