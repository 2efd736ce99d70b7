/*
 * Uploads the current scheme's local files to the server once for each target id.
 * GatherFilesForSynchronization reads the scheme, security, info, desktop and section element
 * files into put-file requests. DownLoadFiles sends that same request set for every id in the
 * payload. Before each send it deletes whatever GetFilesToDelete reports for that folder, and
 * while sending it updates the progress popup from byte counts. CompletionSignal is polled to
 * interrupt between and during sends, errors are shown in message boxes on the main window thread,
 * and the popup is hidden when the try block ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using DevExpress.XtraEditors;
using ServerProtocol.Universal.Version5.SchemeItems;

internal sealed partial class SchemeUploader : SyncOperationBase
{
    private IFullSchemeFileNameGenerator schemeFileNameGenerator;

    internal SchemeUploader(string host, int port, string login, string password) : base(host, port, login, password) {}

    /// <summary>
    /// Sets CompletionSignal, which DownLoadFiles polls with WaitOne(0) inside the put-file
    /// callback and after each id, so calling this requests that the upload stop.
    /// </summary>
    private bool WaitOne(int milliseconds)
    {
        CompletionSignal.Set();
        System.Threading.Thread.Sleep(0);// yield to other threads
        return true;
    }

    /// <summary>
    /// Expects a ValueMath carrying names (target ids), putFileRequests and progressPopup; any
    /// other argument throws ArgumentNullException before a connection is made. Returns this once
    /// the popup is hidden, whether the upload completed, was interrupted or failed.
    /// </summary>
    private SyncOperationBase DownLoadFiles(object args)
    {
        ValueMath payload = args as ValueMath;

        if (payload == null)
            throw new ArgumentNullException(nameof(args));

        // One Version5 data loader, wrapped by the shell's proxy provider, serves every id in the
        // loop.
        IDataLoader dataLoader = new ShellProvider().ProxyProvider.AttachProxy(
            DataLoaderFactory.Create(ServerVersion.Version5, ServerHost, ServerPort, UserName, Password, false),
            ProxyTarget.AutoGRAPH51);

        try
        {
            int sentBytes = 0;
            DateTime startTime = DateTime.Now;
            // The same request set is sent once per id, so the total is the summed request size
            // times the id count: requests of 30000 and 70000 bytes for 3 ids give 300000.
            int totalBytes = payload.putFileRequests.Sum(x => x.Data.Length) * payload.names.Length;

            foreach (var schemeId in payload.names)
            {
                string folder = schemeId;

                AGScheme scheme = AppStartup.AppSettings.CurrentScheme;
                // The delete list is computed per folder before uploading, and an empty list skips
                // the delete call.
                List<string> localDesktops = GetFilesToDelete(dataLoader, folder, scheme);

                if (localDesktops.Any())
                {
                    dataLoader.DeleteFile(folder, localDesktops.ToArray());
                }

                // Each request is pointed at the current id by setting User through a
                // RequestDeleteFile cast; any request of another type throws InvalidCastException,
                // which the general handler below reports.
                foreach (var request in payload.putFileRequests)
                {
                    ((RequestDeleteFile) request).User = schemeId;
                }

                int totalSent = 0;

                ResponsePutFile[] responsePutFiles = dataLoader
                    .PutFile(payload.putFileRequests, (requestPutFile, responsePutFile, progression, delta) =>
                    {
                        // Sent on each request grows only within the current id, so their sum is
                        // this id's progress, while sentBytes holds the bytes finished for earlier
                        // ids.
                        totalSent = payload.putFileRequests.Sum(x => x.Sent);
                        int sent = sentBytes + totalSent;
                        // The rate is averaged from the start of the whole run, not of this id:
                        // 51200 bytes after 2 s gives 25600 B/s, shown as 25.00 KB/s.
                        double bytesPerSecond = (sentBytes + totalSent) / DateTime.Now.Subtract(startTime).TotalSeconds;

                        payload.progressPopup.Value = sent;
                        payload.progressPopup.ProgressTooltip = string.Format(TooltipFormat, (bytesPerSecond / 1024.0).ToString("F2"));
                        payload.progressPopup.Text = string.Format(ProgressTextFormat, folder, (sent / 1024.0).ToString("F2"), (totalBytes / 1024.0).ToString("F2"));
                        // Remaining time is appended only once the rate is positive, which avoids
                        // dividing by zero at the start; with 300000 total, 100000 sent and 25000
                        // B/s it estimates 8 seconds.
                        payload.progressPopup.Caption = CaptionPrefix + ((bytesPerSecond > 0)
                            ? (", " + string.Format(TimeRemainingFormat, TimeSpanExtensions.ToFriendlyString(TimeSpan.FromSeconds((totalBytes - sent) / bytesPerSecond))) + "...")
                            : string.Empty);

                        // The callback returns true while CompletionSignal is unset and false once
                        // it is set; the same signal is checked again after PutFile returns.
                        return !CompletionSignal.WaitOne(0);
                    }).ToArray();

                // totalSent keeps the last value the callback computed, carrying this id's bytes
                // into the next id's progress; if the callback never ran it stays 0.
                sentBytes += totalSent;

                if (this.CompletionSignal.WaitOne(0))//If there is a desire to interrupt
                {
                    // Breaking here skips the Sent reset and the completion popup for the
                    // interrupted id.
                    break;
                }

                // The same request objects are reused for the next id and the callback sums Sent
                // afresh, so the counters must start again from zero.
                foreach (var request in payload.putFileRequests)
                {
                    request.Sent = 0;
                }

                // The info popup appears for every id that was not interrupted, even when some
                // responses failed; failures are reported separately below.
                AppStartup.MainWindow.ShowPopup(this.PopupTitle,
                    string.Format(this.PopupMessageFormat + Environment.NewLine, schemeId,
                        ((MultiCaption) AppStartup.AppSettings.CurrentScheme).Caption, Environment.NewLine),
                    PopupType.Info, null);

                // Only the first failing response's result is shown, and the message box is
                // marshalled to the main window thread through Invoke.
                if (responsePutFiles.Any(x => !x.IsOK))
                {
                    ((Control) AppStartup.MainWindow).Invoke(new Action(() =>
                    {
                        XtraMessageBox.Show(ErrorPrefix + responsePutFiles.First(x => !x.IsOK).Result.ToString(),
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
            }
        }
        catch (DataLoaderException e)
        {
            // Looks up the server error code in the configured DataLoaderErrors list; when no
            // entry matches, the exception message is shown instead.
            var codeErrorCode = GlobalSettings.CommonFields.DataLoaderErrors
                .FirstOrDefault(x => (ServerErrorCode) x.Value == e.ErrorCode);

            // Any exception raised while showing the error is swallowed, so the finally block
            // still runs and hides the popup.
            try
            {
                ((Control) AppStartup.MainWindow).Invoke(new Action(() =>
                {
                    XtraMessageBox.Show(
                        codeErrorCode != null ? codeErrorCode.Display : e.Message,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch
            {
            }
        }
        catch (Exception e)
        {
            try
            {
                ((Control) AppStartup.MainWindow).Invoke(new Action(() =>
                {
                    XtraMessageBox.Show(e.Message, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch
            {
            }
        }
        finally
        {
            // Runs on success, interruption and caught errors alike, so the popup is closed once
            // the upload loop ends.
            payload.progressPopup.Hide();
        }

        return this;
    }

    /// <summary>
    /// Maps a server section directory name to its SectionType by exact string comparison; any
    /// other name gives SectionType.Undefined.
    /// </summary>
    private static SectionType GetItemType(string name)
    {
        if (name == DeviceDataHandlerSynchronizer.TagsDirectory)
            return SectionType.Tags;
        if (name == DeviceDataHandlerSynchronizer.VariablesDirectory)
            return SectionType.Variable;
        if (name == DeviceDataHandlerSynchronizer.FormulasDirectory)
            return SectionType.Formula;
        if (name == DeviceDataHandlerSynchronizer.AnalogsDirectory)
            return SectionType.Analog;
        if (name == DeviceDataHandlerSynchronizer.CanalsDirectory)
            return SectionType.Canal;

        return SectionType.Undefined;
    }

    /// <summary>
    /// Builds put-file requests for the current scheme from local files, with server paths
    /// combining a section or schemes directory, the scheme's caption and the local file name.
    /// Files above MaxPartSize get MaxPartSize as the third argument and smaller ones 0, so a
    /// 250000-byte file gets 100000 and a 4000-byte file gets 0. When desktopStore is null, no
    /// desktop request is added.
    /// </summary>
    private DataLoader.RequestPutFile[] GatherFilesForSynchronization(DesktopStore desktopStore, IFullSchemeFileNameGenerator fileNameGenerator)
    {
        List<RequestPutFile> list = new List<RequestPutFile>();

        var scheme = AppStartup.AppSettings.CurrentScheme;
        string schemesDir = fileNameGenerator.SchemesDir;
        Guid guid = scheme.GUID;
        // Each local directory is read by SectionType, and its files go up under the section
        // directory that GetItemType maps back to the same SectionType; for example, the Analog
        // directory's files go under AnalogsDirectory.
        string schemeElementsDirectory =
            fileNameGenerator.GetElementsDirectory(schemesDir, guid, SectionType.Tags);
        string analogElementsDirectory =
            fileNameGenerator.GetElementsDirectory(schemesDir, guid, SectionType.Variable);
        string formulaElementsDirectory =
            fileNameGenerator.GetElementsDirectory(schemesDir, guid, SectionType.Formula);
        string canalElementsDirectory =
            fileNameGenerator.GetElementsDirectory(schemesDir, guid, SectionType.Analog);
        string chartElementsDirectory =
            fileNameGenerator.GetElementsDirectory(schemesDir, guid, SectionType.Canal);

        string currentSchemeFile = fileNameGenerator.GetSchemeFileName(schemesDir, guid);
        string currentSchemeFileSecurity = fileNameGenerator.GetSecurityFileName(schemesDir, guid);
        string currentSchemeFileInfo = fileNameGenerator.GetInfoFileName(schemesDir, guid);
        string currentSchemeFileDesktop = fileNameGenerator.GetDesktopFileName(guid);

        // The security and info files are optional and are skipped when missing.
        if (File.Exists(currentSchemeFileSecurity))
        {
            var bytes = File.ReadAllBytes(currentSchemeFileSecurity);
            list.Add(new RequestPutFile(
                Path.Combine(DeviceDataHandlerSynchronizer.SchemesDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(currentSchemeFileSecurity)), bytes,
                bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        if (File.Exists(currentSchemeFileInfo))
        {
            var bytes = File.ReadAllBytes(currentSchemeFileInfo);
            list.Add(new RequestPutFile(
                Path.Combine(DeviceDataHandlerSynchronizer.SchemesDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(currentSchemeFileInfo)), bytes,
                bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        // Section directories are enumerated without an existence check, so a missing one makes
        // Directory.GetFiles throw DirectoryNotFoundException.
        foreach (var p in Directory.GetFiles(schemeElementsDirectory))
        {
            var bytes = File.ReadAllBytes(p);
            list.Add(new RequestPutFile(
                Path.Combine(DeviceDataHandlerSynchronizer.TagsDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(p)), bytes,
                bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        foreach (var p in Directory.GetFiles(analogElementsDirectory))
        {
            var bytes = File.ReadAllBytes(p);
            list.Add(new RequestPutFile(
                Path.Combine(DeviceDataHandlerSynchronizer.VariablesDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(p)), bytes,
                bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        foreach (var p in Directory.GetFiles(formulaElementsDirectory))
        {
            var bytes = File.ReadAllBytes(p);
            list.Add(new RequestPutFile(Path.Combine(DeviceDataHandlerSynchronizer.FormulasDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(p)),
                bytes, bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        foreach (var p in Directory.GetFiles(canalElementsDirectory))
        {
            var bytes = File.ReadAllBytes(p);
            list.Add(new RequestPutFile(Path.Combine(DeviceDataHandlerSynchronizer.AnalogsDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(p)),
                bytes, bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        foreach (var p in Directory.GetFiles(chartElementsDirectory))
        {
            var bytes = File.ReadAllBytes(p);
            list.Add(new RequestPutFile(Path.Combine(DeviceDataHandlerSynchronizer.CanalsDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(p)),
                bytes, bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        // The desktop file on disk only gates the request; its content comes from
        // desktopStore.GetBytes.
        if (desktopStore != null && File.Exists(currentSchemeFileDesktop))
        {
            var bytes = desktopStore.GetBytes();
            list.Add(new RequestPutFile(Path.Combine(DeviceDataHandlerSynchronizer.SchemesDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(currentSchemeFileDesktop)),
                bytes, bytes.Length > 100000 ? 100000 : 0));
        }

        // The scheme file is added last, and list order is the order in which requests are passed
        // to PutFile.
        if (File.Exists(currentSchemeFile))
        {
            var bytes = File.ReadAllBytes(currentSchemeFile);
            list.Add(new RequestPutFile(
                Path.Combine(DeviceDataHandlerSynchronizer.SchemesDirectory, ((MultiCaption) scheme).Caption, Path.GetFileName(currentSchemeFile)), bytes,
                bytes.Length > MaxPartSize ? MaxPartSize : 0));
        }

        return list.ToArray();
    }
}
