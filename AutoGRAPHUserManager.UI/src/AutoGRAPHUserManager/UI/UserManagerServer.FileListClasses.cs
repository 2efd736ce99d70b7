/*
 * Nested helpers for the user manager control that save downloaded files to disk and turn server
 * file lists into grid items. The import context strips a caption prefix from each returned file
 * name and writes the file under a local folder. It skips paths that resolve outside that folder
 * and hides its popup once writing ends or fails. The list builder makes a type 1 parent item per
 * keyed result, and a mapper holding that parent appends the entries as type 3 children carrying
 * its ID. A filter matches type 1 items by name and by a parent ID read from a shared holder.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.XtraGrid.Views.Grid;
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
        #region private classes

        private sealed partial class FileImportContext
        {
            /// <summary>
            /// On a faulted task it hides the popup, shows the unwrapped error and writes nothing;
            /// otherwise reading Result expects the task to have finished.
            /// </summary>
            internal void OnFilesLoaded(Task<IEnumerable<GetFileItem>> task)
            {
                if (task.IsFaulted)
                {
                    Popup.Hide();
                    Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, GetError(task).Message, false);
                    return;
                }

                try
                {
                    foreach (GetFileItem item in task.Result)
                    {
                        string path = item.FileName;
                        // Prefix match ignores case under the current culture: with Caption "Dev1"
                        // and file name "dev1\a.txt" the path becomes "\a.txt" before LocalFolder
                        // is prepended.
                        if (path.StartsWith(Caption, StringComparison.CurrentCultureIgnoreCase))
                            path = path.Substring(Caption.Length);
                        path = LocalFolder + path;
                        // Entries whose full path escapes LocalFolder, such as ones climbing out
                        // with "..", are skipped silently.
                        if (!IsInsideFolder(LocalFolder, path))
                            continue;

                        string directory = Path.GetDirectoryName(path);
                        if (!Directory.Exists(directory))
                            Directory.CreateDirectory(directory);

                        // The write is done here, so its failures are caught below and the popup
                        // closes only after the files are on disk.
                        FileExtenders.Write(item.Data, path, true);
                    }
                }
                catch (Exception ex)
                {
                    // A non-faulted task has no Exception, so the caught exception's message is
                    // normally the one shown.
                    Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, (GetError(task) ?? ex).Message, false);
                }
                finally
                {
                    // Runs on success and failure alike.
                    Popup.Hide();
                }
            }

            /// <summary>
            /// An empty base means the current directory; the trailing separator keeps "C:\data"
            /// from accepting "C:\database\x".
            /// </summary>
            private static bool IsInsideFolder(string baseFolder, string path)
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }

            private static Exception GetError(Task task)
            {
                if (task.Exception == null)
                    return null;
                // Unwraps the AggregateException to its first inner error when there is one.
                return task.Exception.InnerException ?? task.Exception;
            }
        }

        private sealed class DeviceRowProvider
        {
            public GridView Grid;

            /// <summary>
            /// Returns null when the row at the handle is not a DeviceItem.
            /// </summary>
            internal DeviceItem GetDeviceRow(int rowHandle)
            {
                return Grid.GetRow(rowHandle) as DeviceItem;
            }
        }

        private sealed class FileListBuilder
        {
            public Dictionary<int, GroupOrElementInfo> GroupInfos;
            public List<UserFileItem> Files;

            /// <summary>
            /// Children go into Files while the parent is only returned.
            /// </summary>
            internal UserFileItem BuildFileItem(KeyValuePair<int, GetFileListResult> entry)
            {
                ResponseItemMapper mapper = new ResponseItemMapper();

                GroupOrElementInfo info;
                // A missing key leaves info null, so key 42 gives the name "42".
                GroupInfos.TryGetValue(entry.Key, out info);

                mapper.Parent = new UserFileItem
                {
                    ID = Guid.NewGuid(),
                    Name = entry.Key.ToString() + (info != null
                        ? StringResources.GetString(15073) + info.Name + StringResources.GetString(15076)
                        : ""),
                    Type = 1,
                    IsMyFile = true
                };

                // AddRange enumerates the lazy Select at once, while mapper.Parent is already set.
                Files.AddRange(entry.Value.Items.Select(item => mapper.ToUserFileItem(item)));
                return mapper.Parent;
            }
        }

        private sealed class ResponseItemMapper
        {
            public UserFileItem Parent;

            /// <summary>
            /// Modified is converted to local time; the file name loses its directory part.
            /// </summary>
            internal UserFileItem ToUserFileItem(ResponseFileItem item)
            {
                return new UserFileItem
                {
                    Name = Path.GetFileName(item.FileName),
                    ID = Guid.NewGuid(),
                    Length = item.Length,
                    Item = item,
                    ParentID = Parent.ID,
                    Modified = item.Modified.ToLocalTime(),
                    Type = 3,
                    IsMyFile = true
                };
            }
        }

        private sealed class ParentIdHolder
        {
            public Guid? ParentId;
        }

        private sealed class ItemMatchFilter
        {
            public string ExpectedName;
            public ParentIdHolder ParentHolder;

            /// <summary>
            /// ParentId is read at each call, so changing the shared holder retargets every filter
            /// using it; a null ParentId matches items with no parent.
            /// </summary>
            internal bool Matches(UserFileItem item)
            {
                return item.ParentID == ParentHolder.ParentId
                    && item.Name == ExpectedName
                    && item.Type == 1;
            }
        }

        #endregion
    }
}
