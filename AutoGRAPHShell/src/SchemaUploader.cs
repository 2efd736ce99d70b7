/*
 * Packs the current scheme into an uncompressed in-memory zip and sends it to a sync server in
 * chunks, then calls a completion endpoint. Upload builds the archive on a background task, and
 * its continuation sets the headers and drives UploadStream and then CompleteUpload. UploadStream
 * posts 512 KiB pieces until the stream ends, an upload throws a WebException, or cancellation is
 * seen. CompleteUpload posts an empty body asynchronously, and OnUploadCompleted parses the JSON
 * reply. The cancelEvent field is shared: CancelSend, wired to the popup's cancel button, sets it,
 * and the chunk loop polls it.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Logger;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SyncServer;
using DevExpress.XtraEditors;
using DryIoc;
using Ionic.Zlib;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGScheme = AutoGRAPHShell.AGScheme;
using DesktopStore = AutoGRAPHShell.DesktopStore;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using MultiCaption = AutoGRAPHShell.MultiCaption;
using SchemeOpeningResult = AutoGRAPHShell.SchemeOpeningResult;
using Resources = AutoGRAPHShell.Properties.Resources;

internal class SchemaUploader : SyncOperation
{
    /// <summary>
    /// Relative endpoint paths, joined to the source path by HttpExtenders.BuildEndpointUrl.
    /// </summary>
    private const string UploadUrl = "Api/SchemaUploadMultipart";
    private const string CompletedUrl = "Api/SchemaUploadCompleted";
    /// <summary>
    /// Starts unsignalled and is reset at the start of each UploadStream call. It is only polled
    /// with WaitOne(0), so the check never blocks.
    /// </summary>
    private readonly ManualResetEvent cancelEvent = new ManualResetEvent(false);

    internal SchemaUploader(string ip, int tcpPort, string login, string pass)
      : base(ip, tcpPort, login, pass)
    {
    }

    /// <summary>
    /// Returns null at once, so callers cannot await the upload through the return value. All the
    /// work runs on the started task and its continuation.
    /// </summary>
    internal override Task<SyncOperation> Upload(
      string[] steps,
      DesktopStore desktopData,
      CancellationToken token = default (CancellationToken))
    {
      GlobalSettings.LogInfo(string.Format(Resources.SchemeIsPreparing, (object) AppState.AppSettings.CurrentScheme.Name, (object) AppState.AppSettings.CurrentScheme.GUID, (object) AppState.AppSettings.GetElementsCountsForLogger()));
      Uri uploadUri = new Uri(HttpExtenders.BuildEndpointUrl(this.SourcePath, this.RetryCount, UploadUrl));
      this.ProgressPopup.ButtonVisible = true;
      this.ProgressPopup.Show(StringDecoder.DecodeString("", 62937), StringDecoder.DecodeString("", 58282), this.UserName);
      // The progress callback always returns true, so it never stops the build. The same token is
      // passed to the continuation, so a token cancelled before the continuation starts skips the
      // upload.
      Task.Factory.StartNew<MemoryStream>((Func<MemoryStream>) (() => this.BuildSchemeArchive((GlobalSettings) AppState.AppSettings, (Func<int, int, bool>) ((current, total) => true))), token).ContinueWith((Action<Task<MemoryStream>>) (task =>
      {
        this.ProgressPopup.Hide();
        // A faulted or cancelled archive build ends here without any message, after the popup is
        // hidden.
        if (task.IsFaulted || task.IsCanceled)
            return;

        WebClient client = new ShellProvider().ProxyProvider.CreateWebClient(ProxyTarget.Server);
        // BuildSchemeArchive returns null when the scheme storage cannot load the current scheme.
        if (task.Result == null)
        {
            GlobalSettings.LogWarn(Resources.SchemeIsEmpty);
            return;
        }
        MemoryStream r = task.Result;
        HttpExtenders.AddStandardHeaders(client, this.TargetPath, this.ServerName);
        // Passes the full archive length, not a chunk length.
        this.StandardHeaders(client, (int) r.Length);
        if (this.UploadStream(client, uploadUri, (Stream) r))
          this.CompleteUpload(client);
      }), token);
      return (Task<SyncOperation>) null;
    }

    /// <summary>
    /// Only cancellation makes this return false. A loop ended by a WebException still returns
    /// true, so the caller goes on to CompleteUpload.
    /// </summary>
    private bool UploadStream(WebClient client, Uri uploadUri, Stream schemeStream)
    {
        this.cancelEvent.Reset();
        this.ProgressPopup.Show(this.DatabaseName, ((MultiCaption) AppState.AppSettings.CurrentScheme).Caption, this.UserName);
        this.ProgressPopup.Value = 0;
        // Value and Maximum count bytes, so the stream length is cast to int.
        this.ProgressPopup.Maximum = (int)schemeStream.Length;
        this.ProgressPopup.OnCancelClick += new AsyncProgressPopupCancelClickDelegate(this.CancelSend);
        this.ProgressPopup.Show(this.DatabaseName, ((MultiCaption) AppState.AppSettings.CurrentScheme).Caption, this.UserName);
        schemeStream.Position = 0L;
        byte[] buffer = new byte[524288];
        while (true)
        {
            // Read before the read so that Content-Range carries the chunk's start offset. For
            // example, a 1,200,000-byte archive goes out as offsets 0, 524288 and 1048576, and the
            // last chunk has a count of 151424.
            long position = schemeStream.Position;
            int count = schemeStream.Read(buffer, 0, buffer.Length);
            if (count == 0)
                break;

            client.Headers["Content-Range"] = position.ToString();
            client.Headers["Content-Length"] = count.ToString();
            try
            {
                client.UploadData(uploadUri, buffer);
            }
            catch (WebException ex)
            {
                // Only an HTTP status reply shows a message. Other WebException statuses end the
                // loop silently, and other exception types propagate out of the continuation.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    this.ProgressPopup.ButtonVisible = true;
                    this.ProgressPopup.Show(Resources.SchemeUploadError, this.StatusMessage + Resources.SchemeSavingResponseCode + ((HttpWebResponse)ex.Response).StatusCode.ToString() + ")", this.Password);
                }
                break;
            }
            this.ProgressPopup.Value = (int) schemeStream.Position;
            // Uses the offset from before this chunk, so the first tooltip reads "0 %". With
            // 524288 of 1048576 bytes, it reads "50 %".
            this.ProgressPopup.ProgressTooltip = (position / (double) schemeStream.Length * 100.0).ToString("##0.", (IFormatProvider) CultureInfo.InvariantCulture) + " %";
            // Cancellation is checked only between chunks, so a chunk already being sent always
            // finishes.
            if (this.cancelEvent.WaitOne(0))
                break;
        }

        this.ProgressPopup.Hide();
        return !this.cancelEvent.WaitOne(0);
    }

    /// <summary>
    /// Reuses the client with its standard headers. The three chunk headers are removed so they are
    /// not sent with the empty completion body. The reply arrives later in OnUploadCompleted.
    /// </summary>
    private void CompleteUpload(WebClient client)
    {
        this.ProgressPopup.ButtonVisible = false;
        this.ProgressPopup.Show(this.SourcePath, this.Description, (string) null);
        client.Headers.Remove("Content-Type");
        client.Headers.Remove("Content-Length");
        client.Headers.Remove("Content-Range");
        client.Headers.Add("Authorization", HttpExtenders.ToBase64(((MultiCaption) AppState.AppSettings.CurrentScheme).Caption));
        client.Headers.Add("Mode", AppState.AppSettings.CurrentScheme.NewFormat ? "New" : "Old");
        client.UploadDataCompleted += new UploadDataCompletedEventHandler(this.OnUploadCompleted);
        client.UploadDataAsync(new Uri(HttpExtenders.BuildEndpointUrl(this.SourcePath, this.RetryCount, CompletedUrl)), new byte[0]);
    }

    private void StandardHeaders(WebClient client, int schemeLength)
    {
        // The header values are strings. The offset header uses BaseUtcOffset in whole minutes, so
        // a base of +3 hours gives "180" whatever the season. Daylight saving is sent separately
        // as "True" or "False".
        client.Headers.Add("GUID", AppState.AppSettings.CurrentScheme.GUID.ToString());
        client.Headers.Add(StringDecoder.DecodeString("", 61630), "False");
        client.Headers.Add(StringDecoder.DecodeString("", 59784), "False");
        client.Headers.Add(StringDecoder.DecodeString("", 61672), schemeLength.ToString());
        client.Headers.Add("TimeZoneId", TimeZoneInfo.Local.Id);
        client.Headers.Add("TimeZoneOffsetInfCM", ((int) TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes).ToString());
        client.Headers.Add("TimeZoneIsDaylight", !TimeZoneInfo.Local.IsDaylightSavingTime(DateTimeOffset.Now) ? "False" : "True");
    }

    /// <summary>
    /// Saves the loaded scheme into a fresh temp directory through a storage chain, zips that
    /// scheme's directory into memory, and deletes the directory. The returned stream's position is
    /// at its end, and UploadStream rewinds it.
    /// </summary>
    internal MemoryStream BuildSchemeArchive(GlobalSettings settings, Func<int, int, bool> progressFunc)
    {
        AGScheme currentScheme = ((AutoGRAPHShell.UI.Classes.GlobalSettings) settings).CurrentScheme;
        SchemeOpeningResult openingResult = AppState.SchemeStorage.Load(currentScheme.GUID);
        if (openingResult == null)
            return (MemoryStream) null;
        string str;
        // Draws random names until one does not yet exist as a directory.
        do
        {
            str = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }
        while (Directory.Exists(str));
        IResolverContext resolverContext = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
        ConstPrefixLogger prefxLogger = new ConstPrefixLogger(resolverContext.Resolve<NLog.ILogger>(), "Server10.TcpIp");
        ManualFullSchemeFileNameGenerator nameGenerator = new ManualFullSchemeFileNameGenerator(str);
        ISchemeSerializer serializer = resolverContext.Resolve<ISchemeSerializer>();
        IElementSerializer elementSerializer = resolverContext.Resolve<IElementSerializer>();
        // A logging wrapper around a quant storage that writes into the temp directory through
        // both the plain and the sync file-name generators. CanSaveToSync is set to false.
        LogTimeSchemeStorage timeSchemeStorage = new LogTimeSchemeStorage((NLog.ILogger) prefxLogger, (ISchemeStorage) new QuantSchemeStorage(prefxLogger, nameGenerator, (ISchemeContentStorage) new FilesSchemeContentStorage(prefxLogger, nameGenerator), (ISchemeContentStorage) new FilesSchemeContentStorage(prefxLogger, (IFullSchemeFileNameGenerator) new SyncFullSchemeFileNameGenerator(nameGenerator)), serializer, elementSerializer)
        {
          CanSaveToSync = false
        });
        try
        {
          // Clears the desktop view before saving, so it is not written into the archive.
          openingResult.DesktopViewStore = (DesktopStore)null;
          if (!timeSchemeStorage.Save(currentScheme.GUID, openingResult))
            throw new Exception(Resources.AbstractSchemaPrimitive);
          MemoryStream memoryStream = new MemoryStream();
          // Entry names are encoded with code page 1251. CompressionLevel.None stores the files
          // without compression.
          using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(Encoding.GetEncoding(1251)))
          {
            zipFile.CompressionLevel = CompressionLevel.None;
            string schemeDirectory = nameGenerator.GetSchemeDirectory(nameGenerator.SchemesDir, currentScheme.GUID);
            zipFile.AddDirectory(schemeDirectory);
            zipFile.Save((Stream) memoryStream);
          }
          return memoryStream;
        }
        finally
        {
          // Runs whether the save succeeds or throws. On success, the archive is already fully in
          // memory.
          Directory.Delete(str, true);
        }
    }

    /// <summary>
    /// On a transport error, shows that error and stops. Otherwise it parses the reply and shows a
    /// popup only when the server's ok flag is set.
    /// </summary>
    private void OnUploadCompleted(object sender, UploadDataCompletedEventArgs e)
    {
        this.ProgressPopup.Hide();
        if (e.Error != null)
        {
          XtraMessageBox.Show(this.StatusMessage + Resources.SchemeSendingError + Environment.NewLine + e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        // Converts the UTF-8 reply bytes to the system default code page and then decodes them
        // with that same page.
        string str = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, e.Result));
        SchemaOperationResult schemaOperationResult = (SchemaOperationResult) null;
        try
        {
          // A reply that does not parse leaves the result null, and the message box below then
          // falls back to StatusMessage.
          schemaOperationResult = SyncOperation.SettingsSerializer.Deserialize((JsonReader) new JsonTextReader((TextReader) new StringReader(str)), typeof (SchemaOperationResult)) as SchemaOperationResult;
        }
        catch (Exception)
        {
        }
        if (schemaOperationResult != null && schemaOperationResult.ok)
        {
          AppState.MainWindow.ShowPopup(this.OutputPath, string.Format(this.ErrorMessage + Environment.NewLine, (object) this.TargetPath, (object) ((MultiCaption) AppState.AppSettings.CurrentScheme).Caption, (object) Environment.NewLine), PopupType.Info, (object) null);
          return;
        }
        XtraMessageBox.Show(schemaOperationResult == null ? this.StatusMessage : schemaOperationResult.msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Registered on the popup's cancel button. The index argument is ignored, and the return value
    /// is always true.
    /// </summary>
    private bool CancelSend(int index)
    {
      this.cancelEvent.Set();
      return true;
    }
}
