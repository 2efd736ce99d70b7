using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using DataLoader;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// The members the form's pieces call that were not among them: each runs the helper classes of
    /// SyncWithServer.Contexts/.AsyncTasks (DelegateCache, SyncResultClosure, ProgressUpdateContext, ...) that hold the work.
    /// </summary>
    public partial class SyncWithServer
    {
        private static bool IsSchemeFile(SyncFileItem e) => DelegateCache.Instance.IsSchemeFile(e);

        private static string GetSchemeSchemaName(SyncFileItem e) => DelegateCache.Instance.GetSchemeSchemaName(e);

        private static bool IsServerFileWithSuffix(SyncFileItem e) => DelegateCache.Instance.IsServerFileWithSuffix(e);

        private static bool IsMapFile(SyncFileItem e) => DelegateCache.Instance.IsMapFile(e);

        private static string GetMapSchemaName(SyncFileItem e) => DelegateCache.Instance.GetMapSchemaName(e);

        private static bool IsReportFile(SyncFileItem e) => DelegateCache.Instance.IsReportFile(e);

        private static string GetReportSchemaName(SyncFileItem e) => DelegateCache.Instance.GetReportSchemaName(e);

        /// <summary>The sync button: starts the download of the ticked files (SyncAsyncStateMachine).</summary>
        private void RunSyncAsync(object sender, EventArgs e)
        {
            var machine = new SyncAsyncStateMachine
            {
                OwnerForm = this,
                MethodBuilder = AsyncVoidMethodBuilder.Create(),
                StateIndex = -1
            };
            machine.MethodBuilder.Start(ref machine);
        }

        /// <summary>Web mode: downloads the ticked schemes and maps.</summary>
        private Task SynchronizeFilesAsync() => SynchronizeAsync();

        /// <summary>Shows the maps and schemes the web server listed.</summary>
        private void Diff(ServerSchemaEnumResult result)
        {
            new SyncResultClosure { Owner = this, EnumResult = result }.ApplyEnumResult();
        }

        /// <summary>Logs the files of each page before they are downloaded.</summary>
        private void LogSelectedFiles()
        {
            LogSyncFiles(changedFiles.SyncFiles, str_PageSchemas);
            LogSyncFiles(localFiles.SyncFiles, str_PageMaps);
            LogSyncFiles(pageModuleFiles.SyncFiles, str_PageModules);
            LogSyncFiles(missingFiles.SyncFiles, str_File);
        }

        /// <summary>
        /// Progress of one downloaded file: its received size counts to the total the progress bar shows.
        /// False (stop) once the form is closed or the download cancelled.
        /// </summary>
        private bool HandleDownloadProgress(string fileName, int receivedSize, int fileSize, SyncFileItem[] files)
        {
            var context = new ProgressUpdateContext { ServerName = fileName, OwnerForm = this, Files = files };
            SyncFileItem item = files.FirstOrDefault(context.MatchesServerName);
            if (item == null)
                return true;
            item.Index = receivedSize;
            try
            {
                Invoke(new Action(context.UpdateProgress));
                return !busyEvent.WaitOne(0);
            }
            catch
            {
                return false;
            }
        }

        private void PromptOpenScheme(List<SchemeOpeningResult> openedSchemes)
        {
            new SchemeOpenPrompt { OpenedSchemes = openedSchemes, OwnerForm = this }.PromptOpenScheme();
        }

        private bool MatchesErrorCode(LookUpEditItem item, DataLoaderException exception)
        {
            return new ErrorCodeMatcher { Exception = exception }.MatchesErrorCode(item);
        }

        private void ShowErrorMessage(LookUpEditItem item, DataLoaderException exception)
        {
            new LoaderErrorInfo { LookupItem = item, Parent = new ErrorCodeMatcher { Exception = exception } }.ShowErrorMessage();
        }

        private void ShowMessage(Exception error)
        {
            new ExceptionDisplay { Error = error }.ShowMessage();
        }

        private void ShowExceptionText(Exception error)
        {
            new ExceptionMessageBox { Error = error }.ShowExceptionText();
        }

        /// <summary>Tells in the main window's status which scheme file is being unpacked.</summary>
        private void ShowUnpackStatus(string filePath)
        {
            var prompt = new SchemeOpenPrompt { OwnerForm = this };
            new FileTransferState { FilePath = filePath, Parent = new FileNameMatcher { Parent = prompt } }.ShowUnpackStatus();
        }

        /// <summary>The scheme archive the server sent, read from memory (entry names in the DOS code page).</summary>
        private Ionic.Zip.ZipFile OpenZipFile(byte[] data)
        {
            return Ionic.Zip.ZipFile.Read(new MemoryStream(data), new Ionic.Zip.ReadOptions { Encoding = encoding });
        }

        /// <summary>The host name in what the user typed as the server address (with or without a scheme and path).</summary>
        private static string GetHostName(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return string.Empty;
            string text = address.Trim();
            if (!text.Contains(Uri.SchemeDelimiter))
                text = Uri.UriSchemeHttp + Uri.SchemeDelimiter + text;
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri) ? uri.Host : address.Trim();
        }
    }
}
