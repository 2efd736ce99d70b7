/*
 * Handlers for the user-file tree and device grid: importing local files into the tree's list,
 * choosing per-row editors and colours, and downloading one file or every file under a folder. The
 * tree's DataSource is a List<UserFileItem>, and each handler treats a node's Id as the index of
 * its item in that list. Imported files keep their bytes in memory and are marked new. Downloads
 * either write those bytes directly or go through dataLoader with an async popup for progress.
 * Folder exports gather files recursively and hand them to a FileImportContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHUserManager;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer : UserControl
    {
        //导入
        private void OnImportClick(object sender, EventArgs e)
        {
            // Nothing changes unless files are picked and a real node (non-negative Id) is
            // focused.
            if (importDialog.ShowDialog() != DialogResult.OK) return;
            var parent = this.fileTree.FocusedNode;
            if (parent == null || this.fileTree.FocusedNode.Id < 0) return;
            var myData = fileTree.DataSource as List<UserFileItem>;
            var data = myData;
            if (data == null) return;

            var myItem = data[this.fileTree.FocusedNode.Id];
            // New files go under a folder, so when a type-3 item is focused its parent becomes the
            // target; First throws if no item has that ParentID.
            if (myItem.Type == 3) myItem = data.First(d => d.ID == myItem.ParentID);

            foreach (var file in importDialog.FileNames)
            {
                // The file content is read fully into Data now, so a new item can later be saved
                // without dataLoader (see SaveFileItem).
                data.Add(new UserFileItem
                {
                    ParentID = myItem.ID,
                    ID = Guid.NewGuid(),
                    Data = System.IO.File.ReadAllBytes(file),
                    IsNew = true,
                    IsChecked = false,
                    Type = (int)UserFileType.File,
                    Name = System.IO.Path.GetFileName(file),
                    Length = (int)new System.IO.FileInfo(file).Length,
                    IsMyFile = true
                });
            }
            // Clearing DataSource before reassigning the same list makes the tree reload its nodes
            // so the appended items show up.
            this.fileTree.DataSource = null;
            this.fileTree.DataSource = data;
            this.fileTree.ExpandAll();
            // Items were appended, so index Count - 1 is the last imported file, and focusing it
            // moves the selection to the new entry.
            this.fileTree.FocusedNode = this.fileTree.FindNodeByID(data.Count - 1);
            addButton.Enabled = true;
        }

        private IEnumerable<UserFileItem> GetChildItems(IEnumerable<UserFileItem> items, Guid parentId)
        {
            return new ChildFileIterator(-2) { Owner = this, Items = items, ParentId = parentId };
        }

        //选择treeview单元格时
        private void OnFocusedNodeChanged2(object sender, FocusedNodeChangedEventArgs e) // 切换节点
        {
            var data = this.fileTree.DataSource as List<UserFileItem>;
            if (e.Node == null || e.Node.Id < 0 || data == null) return;
            // Apply is disabled while a type-3 item is focused and enabled for every other type.
            this.applyButton.Enabled = data[e.Node.Id].Type != 3;
        }

        //绘制节点单元格时
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var user = SelectedUser;
            // Only the name, size, tree-size and status columns are restyled; other columns keep
            // default appearance.
            if (e.Column != nameColumn && e.Column != treeSizeColumn && e.Column != sizeColumn && e.Column != statusColumn) return;
            if (e.Node == null || e.Node.Id < 0 || user == null) return;
            var data = this.fileTree.DataSource as List<UserFileItem>;
            if (data == null) return;

            var item = data[e.Node.Id];
            UserFileType type = (UserFileType)item.Type;
            // A LocalRoot node with no children is greyed to mark it as empty.
            if (type == UserFileType.LocalRoot)
            {
                if (!e.Node.HasChildren) e.Appearance.ForeColor = Color.Gray;
                return;
            }
            if (type != UserFileType.File) return;
            // Checks run in order and the first match wins: files not owned by the user are grey,
            // new files are highlighted, and checked files are grey.
            if (!item.IsMyFile)
            {
                e.Appearance.ForeColor = Color.Gray;
                return;
            }
            if (item.IsNew)
            {
                e.Appearance.BackColor = highlightColor;
                return;
            }
            if (item.IsChecked) e.Appearance.ForeColor = Color.Gray;
        }

        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) // 创建treeviewitem的编辑器
        {
            var user = SelectedUser;
            RepositoryItemButtonEdit edit;
            if (e.Node == null) return;
            if (e.Node.Id < 0 || user == null) return;
            var data = this.fileTree.DataSource as List<UserFileItem>;
            if (data == null) return;

            var item = data[e.Node.Id];
            // The check editor appears only on the user's own type-3 items; every other row gets a
            // plain RepositoryItem so no checkbox is shown.
            if (e.Column == checkColumn)
            {
                if (item.Type == 3 && item.IsMyFile)
                    e.RepositoryItem = new RepositoryItemCheckEdit();
                else e.RepositoryItem = new RepositoryItem();
            }
            else if (e.Column == actionColumn)
            {
                // Types 1 and 3 get a glyph button that runs OnActionButtonClick; others get a
                // plain editor.
                if (item.Type == 1 || item.Type == 3)
                {
                    edit = new RepositoryItemButtonEdit();
                    edit.Buttons.Add(new EditorButton(ButtonPredefines.Glyph,
                        DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(12194)),
                        new SuperToolTip()));
                    edit.Click += OnActionButtonClick;
                    e.RepositoryItem = edit;
                }
                else
                    e.RepositoryItem = new RepositoryItem();
            }
        }

        //右侧按钮打开点击
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            var data = fileTree.DataSource as List<UserFileItem>;
            if (data == null) return;

            // The record is read from the focused node because the button click carries no node of
            // its own.
            var item = this.fileTree.GetDataRecordByNode(this.fileTree.FocusedNode) as UserFileItem;
            if (item == null) return;
            var type = item.Type;
            switch (type)
            {
                // Type 1 exports all files under the node; type 3 downloads the single file; any
                // other type is ignored.
                case 1:
                    ExportFolder(this.fileTree.FocusedNode);
                    break;
                case 3:
                    SaveFileItem(item);
                    break;
            }
        }

        //下载
        private void SaveFileItem(UserFileItem item)
        {
            var context = new DownloadContext();
            context.Owner = this;
            saveDialog.FileName = item.Name;
            if (saveDialog.ShowDialog() != DialogResult.OK) return;
            context.SavePath = saveDialog.FileName;
            // Items with Data in memory, such as freshly imported files, are written straight to
            // disk without any progress popup.
            if (item.Data != null)
            {
                FileExtenders.WriteAsync(item.Data, context.SavePath, null, true);
                return;
            }
            context.Progress = this.shellProvider.CreateAsyncPopup();
            context.Progress.Show(StrLoadingFile, item.Name, StrCancel);
            // Progress is measured in bytes against Length; a null Length gives a maximum of 0.
            context.Progress.Maximum = item.Length.GetValueOrDefault();
            dataLoader.GetFileAsync(item.Item, new FileProgressDelegate(context.ReportProgress))
                .ContinueWith(context.OnDownloadCompleted);
        }

        private void ExportFolder(TreeListNode node)
        {
            var context = new FileImportContext();
            context.Owner = this;
            var item = this.fileTree.GetDataRecordByNode(this.fileTree.FocusedNode) as UserFileItem;
            if (item == null) return;

            var units = new List<string>();
            var parent = node;
            // Walks upward from the node, prepending names while ancestors are LocalRoot; for a
            // LocalRoot "B" under LocalRoot "A" the caption becomes "A\B". The walk stops at the
            // first non-LocalRoot, so a non-LocalRoot start gives an empty caption.
            while (parent != null)
            {
                var myParent = this.fileTree.GetDataRecordByNode(parent) as UserFileItem;
                if (myParent == null || myParent.Type != (int)UserFileType.LocalRoot) break;
                units.Insert(0, myParent.Name);
                parent = parent.ParentNode;
            }
            context.Caption = units.Any() ? units.Aggregate((t, n) => t + @"\" + n) : "";

            var files = new List<ResponseFileItem>();
            CollectFileItems(node, files);
            // The folder dialog is skipped when the subtree holds no type-3 items.
            if (!files.Any()) return;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;

            context.Popup = this.shellProvider.CreateAsyncPopup();
            context.Popup.Show(StrLoadingFile, item.Name, StrCancel);
            // Here progress counts files rather than bytes; UniqueNames starts empty for each
            // export.
            context.Popup.Maximum = files.Count;
            context.LocalFolder = folderBrowserDialog.SelectedPath;
            context.UniqueNames = new HashSet<string>();
            dataLoader.GetFileAsync(files.ToArray(), new FileProgressDelegate(context.AddName))
                .ContinueWith(context.OnFilesLoaded);
        }

        private void CollectFileItems(TreeListNode node, List<ResponseFileItem> items)
        {
            // Depth-first: type-3 children are collected and every other child is searched
            // recursively, so files nested at any depth are included.
            foreach (var child in node.Nodes.Cast<TreeListNode>())
            {
                var item = this.fileTree.GetDataRecordByNode(child) as UserFileItem;
                if (item == null) continue;
                if (item.Type == 3) items.Add(item.Item);
                else CollectFileItems(child, items);
            }
        }

        private void OnExportButtonClick(object sender, EventArgs e)
        {
            // Forwards to addButton2 so both controls run the same click logic.
            addButton2.PerformClick();
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // Forwards to removeButton's click logic.
            removeButton.PerformClick();
        }

        private void OnRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            bool isSelected = view.IsRowSelected(e.RowHandle);
            // Selected and focused rows keep their selection colours, and negative handles are not
            // data rows, so only ordinary rows are highlighted.
            if (isSelected) return;
            if (view.FocusedRowHandle == e.RowHandle) return;
            if (e.RowHandle < 0) return;

            DeviceItem item = view.GetRow(e.RowHandle) as DeviceItem;
            if (item == null) return;
            // Devices whose StateChanged is set get the same highlight colour as newly imported
            // files in the tree.
            if (item.StateChanged) e.Appearance.BackColor = highlightColor;
        }

        private void EnableImportButton(object sender, EventArgs e)
        {
            // Re-enables the import button.
            this.addButton.Enabled = true;
        }
    }
}
