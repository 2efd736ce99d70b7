/*
 * Handles grid and tree events for a control that edits device properties as a group. It clears
 * selected table rows, enables rows and nodes and masks cell text by per-property security level,
 * and prefills empty date editors. It also shows scaled image tooltips for binary values, keeps
 * arrow keys inside editors, and stores the form size and tab on closing. Security levels are
 * looked up by property ID in SecurityLevels. Cleared property IDs are added to modifiedIds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Controls;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
	public partial class GroupEditingPropertiesControl : XtraUserControl
	{
		/// <summary>
		/// Resets each selected table property and records its ID, then removes the rows. The
		/// focused visible position is saved first so that the row now at that position gets focus:
		/// if focus was at visible index 3, the row that moves into index 3 is focused afterwards.
		/// </summary>
		private void ClearSelectedProperties(GridView view)
		{
			int[] selectedRows = view.GetSelectedRows();
			if (selectedRows.Length == 0)
			{
				return;
			}
			int visibleIndex = view.GetVisibleIndex(view.FocusedRowHandle);
			// Batches the changes so the view does not redraw once for each reset row and again
			// for the deletion.
			view.BeginUpdate();
			int index = 0;
			while (true)
			{
				if (index < selectedRows.Length)
				{
					int rowHandle = selectedRows[index];
					if (view.GetRow(rowHandle) is TableDeviceProperty tableDeviceProperty)
					{
						// Clears the property by setting its type to the enum value cast from -1
						// and dropping its value before the row is removed from the view.
						tableDeviceProperty.Type = (PropType)(-1);
						tableDeviceProperty.Value = null;
						// The check keeps each ID in modifiedIds only once, even when the same
						// property is cleared again in a later call.
						if (!modifiedIds.Contains(tableDeviceProperty.ID))
						{
							modifiedIds.Add(tableDeviceProperty.ID);
						}
					}
					index++;
					continue;
				}
				break;
			}
			view.DeleteSelectedRows();
			view.EndUpdate();
			view.SelectRow(view.FocusedRowHandle);
			view.FocusedRowHandle = view.GetVisibleRowHandle(visibleIndex);
		}

		/// <summary>
		/// Runs only when ViewSettings is set, and saves the control's size and the selected
		/// settings tab.
		/// </summary>
		private void SaveViewSettingsOnClosing(object sender, FormClosingEventArgs e)
		{
			if (ViewSettings != null)
			{
				ViewSettings.GroupEditingFormSize = base.Size;
				ViewSettings.GroupEditingSelectedTabIndex = SettingsTabControl.SelectedTabPageIndex;
			}
		}

		private SecurityLevel GetNodeSecurityLevel(TreeListNode node)
		{
			return GetSecurityLevelById(((DeviceProperty)treeList.GetDataRecordByNode(node)).ID);
		}

		private SecurityLevel GetSecurityLevel(DeviceProperty property)
		{
			return GetSecurityLevelById(property.ID);
		}

		private SecurityLevel GetSecurityLevelById(Guid id)
		{
			// A property ID with no entry is treated as visible_editable, so it is shown and can
			// be edited.
			if (!SecurityLevels.TryGetValue(id, out var value))
			{
				return SecurityLevel.visible_editable;
			}
			return value;
		}

		private void UpdateNodeEnabled(object sender, NodeEnabledEventArgs e)
		{
			// Uses the enum order, so a node is enabled only at visible_editable or a higher
			// level.
			e.Enabled = GetNodeSecurityLevel(e.Node) >= SecurityLevel.visible_editable;
		}

		private void UpdateRowEnabled(object sender, RowEnabledEventArgs e)
		{
			DeviceProperty property = (DeviceProperty)gridView.GetRow(e.RowHandle);
			// A handle with no row behind it returns null and keeps the default Enabled value.
			if (property != null)
			{
				e.Enabled = GetSecurityLevel(property) >= SecurityLevel.visible_editable;
			}
		}

		private void FormatCustomColumnText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == ValueGridColumn || e.Column == DateFromGridColumn || e.Column == DateToGridColumn)
			{
				int listSourceRowIndex = e.ListSourceRowIndex;
				// A negative list index means there is no data row. Otherwise the index goes
				// straight into tableDeviceProperties, so that list must follow the grid's data
				// source order. A property below visible shows the unavailable text instead of its
				// value or dates.
				if (listSourceRowIndex >= 0 && GetSecurityLevel(tableDeviceProperties[listSourceRowIndex]) < SecurityLevel.visible)
				{
					e.DisplayText = StrUnavailableDisplayText;
				}
			}
		}

		private void InitializeDateEditor(object sender, EventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// The handler returns without change when no editor is open.
			if (gridView.ActiveEditor == null)
			{
				return;
			}
			// An empty DateFrom editor gets today's date at DefaultStartTime.
			if (gridView.FocusedColumn == DateFromGridColumn && gridView.ActiveEditor.EditValue == null)
			{
				DateTime now = DateTime.Now;
				DateTime value = new DateTime(now.Year, now.Month, now.Day, DefaultStartTime.Hours, DefaultStartTime.Minutes, DefaultStartTime.Seconds);
				gridView.ActiveEditor.EditValue = value;
			}
			// An empty DateTo editor gets the row's DateFrom date, or today when DateFrom is
			// unset, at DefaultDateFromTime.
			if (gridView.FocusedColumn == DateToGridColumn && gridView.ActiveEditor.EditValue == null)
			{
				TableDeviceProperty tableDeviceProperty = gridView.GetFocusedRow() as TableDeviceProperty;
				if (tableDeviceProperty != null && tableDeviceProperty.DateFrom.HasValue)
				{
					DevExpress.XtraEditors.BaseEdit activeEditor = gridView.ActiveEditor;
					DateTime value2 = tableDeviceProperty.DateFrom.Value;
					int year = value2.Year;
					value2 = tableDeviceProperty.DateFrom.Value;
					int month = value2.Month;
					value2 = tableDeviceProperty.DateFrom.Value;
					activeEditor.EditValue = new DateTime(year, month, value2.Day, DefaultDateFromTime.Hours, DefaultDateFromTime.Minutes, DefaultDateFromTime.Seconds);
				}
				else
				{
					DevExpress.XtraEditors.BaseEdit activeEditor2 = gridView.ActiveEditor;
					DateTime now = DateTime.Now;
					int year2 = now.Year;
					now = DateTime.Now;
					int month2 = now.Month;
					now = DateTime.Now;
					activeEditor2.EditValue = new DateTime(year2, month2, now.Day, DefaultDateFromTime.Hours, DefaultDateFromTime.Minutes, DefaultDateFromTime.Seconds);
				}
			}
		}

		/// <summary>
		/// Builds a tooltip only if no other handler has already supplied one. This applies to grid
		/// value cells and tree value cells that hold image_bin binary data.
		/// </summary>
		private void ShowBinaryTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			try
			{
				ToolTipControlInfo info = e.Info;
				if (info == null)
				{
					Control selectedControl = e.SelectedControl;
					if (selectedControl == PropertyGrid)
					{
						DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
						if (gridHitInfo.Column == ValueGridColumn && gridHitInfo.InRow)
						{
							TableDeviceProperty tableDeviceProperty = (TableDeviceProperty)gridView.GetRow(gridHitInfo.RowHandle);
							if (tableDeviceProperty != null && tableDeviceProperty.Type == PropType.image_bin && tableDeviceProperty.Value is RegistryPropertyBinaryData registryPropertyBinaryData)
							{
								e.Info = new ToolTipControlInfo(tableDeviceProperty, string.Empty);
								e.Info.SuperTip = CreateImageToolTip(registryPropertyBinaryData.content, registryPropertyBinaryData.name);
							}
						}
					}
					else if (e.SelectedControl == treeList)
					{
						DevExpress.XtraTreeList.TreeListHitInfo treeListHitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
						if (treeListHitInfo.Column == valueColumn && treeListHitInfo.Node != null)
						{
							TreeDeviceProperty treeDeviceProperty = (TreeDeviceProperty)treeList.GetDataRecordByNode(treeListHitInfo.Node);
							if (treeDeviceProperty != null && treeDeviceProperty.Type == PropType.image_bin && treeDeviceProperty.Value is RegistryPropertyBinaryData registryPropertyBinaryData2)
							{
								e.Info = new ToolTipControlInfo(treeDeviceProperty, string.Empty);
								e.Info.SuperTip = CreateImageToolTip(registryPropertyBinaryData2.content, registryPropertyBinaryData2.name);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				autoGraphShell.Logger.LogError("Error SetupToolTip: " + ex.Message);
			}
		}

		/// <summary>
		/// Scales the image so its longer side is 300 pixels and the aspect ratio is kept. A
		/// 600x200 image gives a ratio of 0.333 and a 300x100 result, while 200x400 gives 150x300.
		/// Equal sides go to the second branch and give 300x300.
		/// </summary>
		private SuperToolTip CreateImageToolTip(byte[] content, string name)
		{
			SuperToolTip superToolTip = new SuperToolTip();
			SuperToolTipSetupArgs superToolTipSetupArgs = new SuperToolTipSetupArgs();
			using (MemoryStream stream = new MemoryStream(content))
			{
				Bitmap bitmap = new Bitmap(stream);
				double num = 0.0;
				Size size;
				if (bitmap.Width > bitmap.Height)
				{
					num = (double)bitmap.Height / (double)bitmap.Width;
					// A zero ratio falls back to 1, which gives a square 300x300 image.
					if (num == 0.0)
					{
						num = 1.0;
					}
					size = new Size(300, (int)(300.0 * num));
				}
				else
				{
					double num2 = (double)bitmap.Width / (double)bitmap.Height;
					if (num2 == 0.0)
					{
						num2 = 1.0;
					}
					size = new Size((int)(300.0 * num2), 300);
				}
				bitmap = new Bitmap(bitmap, size);
				superToolTipSetupArgs.Contents.Image = bitmap;
				// A footer with a separator is added only when the name is non-empty.
				if (name != null && name != string.Empty)
				{
					superToolTipSetupArgs.ShowFooterSeparator = true;
					superToolTipSetupArgs.Footer.Font = new Font("Microsoft Sans Serif", 12f);
					superToolTipSetupArgs.Footer.Text = name;
				}
				superToolTip.Setup(superToolTipSetupArgs);
			}
			return superToolTip;
		}

		/// <summary>
		/// Marks arrow keys as needed by the editor, so they move the caret inside it and do not
		/// move the focus through the grid.
		/// </summary>
		private void HandleQueryProcessKey(object sender, DevExpress.XtraEditors.Controls.QueryProcessKeyEventArgs e)
		{
			switch (e.KeyData)
			{
			case Keys.Right:
			case Keys.Left:
			case Keys.Up:
			case Keys.Down:
				e.IsNeededKey = true;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes Components when disposing is requested, then calls the base cleanup.
			if (disposing && Components != null)
			{
				Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
