/*
 * Drives the device-assignment part of the user manager: it draws and fills cells in the user
 * tree, moves DeviceItem objects between two grids, keeps button and date-editor states in step,
 * and starts creating or deleting users. Both grids hold a DeviceItem[] as their DataSource, and
 * every move rebuilds these arrays instead of editing them in place. Each move flags the items it
 * touches with StateChanged, then calls UpdateButtonStates. Each move and each settings, login or
 * password edit also enables addButton, so that button turns on after any change. User lookups for
 * drawing go through the shared usersByLogin dictionary.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        /// <summary>
        /// Paints user-tree cells: a focused real node gets a translucent silver background, and
        /// otherwise a name-column cell is greyed when that user's rights include the
        /// RestrictDevice flag.
        /// </summary>
        private void CustomDrawUserCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeListNode node = e.Node;
            TreeListNode treeListNode = node;
            // The focus highlight wins, so a focused restricted user is not greyed.
            if (treeListNode != null && node.Id >= 0 && e.Node.Focused)
            {
                e.Appearance.BackColor = Color.FromArgb(64, Color.Silver);
            }
            else if (nameColumn2 == e.Column && userTree.GetDataRecordByNode(e.Node) is UserItem userItem)
            {
                Dictionary<string, DataLoader.ResponseUser> knownUsers = usersByLogin;
                // Users missing from usersByLogin are drawn with the default appearance.
                if (knownUsers.ContainsKey(userItem.Login) && knownUsers[userItem.Login].Rights.HasFlag(DataLoader.UserRights.RestrictDevice))
                {
                    e.Appearance.ForeColor = Color.FromArgb(64, Color.Gray);
                }
            }
        }

        private void GetUserSerialsDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            // Every other column keeps the display value the tree list supplies.
            if ((Object)e.Column != (Object)serialsColumn)
            {
                return;
            }
            UserItem userItem = userTree.GetDataRecordByNode(e.Node) as UserItem;
            if (userItem != null)
            {
                Dictionary<string, DataLoader.ResponseUser> knownUsers = usersByLogin;
                if (knownUsers.ContainsKey(userItem.Login))
                {
                    // Shows the number of serials, so a user with three serials shows "3", while a
                    // null or empty array shows a blank cell; users not found in usersByLogin keep
                    // the default value.
                    e.Value = ((knownUsers[userItem.Login].Serials != null && knownUsers[userItem.Login].Serials.Length != 0) ? knownUsers[userItem.Login].Serials.Length.ToString() : "");
                }
            }
        }

        /// <summary>
        /// Each button follows one grid: clearButton and removeButton follow the available grid's
        /// rows and selection, and assignButton and addButton2 follow the assigned grid's; a grid
        /// with a null DataSource leaves its row-count button unchanged.
        /// </summary>
        private void UpdateButtonStates()
        {
            if (availableDeviceGrid.DataSource != null)
            {
                clearButton.Enabled = ((DeviceItem[])availableDeviceGrid.DataSource).Any();
            }
            if (assignedGrid.DataSource != null)
            {
                assignButton.Enabled = ((DeviceItem[])assignedGrid.DataSource).Any();
            }
            removeButton.Enabled = availableView.SelectedRowsCount > 0;
            addButton2.Enabled = assignedView.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Moves every device from the available grid into the assigned grid, sets State to true on
        /// each moved item and leaves the available grid empty.
        /// </summary>
        private void SortAssignedDevices(object aSender, EventArgs aE)
        {
            if (availableDeviceGrid.DataSource == null || assignedGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] availableDevices = (DeviceItem[])availableDeviceGrid.DataSource;
            availableDeviceGrid.DataSource = new DeviceItem[0];
            for (Int32 deviceIndex = availableDevices.Length - 1; deviceIndex >= 0; deviceIndex--)
            {
                availableDevices[deviceIndex].State = true;
            }
            // OrderBy is stable, so items with equal GroupIdx keep their order with available
            // devices first; for example, available GroupIdx [2, 1] plus assigned [1] gives [1
            // (available), 1 (assigned), 2].
            DeviceItem[] mergedDevices = ((IEnumerable<DeviceItem>)availableDevices).Concat((IEnumerable<DeviceItem>)(DeviceItem[])assignedGrid.DataSource).OrderBy((DeviceItem s) => s.GroupIdx).ToArray();
            assignedGrid.DataSource = null;
            assignedGrid.DataSource = mergedDevices;
            // Every item in the merged array is flagged, including those that were already
            // assigned.
            for (Int32 i = 0; i < mergedDevices.Length; i++)
            {
                mergedDevices[i].StateChanged = true;
            }
            UpdateButtonStates();
            addButton.Enabled = true;
        }

        private void SortAvailableDevices(object aSender, EventArgs aE)
        {
            if (availableDeviceGrid.DataSource == null || assignedGrid.DataSource == null)
            {
                return;
            }
            // The reverse move puts all devices in the available grid, sorted by GroupIdx in the
            // same stable way; only StateChanged is set here and State keeps its value.
            DeviceItem[] mergedDevices = ((IEnumerable<DeviceItem>)(DeviceItem[])availableDeviceGrid.DataSource).Concat((IEnumerable<DeviceItem>)(DeviceItem[])assignedGrid.DataSource).OrderBy((DeviceItem s) => s.GroupIdx).ToArray();
            for (Int32 i = 0; i < mergedDevices.Length; i++)
            {
                mergedDevices[i].StateChanged = true;
            }
            availableDeviceGrid.DataSource = null;
            availableDeviceGrid.DataSource = mergedDevices;
            assignedGrid.DataSource = new DeviceItem[0];
            UpdateButtonStates();
            addButton.Enabled = true;
        }

        private void RemoveSelectedDevices(object aSender, EventArgs aE)
        {
            if (availableDeviceGrid.DataSource == null || assignedGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] availableDevices = availableDeviceGrid.DataSource as DeviceItem[];
            DeviceItem[] assignedDevices = assignedGrid.DataSource as DeviceItem[];
            // Scroll positions are saved because rebinding both grids below would otherwise reset
            // them.
            Int32 availableTopRow = availableView.TopRowIndex;
            Int32 assignedTopRow = assignedView.TopRowIndex;
            // The selection must be read while the grid is still bound, since GetRow has no rows
            // to return once DataSource is null.
            DeviceItem[] selectedDevices = ((IEnumerable<Int32>)availableView.GetSelectedRows()).Select((Int32 s) => (DeviceItem)availableView.GetRow(s)).ToArray();
            assignedGrid.DataSource = null;
            availableDeviceGrid.DataSource = null;
            foreach (DeviceItem deviceItem in selectedDevices)
            {
                deviceItem.State = deviceItem.StateChanged = true;
            }
            // If a DataSource was not a DeviceItem[], the `as` cast gives null and that grid stays
            // unbound.
            if (availableDevices != null)
            {
                availableDeviceGrid.DataSource = ((IEnumerable<DeviceItem>)availableDevices).Where((DeviceItem d) => !selectedDevices.Contains(d)).ToArray();
                availableView.TopRowIndex = availableTopRow;
            }
            if (assignedDevices != null)
            {
                // Moved devices are appended at the end without re-sorting, unlike the move-all
                // handlers.
                assignedGrid.DataSource = ((IEnumerable<DeviceItem>)assignedDevices).Concat((IEnumerable<DeviceItem>)selectedDevices).ToArray();
                assignedView.TopRowIndex = assignedTopRow;
            }
            UpdateButtonStates();
            addButton.Enabled = true;
        }

        private void AddSelectedDevices(object aSender, EventArgs aE)
        {
            if (availableDeviceGrid.DataSource == null || assignedGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] availableDevices = availableDeviceGrid.DataSource as DeviceItem[];
            DeviceItem[] assignedDevices = assignedGrid.DataSource as DeviceItem[];
            // Takes the rows selected in the assigned grid; these items get StateChanged but their
            // State is not changed.
            DeviceItem[] selectedDevices = ((IEnumerable<Int32>)assignedView.GetSelectedRows()).Select((Int32 s) => (DeviceItem)assignedView.GetRow(s)).ToArray();
            for (Int32 i = 0; i < selectedDevices.Length; i++)
            {
                selectedDevices[i].StateChanged = true;
            }
            assignedGrid.DataSource = null;
            availableDeviceGrid.DataSource = null;
            if (availableDevices != null)
            {
                availableDeviceGrid.DataSource = ((IEnumerable<DeviceItem>)availableDevices).Concat((IEnumerable<DeviceItem>)selectedDevices).ToArray();
            }
            if (assignedDevices != null)
            {
                assignedGrid.DataSource = ((IEnumerable<DeviceItem>)assignedDevices).Where((DeviceItem d) => !selectedDevices.Contains(d)).ToArray();
            }
            // Asks for the last position of each moved device, using its DeviceId as Serial; the
            // call does not block, and because ContinueWith has no options, OnLastPositionsLoaded
            // runs whether the task succeeds or fails, and may run after the button updates below.
            dataLoader.GetLastPositionAsync(selectedDevices.Select((DeviceItem s) => new DataLoader.RequestLastPosition
            {
                Serial = s.DeviceId
            })).ContinueWith(new Action<Task<IEnumerable<DataLoader.ResponseLastPosition>>>(OnLastPositionsLoaded));
            UpdateButtonStates();
            addButton.Enabled = true;
        }

        private void OnSettingsChanged(object aSender, EventArgs aE)
        {
            addButton.Enabled = true;
        }

        private void ToggleEndDate(object aSender, EventArgs aE)
        {
            // activeFromCheck controls the end date and time editors, and focus moves to the end
            // date only when they become enabled.
            endDateEdit.Enabled = endTimeEdit.Enabled = activeFromCheck.Checked;
            if (endDateEdit.Enabled)
            {
                endDateEdit.Focus();
            }
        }

        private void ToggleStartDate(object aSender, EventArgs aE)
        {
            // activeToCheck controls the start date and time editors in the same way.
            startDateEdit.Enabled = startTimeEdit.Enabled = activeToCheck.Checked;
            if (startDateEdit.Enabled)
            {
                startDateEdit.Focus();
            }
        }

        private void OnPasswordChanged(object aSender, EventArgs aE)
        {
            addButton.Enabled = true;
        }

        private void OnLoginChanged(object aSender, EventArgs aE)
        {
            addButton.Enabled = true;
        }

        private void ValidatePasswords(object aSender, EventArgs aE)
        {
            // The && short-circuits, so the repeat-password editor is validated only after the
            // first editor passes; users are reloaded only when both pass.
            if (validationProvider.Validate(passwordEdit2) && validationProvider.Validate(repeatPasswordEdit))
            {
                LoadUsers();
            }
        }

        private void LoadSelectedUser(object aSender, EventArgs aE)
        {
            // The focused node's Id is used as an index into the tree's UserItem[] source, so node
            // Ids must match array positions; a negative Id or no focus means no parent.
            UserItem userItem = (userTree.FocusedNode != null && userTree.FocusedNode.Id >= 0) ? (userTree.DataSource as UserItem[])[userTree.FocusedNode.Id] : null;
            // Loads a blank user form: the selected user becomes the parent unless its login
            // equals the resource string below, and the login starts as a resource default with no
            // serials.
            LoadUser(new DataLoader.ResponseUser
            {
                ParentLogin = ((userItem == null || userItem.Login == global::StringResources.GetString(12192)) ? "" : userItem.Login),
                Login = global::StringResources.GetString(12201),
                Hash = new Int32[5],
                Serials = new Int32[0]
            }, "");
            loginEdit.Properties.ReadOnly = false;
            loginEdit.Enabled = true;
            loginEdit.Focus();
        }

        private void DeleteSelectedUser(object aSender, EventArgs aE)
        {
            if (SelectedUser == null)
            {
                return;
            }
            if (DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(StrDeleteUserQuery, (Object)SelectedUser.Login), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // A failed delete is reported in a message box and is not rethrown.
                dataLoader.DeleteUser(new String[1] { SelectedUser.Login });
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(StrDeleteError + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The list is reloaded after both a successful and a failed delete.
            LoadUsers();
        }

        private void PreventCollapse(object aSender, BeforeCollapseEventArgs aE)
        {
            // Collapsing is refused for every node, so the user tree always stays expanded.
            aE.CanCollapse = false;
        }
    }
}
