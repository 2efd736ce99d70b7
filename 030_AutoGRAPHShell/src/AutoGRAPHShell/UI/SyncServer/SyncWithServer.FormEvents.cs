/*
 * Event handlers for the server-sync form. They cover callbacks when WebClient uploads or
 * background tasks finish, plus the login box, recent-connection list and module lookup controls.
 * A typical flow starts when the user accepts a module in the lookup: controls are disabled,
 * SyncFileLoader loads the file list, and OnSyncFilesLoaded runs on the UI synchronization
 * context. That handler re-enables the controls, fills the four file lists and stores the current
 * connection. Handlers that can run after the form has closed check IsDisposed and Disposing
 * before touching controls, and most failures are shown through XtraMessageBox using the str_Error
 * format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemeRecovery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using Ionic.Zip;
using Newtonsoft.Json;
using NLog;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI.SyncServer
{
  public partial class SyncWithServer : XtraForm
  {
    /// <summary>
    /// Turns the response bytes into a zip archive, loads a scheme from it with SchemeBackup and
    /// saves it to scheme storage; a cancelled request or a null result is ignored without any
    /// message.
    /// </summary>
    private void OnSchemeDownloaded(object sender, UploadDataCompletedEventArgs e)
    {
      if (e.Cancelled)
        return;
      if (e.Error != null)
      {
        XtraMessageBox.Show(string.Format(str_Error, e.Error.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      if (e.Result == null)
        return;
      // When the named response header starts with the given prefix, the body is reported as an
      // invalid response and is not unpacked.
      if (((WebClient) sender).ResponseHeaders[StringResolver.Decode("", 62815)].StartsWith(StringResolver.Decode("", 58632)))
      {
        XtraMessageBox.Show(string.Format(str_Error, str_InvalidResponse), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      try
      {
        using (ZipFile zip = CreateZipFile(e.Result))
        {
          SchemeOpeningResult result = SchemeBackup.Load(zip);
          if (result != null)
          {
            Guid schemeId = result.SchemeStore.GUID;
            // Any exception from the backup is swallowed, so SchemeStorage.Save still runs even if
            // the backup fails.
            try
            {
              SchemeBackup.Save(schemeId, true);
            }
            catch
            {
            }
            // Save reports failure through a false return value rather than an exception, so it
            // needs its own message here.
            if (!AppStartup.SchemeStorage.Save(schemeId, result))
              XtraMessageBox.Show(str_SchemeSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          else
          {
            XtraMessageBox.Show(str_LoadingError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }
      }
      catch (Exception ex)
      {
        // Exceptions from building the archive, loading the scheme or storing it all end up here.
        XtraMessageBox.Show(string.Format(str_Error, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Writes one info log entry per enabled item, giving the action label, schema name and file
    /// name; a null collection logs nothing.
    /// </summary>
    private void LogSyncedFiles(ICollection<SyncFileItem> files, string action)
    {
      if (files == null)
        return;
      foreach (SyncFileItem item in files.Where(HostSelectors.Instance.IsItemEnabled))
        GlobalSettings.LogInfo(StringResolver.Decode("", 61352), action, item.SchemaName, item.FileName);
    }

    private void ShowVersionTooltip(Task<Version> task)
    {
      // A faulted task clears the tooltip instead of reading Result, which would rethrow the
      // task's exception.
      if (task.IsCanceled || IsDisposed || Disposing)
        return;
      settingsButton.ToolTip = task.IsFaulted ? string.Empty : task.Result.ToString();
    }

    private void OnSchemeUploadCompleted(object sender, UploadDataCompletedEventArgs e)
    {
      // The state object carries the parsed result to the methods that are later run through
      // Invoke.
      SchemeDownloadState state = new SchemeDownloadState();
      state.Owner = this;
      // This early return leaves the controls disabled; only the paths below re-enable them.
      if (e.Cancelled || IsDisposed || Disposing)
        return;
      if (e.Error != null)
      {
        XtraMessageBox.Show(OtherExtenders.getExMessage(e.Error), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        SetControlsEnabled(true);
        return;
      }
      state.OperationResult = null;
      try
      {
        // The response is first parsed as SharpSerializer XML; if that throws, it is parsed again
        // as JSON.
        state.OperationResult = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(new MemoryStream(e.Result)) as SchemaOperationResult;
      }
      catch
      {
        try
        {
          // Converting the UTF-8 bytes to the default code page and decoding them yields the text;
          // characters the code page lacks are replaced.
          string json = Encoding.Default.GetString(Encoding.Convert(Encoding.UTF8, Encoding.Default, e.Result));
          // The JSON path always expects a ServerSchemaEnumResult.
          state.OperationResult = SyncOperationBase.Serializer.Deserialize(new JsonTextReader(new StringReader(json)), typeof(ServerSchemaEnumResult)) as SchemaOperationResult;
        }
        catch (Exception ex)
        {
          // If both parsers fail, OperationResult stays null, which leads to the error message
          // below.
          Trace.WriteLine(StringResolver.Decode("", 62547) + ex.Message);
          IResolverContext context = GlobalSettings.Container;
          context.WithCurrentScope(context.CurrentScope).Resolve<ILogger>(IfUnresolved.Throw).Warn(StringResolver.Decode("", 62547) + ex.Message);
        }
      }
      SetControlsEnabled(true);
      if (state.OperationResult == null || !state.OperationResult.ok)
      {
        Invoke(new Action(state.ShowErrorMessage));
        return;
      }
      // A result that parsed but is not an enumeration result, such as another
      // SchemaOperationResult from the XML path, is reported as an invalid response.
      state.EnumResult = state.OperationResult as ServerSchemaEnumResult;
      if (state.EnumResult == null)
      {
        Invoke(new Action(state.ShowInvalidResponse));
        return;
      }
      Invoke(new Action(state.ApplyEnumResult));
    }

    private void OnSyncFilesLoaded(Task<SyncSelectionState> task)
    {
      // Controls are re-enabled before the cancellation check, so even a cancelled load unlocks
      // the form.
      SetControlsEnabled(true);
      if (task.IsCanceled || IsDisposed || Disposing)
        return;
      // Server info is refreshed before the error check, so this runs even when the load failed.
      serverInfo = dataLoader.GetServerInfo();
      Exception error = ExceptionExtenders.TaskException(task);
      if (error != null)
      {
        XtraMessageBox.Show(string.Format(str_Error, error.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      // All four lists come from the same SelectedFiles collection, each filtered and ordered by
      // its own HostSelectors functions.
      filesToDelete.SyncFiles = task.Result.SelectedFiles
        .Where(HostSelectors.Instance.IsSchemeFile)
        .OrderBy(HostSelectors.Instance.GetSchemeName)
        .Where(HostSelectors.Instance.IsMatchingSuffix)
        .ToArray();
      filesToUpdate.SyncFiles = task.Result.SelectedFiles
        .Where(HostSelectors.Instance.IsMapFile)
        .OrderBy(HostSelectors.Instance.GetMapSchemaName)
        .ToArray();
      // The removal list always starts empty after a load.
      filesToRemove.SyncFiles = new SyncFileItem[0];
      filesList.SyncFiles = task.Result.SelectedFiles
        .Where(HostSelectors.Instance.IsReportFile)
        .OrderBy(HostSelectors.Instance.GetReportSchemaName)
        .ToArray();
      // The connection is stored only after a successful load.
      StoreCurrentConnection();
    }

    private void OnUsersLoaded(Task<IEnumerable<string>> task)
    {
      // A faulted task or an empty login list leaves the users collection empty and the lookup
      // disabled.
      users.Clear();
      if (task.IsFaulted)
      {
        moduleLookUp.Enabled = false;
        return;
      }
      string[] logins = task.Result.ToArray();
      if (!logins.Any())
      {
        moduleLookUp.Enabled = false;
        return;
      }
      // If the server does not return the typed login, it is placed first. For example, typed
      // "admin" with a server list of "a" and "b" gives admin, a, b.
      if (!logins.Contains(loginEdit.Text))
        users.Add(new UserItem(loginEdit.Text));
      users.AddRange(logins.Select(HostSelectors.Instance.ToUserItem));
      moduleLookUp.Properties.TreeList.RefreshDataSource();
      moduleLookUp.Enabled = true;
      moduleLookUp.Focus();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;
      // SuppressKeyPress keeps Enter from also reaching the editor before the settings button is
      // clicked.
      e.Handled = true;
      e.SuppressKeyPress = true;
      settingsButton.PerformClick();
    }

    private void OnRecentSelected(object sender, EventArgs e)
    {
      string selected = (string) ((MRUEdit) sender).SelectedItem;
      PopulateLogins(selected, isWebCheck.Checked);
    }

    private void OnAddingRecentItem(object sender, AddingMRUItemEventArgs e)
    {
      AddingRecentItemFilter filter = new AddingRecentItemFilter();
      filter.AddingArgs = e;
      // The add is cancelled unless some recent connection matches the item according to the
      // filter.
      if (recentConnections.Any(filter.MatchesItem))
        return;
      filter.AddingArgs.Cancel = true;
    }

    private void OnPanelCheckChanged(object sender, EventArgs e)
    {
      CheckEdit check = (CheckEdit) sender;
      // Checking the box hides layoutGroup, then the connection is applied with the new mode.
      layoutGroup.Visibility = check.Checked ? LayoutVisibility.Never : LayoutVisibility.Always;
      ApplyConnection(loginEdit.Text, check.Checked);
    }

    private void OnComboSelected(object sender, EventArgs e)
    {
      string selected = (string) ((MRUEdit) sender).SelectedItem;
      ApplyConnection(selected, isWebCheck.Checked);
    }

    private void OnRecentRemoved(object sender, EventArgs e)
    {
      // While overwriteCheck is checked nothing is removed; otherwise the entry is removed from
      // stored settings, the in-memory list and the combo items.
      if (overwriteCheck.Checked)
        return;
      RecentConnectionInfo connection = CreateCurrentConnection();
      RecentStorageExtenders.RemoveValues(recentStorage, GetType().FullName, connection, true);
      recentConnections.Remove(connection);
      ((ComboBoxItemCollection) loginEdit.Properties.Items).Remove(loginEdit.Text);
    }

    private void OnLookupCloseUp(object sender, CloseUpEventArgs e)
    {
      if (!e.AcceptValue)
        return;
      TreeListLookUpEdit lookUp = (TreeListLookUpEdit) sender;
      // The template path comes from the installed module only when one exists; otherwise an empty
      // string is passed.
      SyncFileLoader loader = new SyncFileLoader(
        dataLoader,
        GlobalSettings.schemesFolder,
        GlobalSettings.olddevicesFolder,
        GlobalSettings.oldgeoFencesFolder,
        GlobalSettings.olddriversFolder,
        GlobalSettings.oldtasksFolder,
        GlobalSettings.oldimplementsFolder,
        string.Concat(GlobalSettings.commonDataFolder, StringResolver.Decode("", 62827), GlobalSettings.DSC.ToString()),
        installedModule != null ? (installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty,
        GlobalSettings.desktopsFolder,
        str_Error,
        this);
      // The controls stay disabled until OnSyncFilesLoaded re-enables them.
      SetControlsEnabled(false);
      // Refreshing first makes EditValue reflect the value just accepted before it is read.
      lookUp.RefreshEditValue();
      // Continuing on the captured UI synchronization context lets OnSyncFilesLoaded update
      // controls directly.
      loader.LoadFileListAsync(lookUp.EditValue as string).ContinueWith(new Action<Task<SyncSelectionState>>(OnSyncFilesLoaded), TaskScheduler.FromCurrentSynchronizationContext());
    }
  }
}
