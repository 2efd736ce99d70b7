using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Schemes.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SecuritySettings;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Server;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules;
using DevExpress.Utils;
using Ionic.Zip;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        #region Methods

        private void BeginSync()
        {
            var fileItems = EnumerableExtenders.Concat(new IEnumerable<SyncFileItem>[] { filesToDelete.SyncFiles, filesToUpdate.SyncFiles, filesList.SyncFiles }).Where(f => f.NeedLoad).ToArray();
            if (!fileItems.Any())
            {
                this.Close();
                return;
            }
            SetControlsEnabled(false);
            var syncFileList = fileItems.SelectMany(s => s.ListItems).ToArray();

            progressBar.Position = 0;
            progressBar.Properties.Maximum = syncFileList.Sum(i => i.Size);
            progressBar.Visible = true;
            for (var i = 0; i < syncFileList.Length; i++)
            {
                syncFileList[i].position = 0;
            }
            lastSyncTime = DateTime.Now;
            syncEvent.Reset();
            PrepareDownload();

            dataLoader.GetFileAsync(syncFileList
                .Select(s => new ResponseFileItem((s.IsDataBaseScheme ? SystemFileType.Database : SystemFileType.File), s.FileName, ((int)s.FileType).ToString())).ToArray(),
                new FileProgressDelegate((fileName, transferred, total, fileIndex, state) => TryMarkFiles(fileName, transferred, total, syncFileList)))
                .ContinueWith((o) => OnFilesDownloaded(o, syncFileList))
                ;
        }

        private bool TryMarkFiles(string fileName, int totalTransferred, int totalSize, SyncFileItem[] syncFileList)
        {
            var item = syncFileList.FirstOrDefault(f => f.FileName.Equals(fileName));
            if (item == null) return true;
            item.position = totalTransferred;

            void UpdateProgress()
            {
                progressBar.Position = syncFileList.Sum(f => f.position);
            }

            bool NotifyProgress()
            {
                try
                {
                    Invoke(new Action(UpdateProgress));
                    return !syncEvent.WaitOne(0);
                }
                catch
                {
                    return false;
                }
            }

            return NotifyProgress();
        }

        private void OnFilesDownloaded(Task<IEnumerable<GetFileItem>> task, SyncFileItem[] syncFileList)
        {
            if (syncEvent.WaitOne(0)) return;
            bool isRepotModuleCreated = false;
            List<string> reportModuleNameList = new List<string>();
            var tempFolder = DirectoryExtenders.GetTempPath(Path.GetTempPath());
            var schemeStorage = CreateSchemeStorage(tempFolder);
            try
            {
                var fileItemsList = task.Result.ToArray();
                for (int i = 0; i < fileItemsList.Length; i++)
                {
                    var fileResult = fileItemsList[i];
                    var syncItem = syncFileList.FirstOrDefault(f => f.FileName.Equals(fileResult.FileName));
                    if (syncItem == null) continue;

                    string folder = string.Empty;
                    switch (syncItem.FileType)
                    {
                        case SyncFileType.Scheme:
                            folder = Path.Combine(tempFolder, SchemesExtender._schemesFolderName);
                            break;
                        case SyncFileType.Security:
                            folder = Path.Combine(tempFolder, SchemesExtender._schemesFolderName);
                            break;
                        case SyncFileType.Devices:
                            folder = Path.Combine(tempFolder, DevicesExtender._devicesFolderName);
                            break;
                        case SyncFileType.GeoFences:
                            folder = Path.Combine(tempFolder, GeoFencesExtender._GeoFencesFolderName);
                            break;
                        case SyncFileType.Drivers:
                            folder = Path.Combine(tempFolder, global::StringResolver.Decode("", 57372));
                            break;
                        case SyncFileType.Implements:
                            folder = Path.Combine(tempFolder, global::StringResolver.Decode("", 58584));
                            break;
                        case SyncFileType.Tasks:
                            folder = Path.Combine(tempFolder, global::StringResolver.Decode("", 59030));
                            break;
                        case SyncFileType.Desktop:
                            folder = Path.Combine(tempFolder, DesktopFiltersExtender._desktopFiltersFolderName);
                            break;

                        case SyncFileType.Map:
                            folder = GlobalSettings.commonDataFolder + global::StringResolver.Decode("", 59331) + GlobalSettings.DSC;
                            break;

                        case SyncFileType.Report:
                            folder = installedModule != null ? (installedModule.Module as IReporter).GetUserTemplatePath() + Path.DirectorySeparatorChar : null;
                            isRepotModuleCreated = true;
                            break;
                    }
                    if (folder == null)
                    {
                        reportModuleNameList.Add(Path.GetFileName(fileResult.FileName));
                        continue;
                    }

                    var fileName = Path.Combine(folder, Path.GetFileName(fileResult.FileName));

                    if (syncItem.NewFormat && syncItem.FileType != SyncFileType.Desktop)
                    {
                        fileName = syncItem.LocalFullName;
                        if (fileName.StartsWith(GlobalSettings.schemesFolder)) fileName = Path.Combine(tempFolder, SchemesExtender._schemesFolderName, fileName.Substring((GlobalSettings.schemesFolder).Length));
                    }

                    fileResult.Data.Write(fileName, true);

                    if (syncItem.ServerDT != null) File.SetLastWriteTime(fileName, syncItem.ServerDT.Value);

                    if (!fileName.EndsWith(global::StringResolver.Decode("", 57684), StringComparison.CurrentCultureIgnoreCase)) continue;
                    Invoke(new Action(() =>
                    {
                        global::AppStartup.AppSettings.progressBar.Text = Path.GetFileName(fileName);
                    }));

                    try
                    {
                        using (var zip = new ZipFile(fileName, dosCyrillicEncoding))
                        {
                            var extractFolder = Path.GetFullPath(System.IO.Path.GetDirectoryName(fileName));
                            var extractRoot = extractFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? extractFolder : extractFolder + Path.DirectorySeparatorChar;
                            foreach (ZipEntry entry in zip)
                            {
                                var entryPath = Path.GetFullPath(Path.Combine(extractFolder, entry.FileName));
                                if (!entryPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase)) continue;
                                entry.Extract(extractFolder, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        GlobalSettings.LogInfo($@"{global::StringResolver.Decode("", 59012)}{fileName}{global::StringResolver.Decode("", 62602)}");
                    }
                    catch (Exception zipError)
                    {
                        GlobalSettings.LogError($@"{global::StringResolver.Decode("", 59012)}{fileName}{global::StringResolver.Decode("", 58857)}", zipError, null);
                    }
                    finally
                    {
                        global::AppStartup.AppSettings.progressBar.Text = string.Empty;
                    }
                }

                var openedSchemes = ReadLoadedSchemes(schemeStorage);

                if (!SaveOpenedSchemes(openedSchemes))
                {
                    XtraMessageBox.Show(str_SchemeSaveError + global::StringResolver.Decode("", 58842) + str_SchemesSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (global::AppStartup.AppSettings?.CurrentScheme != null && openedSchemes.Any(s => s.Scheme == global::AppStartup.AppSettings.CurrentScheme))
                {
                    global::AppStartup.DesktopSaveEnabled = false;
                }

                SetControlsEnabled(true);
                Invoke(new Action(ResetProgressBar));

                if (openedSchemes.Any())
                {
                    global::AppStartup.MainWindow.Invoke(new Action(() => this.Close()));
                    return;
                }
                else if (isRepotModuleCreated)
                {
                    if (installedModule != null) global::AppStartup.MainWindow.Invoke(new Action(ReloadReporterTemplates));
                }

                global::AppStartup.MainWindow.Invoke(new Action(Close));

                if (reportModuleNameList.Any())
                {
                    global::AppStartup.MainWindow.ShowPopup(str_LoadingError, str_ReportModuleNotFound + Environment.NewLine + reportModuleNameList.Aggregate((s1, s2) => s1 + Environment.NewLine + s2), PopupType.Error, null);
                }
            }
            catch (DataLoaderException loaderError)
            {
                GlobalSettings.LogError(str_FileDownloadingError, loaderError, null, loaderError.ErrorCode + global::StringResolver.Decode("", 58842) + loaderError.Message, loaderError);
                var errorItem = GlobalSettings.CommonFields.DataLoaderErrors.FirstOrDefault(i => (ServerErrorCode)i.ValueAsInt == loaderError.ErrorCode);
                base.Invoke(new Action(delegate { MessageBox.Show(errorItem == null ? loaderError.Message : (string)errorItem.Text); }));
                SetControlsEnabled(true);
            }
            catch (AggregateException e)
            {
                foreach (var item in e.InnerExceptions)
                {
                    GlobalSettings.LogError(str_FileDownloadingError, item, null, item.Message);
                    base.Invoke(new Action(() => MessageBox.Show(item.Message)));
                }

                SetControlsEnabled(true);
            }
            catch (Exception error)
            {
                GlobalSettings.LogError(str_FileDownloadingError, error, null, error.Message);
                base.Invoke(new Action(() => { MessageBox.Show(error.Message); }));
                SetControlsEnabled(true);
            }

            finally
            {
                if (Directory.Exists(tempFolder))
                    Directory.Delete(tempFolder, true);
            }
        }

        void OnDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
        }
        #endregion
    }
}
