/*
 * Lets users insert, delete, copy, cut and paste rows in a DevExpress grid view bound to a
 * List<T>, using a popup menu and keyboard shortcuts. InitializeCopyPaste attaches the handlers.
 * Each action finds the bound list through getCollection, changes it, then refreshes the grid and
 * resets focus and selection. Copy passes the selected rows as a T[] to CopyPaste under a format
 * name that defaults to the type name. Paste first removes list items equal to the pasted ones,
 * then inserts the pasted rows.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AGInterfaces.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public static class GridCopyPasteHelper<T> where T : new()
    {
        public static void InitializeCopyPaste(CommonFields commonFields, GridView gridView, BarManager barManager, string clipboardDataFormatName = null,
            Func<T> createNewObjectFunc = null)
        {
            if (string.IsNullOrEmpty(clipboardDataFormatName))
                clipboardDataFormatName = typeof(T).Name;

            createNewObjectFunc = createNewObjectFunc ?? (() => new T());
            var menu = new CopyPastePopupMenu(barManager, commonFields, false);

            gridView.PopupMenuShowing += (s, e) =>
            {
                // The clipboard is checked each time the menu opens, so Paste is enabled only
                // while data of this format is present.
                menu.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(clipboardDataFormatName);
                menu.ShowPopup(gridView.GridControl.PointToScreen(e.Point));
            };

            gridView.KeyDown += (e, f) => { KeyDown(e, f, clipboardDataFormatName, createNewObjectFunc); };
            gridView.KeyPress += (e, f) => { KeyPress(e, f); };

            menu.InsertButton.ItemClick += (e, f) => { InsertItem(gridView, createNewObjectFunc()); };
            menu.DeleteButton.ItemClick += (e, f) => { DeleteItems(gridView); };
            menu.CopyButton.ItemClick += (e, f) => { CopyItems(gridView, clipboardDataFormatName); };
            menu.CutButton.ItemClick += (e, f) => { CutItems(gridView, clipboardDataFormatName); };
            menu.PasteButton.ItemClick += (e, f) => { PasteItems(gridView, clipboardDataFormatName); };
        }

        private static void KeyDown(object sender, KeyEventArgs e, string clipboardDataFormatName, Func<T> createNewObjectFunc)
        {
            var gridView = (GridView)sender;
            if (e.Control)
            {
                if (e.KeyCode == Keys.A)
                    SelectItems(gridView);
                else if (e.KeyCode == Keys.C)
                    CopyItems(gridView, clipboardDataFormatName);
                else if (e.KeyCode == Keys.X)
                    CutItems(gridView, clipboardDataFormatName);
                else if (e.KeyCode == Keys.V)
                    PasteItems(gridView, clipboardDataFormatName);
                // Every Ctrl combination is marked handled, including ones not matched above, so
                // the grid's own Ctrl shortcuts never run.
                e.Handled = true;
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Insert:
                    InsertItem(gridView, createNewObjectFunc());
                    e.Handled = true;
                    return;
                case Keys.Delete:
                    DeleteItems(gridView);
                    e.Handled = true;
                    return;
            }
        }

        private static void KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters 22 and 24 are swallowed so they do not reach the grid's editor after
            // KeyDown has acted. All other characters pass through.
            e.Handled = e.KeyChar == 22 || e.KeyChar == 24;
        }

        private static void SelectItems(ColumnView view) => view.SelectAll();
        /// <summary>
        /// OfType keeps only row objects that are T, which drops null rows.
        /// </summary>
        private static void CopyItems(ColumnView view, string dataFormatName) =>
            CopyPaste<T[]>.Copy(view.GetSelectedRows().Select(view.GetRow).OfType<T>().ToArray(), dataFormatName);

        private static void CutItems(ColumnView view, string dataFormatName)
        {
            // Copy must come first, because deleting clears the selected rows it reads.
            CopyItems(view, dataFormatName);
            DeleteItems(view);
        }

        private static void PasteItems(ColumnView view, string dataFormatName)
        {
            T[] items = CopyPaste<T[]>.Paste(dataFormatName);
            // A null or empty clipboard result leaves the list untouched.
            if (items == null || !items.Any())
                return;

            RemoveExistingItems(view, items);
            AddItems(view, items);
        }

        private static void RemoveExistingItems(BaseView view, IEnumerable<T> items)
        {
            var collection = getCollection(view);

            foreach (T item in items)
            {
                // Only list items implementing IEquatable<T> can match, so other types are never
                // replaced and pasting them adds duplicates. ToArray takes the matches before any
                // removal, so the list is not changed while it is being enumerated.
                var matchingItems = collection.Where(x => x is IEquatable<T> equatable && equatable.Equals(item)).ToArray();
                for (int i = 0; i < matchingItems.Length; ++i)
                {
                    collection.Remove(matchingItems[i]);
                }
            }
            
            view.GridControl.RefreshDataSource();
        }

        private static void InsertItem(ColumnView view, T item) =>
            AddItems(view, new[] { item });

        private static void AddItems(ColumnView view, ICollection<T> items)
        {
            var collection = getCollection(view);

            view.BeginUpdate();
            // Items go in at the data-source index of the last selected row and push that row
            // down. With rows at data indexes 2 and 5 selected, they are inserted at 5. With
            // nothing selected, they are appended.
            int index = view.GetSelectedRows().Any() ? view.GetDataSourceRowIndex(view.GetSelectedRows().LastOrDefault()) : collection.Count;
            // Three items inserted at index 5 give lastIndex 7, so the new rows alone end up
            // selected.
            int lastIndex = index + items.Count - 1;
            view.ClearSelection();

            collection.InsertRange(index, items);

            view.GridControl.RefreshDataSource();
            view.FocusedRowHandle = view.GetRowHandle(index);
            view.SelectRange(view.GetRowHandle(index), view.GetRowHandle(lastIndex));
            view.EndUpdate();
        }

        private static void DeleteItems(ColumnView view)
        {
            var collection = getCollection(view);
            
            view.BeginUpdate();
            var selectedRows = view.GetSelectedRows();

            int index = view.GetVisibleIndex(view.FocusedRowHandle);
            // Walking backwards keeps the visible indexes of rows not yet deleted unchanged. Each
            // deleted row above the focused one shifts the focus index up by one. Focused at 4
            // with rows 1 and 4 selected, index becomes 3, which then holds the row that followed
            // the old focus.
            for (int i = selectedRows.Length - 1; i >= 0; --i)
            {
                int row = selectedRows[i];
                if (view.GetVisibleIndex(row) < index)
                    --index;

                view.DeleteRow(row);
            }

            // This clamps focus to the last row when deleting at the end. An emptied list gives
            // -1.
            if (index >= collection.Count)
                index = collection.Count - 1;

            view.FocusedRowHandle = view.GetVisibleRowHandle(index);
            view.SelectRow(view.FocusedRowHandle);
            view.EndUpdate();
        }

        private static System.Collections.Generic.List<T> getCollection(BaseView view)
        {
            var bindingSource = view.GridControl.DataSource as System.Windows.Forms.BindingSource;
            // A BindingSource is unwrapped. Otherwise the grid's DataSource itself must be the
            // list.
            var collection = (bindingSource != null ? bindingSource.DataSource : view.GridControl.DataSource) as System.Collections.Generic.List<T>;
            // Any source that is not a List<T>, including null, throws, so every action here
            // requires a list binding.
            if (collection == null)
                throw new ArgumentNullException($"Must be a List<{typeof(T).FullName}>", nameof(view));
            return collection;
        }
    }
}
