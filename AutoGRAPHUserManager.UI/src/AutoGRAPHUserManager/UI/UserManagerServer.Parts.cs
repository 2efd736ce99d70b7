using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace AutoGRAPHUserManager.UI
{
    /// <summary>
    /// The panel's parts its files call and none holds: the invokers that enable controls on the UI thread, the device
    /// factory, the upload state and its chunk reporter, the last positions' continuation, the cached delegates and the
    /// handlers the designer hooks.
    /// </summary>
    public partial class UserManagerServer : UserControl
    {
        /// <summary>Enables the account's pages and commands once a user is loaded (disables them while none is).</summary>
        private sealed class BusyInvoker
        {
            public UserManagerServer owner;
            public bool enabled;

            internal void UpdateGroupEnabled()
            {
                owner.mainTabbedGroup.Enabled = enabled;
                owner.infoButton.Enabled = owner.removeUserButton.Enabled = enabled;
            }
        }

        /// <summary>Enables the user list and its commands (the connection's editors stay usable to connect again).</summary>
        private sealed class ControlStateInvoker
        {
            public UserManagerServer owner;
            public bool enabled;

            internal void ApplyEnabledState()
            {
                owner.userTree.Enabled = owner.connectButton.Enabled = owner.cancelButton.Enabled = owner.applyButton2.Enabled = enabled;
                owner.mainTabbedGroup.Enabled = enabled;
            }
        }

        /// <summary>Makes the device rows of a user's devices and of the devices the parent account may give.</summary>
        private sealed class DeviceFactory
        {
            public UserManagerServer owner;
            public Dictionary<int, GroupOrElementInfo> deviceGroups;
            public Dictionary<int, int> knownDevices;

            private int GroupIndex(int serial)
            {
                int index = deviceGroups.Keys.ToList().IndexOf(serial & int.MaxValue);
                return index < 0 ? int.MaxValue : index;
            }

            internal DeviceItem CreateDevice(int serial)
            {
                return new DeviceItem(serial, deviceGroups, owner.shellProvider) { GroupIdx = GroupIndex(serial) };
            }

            internal bool IsNewDevice(int serial)
            {
                return !knownDevices.ContainsKey(serial & int.MaxValue);
            }

            /// <summary>A row without the registration number (not asked of the shell).</summary>
            internal DeviceItem CreateDeviceLazy(int serial)
            {
                return new DeviceItem(serial, deviceGroups) { GroupIdx = GroupIndex(serial) };
            }
        }

        /// <summary>What a save of the file tree works on: the tree's items and the user they are put for.</summary>
        private sealed class PutFileState
        {
            public UserManagerServer server;
            public List<UserFileItem> userFiles;
            public UserItem owner;

            /// <summary>The file's path in the user's folder: its folders' names from the root down, then its name.</summary>
            private string PathOf(UserFileItem item)
            {
                var names = new List<string> { item.Name };
                for (var parent = userFiles.FirstOrDefault(f => f.ID == item.ParentID); parent != null && parent.Type == (int)UserFileType.LocalRoot;
                     parent = userFiles.FirstOrDefault(f => f.ID == parent.ParentID))
                    names.Insert(0, parent.Name);
                return string.Join("\\", names);
            }

            internal RequestPutFile BuildPutRequest(UserFileItem item)
            {
                return new RequestPutFile(PathOf(item), item.Data, 64 * 1024) { User = owner.Login };
            }

            internal RequestDeleteFile BuildDeleteRequest(UserFileItem item)
            {
                return new RequestDeleteFile(item.Item.FileName) { User = item.Item.User ?? owner.Login };
            }

            /// <summary>Waits for the transfers (their faults are shown by their own continuations), then lists the files again.</summary>
            internal void WaitThenReloadFiles(object tasks)
            {
                try
                {
                    Task.WaitAll((Task[])tasks);
                }
                catch (AggregateException)
                {
                }
                server.Invoke(new Action(server.LoadFiles));
            }
        }

        /// <summary>Moves the progress bar as the pieces of the files go.</summary>
        private sealed class ChunkUploader
        {
            public PutFileState owner;
            public int progressOffset;

            internal bool ProcessUploadChunk(string fileName, int transferred, int total, int fileIndex, object state)
            {
                int position = progressOffset + transferred;
                if (transferred >= total)
                    progressOffset += total;
                owner.server.BeginInvoke(new Action(() => owner.server.progressBar.Position = position));
                return true;
            }
        }

        private sealed partial class LastPositionLoader
        {
            public UserManagerServer Owner;
            public Task<IEnumerable<ResponseLastPosition>> PositionsTask;
        }

        private sealed partial class FocusNodeState
        {
            /// <summary>The focused user's account has come: it is shown on the UI thread.</summary>
            internal void OnUserLoaded(Task<IEnumerable<ResponseUser>> task)
            {
                var lookup = new UserLookup { UsersTask = task, LoginName = "", Context = this };
                try
                {
                    Owner.Invoke(new Action(lookup.ApplyFoundUser));
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private void OnLastPositionsLoaded(Task<IEnumerable<ResponseLastPosition>> task)
        {
            if (task.IsFaulted || task.IsCanceled)
                return;
            var loader = new LastPositionLoader { Owner = this, PositionsTask = task };
            Invoke(new Action(loader.ApplyLastPositions));
        }

        /// <summary>Empties the account's editors, device lists and files.</summary>
        private void ClearUserDetails()
        {
            loginEdit.Text = domainEdit.Text = passwordEdit.Text = confirmPasswordEdit.Text = "";
            passwordEdit.Tag = null;
            weekScheduleButton.Tag = null;
            availableDeviceGrid.DataSource = new DeviceItem[0];
            assignedGrid.DataSource = new DeviceItem[0];
            fileTree.DataSource = null;
        }

        /// <summary>The files of the user's devices: a node for each device, its files under it.</summary>
        private List<UserFileItem> BuildFileItems(Dictionary<int, GetFileListResult> lists)
        {
            var builder = new FileListBuilder { GroupInfos = BuildElementMap(), Files = new List<UserFileItem>() };
            var devices = lists.Select(builder.BuildFileItem).ToList();
            return devices.Concat(builder.Files).ToList();
        }

        /// <summary>The rights the flag checks stand for, and the places the files are listed from.</summary>
        private void OnControlLoad(object sender, EventArgs e)
        {
            checkRightsMap[adminCheck] = UserRights.Admin;
            checkRightsMap[importCheck] = UserRights.CreateUser;
            checkRightsMap[writeCheck] = UserRights.EditUser;
            checkRightsMap[exportCheck2] = UserRights.CreatePkg;
            checkRightsMap[shareCheck] = UserRights.SecuritySettings;
            checkRightsMap[readCheck] = UserRights.ShowAllSchemes;
            fileSourceLookUp.Properties.DataSource = new[]
            {
                new KeyValuePair<FileSource, string>(FileSource.User, StrSourceUserFiles),
                new KeyValuePair<FileSource, string>(FileSource.Device, StrSourceDevInbound),
                new KeyValuePair<FileSource, string>(FileSource.DeviceArchive, StrSourceDevOutbound),
                new KeyValuePair<FileSource, string>(FileSource.DeviceScripts, StrSourcePhoto),
                new KeyValuePair<FileSource, string>(FileSource.DeviceSettings, StrSourceConf)
            };
            fileSourceLookUp.Properties.ValueMember = "Key";
            fileSourceLookUp.Properties.DisplayMember = "Value";
            fileSourceLookUp.EditValue = FileSource.User;
        }

        private void OnGridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>Allows every hour of the week, or takes the schedule off again (access at any time).</summary>
        private void OnWeekScheduleClick(object sender, EventArgs e)
        {
            weekScheduleButton.Tag = weekScheduleButton.Tag == null
                ? Enumerable.Range(0, 7).ToDictionary(day => day, day => Enumerable.Repeat(true, 24).ToArray())
                : null;
            addButton.Enabled = true;
        }

        /// <summary>A file's check marks it to be taken off the server when the files are saved.</summary>
        private void OnFileTreeCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var data = fileTree.DataSource as List<UserFileItem>;
            if (e.Column != checkColumn || e.Node == null || e.Node.Id < 0 || data == null)
                return;
            data[e.Node.Id].IsChecked = e.Value is bool && (bool)e.Value;
            addButton.Enabled = true;
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache SharedInstance = new DelegateCache();
            public static Func<ResponseFileItem, bool> HasUserFilter;
            public static Func<ResponseFileItem, bool> HasNoUserFilter;

            /// <summary>A file put in the tree and not yet sent.</summary>
            internal bool IsUncheckedNew(UserFileItem item) => item.IsNew && !item.IsChecked;

            /// <summary>A file on the server checked to be taken off.</summary>
            internal bool IsNotCreatedFile(UserFileItem item) => item.Type == UserLocationType.File && !item.IsNew && item.IsChecked;

            internal int? GetFileLength(UserFileItem item) => item.Length;

            internal RequestLastPosition CreateLastPosition(int serial) => new RequestLastPosition { Serial = serial };

            internal int ClearSignBit(int serial) => serial & int.MaxValue;

            internal int PassThroughId(int serial) => serial;

            internal int PassThroughIdAlt(int serial) => serial;

            internal int GetDeviceId(DeviceItem device) => device.ID;

            internal uint GetUnsignedDeviceId(DeviceItem device) => (uint)device.ID;

            internal bool IsPositive(int serial) => serial > 0;

            /// <summary>A device's node (groups carry no serial number).</summary>
            internal bool IsGroupNode(GroupOrElementInfo node) => node.Type != GroupNodeType.Group && node.Type != GroupNodeType.GROUP;

            internal bool HasSerial(Pair<GroupOrElementInfo, int?> pair) => pair.Second.HasValue;

            internal int GetSerialValue(Pair<GroupOrElementInfo, int?> pair) => pair.Second.Value;

            internal int GetGroupKey(IGrouping<int, Pair<GroupOrElementInfo, int?>> group) => group.Key;

            internal GroupOrElementInfo GetGroupFirstElement(IGrouping<int, Pair<GroupOrElementInfo, int?>> group) => group.First().First;

            private static string ParentOf(string login) => login.Contains("@") ? login.Substring(login.IndexOf('@') + 1) : "";

            /// <summary>A user row under the account it was made under.</summary>
            internal UserItem CreateUserItem(string login) => new UserItem(login) { Login = login, ParentLogin = ParentOf(login) };

            /// <summary>A user row captioned by its short login.</summary>
            internal UserItem CreateUserItemAlt(string login) =>
                new UserItem(login.Contains("@") ? login.Substring(0, login.IndexOf('@')) : login) { Login = login, ParentLogin = ParentOf(login) };

            internal string FormatDeviceId(DeviceItem device) => device.ID.ToString();

            internal string FormatDeviceDetail(DeviceItem device) => string.Join("\t", device.ID.ToString(), device.Name, device.Group, device.RegNumber);

            /// <summary>A common file: one the server lists with no owner.</summary>
            internal bool IsDefaultOwnerFile(ResponseFileItem item) => string.IsNullOrEmpty(item.User);

            internal bool HasNonDefaultOwner(ResponseFileItem item) => !string.IsNullOrEmpty(item.User);
        }
    }
}
