/*
 * Adds copy, cut, paste, insert, delete and drag-and-drop editing to a DevExpress TreeList whose
 * rows are ITreeDataObject records linked by ID and ParentID. InitializeCopyPaste creates a popup
 * menu and hooks menu clicks, mouse, key and drag events, so every later action flows through
 * these handlers. Each action reads and changes the ICollection<T> behind the tree, found by
 * GetSources, then refreshes the tree. The clipboard carries arrays of T under a format name, and
 * pasting re-inserts them under a destination chosen from the focused node. Read-only records are
 * skipped when copying or moving, and read-only parents are never chosen as a destination.
 */
using AGInterfaces;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.Localization;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.ViewInfo;

namespace AutoGRAPHShell.UI
{
    public static partial class TreeListCopyPasteHelper<T> where T : ITreeDataObject, new()
    {
        /// <summary>
        /// Should be called once per tree: every call adds more handlers to the same tree events.
        /// With no format name, the clipboard format defaults to the name of T, so trees of the
        /// same record type share clipboard data. The insert-directory button and Ctrl+Insert work
        /// only when createNewDirectoryFunc is given, and additionalPasteAction runs after the
        /// built-in paste.
        /// </summary>
        public static CopyPastePopupMenu InitializeCopyPaste(CommonFields commonFields,
            TreeList treeList,
            BarManager barManager,
            string clipboardDataFormatName = null,
            Func<T> createNewObjectFunc = null,
            Func<T> createNewDirectoryFunc = null,
            Action additionalPasteAction = null)
        {
            TreeList tree = treeList;
            Action paste = additionalPasteAction;

            if (string.IsNullOrEmpty(clipboardDataFormatName))
            {
                clipboardDataFormatName = typeof(T).Name;
            }

            if (createNewObjectFunc == null)
            {
                createNewObjectFunc = () => new T();
            }

            // The last argument tells the menu whether to offer directory creation.
            var copyPastePopupMenu = new CopyPastePopupMenu(barManager, commonFields, createNewDirectoryFunc != null);

            copyPastePopupMenu.InsertButton.ItemClick += (e, f) => InsertNew(tree, createNewObjectFunc());
            if (createNewDirectoryFunc != null)
                copyPastePopupMenu.InsertDirectoryButton.ItemClick += (e, f) => InsertNew(tree, createNewDirectoryFunc());
            copyPastePopupMenu.DeleteButton.ItemClick += (e, f) => DeleteCurrent(tree);
            copyPastePopupMenu.CopyButton.ItemClick += (e, f) => Copy(tree, clipboardDataFormatName);
            copyPastePopupMenu.CutButton.ItemClick += (e, f) => Cut(tree, clipboardDataFormatName);
            copyPastePopupMenu.PasteButton.ItemClick += (e, f) => Paste(tree, clipboardDataFormatName);
            // Added as a second handler, so on a menu click it runs after Paste.
            if (paste != null)
                copyPastePopupMenu.PasteButton.ItemClick += (e, f) => paste();

            tree.MouseUp += (e, f) => Tree_MouseUp(tree, f, copyPastePopupMenu, clipboardDataFormatName);
            tree.KeyDown += (e, f) => Tree_KeyDown(tree, f, clipboardDataFormatName, createNewObjectFunc, createNewDirectoryFunc, paste);
            tree.DragOver += Tree_TreeDragOver;
            tree.DragDrop += Tree_TreeDragDrop;
            tree.KeyPress += Tree_KeyPress;

            return copyPastePopupMenu;
        }

        /// <summary>
        /// Drag-over accepts only drag data of this type, so only tree nodes can be dropped.
        /// </summary>
        private static readonly Type draggingType = typeof(TreeListNode);

        /// <summary>
        /// Returns false when no nodes are visible, otherwise true if at least one selected record
        /// is writable. Every selected record must be a T, or the cast throws.
        /// </summary>
        private static bool CanCopy(TreeList tree)
        {
            if (tree.VisibleNodesCount <= 0)
                return false;

            return tree.Selection.Any(f => !((T)tree.GetDataRecordByNode(f)).IsReadOnly);
        }

        /// <summary>
        /// Menu states are refreshed on each right-click so they match the current selection and
        /// clipboard.
        /// </summary>
        private static void Tree_MouseUp(TreeList tree, MouseEventArgs eventArgs, CopyPastePopupMenu menu, string format)
        {
            if (eventArgs.Button != MouseButtons.Right || tree.State != TreeListState.Regular)
                return;

            menu.CopyButton.Enabled = tree.VisibleNodesCount > 0;
            menu.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(format);
            menu.DeleteButton.Enabled = menu.CutButton.Enabled = CanCopy(tree);

            var hitInfo = tree.CalcHitInfo(eventArgs.Location);
            // The popup appears only for these three hit-info kinds; clicks elsewhere enable the
            // buttons but show nothing.
            if (hitInfo.HitInfoType == (HitInfoType)12
                || hitInfo.HitInfoType == (HitInfoType)1
                || hitInfo.HitInfoType == (HitInfoType)15)
            {
                menu.ShowPopup(tree.PointToScreen(eventArgs.Location));
            }
        }

