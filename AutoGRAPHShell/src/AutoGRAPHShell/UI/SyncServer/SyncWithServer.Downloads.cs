/*
 * Applies files fetched from a sync server to local folders, and separately stores a scheme
 * archive that comes back from a server upload. ApplyDownloadedFiles matches each downloaded file
 * to its requested item, writes it to a per-type subfolder of a fresh temp folder or to the map or
 * report folder, and extracts .sff archives in place. It then loads schemes through the storage
 * built on that temp folder, saves them, and either prompts to open them, reloads report templates
 * or closes the form. The temp folder is deleted on every path once the try block is entered.
 * Errors are logged, shown through Invoke, and followed by SetBusyState(true).
 */
using TKCommon;
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DataLoader;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer: DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// getFilesTask.Result blocks until the task ends, and a faulted task rethrows its errors
        /// wrapped in an AggregateException, which the catch blocks below handle.
        /// </summary>
        private void ApplyDownloadedFiles(Task<IEnumerable<GetFileItem>> getFilesTask, SyncFileItem[] syncFiles)
        {
            // WaitOne(0) polls busyEvent without blocking; a signalled event is treated as
            // cancellation, so the method returns before the temp folder and storage are set up.
            bool isCancelled = this.busyEvent.WaitOne(0);
            if (isCancelled)
                return;
            
            // Set only when a report file is written; it triggers ReloadTemplates later, but only
            // if no scheme was opened.
            bool isNeedToReload = false;
            // Collects names of files that have no target folder, which happens only for report
            // files while installedModule is null.
            List<string> notFoundFileNames = new List<string>();
            string tempFolder = DirectoryExtenders.GetTempPath(Path.GetTempPath());
            // LoadSchemes later reads through this storage, which is built on the temp folder the
            // scheme files are written into.
            AutoGRAPHShell.SchemeStorage.LogTimeSchemeStorage reportingStorage = CreateSchemeStorage(tempFolder);
            try
            {
                try
                {
                    GetFileItem[] files = getFilesTask.Result.ToArray();
                    for(int i = 0; i < files.Length; i++)
                    {
                        GetFileItem file = files[i];
                        // Items are matched by exact FileName; a returned file with no matching
                        // item is skipped, and with duplicate names the first item wins.
                        SyncFileItem syncFileItem = syncFiles.FirstOrDefault(x => x.FileName == file.FileName);
                        if(syncFileItem != null)
                        {
                            string folder = String.Empty;
                            // Security files share the Schemes subfolder with Scheme files. A type
                            // with no case leaves folder as String.Empty, and Path.Combine then
                            // yields the bare file name, a path relative to the current directory.
                            switch(syncFileItem.FileType)
                            {
                            case SyncFileType.Scheme:
                                folder = Path.Combine(tempFolder, "Schemes");
                                break;
                            case SyncFileType.Security:
                                folder = Path.Combine(tempFolder, "Schemes");
                                break;
                            case SyncFileType.Devices:
                                folder = Path.Combine(tempFolder, "Devices");
                                break;
                            case SyncFileType.GeoFences:
                                folder = Path.Combine(tempFolder, "GeoFences");
                                break;
                            case SyncFileType.Drivers:
                                folder = Path.Combine(tempFolder, "Drivers");
                                break;
                            case SyncFileType.Implements:
                                folder = Path.Combine(tempFolder, "Implements");
                                break;
                            case SyncFileType.Tasks:
                                folder = Path.Combine(tempFolder, "Tasks");
                                break;
                            case SyncFileType.Desktop:
                                folder = Path.Combine(tempFolder, "Desktop");
                                break;
                            case SyncFileType.Map:
                                // Built by plain string concatenation, so no separator is inserted
                                // between the parts here.
                                folder = AutoGRAPHShell.Classes.GlobalSettings.commonDataFolder + "Maps" + AutoGRAPHShell.Classes.GlobalSettings.DSC.ToString();
                                break;
                            case SyncFileType.Report:
                                // Yields null when no module is installed, which routes the file
                                // into notFoundFileNames instead of writing it.
                                folder = (this.installedModule != null ? (this.installedModule.Module as IReporter).GetUserTemplatePath() + Path.DirectorySeparatorChar: null);
                                isNeedToReload = true;
                                break;
                            }
                            if(folder == null)
                                notFoundFileNames.Add(Path.GetFileName(file.FileName));
                            else
                            {
                                string filePath = Path.Combine(folder, Path.GetFileName(file.FileName));
                                // New-format items other than Desktop use their stored local path.
                                // One under schemesFolder is rebased into the temp Schemes folder:
                                // with schemesFolder "C:\S\" and LocalFullName "C:\S\A\b.sff" the
                                // file goes to temp\Schemes\A\b.sff. Other paths are written where
                                // they point.
                                if(syncFileItem.NewFormat && syncFileItem.FileType != SyncFileType.Desktop)
                                {
                                    filePath = syncFileItem.LocalFullName;
                                    if(filePath.StartsWith(AutoGRAPHShell.Classes.GlobalSettings.schemesFolder))
                                        filePath = Path.Combine(tempFolder, "Schemes", filePath.Substring(AutoGRAPHShell.Classes.GlobalSettings.schemesFolder.Length));
                                }
                                FileExtenders.Write(file.Data, filePath, true);
                                // Gives the written file the server's timestamp instead of the
                                // download time.
                                if(syncFileItem.ServerDT != null)
                                    File.SetLastWriteTime(filePath, syncFileItem.ServerDT.Value);
                                // Files with this extension, in any letter case, are opened as zip
                                // archives and extracted into the folder that holds them.
                                if(filePath.EndsWith(".sff", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    base.Invoke(new Action(() => this.ShowUnpackStatus(filePath)));
                                    try
                                    {
                                        using(Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(filePath, this.encoding))
                                        {
                                            string extractFolder = Path.GetDirectoryName(filePath);
                                            // Every entry is checked before anything is extracted,
                                            // so a single entry that resolves outside the folder
                                            // stops the whole archive and no files are extracted.
                                            if(zipFile.Entries.Any(x => !IsPathInsideFolder(extractFolder, x.FileName)))
                                                throw new InvalidDataException("Archive entry points outside of the scheme folder.");
                                            zipFile.ExtractAll(extractFolder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                                        }
                                        AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Scheme \"" + filePath + "\" Unpack complite ok.", Array.Empty<object>());
                                    }
                                    catch(Exception innerException)
                                    {
                                        AutoGRAPHShell.Classes.GlobalSettings.LogError("Scheme \"" + filePath + "\" Unpack complite with error.", innerException, (InstalledModule)null, Array.Empty<object>());
                                    }
                                    finally
                                    {
                                        // Clears the status text set by ShowUnpackStatus, whether
                                        // unpacking succeeded or failed.
                                        AppState.AppSettings.progressBar.Text = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                    List<SchemeOpeningResult> openedSchemes = this.LoadSchemes(reportingStorage);
                    // A save failure is reported, but the method still goes on to check the
                    // current scheme and prompt.
                    if(!this.SaveSchemes(openedSchemes))
                        XtraMessageBox.Show(this.str_SchemeSaveError + "\n" + this.str_SchemesSaveError, Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    AutoGRAPHShell.UI.Classes.GlobalSettings globalSettings = AppState.AppSettings;
                    AGScheme currScheme;
                    if(globalSettings == null)
                    {
                        currScheme = null;
                    }
                    else
                    {
                        currScheme = globalSettings.CurrentScheme;
                    }
                    // Desktop persistence is turned off only when the scheme currently open is
                    // among those just loaded, matched by GUID.
                    if(currScheme != null && openedSchemes.Any((SchemeOpeningResult x) => x.SchemeStore.GUID == currScheme.GUID))
                        AppState.IsDesktopPersistenceEnabled = false;
                    this.SetBusyState(true);
                    base.Invoke(new Action(this.ResetProgress));
                    // When schemes were opened, the method returns after the prompt, so templates
                    // are not reloaded, the form is not closed here, and the not-found popup is
                    // not shown.
                    if(openedSchemes.Any<SchemeOpeningResult>())
                    {
                        AppState.MainWindow.Invoke(new Action(() => this.PromptOpenScheme(openedSchemes)));
                        return;
                    }
                    if(isNeedToReload)
                    {
                        if(this.installedModule != null)
                        {
                            AppState.MainWindow.Invoke(new Action(this.ReloadTemplates));
                        }
                    }
                    AppState.MainWindow.Invoke(new Action(this.Close));
                    // The popup is raised on the main window, which stays open after this form is
                    // closed. Aggregate would throw on an empty list, which the Any check rules
                    // out. Names "a" and "b" become "a", newline, "b".
                    if(notFoundFileNames.Any<string>())
                    {
                        MainForm invokeControl = AppState.MainWindow;
                        string str_LoadingError = this.str_LoadingError;
                        string str_ReportModuleNotFound = this.str_ReportModuleNotFound;
                        string newLine = Environment.NewLine;
                        IEnumerable<string> notFoundFileNames2 = notFoundFileNames;
                        invokeControl.ShowPopup(str_LoadingError, str_ReportModuleNotFound + newLine + notFoundFileNames2.Aggregate((string x, string y) => x + Environment.NewLine + y), PopupType.Error, null);
                    }
                }
                catch(DataLoaderException loaderException)
                {
                    // The lookup can return null when no entry matches; that null is passed on to
                    // ShowErrorMessage.
                    LookUpEditItem lookupItem = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.DataLoaderErrors.FirstOrDefault(x => this.MatchesErrorCode(x, loaderException));
                    AutoGRAPHShell.Classes.GlobalSettings.LogError(this.str_FileDownloadingError, loaderException, (InstalledModule)null, new object[]
                    {
                        loaderException.ErrorCode.ToString() + "\n" + loaderException.Message,
                        loaderException
                    });
                    base.Invoke(new Action(() => this.ShowErrorMessage(lookupItem, loaderException)));
                    this.SetBusyState(true);
                }
                catch(AggregateException aggregateException)
                {
                    foreach(Exception innerException in aggregateException.InnerExceptions)
                    {
                        AutoGRAPHShell.Classes.GlobalSettings.LogError(this.str_FileDownloadingError, innerException, (InstalledModule)null, new object[]
                        {
                            innerException.Message
                        });
                        base.Invoke(new Action(() => this.ShowMessage(innerException)));
                    }
                    this.SetBusyState(true);
                }
                catch(Exception exception)
                {
                    AutoGRAPHShell.Classes.GlobalSettings.LogError(this.str_FileDownloadingError, exception, (InstalledModule)null, new object[]
                    {
                        exception.Message
                    });
                    base.Invoke(new Action(() => this.ShowExceptionText(exception)));
                    this.SetBusyState(true);
                }
            }
            finally
            {
                // Deletes the temp folder and everything extracted into it after success, failure
                // or the early return after the prompt.
                if(Directory.Exists(tempFolder))
                    Directory.Delete(tempFolder, true);
            }
        }
        
        /// <summary>
        /// Both paths are normalized with GetFullPath, and a trailing separator is added so "C:\t"
        /// does not also accept "C:\tx\f". An empty folder means the current directory. With folder
        /// "C:\t", entry "..\x.txt" resolves to "C:\x.txt", which fails the case-insensitive prefix
        /// test. A rooted entry replaces the base in Path.Combine and is tested as it stands.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string relativePath)
        {
            string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if(!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
            return fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }
        
        private void OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
        }
        
        /// <summary>
        /// Handles a finished WebClient upload. A cancelled upload or a null result is ignored, and
        /// a transfer error or a non-zip Content-Type is shown as a message. Otherwise the response
        /// bytes are opened as a zip, loaded as a scheme backup, and saved into the application's
        /// scheme storage.
        /// </summary>
        private void OnUploadDataCompleted(object sender, System.Net.UploadDataCompletedEventArgs e)
        {
            if(e.Cancelled)
                return;
            
            if(e.Error != null)
            {
                XtraMessageBox.Show(string.Format(this.str_Error, e.Error.Message), Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            byte[] response = e.Result;
            if(response == null)
                return;
            
            if(!((WebClient)sender).ResponseHeaders["Content-Type"].StartsWith("application/zip"))
            {
                XtraMessageBox.Show(string.Format(this.str_Error, this.str_InvalidResponse), Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            try
            {
                using(Ionic.Zip.ZipFile uploadedFile = this.OpenZipFile(response))
                {
                    SchemeOpeningResult schemeResult = AutoGRAPHShell.UI.SchemeRecovery.SchemeBackup.Load(uploadedFile);
                    if(schemeResult != null)
                    {
                        Guid schemeGUID = schemeResult.SchemeStore.GUID;
                        try
                        {
                            // Any exception from this backup step is ignored, so the downloaded
                            // scheme is still saved below.
                            AutoGRAPHShell.UI.SchemeRecovery.SchemeBackup.Save(schemeGUID, true);
                        }
                        catch
                        {
                        }
                        // A failure to save the loaded scheme is reported, but not thrown.
                        if(!AppState.SchemeStorage.Save(schemeGUID, schemeResult))
                            XtraMessageBox.Show(this.str_SchemeSaveError, Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    else
                        XtraMessageBox.Show(this.str_LoadingError, Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            catch(Exception apiEx)
            {
                XtraMessageBox.Show(string.Format(this.str_Error, apiEx.Message), Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        
        /// <summary>
        /// Does nothing for a null collection and skips items flagged IsNew; for each other item it
        /// logs one line with ownerName and SchemaName filled in.
        /// </summary>
        private void LogSyncFiles(ICollection<SyncFileItem> fileItems, string ownerName)
        {
            if(fileItems == null)
                return;
            foreach(SyncFileItem syncFileItem in fileItems.Where(x => !x.IsNew))
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Downloading of {0} file \"{1}\" started", new object[]
                {
                    ownerName,
                    syncFileItem.SchemaName,
                    syncFileItem.FileName
                });
            }
        }
        
        /// <summary>
        /// IsFaulted is checked first because reading Result on a faulted task throws; a faulted
        /// lookup clears the tooltip. Nothing is done if the task was cancelled or the form is
        /// disposed or disposing.
        /// </summary>
        private void ShowVersionTooltip(Task<Version> versionTask)
        {
            if(versionTask.IsCanceled || this.IsDisposed || this.Disposing)
                return;
            this.menuButton.ToolTip = (versionTask.IsFaulted ? string.Empty : versionTask.Result.ToString());
        }
    }
}
