/*
 * Saves the user being edited in the form and syncs that user's files with the server. SaveUser
 * checks the login and password fields and builds a ResponseUser from the controls. It updates the
 * user when the tree already holds that login, adds it otherwise, then reloads the list. SyncFiles
 * sends new files as a chunked upload and removed files as a delete request, with the apply and
 * add buttons disabled meanwhile. The completion handlers return to the UI thread through Invoke,
 * and a separate task waits on both requests and then reloads the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataLoader;
using DevExpress.XtraEditors;

namespace AutoGRAPHUserManager.UI
{
  public partial class UserManagerServer : UserControl
  {
    private void SaveUser()
    {
        if (!validationProvider.Validate(loginEdit))
            return;
        // A null Tag means no stored hash exists, so a password and its confirmation are required;
        // otherwise an empty password keeps the hash held in Tag.
        if (passwordEdit.Tag == null)
        {
            if (!validationProvider.Validate(passwordEdit) || !validationProvider.Validate(confirmPasswordEdit))
                return;
        }
        // The comparison is case-sensitive and is skipped when the password is empty.
        if (!string.IsNullOrEmpty(passwordEdit.Text) && string.Compare(passwordEdit.Text, confirmPasswordEdit.Text, false) != 0)
        {
            XtraMessageBox.Show(StrPassMismatched, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        ResponseUser user = BuildUserFromForm();
        // Whether the login is already in userTree decides between update and add; any false value
        // in the returned dictionary selects the error message.
        var dictionary = userTree.FindNodeByFieldValue("Login", user.Login) != null ? dataLoader.UpdateUser(new ResponseUser[] { user }) : dataLoader.AddUser(new ResponseUser[] { user });
        if (emailEdit.Enabled)
        {
            try
            {
                // The email is saved as a separate attribute call, and a failure here is swallowed
                // so it does not change the save message.
                dataLoader.SetAttrValues(user.Login, new Dictionary<string, string> { { "email", emailEdit.Text } });
            }
            catch { }
        }
        XtraMessageBox.Show(dictionary.Any(r2 => !r2.Value) ? StrSavingError : StrSavingOK);
        // Users are reloaded before refocusing so that the node lookup searches the refreshed
        // tree.
        LoadUsers();
        userTree.SetFocusedNode(userTree.FindNodeByFieldValue("Login", user.Login));
    }

    private void SyncFiles()
    {
        PutFileState state = new PutFileState();
        state.server = this;
        List<Task> tasks = new List<Task>();
        state.userFiles = fileTree.DataSource as List<UserFileItem>;
        // Nothing is sent unless the tree is bound to a List<UserFileItem> and a user is selected.
        if (state.userFiles == null || SelectedUser == null)
            return;
        state.owner = SelectedUser;
        // Two DelegateCache filters split the list into files to upload and files to delete; if
        // both are empty, no request is made.
        var selectedFiles = state.userFiles.Where(DelegateCache.SharedInstance.IsUncheckedNew).ToArray();
        var removedFiles = state.userFiles.Where(DelegateCache.SharedInstance.IsNotCreatedFile).ToArray();
        if (!selectedFiles.Any() && !removedFiles.Any())
            return;
        applyButton.Enabled = addButton.Enabled = false;
        if (selectedFiles.Any())
        {
            ChunkUploader uploader = new ChunkUploader();
            uploader.owner = state;
            busyEvent.Reset();
            RequestPutFile[] putFiles = selectedFiles.Select(state.BuildPutRequest).ToArray();
            progressBar.Position = 0;
            // The progress maximum is the total length of the selected files, for example 300 and
            // 700 give 1000; ProcessUploadChunk is the per-chunk callback, starting from offset
            // zero.
            progressBar.Properties.Maximum = selectedFiles.Sum(DelegateCache.SharedInstance.GetFileLength).Value;
            progressBar.Visible = true;
            uploader.progressOffset = 0;
            Task<IEnumerable<ResponsePutFile>> putTask = dataLoader.PutFileAsync(putFiles, uploader.ProcessUploadChunk);
            putTask.ContinueWith(OnPutFilesCompleted);
            tasks.Add(putTask);
        }
        if (removedFiles.Any())
            tasks.Add(dataLoader.DeleteFileAsync(removedFiles.Select(state.BuildDeleteRequest).ToArray()).ContinueWith(OnDeleteFilesCompleted));
        // The task array is passed as the state argument to WaitThenReloadFiles, which runs in a
        // new task rather than in this method.
        Task.Factory.StartNew(state.WaitThenReloadFiles, tasks.ToArray());
    }

    private void OnPutFilesCompleted(Task<IEnumerable<ResponsePutFile>> t)
    {
        try
        {
            // Reading Result rethrows any upload failure, and ToArray forces the sequence, so
            // errors reach the catch before FinishSaving is invoked on the UI thread.
            t.Result.ToArray();
            Invoke(new Action(FinishSaving));
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(ex.Message, StrSavingError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void OnDeleteFilesCompleted(Task<IEnumerable<ResponseDeleteFile>> t)
    {
        try
        {
            // Like the upload handler, this surfaces delete failures before the saved message is
            // shown.
            t.Result.ToArray();
            Invoke(new Action(ShowSavedMessage));
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(ex.Message, StrDeleteError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void OnTabSelectedChanged(object sender, EventArgs e)
    {
        // The files tab loads the file list; any other tab reloads users, but only when a login is
        // entered.
        if (mainTabbedGroup.SelectedTabPage == filesLayoutGroup)
            LoadFiles();
        else
            LoadUserIfLoginFilled();
    }

    private void LoadUserIfLoginFilled()
    {
        if (string.IsNullOrEmpty(loginEdit.Text))
            return;
        LoadUsers();
    }

    private void LoadFiles()
    {
        AGInterfaces.Classes.UserItem userItem = SelectedUser;
        if (userItem == null)
            return;
        busyEvent.Set();
        // Sleep(0) yields the rest of the time slice after setting busyEvent, before the list
        // request starts; OnFileListLoaded handles the result.
        Thread.Sleep(0);
        dataLoader.GetFileListAsync(SelectedUser.Login).ContinueWith(OnFileListLoaded);
    }
    
    private ResponseUser BuildUserFromForm()
      {
        ResponseUser responseUser = new ResponseUser();
        // "@domain" is appended unless the domain is empty or equals the fixed default; login
        // "user" with domain "example" gives "user@example".
        responseUser.Login = string.IsNullOrEmpty(domainEdit.Text) || domainEdit.Text == "autograph.gr" ? loginEdit.Text : loginEdit.Text + "@" + domainEdit.Text;
        // With custom rights, Partner is set and each ticked box ORs in one more flag; these
        // combine with flags from checkRightsMap.
        if (customRightsCheck.Checked)
        {
          responseUser.Rights |= UserRights.Partner;
          if (readRightCheck.Checked)
            responseUser.Rights |= UserRights.CreateDevice;
          if (rightCheckThree.Checked)
            responseUser.Rights |= UserRights.ReviewManager;
          if (editCheck.Checked)
            responseUser.Rights |= UserRights.GlobalViewer;
          if (deviceRightCheck.Checked)
            responseUser.Rights |= UserRights.RapidFileTransfer;
          if (exportCheck.Checked)
            responseUser.Rights |= UserRights.WifiHotspot;
        }
        if (flagsGroup.Enabled)
        {
            foreach (KeyValuePair<CheckEdit, UserRights> keyValuePair in this.checkRightsMap)
            {
                if (keyValuePair.Key.Checked)
                    responseUser.Rights |= keyValuePair.Value;
            }
        }
        if (activeFromCheck.Checked)
        {
          // ActiveFrom comes from endDateEdit, and endTimeEdit's time of day is added only when a
          // date exists; a midnight date plus 08:30 gives 08:30 that day.
          if (endDateEdit.EditValue != null)
            responseUser.ActiveFrom = new DateTime?(endDateEdit.DateTime);
          if (endTimeEdit.EditValue != null)
          {
            ResponseUser responseUser1 = responseUser;
            DateTime? activeFrom = responseUser1.ActiveFrom;
            TimeSpan timeOfDay = endTimeEdit.Time.TimeOfDay;
            DateTime? nullable1;
            if (!activeFrom.HasValue)
            {
              DateTime? nullable2 = new DateTime?();
              nullable1 = nullable2;
            }
            else
              nullable1 = new DateTime?(activeFrom.GetValueOrDefault() + timeOfDay);
            responseUser1.ActiveFrom = nullable1;
          }
        }
        if (activeToCheck.Checked)
        {
          // ActiveTo follows the same pattern with startDateEdit and startTimeEdit.
          if (startDateEdit.EditValue != null)
            responseUser.ActiveTo = new DateTime?(startDateEdit.DateTime);
          if (startTimeEdit.EditValue != null)
          {
            ResponseUser responseUser1 = responseUser;
            DateTime? activeTo = responseUser1.ActiveTo;
            TimeSpan timeOfDay = startTimeEdit.Time.TimeOfDay;
            DateTime? nullable1;
            if (!activeTo.HasValue)
            {
              DateTime? nullable2 = new DateTime?();
              nullable1 = nullable2;
            }
            else
              nullable1 = new DateTime?(activeTo.GetValueOrDefault() + timeOfDay);
            responseUser1.ActiveTo = nullable1;
          }
        }
        // The cast requires the grid's DataSource to be a DeviceItem array.
        responseUser.Serials = ((DeviceItem[]) availableDeviceGrid.DataSource).Select(r => r.Serial).ToArray();
        // A typed password is hashed; an empty one reuses the int array in passwordEdit.Tag, which
        // may be null.
        responseUser.Hash = !string.IsNullOrEmpty(passwordEdit.Text) ? ResponseUser.MakeHash(passwordEdit.Text) : passwordEdit.Tag as int[];
        responseUser.WeekSchedule = weekScheduleButton.Tag as Dictionary<int, bool[]>;
        
        return responseUser;
      }
  }
}
