/*
 * Uploads the current scheme to the server once for each user folder named in the filter. Upload
 * shows a progress popup and loads the saved scheme. It writes the scheme into a new random temp
 * directory and reads the resulting files into put requests, then runs _Send on a background task.
 * A continuation deletes the temp directory when the send ends. For each user, _Send first deletes
 * server files that _CalculateFilesToDelete no longer finds in the temp copy, then puts every
 * request and reports the results. _fileNameGenerator is the state they share: Upload must set it
 * before _Send runs, or no server files are deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Logger;
using AGInterfaces.Resources;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Extenders;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;
using DevExpress.XtraEditors;
using DryIoc;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// The constructor only passes the connection parameters to SyncOperation; all the work starts from
/// Upload.
/// </summary>
internal sealed class SchemeOpener : SyncOperation
{
    /// <summary>
    /// Set by Upload to a generator rooted at the temp directory; while it is null,
    /// _CalculateFilesToDelete returns an empty list.
    /// </summary>
    private AutoGRAPHShell.UI.SchemesSynchronization.IFullSchemeFileNameGenerator _fileNameGenerator;

    internal SchemeOpener(string server, int port, string login, string password)
        : base(server, port, login, password)
    {
    }

    /// <summary>
    /// Each entry of filter is used as a remote user folder name, and the returned task yields this
    /// instance. If the scheme cannot be loaded, the method returns a task that just yields this
    /// and sends nothing.
    /// </summary>
    internal override Task<SyncOperation> Upload(string[] filter, DesktopStore desktopStore, CancellationToken cancelToken = default(CancellationToken))
    {
        // Logs the scheme name, GUID and element counts before any work starts.
        GlobalSettings.LogInfo(string.Format(Captions.Values.InfoFmt1,
            AppState.AppSettings.CurrentScheme.Name, AppState.AppSettings.CurrentScheme.GUID.ToString(),
            AppState.AppSettings.GetElementsCountsForLogger()));

        // Создание диалога индикации асинхронной отправки
        ProgressPopup = new AsyncProgressPopup();
        ProgressPopup.Show(
            DatabaseName,
            ((MultiCaption)AppState.AppSettings.CurrentScheme).Caption,
            UserName);
        // The popup starts at zero; its Maximum is set once the request sizes are known.
        ProgressPopup.Value = 0;

        var scheme = AppState.AppSettings.CurrentScheme;
        // A null result means the stored scheme could not be read, which ends the upload below.
        var schemeReadWriteResult = AppState.SchemeStorage.Load(scheme.GUID);

        // Выйти, если не удалось загрузить схему
        if (schemeReadWriteResult == null)
            return Task.Factory.StartNew<SyncOperation>(v => this, null, cancelToken);

        // Path.GetRandomFileName can repeat an existing name, so the loop draws again until the
        // directory does not exist.
        var tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        while (Directory.Exists(tempDirectory)) // подбираем новое случайное имя, пока не найдется свободное
            tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        var container = (IResolverContext)GlobalSettings.Container;
        var scope = container.WithCurrentScope(container.CurrentScope);
        // Takes the NLog logger from the current container scope and gives it an empty prefix.
        var logger = new ConstPrefixLogger(scope.Resolve<NLog.ILogger>(), string.Empty);
        // Every file written by the storage chain below lands under tempDirectory, so deleting
        // that directory removes them all.
        _fileNameGenerator = new AutoGRAPHShell.UI.SchemesSynchronization.ManualFullSchemeFileNameGenerator(tempDirectory);
        var serializer = scope.Resolve<AutoGRAPHShell.SchemeStorage.ISchemeSerializer>();
        var elementSerializer = scope.Resolve<AutoGRAPHShell.SchemeStorage.IElementSerializer>();
        // Two file content storages feed QuantSchemeStorage: one uses the manual generator, and
        // the other uses a sync generator built from it. QuantSchemeStorage is then wrapped in
        // LogTimeSchemeStorage, and CanSaveToSync is false.
        var tempScheme = new AutoGRAPHShell.SchemeStorage.LogTimeSchemeStorage(logger, new AutoGRAPHShell.UI.SchemeStorage.QuantSchemeStorage(logger, _fileNameGenerator, new AutoGRAPHShell.UI.SchemesSynchronization.FilesSchemeContentStorage(logger, _fileNameGenerator), new AutoGRAPHShell.UI.SchemesSynchronization.FilesSchemeContentStorage(logger, new AutoGRAPHShell.UI.SchemesSynchronization.SyncFullSchemeFileNameGenerator(_fileNameGenerator)), serializer, elementSerializer)
        {
            CanSaveToSync = false
        }
        );

        // Сохраним последние параметры схемы в директорию для отправки на сервер
        try
        {
            // A failed save throws, and the catch below deletes the temp directory before
            // rethrowing.
            if (!tempScheme.Save(scheme.GUID, schemeReadWriteResult))
            {
                throw new Exception(Captions.Values.InfoFmt2);
            }

            // All file contents are read into memory here, so the temp directory can be removed
            // once sending ends.
            RequestPutFile[] requests = _GetPutFiles(desktopStore, _fileNameGenerator);
            // The maximum is the total request bytes times the user count: for example, files of
            // 1000, 2000 and 500 bytes sent to 2 users give 7000.
            ProgressPopup.Maximum = requests.Sum(r => r.Data.Length) * filter.Length;
            ProgressPopup.OnCancelClick += _OnCancelClick;

            // _Send gets its inputs only through UploadRequestState. The continuation deletes the
            // temp directory before it reads prevTask.Result, so the directory is removed even if
            // _Send threw.
            return Task.Factory.StartNew<SyncOperation>(_Send, new UploadRequestState
            {
                ProgressPopup = this.ProgressPopup,
                FileNames = filter,
                PutRequests = requests
            }, cancelToken).ContinueWith(prevTask =>
            {
                Directory.Delete(tempDirectory, true);
                return prevTask.Result;
            }, cancelToken);
        }
        catch (Exception ex)
        {
            // Removes the temp directory when saving or reading the files fails, then passes the
            // exception on.
            Directory.Delete(tempDirectory, true);
            throw ex;
        }
    }

    /// <summary>
    /// Setting CompletionSignal does not stop a transfer already running; _Send checks the signal
    /// only after each user's upload finishes.
    /// </summary>
    private bool _OnCancelClick(int v)
    {
        CompletionSignal.Set();
        Thread.Sleep(0);
        return true;
    }

    /// <summary>
    /// Runs on a thread-pool thread, so every message box and popup goes through the main window.
    /// </summary>
    private SyncOperation _Send(object state)
    {
        // Any state other than UploadRequestState is rejected with an exception.
        var onSyncState = state as UploadRequestState;
        if (onSyncState == null)
        {
            throw new ArgumentNullException(Captions.Values.InfoFmt3);
        }

        // Builds a Version5 data loader from the base class connection settings and wraps it in
        // the shell's proxy for the DataLoader target.
        var dataLoader = (new AutoGRAPHShell.UI.Classes.ShellProvider().ProxyProvider).AttachProxy(
            DataLoaderFactory.Create(ServerVersion.Version5,
                SourcePath,
                RetryCount,
                TargetPath,
                ServerName, false),
                ProxyTarget.DataLoader
            );

        try
        {
            try
            {
                int _totalFileSendByteSize = 0;
                var _startSyncDateTime = DateTime.Now;
                int _maxFileSendByteSize = onSyncState.PutRequests.Sum(req => req.Data.Length) * onSyncState.FileNames.Length;

                // The same request array is reused for every user, so per-user fields are set
                // before each send and reset after it.
                foreach (string user in onSyncState.FileNames)
                {
                    ResponsePutFile[] responses = null;
                    // Shows the first failed response, prefixed with the server URL. It reads the
                    // responses variable assigned below, so it only sees results once PutFile has
                    // returned.
                    Action notifyResults = () => XtraMessageBox.Show(
                        ServerUrl + ((ResponseDeleteFile)responses.First(item => !((ResponseDeleteFile)item).IsOK)).Result.ToString(),
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    // папка пользователя на сервере
                    string remoteSchemeDir = user;
                    // Deleting stale files comes before the upload, so files that are still
                    // current are never removed by mistake.
                    var filesToDelete = this._CalculateFilesToDelete(dataLoader, remoteSchemeDir, AppState.AppSettings.CurrentScheme);

                    if (filesToDelete.Any())
                    {
                        // Удалим на сервере файлы, которых больше нет в схеме.
                        dataLoader.DeleteFile(remoteSchemeDir, filesToDelete.ToArray());
                    }

                    // Stamps the current user on every request, because the same objects are sent
                    // once per user.
                    for (int h = 0; h < onSyncState.PutRequests.Length; h++)
                    {
                        ((RequestDeleteFile)onSyncState.PutRequests[h]).User = user;
                    }

                    int chunkSent = 0;
                    // notifyResults is passed in as the loader's FileGetPutDelegate callback.
                    responses = dataLoader.PutFile(onSyncState.PutRequests, new FileGetPutDelegate(notifyResults)).ToArray();
                    _totalFileSendByteSize += chunkSent;

                    // WaitOne(0) only checks the signal without blocking; a cancel ends the loop
                    // after the current user is done.
                    if (this.CompletionSignal.WaitOne(0))
                    {
                        // Отмена пользователем
                        break;
                    }

                    // Сброс для последующей отправки.
                    for (int i = 0; i < onSyncState.PutRequests.Length; i++)
                    {
                        // Sent is cleared so that the next user's upload of the same requests
                        // starts from zero.
                        onSyncState.PutRequests[i].Sent = 0;
                    }

                    // ErrorMessage is used as the format string here, filled with the user, the
                    // scheme caption and a newline.
                    AppState.MainWindow.ShowPopup(OutputPath,
                        string.Format(ErrorMessage + Environment.NewLine,
                            user,
                            ((MultiCaption)AppState.AppSettings.CurrentScheme).Caption,
                            Environment.NewLine),
                        PopupType.Info,
                        null);

                    // Отобразить ошибки, связанные с передачей файлов.
                    if (responses.Any(item => !((ResponseDeleteFile)item).IsOK))
                    {
                        ((Control)AppState.MainWindow).Invoke(new Action(notifyResults));
                    }
                }
            }
            catch (DataLoaderException e)
            {
                // Looks up a display text for the server error code and falls back to the
                // exception message when none matches.
                var lie = GlobalSettings.CommonFields
                    .DataLoaderErrors
                    .FirstOrDefault(l => (ServerErrorCode)l.Value == e.ErrorCode);

                // The empty catch blocks keep a failed Invoke, for example on a closed window,
                // from escaping the background task.
                try
                {
                    ((Control)AppState.MainWindow).Invoke(new Action(delegate
                    {
                        XtraMessageBox.Show(lie == null ? e.Message : lie.Display,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    }));
                }
                catch { }
            }
            catch (Exception e)
            {
                try
                {
                    ((Control)AppState.MainWindow).Invoke(new Action(delegate
                    {
                        XtraMessageBox.Show(e.Message,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    }));
                }
                catch { }
            }
        }
        finally
        {
            // скрытие полосы загрузки
            onSyncState.ProgressPopup.Hide();
        }

        // Always returns this, whether the send succeeded, was cancelled or failed.
        return this;
    }

    /// <summary>
    /// Reads the server listing of remoteSchemeDir and keeps only entries whose Path has exactly
    /// two parts, the second being the scheme caption. The first part picks the section. The
    /// element GUID is taken from the file name up to its first dot, and the server file name is
    /// listed for deletion when the temp copy has no file for that element. A name with no dot or
    /// no GUID makes Substring or Guid.Parse throw, and _Send reports the error.
    /// </summary>
    private List<string> _CalculateFilesToDelete(IDataLoader dataLoader, string remoteSchemeDir, AGScheme scheme)
    {
        var filesToDelete = new List<string>();
        var fileList = dataLoader.GetFileList(remoteSchemeDir);
        var schemeCaption = ((MultiCaption)scheme).Caption;

        // Without a generator there is no local copy to compare with, so nothing is deleted.
        if (_fileNameGenerator == null)
        {
            return filesToDelete;
        }

        var guid = scheme.GUID;

        var scheme_files = fileList.Items;
        for (var si = 0; si < scheme_files.Length; si++)
        {
            var buffer = scheme_files[si];

            if (buffer.Path.Length != 2)
                continue;

            if (buffer.Path[1] != schemeCaption)
                continue;

            var fileName = Path.GetFileName(buffer.FileName);
            var sectionType = _ConvertFileDirectory(buffer.Path[0]);

            // Scheme is also the result for any unknown folder, so those entries are never
            // deleted.
            if (sectionType == SectionType.Scheme)
                continue;

            var schemesDir = _fileNameGenerator.SchemesDir;
            // Builds the path the element would have in the temp copy written by Upload.
            var currentElementFileName = _fileNameGenerator.GetElementFileName(
                schemesDir,
                guid,
                sectionType,
                Guid.Parse(fileName.Substring(0, fileName.IndexOf('.')))
                );

            if (!File.Exists(currentElementFileName))
            {
                // локального файла нет - удаляем его с сервера
                filesToDelete.Add(buffer.FileName);
            }
        }

        return filesToDelete;
    }

    /// <summary>
    /// Maps a server folder name to its element section; any other name, including null, gives
    /// SectionType.Scheme.
    /// </summary>
    private static SectionType _ConvertFileDirectory(string directory)
    {
        switch (directory)
        {
            case "spectrum":
                return SectionType.SchemeAnalogSpectrumElements;
            case "oscil":
                return SectionType.SchemeAnalogOscillogrammElements;
            case "journals":
                return SectionType.SchemeInformationJournalsElements;
            case "events":
                return SectionType.SchemeControlEventsJournals;
            case "meter":
                return SectionType.SchemeMeterJournals;
            default:
                return SectionType.Scheme;
        }
    }

    /// <summary>
    /// Поместить сохраняемые файлы в очередь на отправку по параметрам схемы.
    /// </summary>
    private RequestPutFile[] _GetPutFiles(DesktopStore desktopS,
        AutoGRAPHShell.UI.SchemesSynchronization.IFullSchemeFileNameGenerator
        schemeFileNameGenerator)
    {
        // Each entry goes to the server path "Схемы пользователя", then the scheme caption, then
        // the bare file name.
        var result = new List<RequestPutFile>();
        var currentScheme = AppState.AppSettings.CurrentScheme;
        var currentSchemeGuid = currentScheme.GUID;
        var schemesDir = schemeFileNameGenerator.SchemesDir;
        var desktopFileName = schemeFileNameGenerator.GetDesktopFileName(currentSchemeGuid);
        var schemeFileName = schemeFileNameGenerator.GetSchemeFileName(schemesDir, currentSchemeGuid);

        var securityFileName = schemeFileNameGenerator.GetSecurityFileName(schemesDir, currentSchemeGuid);
        var infoFileName = schemeFileNameGenerator.GetInfoFileName(schemesDir, currentSchemeGuid);

        // One element directory per section; each is listed in full below.
        var schemeElementsDir = schemeFileNameGenerator.GetElementsDirectory(schemesDir, currentSchemeGuid,
            SectionType.SchemeAnalogSpectrumElements
        );

        var defElementsDir = schemeFileNameGenerator.GetElementsDirectory(schemesDir, currentSchemeGuid,
            SectionType.SchemeAnalogOscillogrammElements
        );

        var journalsDir = schemeFileNameGenerator.GetElementsDirectory(schemesDir, currentSchemeGuid,
            SectionType.SchemeInformationJournalsElements
        );

        var eventsDir = schemeFileNameGenerator.GetElementsDirectory(schemesDir, currentSchemeGuid,
            SectionType.SchemeControlEventsJournals
        );

        var meterDir = schemeFileNameGenerator.GetElementsDirectory(schemesDir, currentSchemeGuid,
            SectionType.SchemeMeterJournals
        );

        // The security and info files are optional and are skipped if they were not written.
        if (File.Exists(securityFileName))
        {
            var bytes = File.ReadAllBytes(securityFileName);
            // The third argument is 100000 for files larger than 100000 bytes and 0 otherwise: a
            // 250000-byte file gets 100000, and a 5000-byte file gets 0.
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                ((MultiCaption)currentScheme).Caption,
                Path.GetFileName(securityFileName)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        if (File.Exists(infoFileName))
        {
            var bytes = File.ReadAllBytes(infoFileName);
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                    ((MultiCaption)currentScheme).Caption,
                    Path.GetFileName(infoFileName)),
                    bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // копируем файлы элементов спектра
        var schemeFiles = Directory.GetFiles(schemeElementsDir);
        foreach (var item in schemeFiles)
        {
            var bytes = File.ReadAllBytes(item);
            result.Add(new RequestPutFile(
                         Path.Combine("Схемы пользователя",
                        ((MultiCaption)currentScheme).Caption,
                        Path.GetFileName(item)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // копируем файлы элементов осциллограмм
        schemeFiles = Directory.GetFiles(defElementsDir);
        foreach (var item in schemeFiles)
        {
            var bytes = File.ReadAllBytes(item);
            result.Add(new RequestPutFile(
              Path.Combine("Схемы пользователя",
                        ((MultiCaption)currentScheme).Caption,
                        Path.GetFileName(item)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // копируем файлы информационных журналов
        schemeFiles = Directory.GetFiles(journalsDir);
        foreach (var item in schemeFiles)
        {
            var bytes = File.ReadAllBytes(item);
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                    ((MultiCaption)currentScheme).Caption,
                    Path.GetFileName(item)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // копируем файлы журналов событий
        schemeFiles = Directory.GetFiles(eventsDir);
        foreach (var item in schemeFiles)
        {
            var bytes = File.ReadAllBytes(item);
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                    ((MultiCaption)currentScheme).Caption,
                    Path.GetFileName(item)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // копируем файлы журналов счетчиков
        schemeFiles = Directory.GetFiles(meterDir);
        foreach (var item in schemeFiles)
        {
            var bytes = File.ReadAllBytes(item);
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                    ((MultiCaption)currentScheme).Caption,
                    Path.GetFileName(item)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // The desktop file only has to exist; the bytes sent come from desktopS, not from the file
        // on disk.
        if (desktopS != null && File.Exists(desktopFileName))
        {
            var bytes = desktopS.GetBytes();

            result.Add(new RequestPutFile(
              Path.Combine("Схемы пользователя",
                        ((MultiCaption)currentScheme).Caption,
                        Path.GetFileName(desktopFileName)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // The scheme file is added last, after its elements and the desktop.
        if (File.Exists(schemeFileName))
        {
            var bytes = File.ReadAllBytes(schemeFileName);
            result.Add(new RequestPutFile(
                Path.Combine("Схемы пользователя",
                    ((MultiCaption)currentScheme).Caption,
                    Path.GetFileName(schemeFileName)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // The order of the array is the order in which PutFile receives the requests.
        return result.ToArray();
    }
}
