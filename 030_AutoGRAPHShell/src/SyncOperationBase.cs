/*
 * Holds the server connection settings, a shared stop signal, a progress popup and the display
 * strings and format patterns used by scheme synchronization operations. Derived classes implement
 * an asynchronous DownLoadFiles that takes scheme ids, a desktop store and a cancellation token.
 */
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell;
using Newtonsoft.Json;

internal abstract class SyncOperationBase {

	protected string ServerHost;
	protected int ServerPort;
	protected string UserName;
	protected string Password;

	protected IAsyncProgressPopup ProgressPopup = new AlertProgressPopup();
	/// <summary>
	/// Starts unset; setting it asks a running operation to stop.
	/// </summary>
	protected ManualResetEvent CompletionSignal = new ManualResetEvent(false);

	/// <summary>
	/// Files larger than this many bytes are sent with this value as their part size, and smaller
	/// ones with 0.
	/// </summary>
	protected const int MaxPartSize = 100000;

	/// <summary>
	/// Shared by all instances: it ignores reference loops, writes dates in ISO format and emits no
	/// type names.
	/// </summary>
	internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings {
		ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		DateFormatHandling = DateFormatHandling.IsoDateFormat,
		TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
		TypeNameHandling = TypeNameHandling.None
	});

	internal string ErrorPrefix;
	internal string StatusFormat;
	internal string ResultFormat;
	internal string CaptionPrefix;
	internal string ProgressTextFormat;
	internal string PopupTitle;
	internal string PopupMessageFormat;
	internal string LabelFormat;
	internal string TooltipFormat;
	internal string TimeRemainingFormat;
	internal string ElapsedFormat;

	internal SyncOperationBase(string host, int port, string login, string password) {
		this.ServerHost = host;
		this.ServerPort = port;
		this.UserName = login;
		this.Password = password;

		CompletionSignal.Reset();
	}

	internal abstract System.Threading.Tasks.Task<SyncOperationBase> DownLoadFiles(string[] ids, DesktopStore desktopStore, System.Threading.CancellationToken cancellationToken = default(CancellationToken));
}
