/*
 * Adds clipboard copy, cut and paste, row insert and delete, and select-all to a DevExpress
 * GridView whose rows are T objects kept in a List<T>. InitializeCopyPaste wires a popup menu and
 * key handlers to the private operations. Copy puts the selected T rows on the clipboard as a T[]
 * under a named format, and Paste reads them back. Deletes and paste de-duplication edit the list
 * that GetBindingList extracts from the grid's data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using AGInterfaces.Localization;
using AutoGRAPHShell.UI.Localization.L2;

namespace AutoGRAPHShell.UI
{
    public static partial class GridCopyPasteHelper<T> where T : new()
    {
        public static void InitializeCopyPaste(CommonFields commonFields, GridView gridView, BarManager barManager,
            string clipboardDataFormatName = null, Func<T> createNewObjectFunc = null)
        {
            // If no factory is given, Insert falls back to T's parameterless constructor, which
            // the new() constraint guarantees.
            if (createNewObjectFunc == null)
                createNewObjectFunc = () => new T();

            // The format name defaults to the type's short name, so grids of the same T share
            // clipboard data unless a name is given.
            if (string.IsNullOrEmpty(clipboardDataFormatName))
                clipboardDataFormatName = typeof(T).Name;

			// One menu per call; each handler below captures it together with this grid and
			// format.
			var _cmClipbord = new CopyPastePopupMenu(barManager, commonFields, false);

            //Attach events
            _cmClipbord.InsertButton.ItemClick += (e, f) => Insert(gridView, createNewObjectFunc());
            _cmClipbord.DeleteButton.ItemClick += (e, f) => Delete(gridView);
            _cmClipbord.CopyButton.ItemClick += (e, f) => Copy(gridView, clipboardDataFormatName);
            _cmClipbord.CutButton.ItemClick += (e, f) => Cut(gridView, clipboardDataFormatName);
            _cmClipbord.PasteButton.ItemClick += (e, f) => Paste(gridView, clipboardDataFormatName);

            gridView.PopupMenuShowing += (e, f) =>
            {
                // Paste is enabled only when the clipboard currently holds data in this grid's
                // format.
                _cmClipbord.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(clipboardDataFormatName);
                // f.Point is relative to the grid control, so it is converted to screen
                // coordinates for the popup.
                _cmClipbord.ShowPopup(gridView.GridControl.PointToScreen(f.Point));
            };

            gridView.KeyDown += (e, f) => HandleKey(e, f, clipboardDataFormatName, createNewObjectFunc);

            gridView.KeyPress += HandleKeyPress;
        }

        private static void HandleKey(object sender, KeyEventArgs e, string format, Func<T> createNewObjectFunc)
        {
            var gridView = (GridView)sender;

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        SelectAll(gridView);
                        break;
                    case Keys.C:
                        Copy(gridView, format);
                        break;
                    case Keys.X:
                        Cut(gridView, format);
                        break;
                    case Keys.V:
                        Paste(gridView, format);
                        break;
                }

                // Every Ctrl combination is marked handled, including keys not listed above, so
                // the grid never processes them itself.
                e.Handled = true;
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        Insert(gridView, createNewObjectFunc());
                        break;
                    case Keys.Delete:
                        Delete(gridView);
                        break;
                    default:
                        // Unlisted keys return before Handled is set, leaving normal grid
                        // behaviour intact.
                        return;
                }

                e.Handled = true;
            }
        }

        private static void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            // Suppresses the control characters that Ctrl+V and Ctrl+X generate, since KeyDown
            // already performed the command.
            e.Handled = e.KeyChar == '\x16' || e.KeyChar == '\x18';
        }

        private static void SelectAll(ColumnView columnView)
        {
            columnView.SelectAll();
        }

        private static void Copy(ColumnView columnView, string format)
        {
			// Row handles become row objects; OfType drops any row that is not a T, such as a
			// null.
			var selectedRows = columnView.GetSelectedRows().Select(columnView.GetRow).OfType<T>();
			CopyPaste<T[]>.Copy(selectedRows.ToArray(), format);

		}

        private static void Cut(ColumnView columnView, string format)
        {
            // Copy must come first, because Delete removes the selection that Copy reads.
            Copy(columnView, format);
            Delete(columnView);
        }

        private static void Paste(ColumnView columnView, string format)
        {
            var data = CopyPaste<T[]>.Paste(format);

            if (data == null || !data.Any())
                return;

            // The casts select the overload: first remove existing duplicates, then pass the same
            // array to the ICollection<T> overload.
            Paste((BaseView)columnView, (IEnumerable<T>)data);
            Paste(columnView, (ICollection<T>)data);
        }

		private static void Paste(BaseView view, IEnumerable<T> rows)
		{
			var bindingList = GetBindingList(view);
			foreach (var item in rows)
			{
				// Only entries implementing IEquatable<T> are compared; ToArray snapshots matches
				// so removal doesn't disturb enumeration. E.g. list [a, b] and pasted [b2] with
				// b.Equals(b2) leaves [a].
				var existingItems = bindingList.Where(x => x is IEquatable<T> && ((IEquatable<T>)x).Equals(item)).ToArray();
				foreach (var existingItem in existingItems)
				{
					bindingList.Remove(existingItem);
				}
			}

			// A plain List<T> raises no change notifications, so the grid is refreshed explicitly.
			view.GridControl.RefreshDataSource();
		}

        private static void Insert(ColumnView columnView, T item)
        {
            // A single new item goes straight to the collection overload and skips duplicate
            // removal.
            Paste(columnView, (ICollection<T>)new[] { item });
        }

        private static void Delete(ColumnView columnView)
        {
            var bindingList = GetBindingList(columnView);

            var focusedRow = columnView.GetVisibleIndex(columnView.FocusedRowHandle);
            var selectedRows = columnView.GetSelectedRows();

            columnView.BeginUpdate();
            // Deleting from the end of the selection keeps the focus adjustment below consistent.
            // E.g. focus at visible index 5 with rows 1 and 3 selected ends at index 3.
            for (var i = selectedRows.Length - 1; i >= 0; i--)
            {
                var selectedRowHandle = selectedRows[i];
                if (columnView.GetVisibleIndex(selectedRowHandle) < focusedRow)
                    focusedRow--;
                columnView.DeleteRow(selectedRowHandle);
            }
            // Clamps the focus to the last row; on an emptied list this gives -1.
            if (focusedRow >= bindingList.Count)
                focusedRow = bindingList.Count - 1;
            columnView.FocusedRowHandle = columnView.GetVisibleRowHandle(focusedRow);
            columnView.SelectRow(columnView.FocusedRowHandle);
            columnView.EndUpdate();
        }

		private static IList<T> GetBindingList(BaseView view)
		{
			// The data source must be a List<T>, either directly or wrapped in a BindingSource;
			// anything else throws.
			var bindingSource = view.GridControl.DataSource as BindingSource;

			IList<T> bindingList;
			if (bindingSource != null)
				bindingList = bindingSource.DataSource as List<T>;
			else
				bindingList = view.GridControl.DataSource as List<T>;

			if (bindingList == null)
				throw new ArgumentNullException("BindingSource(DataSource?)");

			return bindingList;
		}
	}
}
