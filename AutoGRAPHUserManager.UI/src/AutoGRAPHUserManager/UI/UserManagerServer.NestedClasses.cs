/*
 * Binds data that background tasks have loaded into the grids and file tree of UserManagerServer,
 * and holds the small state objects used by its queries, callbacks and file-tree walk. Most
 * classes carry an Owner reference and one task or value, and expose one method that reads the
 * task's Result and updates the Owner's controls. The matcher and filter classes hold one value
 * and supply a predicate for LINQ calls. ChildFileIterator is a hand-written enumerator that walks
 * file items below one parent, moving through a fixed set of state numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.XtraEditors;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        private sealed partial class LastPositionLoader
        {
            /// <summary>
            /// Sets the Last time of each available device from its last known position, then
            /// redraws the grid.
            /// </summary>
            internal void ApplyLastPositions()
            {
                // If the grid is not bound to a DeviceItem array there is nothing to update, so
                // the method returns before touching the task.
                var devices = Owner.availableDeviceGrid.DataSource as DeviceItem[];
                if (devices == null)
                    return;

                // Reading Result waits for the task, and rethrows its failure wrapped in an
                // AggregateException.
                var lastPositions = PositionsTask.Result.ToArray();
                foreach (var lp in lastPositions)
                {
                    var matcher = new PositionMatcher { Position = lp };
                    // Only the first device with a matching ID is updated; if several positions
                    // share one ID, the last of them in the sequence sets Last.
                    var d = devices.FirstOrDefault(matcher.MatchesDevice);
                    if (d == null)
                        continue;

                    // A DT of DateTime.MinValue is treated as having no time, so the device keeps
                    // its earlier Last value.
                    if (matcher.Position.DT != DateTime.MinValue)
                        d.Last = matcher.Position.DT.ToLocalTime();
                }
                // The grid is refreshed so it rereads the changed items, and invalidated so it is
                // redrawn.
                Owner.availableDeviceGrid.RefreshDataSource();
                Owner.availableDeviceGrid.Invalidate();
            }
        }

        /// <summary>
        /// Holds one position so that its ID test can be passed to FirstOrDefault as a method
        /// group.
        /// </summary>
        private sealed class PositionMatcher
        {
            public ResponseLastPosition Position;

            internal bool MatchesDevice(DeviceItem device)
            {
                // The position is cast to IDPassPair to read its ID, which is compared with the
                // device ID.
                return device.ID == ((IDPassPair)Position).ID;
            }
        }

        private sealed class FileListLoadState
        {
            public UserManagerServer Owner;
            public Task<GetFileListResult> FileListTask;

            /// <summary>
            /// Rebuilds the file tree with two root nodes, one for common files and one for user
            /// files, and files each item under one of them.
            /// </summary>
            internal void BuildFileTree()
            {
                // BeginUpdate and EndUpdate bracket the clear and rebind, so the tree redraws once
                // rather than after each change.
                Owner.fileTree.BeginUpdate();
                Owner.fileTree.Nodes.Clear();
                // The root nodes get new Guids on every rebuild, so their IDs differ between
                // loads.
                var commonFilesNode = new UserFileItem
                {
                    Name = Owner.StrCommonFiles,
                    IsChecked = false,
                    ID = Guid.NewGuid(),
                    Type = UserLocationType.CommonFile
                };
                var userFilesNode = new UserFileItem
                {
                    Name = Owner.StrUserFiles,
                    IsChecked = false,
                    ID = Guid.NewGuid(),
                    Type = UserLocationType.UserFile
                };
                // Each predicate is made once and kept in the static cache; later rebuilds reuse
                // the stored delegate.
                var commonFilter = DelegateCache.HasUserFilter
                    ?? (DelegateCache.HasUserFilter = DelegateCache.SharedInstance.IsDefaultOwnerFile);
                var userFilter = DelegateCache.HasNoUserFilter
                    ?? (DelegateCache.HasNoUserFilter = DelegateCache.SharedInstance.HasNonDefaultOwner);
                // The list holds the two roots first, then the items built under the common-files
                // root, then those built under the user-files root.
                Owner.fileTree.DataSource = new[] { commonFilesNode, userFilesNode }
                    .Concat(Owner.BuildUserFiles(commonFilesNode, FileListTask.Result.Items.Where(commonFilter).ToArray()))
                    .Concat(Owner.BuildUserFiles(userFilesNode, FileListTask.Result.Items.Where(userFilter).ToArray()))
                    .ToList();
                Owner.fileTree.ExpandAll();
                Owner.fileTree.EndUpdate();
            }
        }

        private sealed class DeviceTreeLoader
        {
            public UserManagerServer Owner;
            public Task<Dictionary<int, GetFileListResult>> FileListsTask;

            /// <summary>
            /// Replaces the file tree's data with items built from the per-key file lists of the
            /// finished task.
            /// </summary>
            internal void RebindDevices()
            {
                Owner.fileTree.BeginUpdate();
                Owner.fileTree.Nodes.Clear();
                Owner.fileTree.DataSource = Owner.BuildFileItems(FileListsTask.Result);
                Owner.fileTree.EndUpdate();
            }
        }

        private sealed partial class FocusNodeState
        {
            public UserManagerServer Owner;
            public AGInterfaces.Classes.UserItem User;
        }

        private sealed class UserLookup
        {
            public Task<IEnumerable<ResponseUser>> UsersTask;
            public string LoginName;
            public FocusNodeState Context;

            /// <summary>
            /// Loads the first user returned by the query into the Owner, then disables the add
            /// button and marks the Owner busy.
            /// </summary>
            internal void ApplyFoundUser()
            {
                // A faulted query returns here, before Result is read, which would throw.
                if (UsersTask.IsFaulted)
                    return;

                var user = UsersTask.Result.FirstOrDefault();
                if (user == null)
                    XtraMessageBox.Show(Context.Owner.StrUserNotFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                Context.Owner.LoadUser(user, LoginName);
                Context.Owner.addButton.Enabled = false;
                Context.Owner.IsBusy = true;
            }
        }

        private sealed class AvailableSelection
        {
            public UserManagerServer Owner;
            public DeviceItem[] ExcludedDevices;

            /// <summary>
            /// Returns null when the row at the handle is not a DeviceItem.
            /// </summary>
            internal DeviceItem GetDeviceAt(int rowHandle)
            {
                return Owner.availableView.GetRow(rowHandle) as DeviceItem;
            }

            internal bool IsNotExcluded(DeviceItem device)
            {
                // Contains compares each excluded device by Equals.
                return !ExcludedDevices.Contains(device);
            }
        }

        private sealed class AssignedSelection
        {
            public UserManagerServer Owner;
            public DeviceItem[] ExcludedDevices;

            internal DeviceItem GetDeviceAt(int rowHandle)
            {
                return Owner.assignedView.GetRow(rowHandle) as DeviceItem;
            }

            internal bool IsNotExcluded(DeviceItem device)
            {
                return !ExcludedDevices.Contains(device);
            }
        }

        private sealed class ChildFileMatcher
        {
            /// <summary>
            /// Filled with the node whose parent is looked for; IsChildOf is true for the item
            /// whose ID equals that node's ParentID.
            /// </summary>
            public UserFileItem Node;

            internal bool IsChildOf(UserFileItem item)
            {
                return Node.ParentID == item.ID;
            }
        }

        private sealed class ParentFilter
        {
            public Guid ParentId;
            /// <summary>
            /// Caches the delegate made from MatchesParent, so it is created once per filter.
            /// </summary>
            public Func<UserFileItem, bool> Filter;

            internal bool MatchesParent(UserFileItem item)
            {
                return item.ParentID == ParentId;
            }
        }

        /// <summary>
        /// Yields the File items below StartParentId: files directly under it are yielded as found,
        /// and for any other item the items from Owner.GetChildItems for that item's ID are yielded
        /// in its place. For example, under a parent with file A and folder F, it yields A and then
        /// what GetChildItems gives for F.
        /// </summary>
        private sealed class ChildFileIterator : IEnumerable<UserFileItem>, IEnumerator<UserFileItem>
        {
            /// <summary>
            /// States: -2 is a new enumerable, 0 is ready to start, -1 is finished, -3 walks the
            /// direct items, -4 walks a child enumeration, 1 and 2 have just yielded from those
            /// two.
            /// </summary>
            private int State;
            private UserFileItem CurrentItem;
            private int ThreadId;
            private Guid StartParentId;
            public Guid ParentId;
            private IEnumerable<UserFileItem> SourceItems;
            public IEnumerable<UserFileItem> Items;
            public UserManagerServer Owner;
            private IEnumerator<UserFileItem> ItemEnumerator;
            private IEnumerator<UserFileItem> ChildEnumerator;

            public ChildFileIterator(int state)
            {
                State = state;
                // The creating thread is stored so GetEnumerator can reuse this instance only on
                // that thread.
                ThreadId = Environment.CurrentManagedThreadId;
            }

            void IDisposable.Dispose()
            {
                int state = State;
                // Other states have no open enumerator, so there is nothing to release.
                if (state != -4 && state != -3 && state != 1 && state != 2)
                    return;

                try
                {
                    // In states -4 and 2 a child enumeration is open and is disposed first; the
                    // finally block then disposes the direct-items enumerator even if that throws.
                    if (state == -4 || state == 2)
                        DisposeChildEnumerator();
                }
                finally
                {
                    DisposeItemEnumerator();
                }
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    switch (State)
                    {
                        case 0:
                            // State is -1 while the filter is being set up, so a failure there
                            // leaves nothing to dispose.
                            State = -1;
                            var filter = new ParentFilter { ParentId = StartParentId };
                            ItemEnumerator = SourceItems.Where(filter.Filter ?? (filter.Filter = filter.MatchesParent)).GetEnumerator();
                            State = -3;
                            break;
                        case 1:
                            State = -3;
                            break;
                        case 2:
                            State = -4;
                            break;
                        default:
                            return false;
                    }

                    while (true)
                    {
                        if (ChildEnumerator != null)
                        {
                            // Items from an open child enumeration are yielded before the next
                            // direct item is read.
                            if (ChildEnumerator.MoveNext())
                            {
                                CurrentItem = ChildEnumerator.Current;
                                State = 2;
                                return true;
                            }
                            DisposeChildEnumerator();
                            // Clearing the field lets the loop go on to the next direct item.
                            ChildEnumerator = null;
                        }

                        if (!ItemEnumerator.MoveNext())
                            break;

                        var item = ItemEnumerator.Current;
                        // Only File items are yielded as they are; any other type has its children
                        // enumerated instead.
                        if (item.Type == UserLocationType.File)
                        {
                            CurrentItem = item;
                            State = 1;
                            return true;
                        }

                        ChildEnumerator = Owner.GetChildItems(SourceItems, item.ID).GetEnumerator();
                        State = -4;
                    }

                    // The direct items are used up, so the enumerator is released and the state
                    // left at -1, where later MoveNext calls return false.
                    DisposeItemEnumerator();
                    ItemEnumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    // The state is disposed before the exception is rethrown, so open enumerators
                    // are not left behind.
                    throw;
                }
            }

            private void DisposeItemEnumerator()
            {
                // Setting -1 first marks the iterator finished before the enumerator is released.
                State = -1;
                if (ItemEnumerator != null)
                    ItemEnumerator.Dispose();
            }

            private void DisposeChildEnumerator()
            {
                // Setting -3 returns the iterator to walking direct items.
                State = -3;
                if (ChildEnumerator != null)
                    ChildEnumerator.Dispose();
            }

            UserFileItem IEnumerator<UserFileItem>.Current => CurrentItem;

            void IEnumerator.Reset()
            {
                // Reset is not supported; a new walk needs a new GetEnumerator call.
                throw new NotSupportedException();
            }

            object IEnumerator.Current => CurrentItem;

            IEnumerator<UserFileItem> IEnumerable<UserFileItem>.GetEnumerator()
            {
                ChildFileIterator iterator;
                // The first enumeration on the creating thread reuses this instance; any other
                // call gets a fresh one, so several walks do not share state.
                if (State == -2 && ThreadId == Environment.CurrentManagedThreadId)
                {
                    State = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new ChildFileIterator(0) { Owner = Owner };
                }
                iterator.SourceItems = Items;
                iterator.StartParentId = ParentId;
                return iterator;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<UserFileItem>)this).GetEnumerator();
            }
        }

        private sealed class DownloadContext
        {
            public UserManagerServer Owner;
            public string SavePath;
            public IAsyncProgressPopup Progress;

            /// <summary>
            /// Shows only the progress value; the other arguments are ignored, and true is always
            /// returned.
            /// </summary>
            internal bool ReportProgress(string name, int index, int value, int count, object state)
            {
                Progress.Value = value;
                return true;
            }

            internal void OnDownloadCompleted(Task<byte[]> task)
            {
                // The popup is hidden first, so it closes whether the download failed or not.
                Progress.Hide();
                if (task.IsFaulted)
                {
                    // A failed task holds an AggregateException; its first inner exception is
                    // shown when present, as it carries the real message.
                    var error = task.Exception?.InnerException ?? task.Exception;
                    Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, error.Message, false);
                    return;
                }
                // Nothing is written when the download faulted, because of the early return above.
                // The write is done here, so its failures are shown.
                try
                {
                    FileExtenders.Write(task.Result, SavePath, true);
                }
                catch (Exception ex)
                {
                    Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, ex.Message, false);
                }
            }
        }

        private sealed partial class FileImportContext
        {
            public HashSet<string> UniqueNames;
            public IAsyncProgressPopup Popup;
            public UserManagerServer Owner;
            public string Caption;
            public string LocalFolder;

            /// <summary>
            /// Counts distinct names for the popup; a name seen before leaves the text and value
            /// unchanged. For names a, b, a the value goes 1, then 2, then stays at 2.
            /// </summary>
            internal bool AddName(string name, int index, int value, int count, object state)
            {
                if (!UniqueNames.Contains(name))
                {
                    UniqueNames.Add(name);
                    Popup.Text = name;
                    Popup.Value = UniqueNames.Count;
                }
                // True is returned for every name, duplicates included.
                return true;
            }
        }
    }
}
