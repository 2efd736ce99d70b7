/*
 * Shows a task's GeoFenceForTask records in a grid bound through a binding source, with per-row
 * buttons to move a row up or down or delete it, and a label that follows the check box to
 * describe strict or non-strict order. SetSettings supplies the shell and guid from which the
 * Title column's editor is built. SetGeoFencesList binds a list and GetGeoFencesList reads it
 * back. The button handler edits geoFencesList in place and then refreshes the grid, so that field
 * must be the same list the binding source holds. Clear unbinds and resets everything.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
	/// <summary>
	///  Панель, в которой размещены необходимые элементы управления для редактирования ГИС-фильтров задачи.
	/// </summary>
	public partial class TaskBodyUC : System.Windows.Forms.UserControl
	{
		private IAutoGRAPHShell _baseShellProvider = null;
		private Guid _currGuid;
		public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();
		/// <summary>
		/// Label texts chosen by the check box handler; the first is used when IsStrictOrder is
		/// true.
		/// </summary>
		[Translatable] public string str_StrictOrder = "Использовать строгий порядок выполнения задачи";
		[Translatable] public string str_NonStrictOrder = "Использовать нестрогий порядок выполнения задачи";
		/// <summary>
		///  Initializes a new instance of the <see cref="TaskBodyUC" /> class.
		/// </summary>
		public TaskBodyUC()
		{
			InitializeComponent();
		}

		private void TaskBodyUC_Load(object sender, EventArgs e)
		{
			// CheckedChanged fires only when the value changes, so the label is filled once here
			// to match the initial check state.
			gisFences_logicalAnd_CheckedChanged(this.checkGIS, EventArgs.Empty);
		}

		public void SetSettings(IAutoGRAPHShell _baseShellProvider, Guid _currGuid)
		{
			this._baseShellProvider = _baseShellProvider;
			this._currGuid = _currGuid;
			// The Title column's editor is taken from this repository, so its lookup offers the
			// Struct entries for the current guid.
			this.gridControlGeozones.ExternalRepository = new RegistryValuePersistentRepository(this._baseShellProvider, this.gridControlGeozones.LookAndFeel, new PropType[] { PropType.Struct }, this._currGuid, null, false, false, true);
			this.gridColumn2.ColumnEdit = ((RegistryValuePersistentRepository)this.gridControlGeozones.ExternalRepository).GetRepositoryItem(PropType.Struct, null);
			// When the editor is a tree-list lookup, all its nodes are shown expanded.
			if (this.gridColumn2.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit add_edit)
			{
				add_edit.AutoExpandAllNodes = true;
			}
		}

		/// <summary>
		/// Возвращает ГИС-фильтры задачи в виде списка.
		/// </summary>
		/// <returns>
		/// Список ГИС-фильтров.
		/// </returns>
		public List<GeoFenceForTask> GetGeoFencesList()
		{
			// The as cast gives null if the bound source is not a List<GeoFenceForTask>, and the
			// field is overwritten with that result.
			geoFencesList = this.gisFencesConstantBindingSource.DataSource as List<GeoFenceForTask>;
			return geoFencesList;
		}

		/// <summary>
		/// Обновляет список данных, привязанный к таблице 
		/// </summary>
		/// <param name="gfList">
		/// Список ГИС-фильтров.
		/// </param>
		public void SetGeoFencesList(List<GeoFenceForTask> gfList)
		{
			this.geoFencesList = gfList;
			this.gisFencesConstantBindingSource.DataSource = this.geoFencesList;
		}

		public void Clear()
		{
			this.IsStrictOrder = false;
			this.gisFencesConstantBindingSource.DataSource = null;
			this.geoFencesList = null;
		}

		/// <summary>
		/// Событие при отображении номера строки в таблице.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// Data rows have handles from 0 upward and special rows such as the new-item row have
			// negative handles, so only data rows get a number; handle 0 shows "1".
			if (e.Column == gridButtonActionMenu)
			{
				if (e.RowHandle > -1)
				{
					e.DisplayText = (e.RowHandle + 1).ToString();
				}
			}
		}

		private void geozonesShowButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Acts on the focused row; nothing happens when that row is not a GeoFenceForTask,
			// such as the new-item row.
			var currentItem = this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as GeoFenceForTask;
			if (currentItem == null)
				return;

			switch (e.Button.Kind)
			{
				case global::DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
					int index = geoFencesList.IndexOf(currentItem);
					geoFencesList.Remove(currentItem);
					gridControlGeozones.RefreshDataSource();
					// After deleting the last row focus moves up one: deleting index 2 of 3 leaves
					// 2 items, 2 > 1, so row 1 is focused. Otherwise the same index now holds the
					// following item.
					if (index > geoFencesList.Count - 1)
					{
						this.gridView1.FocusedRowHandle = index - 1;
						gridView1.SelectRow(index - 1);
						return;
					}
					this.gridView1.FocusedRowHandle = index;
					gridView1.SelectRow(index);
					break;

				case global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown:
					var currIndex = geoFencesList.IndexOf(currentItem);
					var downIndex = currIndex + 1;
					// The last row cannot move down.
					if (downIndex > geoFencesList.Count - 1)
						return;

					var downInfo = geoFencesList[downIndex];
					// Both items are removed and reinserted with the lower index first: for rows 1
					// and 2, downInfo goes in at 1, then currentItem at 2, swapping them.
					geoFencesList.Remove(currentItem);
					geoFencesList.Remove(downInfo);
					geoFencesList.Insert(currIndex, downInfo);
					geoFencesList.Insert(downIndex, currentItem);
					gridControlGeozones.RefreshDataSource();
					this.gridView1.FocusedRowHandle = downIndex;
					gridView1.SelectRow(downIndex);
					break;
				case global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp:
					var itemIndex = geoFencesList.IndexOf(currentItem);
					var upIndex = itemIndex - 1;
					// The first row cannot move up.
					if (upIndex <= -1 || upIndex > geoFencesList.Count - 1)
						return;
					var upInfo = geoFencesList[upIndex];
					geoFencesList.Remove(currentItem);
					geoFencesList.Remove(upInfo);
					// Lower index is inserted first so the second insert lands in the right place,
					// as in the move-down case.
					geoFencesList.Insert(upIndex, currentItem);
					geoFencesList.Insert(itemIndex, upInfo);
					gridControlGeozones.RefreshDataSource();
					this.gridView1.FocusedRowHandle = upIndex;
					gridView1.SelectRow(upIndex);

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Обработка события при срабатывании чек-бокса
		/// </summary>
		private void gisFences_logicalAnd_CheckedChanged(object sender, EventArgs e)
		{
			this.labelControlSortType.Text = this.IsStrictOrder ? str_StrictOrder : str_NonStrictOrder;
		}
		#region очистка ресурсов
		/// <summary>
		///  Освобождение всех используемых ресурсов.
		/// </summary>
		/// <param name="disposing">
		///  true, чтобы освободить управляемые и неуправляемые ресурсы;
		///  false, чтобы освободить только неуправляемые ресурсы.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's container is disposed here; the base class disposes the child
			// controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
