/*
 * Edits a device's tare table in a dialog. On load it restores the saved window size, fills the
 * approximation controls, the grid and the auto-taring period and input from CurrentTable, derives
 * chart pens and brushes from the grid skin, and draws the chart. Cell edits redraw the chart at
 * once, while selection changes restart refreshTimer so that bursts of selection changes end in
 * one tick. Closing with OK is refused while any row has an error, and the first faulty row gets
 * focus; otherwise the closed handler writes the edits back into CurrentTable. ViewSettings and
 * CurrentTable are read without null checks, so callers set them before showing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;
using AGInterfaces;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTaringForm : XtraForm
	{
		[Translatable]
		public LookUpEditItem[] approximationLookUpEditItems;

		[Translatable]
		public string str_ErrorMessageCantBeEmpty;

		[Translatable]
		public string str_ErrorMessageCantBeNegative;

		[Translatable]
		public string str_ErrorMessageCantBeZero;

		[Translatable]
		public string str_ErrorMessageSameInputValue;

		[Translatable]
		public string str_ErrorMessageHasErrors;

		[Translatable]
		public string str_ErrorMessageTareTableHasSomeErrors;

		[Translatable]
		public string str_SelectInput;

		[Translatable]
		public string str_SeriesDataAdc;

		[Translatable]
		public string str_SeriesDataHz;

		[Translatable]
		public string str_SeriesVoltage;

		[Translatable]
		public string str_SeriesDataVoltageRatio;

		[Translatable]
		public string str_AxisYAdc;

		[Translatable]
		public string str_AxisYHz;

		[Translatable]
		public string str_AxisYRatio;

		[Translatable]
		public string str_CombinationsOutsideSelection;

		[Translatable]
		public string str_CombinationsInsideSelectionFocused;

		[Translatable]
		public string str_CombinationsInsideSelection;

		[Translatable]
		public string str_ColumnOutputIsNotEmpty;

		[Translatable]
		public string str_CustomChangesDetected;

		[Translatable]
		public string str_TaringTableWillBeRefilled;

		[Translatable]
		public string str_TaringTableWillBeRefilledQuestion;

		/// <summary>
		/// Table being edited; the constructor never assigns it. It is read into the controls on
		/// load and overwritten in place only when the dialog closes with OK.
		/// </summary>
		internal TareTable CurrentTable;

		/// <summary>
		/// Grid data source holding the chart rows; its HasError flag blocks closing with OK.
		/// </summary>
		private readonly ChartBindingList bindingList;

		/// <summary>
		/// Pens and brushes stay null until OnFormLoad builds them from the skin colours.
		/// </summary>
		private Pen linePen;

		private Pen dashedPen;

		private Brush fillBrush;

		private Brush backgroundBrush;

		private readonly IAutoGRAPHShell autoGraphShell;

		private readonly Guid deviceGuid;

		/// <summary>
		/// Zero when the shell reports no serial number, in which case calibrator stays null.
		/// </summary>
		private readonly int serialNumber;

		private readonly TareCalibrator calibrator;

		/// <summary>
		/// Restarted on every selection change, so it ticks only after the selection has been still
		/// for one interval.
		/// </summary>
		private readonly Timer refreshTimer;

		private Point dragOrigin;

		private bool isDragging;

		private bool isDirty;

		private bool hasCustomChanges;

		private bool isInsideSelection;

		private ViewSettings settings;

		private IContainer components;

		private GridControl dataGrid;

		private GridView gridView;

		private GridColumn selectColumn;

		private GridColumn outputColumn;

		private GridColumn statusColumn;

		private CheckEdit approximationCheckEdit;

		private LabelControl statusLabel;

		private LookUpEdit approximationEdit;

		private SimpleButton okButton;

		private SimpleButton cancelButton;

		private RepositoryItemSpinEdit tareSpinEditor;

		private PictureBox chartPictureBox;

		private XtraTabControl tabControl;

		private XtraTabPage basicPage;

		private XtraTabPage autoTaringPage;

		private LayoutControl layoutControl;

		private LayoutControlGroup rootGroup;

		private LayoutControlItem chartLayoutItem;

		private DateTimeIntervalSelector dateTimeSelector;

		private LayoutControlItem periodLayoutItem;

		private SimpleButton autoTaringButton;

		private LayoutControlItem autoTaringButtonLayoutItem;

		private LookUpEdit inputEdit;

		private LayoutControlItem inputLayoutItem;

		private TrackBarControl approximationTrackBar;

		private LayoutControlItem approximationTrackLayoutItem;

		private LabelControl approximationMinLabel;

		private LabelControl approximationMaxLabel;

		private TrackBarControl durationTrackBar;

		private LayoutControlItem tolerenceTrackLayoutItem;

		private LayoutControlItem tolerenceLayoutItem;

		private LayoutControlItem valueLayoutItem;

		private CheckEdit autoCheck;

		private LayoutControlItem autoCheckLayoutItem;

		private MovableLineChartControl chartControl;

		private RepositoryItemSpinEdit chartSpinEditor;

		private EmptySpaceItem spaceItem;

		private LayoutControlGroup chartGroup;

		private LayoutControlGroup settingsGroup;

		private SimpleLabelItem captionItem;

		private RepositoryItemSpinEdit intervalSpinEditor;

		/// <summary>
		/// Null when no row is focused or the focused row is not a ChartTareTableItem.
		/// </summary>
		private ChartTareTableItem FocusedRow
			{
				get
				{
					return gridView.GetFocusedRow() as ChartTareTableItem;
				}
			}

		/// <summary>
		/// Null while no input is chosen in inputEdit.
		/// </summary>
		private DeviceInput? SelectedInput => (DeviceInput?)inputEdit.EditValue;

		private XYDiagram Diagram => (XYDiagram)chartControl.Diagram;

		private ConstantLineCollection ConstantLines => ((Axis2D)Diagram.AxisY).ConstantLines;

		/// <summary>
		/// The series accessors index by position, so the chart must hold at least four series in
		/// this fixed order.
		/// </summary>
		private Series FirstSeries => chartControl.Series[0];

		private Series SecondSeries => chartControl.Series[1];

		private Series ThirdSeries => chartControl.Series[2];

		private Series FourthSeries => chartControl.Series[3];

		/// <summary>
		/// False both when there is no calibrator (serial number zero) and when it has no data
		/// items.
		/// </summary>
		private bool HasData
			{
				get
				{
					TareCalibrator tareCalibrator = calibrator;
					if (tareCalibrator == null)
					{
						return false;
					}
					return tareCalibrator.DataItems.Any();
				}
			}

		public ViewSettings ViewSettings
			{
				get
				{
					return settings;
				}
				set
				{
					settings = value;
				}
			}

		public PropertiesRegistryTaringForm(IAutoGRAPHShell shellProvider, Guid deviceGuid)
			: this()
		{
			// Thrown before any field is set, so no partially built form escapes.
			if (shellProvider == null)
			{
				throw new ArgumentNullException();
			}
			autoGraphShell = shellProvider;
			this.deviceGuid = deviceGuid;
			dateTimeSelector.TimeZone = autoGraphShell.GetDeviceTimeZone(this.deviceGuid);
			// A missing serial number becomes 0, and the calibrator is only created for a nonzero
			// one.
			serialNumber = autoGraphShell.GetSerialNumber(deviceGuid) ?? 0;
			if (serialNumber != 0)
			{
				calibrator = new TareCalibrator(autoGraphShell, serialNumber);
			}
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// An empty saved size means nothing was stored, so both the default size and the
			// default window state are kept.
			if (!ViewSettings.taringFormSize.IsEmpty)
			{
				base.Size = ViewSettings.taringFormSize;
			}
			// Centring comes after resizing so that the restored size, not the designer size, is
			// centred.
			base.CenterToParent();
			if (!ViewSettings.taringFormSize.IsEmpty)
			{
				base.WindowState = ViewSettings.TaringFormState;
			}
			approximationEdit.Properties.DataSource = approximationLookUpEditItems;
			// One dropdown row per item, so every approximation option shows without scrolling.
			approximationEdit.Properties.DropDownRows = approximationLookUpEditItems.Length;
			ApplyLocalizedTexts();
			// The table must be loaded before RefreshChart below, which draws from the grid rows.
			LoadTareTable();
			UserLookAndFeel lookAndFeel = dataGrid.LookAndFeel;
			Skin skin = GridSkins.GetSkin(lookAndFeel);
			Color color = skin[GridSkins.SkinGridRow].Color.ForeColor;
			Color color2 = skin[GridSkins.SkinGridRow].Color.BackColor;
			// When the grid row text is not white, the common window text and background colours
			// are used instead; a skin with white row text keeps the grid's own pair.
			if (color != Color.White)
			{
				Skin skin2 = CommonSkins.GetSkin(lookAndFeel);
				color = skin2.Colors[CommonColors.WindowText];
				color2 = skin2.Colors[CommonColors.Window];
			}
			linePen = new Pen(color);
			// An alpha of 100 out of 255 draws dashed lines at roughly 40% opacity in the same
			// colour.
			dashedPen = new Pen(Color.FromArgb(100, color))
			{
				DashStyle = DashStyle.Dash
			};
			fillBrush = new SolidBrush(color);
			backgroundBrush = new SolidBrush(color2);
			RefreshChart();
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only an OK result with at least one faulty row cancels the close; Cancel always
			// closes.
			if (base.DialogResult != DialogResult.OK || !bindingList.HasError)
			{
				return;
			}
			e.Cancel = true;
			// Rows are scanned in visible order, so the first faulty row as displayed gets focus;
			// with an empty list the handle stays 0.
			int rowHandle = 0;
			for (int i = 0; i < bindingList.Count; i++)
			{
				rowHandle = gridView.GetVisibleRowHandle(i);
				if (((ChartTareTableItem)gridView.GetRow(rowHandle)).HasError)
				{
					break;
				}
			}
			gridView.ClearSelection();
			gridView.FocusedRowHandle = rowHandle;
			gridView.SelectRow(gridView.FocusedRowHandle);
			gridView.MakeRowVisible(gridView.FocusedRowHandle);
			// Runs the selection handling now instead of waiting for refreshTimer to tick.
			OnSelectionTimerTick();
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				SaveTareTable();
			}
		}

		private void LoadTareTable()
		{
			// Any failure is only logged, so the form still opens with whatever was filled before
			// the exception.
			try
			{
				approximationCheckEdit.Checked = CurrentTable.dependsOnSupply;
				approximationEdit.EditValue = CurrentTable.approximation;
				if (CurrentTable.items != null)
				{
					foreach (ChartTareTableItem item in CurrentTable.items.Select(SelectorCache.Instance.CreateChartItem))
					{
						bindingList.Add(item);
					}
				}
				dataGrid.DataSource = bindingList;
				// Auto-taring starts checked only for a fresh table: no rows and no saved
				// auto-taring settings.
				autoCheck.Checked = !bindingList.Any() && CurrentTable.AutoTaringSettings == null;
				if (CurrentTable.AutoTaringSettings != null)
				{
					dateTimeSelector.DateTimeFromUtc = CurrentTable.AutoTaringSettings.TaringPeriodStart;
					dateTimeSelector.DateTimeToUtc = CurrentTable.AutoTaringSettings.TaringPeriodEnd;
					inputEdit.EditValue = CurrentTable.AutoTaringSettings.DeviceInput;
				}
			}
			catch (Exception ex)
			{
				IAutoGRAPHShell shellProvider = autoGraphShell;
				if (shellProvider != null)
				{
					shellProvider.Logger.LogError(ex.Message, ex);
				}
			}
		}

		private void SaveTareTable()
		{
			CurrentTable.dependsOnSupply = approximationCheckEdit.Checked;
			CurrentTable.approximation = (ApproximationType)approximationEdit.EditValue;
			// Rows without output are dropped, and the sorted set orders the rest by TareTableItem
			// comparison, keeping one of any rows that compare equal.
			CurrentTable.items = new System.Collections.Generic.SortedSet<TareTableItem>(bindingList
				.Where(SelectorCache.Instance.ChartItemHasOutput)
				.Select(SelectorCache.Instance.ToTareItem));
			// With no input chosen, the existing AutoTaringSettings are left unchanged rather than
			// cleared.
			if (!SelectedInput.HasValue)
			{
				return;
			}
			CurrentTable.AutoTaringSettings = new AutoTaringSettings
			{
				DeviceInput = SelectedInput.Value,
				TaringPeriodStart = dateTimeSelector.DateTimeFromUtc,
				TaringPeriodEnd = dateTimeSelector.DateTimeToUtc
			};
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Every committed cell edit redraws the whole chart.
			RefreshChart();
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			// Ctrl+C copies the selected rows; plain C falls through to normal editing.
			case Keys.C:
				if (e.Control)
				{
					CopyRowsToClipboard();
					e.Handled = true;
				}
				break;
			case Keys.V:
				if (e.Control)
				{
					PasteRowsFromClipboard();
					e.Handled = true;
					// SuppressKeyPress stops the V character from reaching an active cell editor
					// after the paste.
					e.SuppressKeyPress = true;
				}
				break;
			case Keys.X:
				if (e.Control)
				{
					// Ctrl+X and Shift+Delete both route to HandleEmptyEvent.
					HandleEmptyEvent();
					e.Handled = true;
				}
				break;
			case Keys.Insert:
				if (e.Control)
				{
					CopyRowsToClipboard();
				}
				else if (e.Shift)
				{
					PasteRowsFromClipboard();
				}
				else
				{
					gridView.ClearSelection();
					// Plain Insert moves focus to the visible index equal to the row count, just
					// past the last data row.
					gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(bindingList.Count);
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
				break;
			case Keys.Delete:
				if (e.Shift)
				{
					HandleEmptyEvent();
				}
				else
				{
					// BeginUpdate and EndUpdate batch the deletions so the grid repaints once.
					gridView.BeginUpdate();
					int focusedIndex = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
					int[] selectedRows = gridView.GetSelectedRows();
					// Deleting from the last selected row backwards and decrementing focusedIndex
					// for each removed row above it keeps focus at the same row position; for
					// example, focus at index 5 with rows 1 and 3 deleted ends at index 3.
					for (int i = selectedRows.Length - 1; i >= 0; i--)
					{
						int rowHandle = selectedRows[i];
						if (gridView.GetVisibleIndex(rowHandle) < focusedIndex)
						{
							focusedIndex--;
						}
						gridView.DeleteRow(rowHandle);
					}
					// Clamped to the new last row; after deleting everything the index becomes -1.
					if (focusedIndex >= bindingList.Count)
					{
						focusedIndex = bindingList.Count - 1;
					}
					gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(focusedIndex);
					gridView.SelectRow(gridView.FocusedRowHandle);
					gridView.EndUpdate();
				}
				e.Handled = true;
				break;
			}
		}

		private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Stop then Start resets the interval instead of letting an already running countdown
			// finish.
			refreshTimer.Stop();
			refreshTimer.Start();
		}
	}
}