        private static void Tree_KeyDown(TreeList tree, KeyEventArgs eventArgs, string format, Func<T> createNewObjectFunc, Func<T> createNewDirectoryFunc, Action paste)
        {
            if (eventArgs.Control)
            {
                switch (eventArgs.KeyCode)
                {
                    case Keys.Insert:
                        if (createNewDirectoryFunc != null)
                            InsertNew(tree, createNewDirectoryFunc());
                        break;
                    case Keys.A:
                        SelectAll(tree);
                        break;
                    case Keys.C:
                        Copy(tree, format);
                        break;
                    case Keys.X:
                        Cut(tree, format);
                        break;
                    case Keys.V:
                        if (CopyPaste<T>.CheckDataFormat(format))
                        {
                            Paste(tree, format);
                            paste?.Invoke();
                        }

                        break;
                }

                // Any Ctrl combination is marked handled here, including keys with no case above,
                // so the tree's own Ctrl shortcuts do not run.
                eventArgs.Handled = true;
                return;
            }

            switch (eventArgs.KeyCode)
            {
                case Keys.Insert:
                    InsertNew(tree, createNewObjectFunc());
                    eventArgs.Handled = true;
                    break;
                case Keys.Delete:
                    DeleteCurrent(tree);
                    eventArgs.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Swallows these two control characters so the keys handled in Tree_KeyDown are not also
        /// taken as typed input.
        /// </summary>
        private static void Tree_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = e.KeyChar == '\x16' || e.KeyChar == '\x18';
        }

        #region CopyPaste

        private static void SelectAll(TreeList tree)
        {
            tree.SelectAll();
        }

        /// <summary>
        /// Copies the selected records plus all their descendants, minus read-only ones. Distinct
        /// removes duplicates when a child is selected along with its folder: selecting folder A
        /// (holding B, which holds C) and B gives [A,B] + [B,C] + [C], stored as [A,B,C].
        /// </summary>
        private static void Copy(TreeList tree, string format)
        {
            var selectedItems = tree.Selection.Select(tree.GetDataRecordByNode).OfType<T>().ToArray();
            var sources = GetSources(tree);

            selectedItems = selectedItems.Concat(selectedItems.SelectMany(e => GetAllChild(sources, e))).Where(e => !e.IsReadOnly).ToArray();

            CopyPaste<T[]>.Copy(selectedItems.Distinct().ToArray(), format);
        }

        /// <summary>
        /// Finds descendants by matching ParentID to ID across the whole collection, not the
        /// visible nodes, so collapsed or filtered children are included. Non-directories have no
        /// children.
        /// </summary>
        private static IEnumerable<T> GetAllChild(ICollection<T> source, T parent)
        {
            if (!parent.IsDirectory)
                return new T[0];

            var children = source.Where(e => e.ParentID == parent.ID).ToArray();

            return children.Concat(children.SelectMany(e => GetAllChild(source, e)));
        }

        private static void Cut(TreeList tree, string format)
        {
            // The copy must come first, while the selection still exists, so the clipboard holds
            // the items before DeleteCurrent runs.
            Copy(tree, format);
            DeleteCurrent(tree);
        }

        private static void Paste(TreeList tree, string format)
        {
            var clippedData = CopyPaste<T[]>.Paste(format);

            if (clippedData == null || !clippedData.Any())
                return;

            // Existing records equal to the pasted ones are removed first, so pasting replaces
            // them instead of adding duplicates, for example when pasting back cut items.
            RemoveItems(tree, clippedData);
            InsertNew(tree, clippedData);
        }

        /// <summary>
        /// Only records that implement IEquatable&lt;T&gt; can match and be removed. Focus is
        /// stored as the record and found again by ID after the refresh, because the old node may
        /// no longer exist.
        /// </summary>
        internal static void RemoveItems(TreeList tree, IEnumerable<T> clippedData)
        {
            var focusedNode = (T)tree.GetDataRecordByNode(tree.FocusedNode);
            var list = GetSources(tree);

            foreach (var clippedObj in clippedData)
            {
                var sameItems = list.Where(e => e is IEquatable<T> equatable && equatable.Equals(clippedObj)).ToArray();

                foreach (var sameItem in sameItems)
                    list.Remove(sameItem);
            }

            tree.RefreshDataSource();

            if (focusedNode != null)
            {
                var node = tree.FindNodeByKeyID(focusedNode.ID);
                tree.FocusedNode = node;
            }
        }

        /// <summary>
        /// Wraps a single record in an array so both insert paths share the destination logic.
        /// </summary>
        private static void InsertNew(TreeList tree, T parent)
        {
            InsertNew(tree, new[] { parent });
        }

        /// <summary>
        /// Chooses a destination: the focused node if it is a writable directory, else its parent
        /// if that parent is writable, else the tree's root value, which must be a Guid.
        /// </summary>
        private static void InsertNew(TreeList tree, T[] parents)
        {
            if (parents == null || parents.Length == 0)
                return;

            var source = GetSources(tree);

            Guid destination;
            if (tree.FocusedNode != null)
            {
                var focusedItem = (T)tree.GetDataRecordByNode(tree.FocusedNode);
                if (focusedItem.IsDirectory && !focusedItem.IsReadOnly)
                    destination = focusedItem.ID;
                else if (tree.FocusedNode.ParentNode != null)
                {
                    var parentItem = GetData(tree, tree.FocusedNode.ParentNode);
                    if (!parentItem.IsReadOnly)
                    {
                        destination = focusedItem.ParentID;
                    }
                    else
                    {
                        destination = (Guid)tree.RootValue;
                    }
                }
                else
                {
                    destination = (Guid)tree.RootValue;
                }
            }
            else
            {
                destination = (Guid)tree.RootValue;
            }

            tree.BeginUpdate();

            for (int i = 0; i < parents.Length; i++)
            {
                var parent = parents[i];
                // Only records whose parent is not in the same batch are moved to the destination,
                // so pasted subtrees keep their shape. Pasting [A, B with ParentID = A.ID] onto
                // folder F sets A.ParentID = F.ID and leaves B under A.
                if (!parents.Any(e => parent.ParentID == e.ID))
                    parent.ParentID = destination;

                source.Add(parent);
            }

            tree.EndUpdate();

            // The first inserted record gets focus and is expanded; if the tree has no node for
            // its ID, focus is left unchanged.
            var node = tree.FindNodeByKeyID(parents.First().ID);
            if (node != null)
            {
                tree.SetFocusedNode(node);
                tree.FocusedNode.Expanded = true;
            }
        }

        /// <summary>
        /// A node counts as read-only if it, or any node below it at any depth, is read-only.
        /// </summary>
        private static bool IsReadOnly(TreeListNode parentNode)
        {
            var data = (T)parentNode.TreeList.GetDataRecordByNode(parentNode);

            if (data.IsReadOnly)
                return true;

            if (!parentNode.HasChildren)
                return false;

            foreach (var node in parentNode.Nodes)
            {
                if (IsReadOnly((TreeListNode)node))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts a collection bound directly or wrapped in a BindingSource. Any other data
        /// source, not just null, raises ArgumentNullException.
        /// </summary>
        private static ICollection<T> GetSources(TreeList tree)
        {
            var source = tree.DataSource as BindingSource;

            var sources = source != null ? source.DataSource as ICollection<T> : tree.DataSource as ICollection<T>;

            if (sources == null)
                throw new ArgumentNullException(nameof(tree.DataSource), $"DataSource In TreeList[{tree.Name}] is Null.");

            return sources;
        }
        #endregion

        #region DragAndDrop
        private static void Tree_TreeDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            var tree = (TreeList)sender;
            // The target is taken from the current mouse position, not from the event arguments.
            var node = GetNodeByKey(tree, e.KeyState);
            var data = GetData(tree, node);

            // Dropping on empty space (no node) is allowed and goes to the root. Over a node, only
            // a writable directory accepts the drop.
            if (node != null && (data == null || !data.IsDirectory || data.IsReadOnly))
                return;

            if (e.Data.GetDataPresent(draggingType))
                e.Effect = DragDropEffects.Move;
        }
        private static void Tree_TreeDragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect != DragDropEffects.Move)
                return;

            var tree = (TreeList)sender;
            var node = GetNodeByKey(tree, e.KeyState);

            // Same destination rules as InsertNew, but based on the node under the mouse instead
            // of the focused node.
            Guid destination;
            if (node != null)
            {
                var nodeItem = GetData(tree, node);
                if (nodeItem.IsDirectory && !nodeItem.IsReadOnly)
                    destination = nodeItem.ID;
                else if (node.ParentNode != null && !GetData(tree, node.ParentNode).IsReadOnly)
                    destination = nodeItem.ParentID;
                else
                    destination = (Guid)tree.RootValue;
            }
            else
            {
                destination = (Guid)tree.RootValue;
            }

            // Leaves out the target node and any selected node that is an ancestor of the target,
            // so a folder is never moved into itself or its own subtree.
            foreach (var treeListNode in tree.Selection.Where(n => n != node && (node == null || !node.HasAsParent(n))))
            {
                var item = (ITreeDataObject)tree.GetDataRecordByNode(treeListNode);
                if (item.IsReadOnly)
                    continue;

                item.ParentID = destination;
            }

            // Only ParentID values were changed, so the tree must re-read the data to rebuild its
            // hierarchy.
            tree.RefreshDataSource();

            if (tree.FocusedNode != null)
                tree.MakeNodeVisible(tree.FocusedNode);

            e.Effect = DragDropEffects.None;
        }

        private static T GetData(TreeList tree, TreeListNode node)
        {
            return (T)tree.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Returns null over empty space. When the key state has bit value 4 set, the hovered
        /// node's parent is used instead, which can also be null for a top-level node.
        /// </summary>
        private static TreeListNode GetNodeByKey(TreeList tree, int keyState)
        {
            var info = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));
            if (info.Node == null)
                return null;
            if ((keyState & 4) != 0)
                return info.Node.ParentNode;
            return info.Node;
        }
        #endregion
    }
}
