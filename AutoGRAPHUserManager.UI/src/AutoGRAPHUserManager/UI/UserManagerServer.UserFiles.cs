/*
 * Builds a flat, parent-linked list of file and folder items for a user's files, and holds small
 * UI helpers that apply a server version check, repaint the user tree, finish a save and read
 * device grid rows. BuildUserFiles links each file to the chain of folders named by its path, and
 * creates a folder item only when none with that name exists under the same parent.
 * HandleVersionResult updates controls through Invoke, so it can be called from a task
 * continuation.
 */
using AGInterfaces;
using DataLoader;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        /// <summary>
        /// Files get Type 3 and folders Type 1. For example, paths ["a","b"] and ["a","c"] share
        /// one "a" folder under rootItem, giving three folders: a, b and c.
        /// </summary>
        IEnumerable<UserFileItem> BuildUserFiles(UserFileItem rootItem, IEnumerable<ResponseFileItem> fileItems)
        {
            UserFileItem dir, dirItem;
            List<UserFileItem> items = new List<UserFileItem>();
            foreach (var fileItem in fileItems)
            {
                UserFileItem item = new UserFileItem()
                {
                    Name = Path.GetFileName(fileItem.FileName),
                    ID = Guid.NewGuid(),
                    Length = fileItem.Length,
                    Item = fileItem,
                    ParentID = rootItem.ID,
                    Modified = fileItem.Modified.ToLocalTime(),
                    Type = 3,
                    IsMyFile = SelectedUser != null && string.Compare(SelectedUser.Login, fileItem.User) == 0
                };
                items.Add(item);
                // A file with an empty path stays directly under rootItem.
                if (!fileItem.Path.Any())
                    continue;
                dir = rootItem;
                foreach (var t in fileItem.Path)
                {
                    // Matching on name, parent and folder type keeps same-named folders under
                    // different parents apart. The search is linear over every item added so far.
                    dirItem = items.FirstOrDefault(i => i.Name == t && i.ParentID == dir.ID && i.Type == 1);
                    if (dirItem == null)
                        items.Add(dirItem = new UserFileItem() { ID = Guid.NewGuid(), ParentID = dir.ID, Name = t, Type = 1 });
                    dir = dirItem;
                }
                // The file is moved under the deepest folder reached by the walk.
                item.ParentID = dir.ID;
            }
            return items;
        }

        private void HandleVersionResult(Task<System.Version> task)
        {
            this.Invoke(new Action(()=>
            {
                // A faulted task shows StrUnknown instead of a version.
                this.selectedLogin = !task.IsFaulted ? task.Result.ToString() : this.StrUnknown;
                // A fault counts as an old server. The short-circuit skips reading Result, and the
                // flags group is disabled.
                bool oldVersion = task.IsFaulted || (task.Result.CompareTo(minimumVersion) < 0);
                this.flagsGroup.Enabled = !oldVersion;
                if (oldVersion) this.roleLabel.Text = this.StrOldServer; else this.roleLabel.Text = "";
            }));
        }

        private void RefreshTreeState()
        {
            // Refresh repaints the tree immediately rather than waiting for the queued
            // invalidation.
            this.userTree.Invalidate();
            this.userTree.Refresh();
            this.cancelButton.Enabled = this.applyButton2.Enabled = true;
        }

        private void FinishSaving()
        {
            this.addButton.Enabled = this.applyButton.Enabled = true;
            this.progressBar.Visible = false;
            XtraMessageBox.Show(StrSavingOK, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void ShowSavedMessage()
        {
            XtraMessageBox.Show(StrSavingOK, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private Pair<GroupOrElementInfo, int?> PairWithSerial(GroupOrElementInfo node)
        {
            return new Pair<GroupOrElementInfo, int?>(node, shellProvider.GetSerialNumber(node.GUID));
        }

        private DeviceItem GetDeviceRow(int rowHandle)
        {
            // Returns null when the row is not a DeviceItem.
            return this.availableView.GetRow(rowHandle) as DeviceItem;
        }
    }
}
