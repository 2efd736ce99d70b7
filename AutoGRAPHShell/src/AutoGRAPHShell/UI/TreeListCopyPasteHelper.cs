/*
 * Adds insert, delete, copy, cut, paste, select-all and drag-and-drop moving to a TreeList whose
 * data source is a collection of T, driven by a popup menu, keyboard shortcuts and drag events.
 * InitializeCopyPaste wires all handlers once and returns the menu; each handler reads the current
 * selection or focus and edits the underlying collection directly, then refreshes the tree.
 * Clipboard transfer goes through CopyPaste under a per-type format name, and pasted items replace
 * equal items already present, so cut-then-paste acts as a move. Read-only records are skipped by
 * copy, cut, delete and move, and they are never chosen as a parent for inserted or moved items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Вспомогательный класс для добавления в DevExpress.XtraTreeList.TreeList функций копирования и вставки.
    /// </summary>
    /// <typeparam name="T">Тип, реализующий AGInterfaces.ITreeDataObject.</typeparam>
    public static class TreeListCopyPasteHelper<T> where T : ITreeDataObject, new()
    {
        /// <summary>
        /// Добавляет в DevExpress.XtraTreeList.TreeList функции копирования и вставки.
        /// </summary>
        /// <param name="commonFields">Общие поля.</param>
        /// <param name="treeList">Экземпляр DevExpress.XtraTreeList.TreeList, в который добавляются функции копирования и вставки.</param>
        /// <param name="barManager">Экземпляр DevExpress.XtraBars.BarManager, в котором хранятся команды и элементы меню.</param>
        /// <param name="clipboardDataFormatName">Название формата обмена данными с системным буфером обмена (по умолчанию название типа T).</param>
        /// <param name="createNewObjectFunc">Функция, создающая новый объект типа T.</param>
        /// <param name="createNewDirectoryFunc">Функция, создающая новый каталог типа T.</param>
        /// <param name="additionalPasteAction">Дополнительное действие для выполнения после вставки данных.</param>
        /// <returns>Экземпляр CopyPastePopupMenu, в котором хранятся стандартные команды и элементы меню Cut, Copy, Paste, InsertButton и Delete.</returns>
        public static CopyPastePopupMenu InitializeCopyPaste(
            CommonFields commonFields, TreeList treeList, BarManager barManager,
            string clipboardDataFormatName = default, Func<T> createNewObjectFunc = default, Func<T> createNewDirectoryFunc = default, Action additionalPasteAction = default)
        {
            // The format name falls back to the type name, so trees of the same T share clipboard
            // data unless a caller gives a distinct name.
            if (string.IsNullOrEmpty(clipboardDataFormatName))
                clipboardDataFormatName = typeof(T).Name;
            if (createNewObjectFunc == null)
                createNewObjectFunc = () => new T();
            // The third argument tells the menu whether a directory factory exists; the
            // insert-directory handler is subscribed only in that case.
            var copyPastePopupMenu = new CopyPastePopupMenu(barManager, commonFields, createNewDirectoryFunc != null);
            copyPastePopupMenu.InsertButton.ItemClick += (sender, e) => InsertNewObject(treeList, createNewObjectFunc());
            if (createNewDirectoryFunc != null)
                copyPastePopupMenu.InsertDirectoryButton.ItemClick += (sender, e) => InsertNewObject(treeList, createNewDirectoryFunc());
            copyPastePopupMenu.DeleteButton.ItemClick += (sender, e) => DeleteObjects(treeList);
            copyPastePopupMenu.CopyButton.ItemClick += (sender, e) => CopyObjects(treeList, clipboardDataFormatName);
            copyPastePopupMenu.CutButton.ItemClick += (sender, e) => CutObjects(treeList, clipboardDataFormatName);
            copyPastePopupMenu.PasteButton.ItemClick += (sender, e) => PasteObjects(treeList, clipboardDataFormatName);
            // Subscribed after the paste handler, so on a menu click it runs once the pasted items
            // are already in the data source.
            if (additionalPasteAction != null)
                copyPastePopupMenu.PasteButton.ItemClick += (sender, e) => additionalPasteAction();
            treeList.MouseUp += (sender, e) =>
            {
                // The menu appears only for a right-button release while the tree is not editing
                // or dragging.
                if (e.Button != MouseButtons.Right || treeList.State != TreeListState.Regular)
                    return;
                // Button states are recomputed on every right-click, because the clipboard content
                // and selection may have changed since the last one.
                copyPastePopupMenu.CopyButton.Enabled = treeList.VisibleNodesCount > 0;
                copyPastePopupMenu.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(clipboardDataFormatName);
                copyPastePopupMenu.DeleteButton.Enabled = copyPastePopupMenu.CutButton.Enabled = IsWritableNodeSelected(treeList);
                // Other hit areas, such as column headers, get no popup.
                switch (treeList.CalcHitInfo(e.Location).HitInfoType)
                {
                    case HitInfoType.Empty:
                    case HitInfoType.Button:
                    case HitInfoType.Cell:
                        copyPastePopupMenu.ShowPopup(((TreeList)sender).PointToScreen(e.Location));
                        break;
                }
            };
            treeList.KeyDown += (sender, e) => SetKeyEvents((TreeList)sender, e, clipboardDataFormatName, createNewObjectFunc, createNewDirectoryFunc, additionalPasteAction);
            treeList.DragOver += (sender, e) => SetEffect(treeList, e);
            treeList.DragDrop += (sender, e) => MoveObjects(treeList, e);
            treeList.KeyPress += SetKeys;
            return copyPastePopupMenu;
        }

        /// <summary>
        /// True when at least one selected record is writable, which enables both Cut and Delete.
        /// </summary>
        private static bool IsWritableNodeSelected(TreeList treeList)
        {
            if (treeList.VisibleNodesCount <= 0)
                return false;
            return treeList.Selection.Any(e => !GetDataRecordByNode(treeList, e).IsReadOnly);
        }

        /// <summary>
        /// With Ctrl held, the event is marked handled for any key, not only the ones matched here.
        /// Without Ctrl, only Delete and Insert are consumed.
        /// </summary>
        private static void SetKeyEvents(TreeList treeList, KeyEventArgs e, string clipboardDataFormatName, Func<T> createNewObjectFunc, Func<T> createNewDirectoryFunc, Action additionalPasteAction)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        SelectAllObjects(treeList);
                        break;
                    // Ctrl+Insert creates a directory and plain Insert creates an object;
                    // Ctrl+Insert does nothing when no directory factory was given.
                    case Keys.Insert:
                        if (createNewDirectoryFunc != null)
                            InsertNewObject(treeList, createNewDirectoryFunc());
                        break;
                    case Keys.C:
                        CopyObjects(treeList, clipboardDataFormatName);
                        break;
                    case Keys.X:
                        CutObjects(treeList, clipboardDataFormatName);
                        break;
                    case Keys.V:
                        // Unlike the menu, where Paste is simply disabled, the keyboard path
                        // checks the format itself; the extra action runs only after an actual
                        // paste.
                        if (!CopyPaste<T>.CheckDataFormat(clipboardDataFormatName))
                            break;
                        PasteObjects(treeList, clipboardDataFormatName);
                        if (additionalPasteAction == null)
                            break;
                        additionalPasteAction();
                        break;
                }

                e.Handled = true;
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        DeleteObjects(treeList);
                        e.Handled = true;
                        break;
                    case Keys.Insert:
                        InsertNewObject(treeList, createNewObjectFunc());
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Suppresses the two listed character codes in KeyPress, so that the matching Ctrl
        /// shortcuts already handled in KeyDown do not also reach the tree as typed characters.
        /// </summary>
        private static void SetKeys(object sender, KeyPressEventArgs e)
        {
            e.Handled = e.KeyChar == 22 || e.KeyChar == 24;
        }

        private static void SelectAllObjects(TreeList treeList)
        {
            treeList.SelectAll();
        }

        private static bool IsWritable(T dataObject)
        {
            return !dataObject.IsReadOnly;
        }

        /// <summary>
        /// The selected records plus all descendants of selected directories, keeping only writable
        /// ones, without duplicates. Example: selecting writable folder A that holds read-only R
        /// and writable B copies A and B.
        /// </summary>
        private static void CopyObjects(TreeList treeList, string clipboardDataFormatName)
        {
            var objects1 = treeList.Selection.Select(treeList.GetDataRecordByNode).OfType<T>().ToArray();
            var objects2 = GetDataSource(treeList);
            CopyPaste<T[]>.Copy(objects1.Concat(objects1.SelectMany(e => GetChildObjects(objects2, e))).Where(IsWritable).ToArray().Distinct().ToArray(), clipboardDataFormatName);
        }

        /// <summary>
        /// Walks the flat collection by ParentID, expanding only directories; a non-directory
        /// yields an empty sequence.
        /// </summary>
        private static IEnumerable<T> GetChildObjects(ICollection<T> dataSource, T dataObject)
        {
            if (!dataObject.IsDirectory)
                return new T[0];
            var objects = dataSource.Where(e => e.ParentID == dataObject.ID).ToArray();
            return objects.Concat(objects.SelectMany(e => GetChildObjects(dataSource, e)));
        }

        /// <summary>
        /// Cut puts writable records on the clipboard and then deletes the selection under the
        /// usual delete rules.
        /// </summary>
        private static void CutObjects(TreeList treeList, string clipboardDataFormatName)
        {
            CopyObjects(treeList, clipboardDataFormatName);
            DeleteObjects(treeList);
        }

        private static void PasteObjects(TreeList treeList, string clipboardDataFormatName)
        {
            // Returns early on an empty or absent clipboard payload, so nothing is removed or
            // inserted.
            var objects = CopyPaste<T[]>.Paste(clipboardDataFormatName);
            if (objects == null || !objects.Any())
                return;
            RemoveItemsFromSource(treeList, objects);
            InsertObjects(treeList, objects);
        }

        /// <summary>
        /// Removes any existing items that report equality with a pasted item, so a paste replaces
        /// them instead of duplicating them. Items whose type does not implement
        /// IEquatable&lt;T&gt; are never matched.
        /// </summary>
        internal static void RemoveItemsFromSource(TreeList treeList, IEnumerable<T> objects)
        {
            // The focused record is captured before removal and focus is restored by its ID after
            // the refresh.
            var focusedDataObject = GetDataRecordByNode(treeList, treeList.FocusedNode);
            var dataSource = GetDataSource(treeList);
            foreach (var dataObject in objects)
            {
                var equalObjects = dataSource.Where(e => e is IEquatable<T> equatable && equatable.Equals(dataObject)).ToArray();
                foreach (var equalObject in equalObjects)
                    dataSource.Remove(equalObject);
            }

            treeList.RefreshDataSource();
            if (focusedDataObject == null)
                return;
            treeList.FocusedNode = treeList.FindNodeByKeyID(focusedDataObject.ID);
        }

        private static void InsertNewObject(TreeList treeList, T insertObject)
        {
            InsertObjects(treeList, new T[1] { insertObject });
        }

        private static void InsertObjects(TreeList treeList, T[] insertObjects)
        {
            if (insertObjects == null || insertObjects.Length == 0)
                return;
            var dataSource = GetDataSource(treeList);

            // The parent is the focused node when it is a writable directory. Otherwise it is the
            // focused node's own parent, unless that parent is missing or read-only, in which case
            // the tree root is used.
            Guid parentId;
            if (treeList.FocusedNode != null)
            {
                var dataRecordByNode = GetDataRecordByNode(treeList, treeList.FocusedNode);
                if (!dataRecordByNode.IsDirectory || dataRecordByNode.IsReadOnly)
                {
                    if (treeList.FocusedNode.ParentNode == null || GetDataRecordByNode(treeList, treeList.FocusedNode.ParentNode).IsReadOnly)
                        parentId = (Guid)treeList.RootValue;
                    else
                        parentId = dataRecordByNode.ParentID;
                }
                else
                    parentId = dataRecordByNode.ID;
            }
            else
                parentId = (Guid)treeList.RootValue;
            // BeginUpdate/EndUpdate batch the additions so the tree rebuilds once.
            treeList.BeginUpdate();
            for (var index = 0; index < insertObjects.Length; ++index)
            {
                var insertObject = insertObjects[index];
                // Only items whose parent is not in the same batch are re-parented, so pasted
                // subtrees stay intact. Example: pasting folder A and child B with B.ParentID =
                // A.ID re-parents A only.
                if (!insertObjects.Any(e => e.ID == insertObject.ParentID))
                    insertObject.ParentID = parentId;
                dataSource.Add(insertObject);
            }

            treeList.EndUpdate();
            // Focuses and expands the first inserted item; if the tree has no node with that ID,
            // focus is left as is.
            var node = treeList.FindNodeByKeyID(insertObjects.First().ID);
            if (node == null)
                return;
            treeList.SetFocusedNode(node);
            treeList.FocusedNode.Expanded = true;
        }

        private static void DeleteObjects(TreeList treeList)
        {
            treeList.BeginUpdate();
            // The selection is rebuilt to hold only deletable nodes before DeleteSelectedNodes
            // runs.
            var array = treeList.Selection.ToArray();
            treeList.Selection.Clear();
            // Holding Ctrl while deleting bypasses the read-only check, so every selected node is
            // deleted.
            var control = Control.ModifierKeys == Keys.Control;
            for (var index = 0; index < array.Length; ++index)
            {
                var node = array[index];
                if (control || IsDeleteNodeEnabled(node))
                    treeList.SelectNode(node);
            }

            treeList.DeleteSelectedNodes();
            treeList.EndUpdate();
        }

        /// <summary>
        /// A node may be deleted only if it and every descendant are writable; one read-only
        /// descendant blocks the whole subtree.
        /// </summary>
        private static bool IsDeleteNodeEnabled(TreeListNode node)
        {
            var dataObject = (T)node.TreeList.GetDataRecordByNode(node);
            if (dataObject.IsReadOnly)
                return false;
            if (!node.HasChildren)
                return true;
            foreach (TreeListNode childNode in node.Nodes)
            {
                if (!IsDeleteNodeEnabled(childNode))
                    return false;
            }

            return true;
        }

        private static ICollection<T> GetDataSource(TreeList treeList)
        {
            // Unwraps a BindingSource when present. Every edit in this class goes to the returned
            // collection, so any other data source type throws here.
            var bindingSource = treeList.DataSource as BindingSource;
            var dataSource = bindingSource != null
                ? bindingSource.DataSource as ICollection<T>
                : treeList.DataSource as ICollection<T>;
            if (dataSource == null)
                throw new ArgumentNullException("treeList.DataSource as ICollection<T>", $"treeList.DataSource ({treeList.DataSource}) is not {typeof(ICollection<T>)}");
            return dataSource;
        }

        /// <summary>
        /// A move is allowed when the drop point is empty space or a writable directory, and only
        /// when the drag carries a tree node.
        /// </summary>
        private static void SetEffect(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            var treeList = (TreeList)sender;
            var hitNode = GetHitNode(treeList, e.KeyState);
            var dataRecordByNode = GetDataRecordByNode(treeList, hitNode);
            if (hitNode != null && (dataRecordByNode == null || !dataRecordByNode.IsDirectory || dataRecordByNode.IsReadOnly))
                return;
            if (!e.Data.GetDataPresent(NodePointer))
                return;
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Only acts on a move that SetEffect accepted.
        /// </summary>
        private static void MoveObjects(object sender, DragEventArgs e)
        {
            if (e.Effect != DragDropEffects.Move)
                return;
            var treeList = (TreeList)sender;
            var focusedNode = GetHitNode(treeList, e.KeyState);
            Guid rootValue;
            // The target parent is resolved by the same rule as in InsertObjects, but from the
            // node under the cursor instead of the focused node.
            if (focusedNode != null)
            {
                var dataRecordByNode = GetDataRecordByNode(treeList, focusedNode);
                if (!dataRecordByNode.IsDirectory || dataRecordByNode.IsReadOnly)
                {
                    if (focusedNode.ParentNode == null || GetDataRecordByNode(treeList, focusedNode.ParentNode).IsReadOnly)
                        rootValue = (Guid)treeList.RootValue;
                    else
                        rootValue = dataRecordByNode.ParentID;
                }
                else
                    rootValue = dataRecordByNode.ID;
            }
            else
                rootValue = (Guid)treeList.RootValue;
            // Skips the drop target itself and any selected node that is an ancestor of the
            // target, so a folder is never placed inside its own subtree. Read-only records keep
            // their parent.
            foreach (var current in treeList.Selection.Where(node => node != focusedNode && (focusedNode == null || !focusedNode.HasAsParent(node))))
            {
                var rootDirectory = (ITreeDataObject)treeList.GetDataRecordByNode(current);
                if (!rootDirectory.IsReadOnly)
                    rootDirectory.ParentID = rootValue;
            }

            treeList.RefreshDataSource();
            if (treeList.FocusedNode != null)
                treeList.MakeNodeVisible(treeList.FocusedNode);
            // Resetting the effect after the records are re-parented prevents the tree from also
            // running its own node move.
            e.Effect = DragDropEffects.None;
        }

        private static T GetDataRecordByNode(TreeList treeList, TreeListNode node)
        {
            return (T)treeList.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Uses the current mouse position, not the drag event's point. When bit 4 of the key state
        /// is set, the target moves up to the hit node's parent, which is null for a top-level node
        /// and so means the root.
        /// </summary>
        private static TreeListNode GetHitNode(TreeList treeList, int keyState)
        {
            var hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            if (hitInfo.Node == null)
                return null;
            if ((keyState & 4) != 0)
                return hitInfo.Node.ParentNode;
            return hitInfo.Node;
        }

        /// <summary>
        /// Type used as the drag data format in SetEffect; a drag counts as a node drag only if its
        /// data contains this type.
        /// </summary>
        private static readonly Type NodePointer = typeof(TreeListNode);
    }
}
