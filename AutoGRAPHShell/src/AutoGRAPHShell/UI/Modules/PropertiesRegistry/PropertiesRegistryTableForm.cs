/*
 * Shows the time-bounded entries of one property table in an editable grid and writes them back to
 * the table only when the dialog closes with OK. The constructor reads default times and the
 * device time zone, Load fills a binding list from the table's entries, and Shown focuses the
 * entry nearest the current time, opening the taring dialog for tare-table properties. Start and
 * end times are kept in UTC on the items and converted to the device time zone for display and
 * editing. Row validation requires a value, allows only one row without a start time, and rejects
 * intervals that overlap another row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTableForm : XtraForm
	{
		private readonly AGInterfaces.UI.IAutoGRAPHShell ShellProvider;

		/// <summary>
		/// Translatable texts for the dialog's validation and warning messages.
		/// </summary>
		[Translatable]
		public string str_StartDateTimeValueError = "Время начала не может быть меньше 2000 года";

		[Translatable]
		public string StrFileTooLarge = "Выбранный файл слишком большой (более 10 Мб)";

		[Translatable]
		public string StrWarning = "Предупреждение";

		[Translatable]
		public string StrIncorrectTimeInterval = "Некорректное значение временного интервала";

		[Translatable]
		public string StrIntersectTimeInterval = "Временной интервал пересекается с уже существующим";

		[Translatable]
		public string StrFieldRequired = "Это поле обязательно для заполнения";

		private readonly Guid elementGuid;

		private readonly Guid deviceGuid;

		private readonly PropertyTable pt;

		/// <summary>
		/// Device time zone used to convert stored UTC times to the times shown in the grid and
		/// back.
		/// </summary>
		private readonly TimeZoneInfo propertyTimeZoneInfo;

		/// <summary>
		/// Time of day used to prefill an empty start-time editor; stays zero if the module
		/// settings cannot be read in the constructor.
		/// </summary>
		private TimeSpan defaultStart;

		private TimeSpan defaultEnd;

		private readonly string propertyName;

		/// <summary>
		/// Rows bound to the grid; it holds the same item objects as the property table, minus
		/// wholly empty ones.
		/// </summary>
		private readonly BindingList<PropertyTableItem> bindingList = new BindingList<PropertyTableItem>();

		private bool isFirstEdit = true;

		private IContainer components;
		private GridControl grdTable;
		private GridView gridViewItems;
		private GridColumn colEndDt;
		private GridColumn colStartDt;
		private GridColumn colValue;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;
		private BindingSource gridItems;
		private RepositoryItemDateEdit repositoryItemDateEdit;
		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
		private GridColumn colComment;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit;
		private OpenFileDialog openFileDialog;
		private ToolTipController ttRegVal;

		/// <summary>
		/// Marked obsolete with error set, so code that calls this constructor does not compile.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public PropertiesRegistryTableForm()
		{
			InitializeComponent();
		}

		public PropertiesRegistryTableForm(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid elementGuid, Guid deviceGuid,
			PropertyTable propertyTable, string propertyName)
		{
			InitializeComponent();
			try
			{
				// Takes the default start and end times from the first common settings of the
				// first installed properties-registry module; any failure, such as no such module,
				// leaves both at zero.
				List<InstalledModule> installedModules = AppState.AppSettings
					.GetModulesIncludesAutoAdded()
					.Where(_ => _.Module is PropertiesRegistry)
					.ToList();

				defaultStart = ((ModComSettings) installedModules[0].CommonSettings[0]).defaultTimeStartProp;
				defaultEnd = ((ModComSettings) installedModules[0].CommonSettings[0]).defaultTimeEndProp;
			}
			catch (Exception)
			{
			}

			ShellProvider = shellProvider;
			this.elementGuid = elementGuid;
			this.deviceGuid = deviceGuid;
			pt = propertyTable;
			this.propertyName = propertyName;
			propertyTimeZoneInfo = ShellProvider.GetDeviceTimeZone(elementGuid);
			// The image tooltip is attached only for image properties.
			if (pt.type == PropType.Image)
				grdTable.ToolTipController = ttRegVal;
		}

		private void propertiesRegistryForm_Load(object sender, EventArgs e)
		{
			grdTable.ExternalRepository =
				new RegistryValuePersistentRepository(ShellProvider, grdTable.LookAndFeel,
					null, elementGuid,
					editValueButton_ButtonPressed, false, true, true);

			if (pt.Entries != null)
			{
				foreach (PropertyTableItem item in pt.Entries)
				{
					// Skips entries that have no value, no end and no start.
					if (item.value == null && item.endDT == null && !item.startDT.HasValue) continue;
					bindingList.Add(item);
				}
			}

			gridItems.DataSource = bindingList;

			colEndDt.ColumnEdit.EditValueChanged += endDateEdit_EditValueChanged;
			colEndDt.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			Text += ": " + propertyName;
		}

		private void propertiesRegistryForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Cancel or close leaves the table untouched; an empty list on OK removes every entry.
			if (DialogResult != DialogResult.OK) return;
			if (bindingList.Any())
				pt.setEntries(bindingList);
			else
				pt.removeAllEntries();
		}

		private void gridViewItems_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete:
					gridViewItems.BeginUpdate();
					// Visible index of the focused row, adjusted below so focus stays on the same
					// row after deletions.
					int focusedRowHandle = gridViewItems.GetVisibleIndex(gridViewItems.FocusedRowHandle);
					int[] selectedRows = gridViewItems.GetSelectedRows();
					if (selectedRows.Length != 0)
					{
						// Deletes from the last selected row backwards, and each deleted row above
						// the focus moves it up by one. Example: focus at visible index 5 and rows
						// at 1 and 3 deleted gives index 3, clamped to the last row if it falls
						// past the end.
						for (int i = selectedRows.Length - 1; i >= 0; --i)
						{
							int rowHandle = selectedRows[i];

							if (gridViewItems.GetVisibleIndex(rowHandle) < focusedRowHandle)
								--focusedRowHandle;

							gridViewItems.DeleteRow(rowHandle);
						}

						if (focusedRowHandle >= gridViewItems.DataRowCount)
							focusedRowHandle = gridViewItems.DataRowCount - 1;

						gridViewItems.FocusedRowHandle = gridViewItems.GetVisibleRowHandle(focusedRowHandle);
						gridViewItems.SelectRow(gridViewItems.FocusedRowHandle);
					}

					gridViewItems.EndUpdate();
					e.Handled = true;
					return;
				case Keys.Insert:
					gridViewItems.ClearSelection();
					// Visible index equal to the data row count is one past the last data row,
					// where the new-item row sits at the bottom.
					gridViewItems.FocusedRowHandle = gridViewItems.GetVisibleRowHandle(gridViewItems.DataRowCount);
					e.Handled = true;
					return;
				case Keys.Escape:
					// While column errors are shown, the key is swallowed so the grid does not
					// handle it.
					if (gridViewItems.HasColumnErrors)
						e.Handled = true;
					return;
			}
		}

		private void grdTable_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
		}

		private void __editValueButton_Click(PropertyTableItem item)
		{
			RegistryPropertyBinaryData data;

			// Image properties get an image filter first; every other type accepts any file.
			if (pt.type == PropType.Image)
				openFileDialog.Filter =
					"Изображения|*.bmp;*.jpg;*.jpeg;*.png;*.gif|Все файлы|*.*";
			else
				openFileDialog.Filter = "Все файлы|*.*";

			if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;

			try
			{
				using (Stream fileStream = openFileDialog.OpenFile())
				{
					// Files above 10,000,000 bytes are refused with a warning and the value stays
					// unchanged.
					if (fileStream.Length > 10000000)
					{
						XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					else
					{
						byte[] btImage = new byte[fileStream.Length];
						data = new RegistryPropertyBinaryData();
						data.content = btImage;
						fileStream.Read(btImage, 0, btImage.Length);
						// Only the file name, without its folder, is stored with the content.
						data.name = Path.GetFileName(openFileDialog.FileName);
						item.value = data;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void __tableViewForm(TareTable tareTable)
		{
			// Closes any open cell editor before the modal taring dialog opens.
			gridViewItems.HideEditor();

			IAutoGRAPHSettings[] settings = AppState.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(
				SettingsType.View, ElementType.User, default(Guid), InheritType.NoInherit);
			ViewSettings viewSettings = (settings != null && settings.Length >= 1 ? settings[0] as ViewSettings : null)
				?? new ViewSettings();

			var taringForm = new PropertiesRegistryTaringForm(ShellProvider, deviceGuid);
			taringForm.ViewSettings = viewSettings;
			taringForm.RightToLeft = RightToLeft;
			ShellProvider.TranslateForm(taringForm);
			taringForm.tareTable = tareTable;
			taringForm.ShowDialog(this);

			// When maximized, the restore size is saved so the next opening gets a normal window
			// size.
			viewSettings.taringFormSize = taringForm.WindowState != FormWindowState.Maximized
				? taringForm.Size
				: taringForm.RestoreBounds.Size;
			viewSettings.TaringFormState = taringForm.WindowState;
			taringForm.Dispose();
		}

		private void tableRegForm_Load(object sender, EventArgs e)
		{
			// Runs on Shown, after Load has filled the binding list, and focuses the entry nearest
			// the current UTC time.
			var curTarRow = pt.Entries.ElementAtOrDefault(pt.GetNearestEntryIndex(DateTime.UtcNow));

			gridViewItems.ClearSelection();
			gridViewItems.FocusedRowHandle = gridViewItems.GetRowHandle(bindingList.IndexOf(curTarRow));
			gridViewItems.SelectRow(gridViewItems.FocusedRowHandle);

			if (pt.type != PropType.TareTable) return;

			if (curTarRow == null) return;

			// A tare-table entry whose value is not a tare table gets a new empty one before the
			// dialog opens, and is added to the list if Load filtered it out.
			if (!(curTarRow.value is TareTable))
				curTarRow.value = new TareTable();

			if (!bindingList.Contains(curTarRow))
				bindingList.Add(curTarRow);

			__tableViewForm(curTarRow.value as TareTable);
		}

		private void gridViewItems_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			// Only the value column gets a per-row editor, chosen by property type and the row's
			// current value.
			if (e.Column != colValue) return;

			var curVal = (sender as GridView)?.GetRow(e.RowHandle) as PropertyTableItem;

			if (pt.type == PropType.ApertureFunction && curVal != null)
			{
				// Aperture-function rows with no value start as false.
				if (curVal.value == null)
					curVal.value = false;
			}

			e.RepositoryItem =
				((RegistryValuePersistentRepository) grdTable.ExternalRepository).GetRepositoryItem(pt.type,
					curVal?.value);
		}

		private void gridViewItems_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			((GridView) sender).GetDataSourceRowIndex(e.RowHandle);
		}

		private void propertiesRegistryForm_gridViewItems_FormClosed(object sender, CancelEventArgs e)
		{
			var memoExEdit = (MemoExEdit) sender;
			// Makes the comment popup as wide as its cell editor.
			memoExEdit.Properties.PopupFormWidth = memoExEdit.Width;
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void gridViewItems_ValidateRow(object sender, ValidateRowEventArgs e)
		{
			var gridView = sender as GridView;
			PropertyTableItem value = (PropertyTableItem) e.Row;

			gridView.ClearColumnErrors();

			// Column errors are cleared first so errors from an earlier attempt do not remain.
			if (value == null) return;

			// Validate Value
			if (value.value == null)
			{
				gridView.SetColumnError(gridView.Columns[2],
					StrFieldRequired);
				e.Valid = false;
			}

			// At most one row may lack a start time; a second one fails here.
			if (value.startDT == null && bindingList.FirstOrDefault(
				    (PropertyTableItem pTI)
					    => !ReferenceEquals(pTI, value)
						    && pTI.startDT == null)
				!= null)
			{
				gridView.SetColumnError(gridView.Columns[0],
					StrFieldRequired);
				e.Valid = false;
				return;
			}

			if ((value.startDT != null ||
			     value.endDT != null))
			{
				// A missing start counts as the earliest possible time, and a missing end as one
				// second after the start.
				DateTime minDt = value.startDT == null
					? DateTime.MinValue
					: value.startDT.Value;
				DateTime maxDt = value.endDT == null
					? value.startDT.Value.AddSeconds(1)
					: value.endDT.Value;
				if (minDt >= maxDt)
				{
					e.Valid = false;
					gridView.SetColumnError(gridView.Columns[0],
						StrIncorrectTimeInterval);
					return;
				}

				foreach (var item in bindingList)
				{
					if (ReferenceEquals(item, value))
						continue;

					if (item.startDT == null && item.endDT == null)
						continue;

					DateTime startItem = item.startDT == null
						? DateTime.MinValue
						: item.startDT.Value;
					DateTime endItem = item.endDT == null
						? item.startDT.Value.AddSeconds(1)
						: item.endDT.Value;

					// Catches equal starts, this start inside another interval, this end inside
					// another interval, or this interval covering another. Intervals that only
					// touch pass: existing 10:00 to 12:00 and new 12:00 to 13:00 match none of the
					// four tests.
					if (startItem == minDt ||
					    startItem <= minDt && minDt < endItem ||
					    startItem < maxDt && maxDt <= endItem ||
					    minDt <= startItem && endItem <= maxDt)
					{
						e.Valid = false;
						gridView.SetColumnError(gridView.Columns[0],
							StrIntersectTimeInterval);
						return;
					}
				}
			}
		}

		private void gridViewItems_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// Suppresses the grid's default message for an invalid row; the errors set on the
			// columns are what the user sees.
			e.ExceptionMode = ExceptionMode.NoAction;
		}

		private void gridViewItems_ShownEditor(object sender, EventArgs e)
		{
			GridView gridView = sender as GridView;
			BaseEdit be = gridView.ActiveEditor;
			if (be == null || gridView.FocusedColumn != colStartDt || gridView.ActiveEditor.EditValue != null)
				return;
			// Prefills an empty start editor with today's local date at the default start time,
			// e.g. 08:30 gives today 08:30:00.
			DateTime fill = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, defaultStart.Hours,
				defaultStart.Minutes, defaultStart.Seconds);
			gridView.ActiveEditor.EditValue = fill;
		}

		private void toolTipController1_GetActiveObjectInfo(object sender,
			ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			try
			{
				var info = e.Info;
				if (null == info)
				{
					Control control = e.SelectedControl;
					GridControl gridControl = grdTable;
					if (control != gridControl)
						return;
					// Builds a tooltip only while the pointer is over a value cell whose value is
					// binary data.
					GridHitInfo hi = gridViewItems.CalcHitInfo(e.ControlMousePosition);

					if (hi.Column != colValue || !hi.InRow) return;
					var value = (PropertyTableItem) gridViewItems.GetRow(hi.RowHandle);

					if (value == null) return;
					if (!(value.value is RegistryPropertyBinaryData)) return;
					var data = value.value as RegistryPropertyBinaryData;

					using (MemoryStream ms = new MemoryStream(data.content))
					{
						var image = new Bitmap(ms);

						double aspectRatio;
						// Scales the image so its longer side is 300 pixels and the ratio is kept:
						// 600 by 400 gives a ratio of about 0.667 and a size of 300 by 200.
						if (image.Width <= image.Height)
						{
							aspectRatio = (double) image.Width / image.Height;
							if (aspectRatio == 0)
								aspectRatio = 1;
							image = new Bitmap(image, new Size((int) (300 * aspectRatio), 300));
						}
						else
						{
							aspectRatio = (double) image.Height / image.Width;
							if (aspectRatio == 0)
								aspectRatio = 1;
							image = new Bitmap(image, new Size(300, (int) (300 * aspectRatio)));
						}

						e.Info = new ToolTipControlInfo(value, String.Empty);

						SuperToolTip superTip = new SuperToolTip();

						SuperToolTipSetupArgs superTipSetupArgs = new SuperToolTipSetupArgs();
						superTipSetupArgs.Contents.Image = image;

						// The file name goes in a footer only when there is one.
						if (data.name != string.Empty)
						{
							superTipSetupArgs.ShowFooterSeparator = true;
							superTipSetupArgs.Footer.Font = new Font("Calibri", 12F);
							superTipSetupArgs.Footer.Text = data.name;
						}

						superTip.Setup(superTipSetupArgs);
						e.Info.SuperTip = superTip;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and the cell shows no tooltip.
				ShellProvider.Logger.LogError("Failed to attach image to tooltip " + ex.Message);
			}
		}

		private void gridViewItems_HiddenEditor(object sender, EventArgs e)
		{
			if (gridViewItems.FocusedColumn == colEndDt)
				isFirstEdit = true;
		}

		private void repositoryItemDateEdit_QueryProcessKey(object sender, QueryProcessKeyEventArgs e)
		{
			// Arrow keys go to the date editor so they move within its masked date rather than
			// moving focus in the grid.
			if (e.KeyData == Keys.Down || e.KeyData == Keys.Right || e.KeyData == Keys.Up || e.KeyData == Keys.Left)
				e.IsNeededKey = true;
		}

		private void cont_CloseClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void gridViewItems_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Reads convert stored UTC to the device time zone; writes treat the edited value as
			// wall-clock time in that zone and convert it back to UTC, and a non-date value clears
			// the field. With the device on UTC+3, stored 09:00 shows as 12:00.
			bool getStartDT = e.Column.FieldName == "";

			if (getStartDT)
			{
				if (e.IsGetData)
				{
					if (e.Row is PropertyTableItem startItem && startItem.startDT != null)
						e.Value = TimeZoneInfo.ConvertTimeFromUtc(startItem.startDT.Value, propertyTimeZoneInfo);
				}
				else if (e.Row is PropertyTableItem startRow)
				{
					if (e.Value is DateTime startValue)
						startRow.startDT = TimeZoneInfo.ConvertTimeToUtc(
							new DateTime(startValue.Ticks, DateTimeKind.Unspecified), propertyTimeZoneInfo);
					else
						startRow.startDT = null;
				}
			}

			if (e.Column.FieldName != "") return;

			if (e.IsGetData)
			{
				if (e.Row is PropertyTableItem PTi && PTi.endDT != null)
					e.Value = TimeZoneInfo.ConvertTimeFromUtc(PTi.endDT.Value, propertyTimeZoneInfo);
			}
			else
			{
				if (e.Row is PropertyTableItem row)
				{
					var value = e.Value;
					if (value is DateTime)
					{
						row.endDT = TimeZoneInfo.ConvertTimeToUtc(
							new DateTime(((DateTime) value).Ticks, DateTimeKind.Unspecified), propertyTimeZoneInfo);
					}
					else
					{
						row.endDT = null;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the grid's columns, editors, buttons and handlers; Load fills the data and
		/// Shown, which runs after it, sets the focus.
		/// </summary>
		private void InitializeComponent()
		{
			grdTable = new GridControl();
			gridItems = new BindingSource();
			gridViewItems = new GridView();
			colStartDt = new GridColumn();
			repositoryItemDateEdit = new RepositoryItemDateEdit();
			colEndDt = new GridColumn();
			colValue = new GridColumn();
			colComment = new GridColumn();
			repositoryItemMemoExEdit = new RepositoryItemMemoExEdit();
			repositoryItemPopupContainerEdit = new RepositoryItemPopupContainerEdit();
			btnCancel = new SimpleButton();
			btnOk = new SimpleButton();
			openFileDialog = new OpenFileDialog();
			ttRegVal = new ToolTipController();
			((ISupportInitialize) grdTable).BeginInit();
			((ISupportInitialize) gridItems).BeginInit();
			((ISupportInitialize) gridViewItems).BeginInit();
			((ISupportInitialize) repositoryItemDateEdit).BeginInit();
			((ISupportInitialize) repositoryItemDateEdit.CalendarTimeProperties).BeginInit();
			((ISupportInitialize) repositoryItemMemoExEdit).BeginInit();
			((ISupportInitialize) repositoryItemPopupContainerEdit).BeginInit();
			SuspendLayout();
			// grdTable
			grdTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grdTable.Cursor = Cursors.Default;
			grdTable.DataSource = gridItems;
			grdTable.Location = new Point(9, 9);
			grdTable.MainView = gridViewItems;
			grdTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			grdTable.Name = "";
			grdTable.RepositoryItems.AddRange(new RepositoryItem[]
			{
				repositoryItemDateEdit, repositoryItemPopupContainerEdit, repositoryItemMemoExEdit
			});
			grdTable.Size = new Size(649, 204);
			grdTable.TabIndex = 0;
			grdTable.ViewCollection.AddRange(new BaseView[] { gridViewItems });
			// gridViewItems
			gridViewItems.Columns.AddRange(new GridColumn[] { colStartDt, colEndDt, colValue, colComment });
			gridViewItems.FocusRectStyle = DrawFocusRectStyle.None;
			gridViewItems.GridControl = grdTable;
			gridViewItems.Name = "";
			gridViewItems.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
			gridViewItems.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
			gridViewItems.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
			gridViewItems.OptionsBehavior.FocusLeaveOnTab = true;
			gridViewItems.OptionsCustomization.AllowColumnMoving = false;
			gridViewItems.OptionsCustomization.AllowFilter = false;
			gridViewItems.OptionsCustomization.AllowGroup = false;
			gridViewItems.OptionsCustomization.AllowQuickHideColumns = false;
			gridViewItems.OptionsMenu.EnableColumnMenu = false;
			gridViewItems.OptionsMenu.EnableFooterMenu = false;
			gridViewItems.OptionsMenu.EnableGroupPanelMenu = false;
			gridViewItems.OptionsMenu.ShowAutoFilterRowItem = false;
			gridViewItems.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			gridViewItems.OptionsMenu.ShowGroupSortSummaryItems = false;
			gridViewItems.OptionsNavigation.UseTabKey = false;
			gridViewItems.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridViewItems.OptionsSelection.MultiSelect = true;
			gridViewItems.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			gridViewItems.OptionsView.ShowGroupPanel = false;
			gridViewItems.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			gridViewItems.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			gridViewItems.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(colStartDt, ColumnSortOrder.Ascending)
			});
			gridViewItems.CustomRowCellEdit += gridViewItems_CustomRowCellEdit;
			gridViewItems.InitNewRow += gridViewItems_InitNewRow;
			gridViewItems.HiddenEditor += gridViewItems_HiddenEditor;
			gridViewItems.ShownEditor += gridViewItems_ShownEditor;
			gridViewItems.InvalidRowException += gridViewItems_InvalidRowException;
			gridViewItems.ValidateRow += gridViewItems_ValidateRow;
			gridViewItems.CustomUnboundColumnData += gridViewItems_CustomUnboundColumnData;
			gridViewItems.KeyDown += gridViewItems_KeyDown;
			gridViewItems.ValidatingEditor += grdTable_ValidatingEditor;
			// colStartDt
			colStartDt.AppearanceCell.Options.UseTextOptions = true;
			colStartDt.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			colStartDt.AppearanceHeader.Options.UseTextOptions = true;
			colStartDt.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			colStartDt.Caption = "";
			colStartDt.ColumnEdit = repositoryItemDateEdit;
			colStartDt.FieldName = "";
			colStartDt.Name = "";
			colStartDt.OptionsColumn.AllowSize = false;
			colStartDt.OptionsColumn.FixedWidth = true;
			colStartDt.SortMode = ColumnSortMode.Value;
			colStartDt.UnboundType = UnboundColumnType.DateTime;
			colStartDt.Visible = true;
			colStartDt.VisibleIndex = 0;
			colStartDt.Width = 140;
			// repositoryItemDateEdit
			repositoryItemDateEdit.AutoHeight = false;
			repositoryItemDateEdit.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemDateEdit.CalendarTimeEditing = DefaultBoolean.True;
			repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemDateEdit.Mask.EditMask = "";
			repositoryItemDateEdit.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
			repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = true;
			repositoryItemDateEdit.MaxValue = new DateTime(2099, 12, 31, 23, 59, 0, 0);
			repositoryItemDateEdit.MinValue = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			repositoryItemDateEdit.Name = "";
			repositoryItemDateEdit.QueryProcessKey += repositoryItemDateEdit_QueryProcessKey;
			// colEndDt
			colEndDt.AppearanceCell.Options.UseTextOptions = true;
			colEndDt.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			colEndDt.AppearanceHeader.Options.UseTextOptions = true;
			colEndDt.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			colEndDt.Caption = "";
			colEndDt.ColumnEdit = repositoryItemDateEdit;
			colEndDt.FieldName = "";
			colEndDt.Name = "";
			colEndDt.OptionsColumn.AllowSize = false;
			colEndDt.OptionsColumn.FixedWidth = true;
			colEndDt.UnboundType = UnboundColumnType.DateTime;
			colEndDt.Visible = true;
			colEndDt.VisibleIndex = 1;
			colEndDt.Width = 140;
			// colValue
			colValue.AppearanceHeader.Options.UseTextOptions = true;
			colValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			colValue.Caption = "";
			colValue.FieldName = "";
			colValue.Name = "";
			colValue.OptionsColumn.AllowSize = false;
			colValue.Visible = true;
			colValue.VisibleIndex = 2;
			colValue.Width = 163;
			// colComment
			colComment.AppearanceHeader.Options.UseTextOptions = true;
			colComment.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			colComment.Caption = "";
			colComment.ColumnEdit = repositoryItemMemoExEdit;
			colComment.FieldName = "";
			colComment.Name = "";
			colComment.OptionsColumn.AllowSize = false;
			colComment.OptionsColumn.AllowSort = DefaultBoolean.False;
			colComment.Visible = true;
			colComment.VisibleIndex = 3;
			colComment.Width = 188;
			// repositoryItemMemoExEdit
			repositoryItemMemoExEdit.AutoHeight = false;
			repositoryItemMemoExEdit.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemMemoExEdit.Name = "";
			repositoryItemMemoExEdit.PopupFormMinSize = new Size(10, 10);
			repositoryItemMemoExEdit.ShowIcon = false;
			repositoryItemMemoExEdit.QueryPopUp += propertiesRegistryForm_gridViewItems_FormClosed;
			// repositoryItemPopupContainerEdit
			repositoryItemPopupContainerEdit.AutoHeight = false;
			repositoryItemPopupContainerEdit.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemPopupContainerEdit.Name = "";
			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(578, 222);
			btnCancel.Margin = new System.Windows.Forms.Padding(0);
			btnCancel.Name = "";
			btnCancel.Size = new Size(80, 23);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "";
			btnCancel.Click += cont_CloseClick;
			// btnOk
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(494, 222);
			btnOk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			btnOk.Name = "";
			btnOk.Size = new Size(80, 23);
			btnOk.TabIndex = 1;
			btnOk.Text = "";
			btnOk.Click += simpleButton1_Click;
			// ttRegVal
			ttRegVal.ToolTipType = ToolTipType.SuperTip;
			ttRegVal.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;
			// PropertiesRegistryTableForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(667, 254);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			Controls.Add(grdTable);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(420, 240);
			Name = "";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "";
			FormClosed += propertiesRegistryForm_FormClosed;
			Load += propertiesRegistryForm_Load;
			Shown += tableRegForm_Load;
			((ISupportInitialize) grdTable).EndInit();
			((ISupportInitialize) gridItems).EndInit();
			((ISupportInitialize) gridViewItems).EndInit();
			((ISupportInitialize) repositoryItemDateEdit.CalendarTimeProperties).EndInit();
			((ISupportInitialize) repositoryItemDateEdit).EndInit();
			((ISupportInitialize) repositoryItemMemoExEdit).EndInit();
			((ISupportInitialize) repositoryItemPopupContainerEdit).EndInit();
			ResumeLayout(false);
		}
	}
}
