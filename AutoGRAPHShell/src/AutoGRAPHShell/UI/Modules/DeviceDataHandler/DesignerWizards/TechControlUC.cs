/*
 * Edits a list of inspected objects, each shown as a master row with a nested "Parameters" detail
 * grid of interval, reminder and alert values. On Load the master grid is bound to bl_Rows, and
 * the parameter lookup list is filled on a worker task; when that task ends, every master row is
 * expanded on the UI thread. RestoreSettings fills bl_Rows from saved TechControlSettings, and
 * GetSettings turns the named rows back into inspected objects. The shared prmListSource decides
 * which parameters the lookup offers, how they are styled, and whether the add button stays
 * enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public partial class TechControlUC : BasicUC
	{
		#region Constants

		/// <summary>
		/// Parameter Name that switches the value columns of a detail row to the time span editor
		/// instead of the spin editor.
		/// </summary>
		private const string DateTime = @"DateTime";

		#endregion

		#region Variables

		private readonly DeviceDataHandlerSynchronizer _synchronizer;
		private readonly IAutoGRAPHShell shellProvider;
		private readonly Guid guid;

		/// <summary>
		/// Master rows bound to gridControl1 on Load; GetSettings and RestoreSettings read and
		/// extend it.
		/// </summary>
		private readonly BindingList<InspectedObjectViewModel> bl_Rows = new BindingList<InspectedObjectViewModel>();
		/// <summary>
		/// Object choices for the name lookup, filled only when the first popup opens.
		/// </summary>
		private readonly BindingList<InspectedObjectData> objectListSource = new BindingList<InspectedObjectData>();
		/// <summary>
		/// Parameters filled by the background task started on Load; used for filtering, styling,
		/// popup height and the add-button rule.
		/// </summary>
		private readonly BindingList<LookUpParameter> prmListSource = new BindingList<LookUpParameter>();
		/// <summary>
		/// Largest best width of the parameter name column seen so far, so all expanded detail
		/// views share one minimum width.
		/// </summary>
		private int _maxNameWidth;

		[Translatable]
		public string DeleteCaption = Common.DeleteCaption;
		[Translatable]
		public string DeleteText = Common.DeleteText;
		[Translatable]
		public string ParameterStr = Common.ParameterStr;
		[Translatable]
		public string IntervalStr = Common.IntervalStr;
		[Translatable]
		public string ReminderStr = Common.RepeatStr;
		[Translatable]
		public string AlertStr = Common.AlertStr;
		[Translatable]
		public string ObjectListStr = Common.ObjectListStr;
		[Translatable]
		public string AddParameterStr = Common.AddParameterStr;
		[Translatable]
		public string DeleteStr = Common.DeleteStr;
		[Translatable]
		public string ParameterListStr = Common.ParameterListStr;
		[Translatable]
		public string NameValidationStr = Common.NameValidationStr;
		[Translatable]
		public string NewObjectStr = Common.NewObjectStr;

		/// <summary>
		/// Copy of Lookup_Object with its Plus button disabled, given to a master row once its
		/// detail grid holds as many rows as there are parameters.
		/// </summary>
		private readonly RepositoryItemLookUpEdit requiredPrmNameEditor = new RepositoryItemLookUpEdit();

		private IContainer components;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
		private GridView gridView1;
		private GridControl gridControl1;
		private GridView gv_PrmRows;
		private GridColumn gvPrmName;
		private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
		private GridView repositoryItemGridLookUpEdit1View;
		private GridColumn gvInterval;
		private RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private GridColumn gvReminder;
		private GridColumn gvAlert;
		private GridView gv_DesignerRows;
		private GridColumn gvObjectName;
		private RepositoryItemLookUpEdit Lookup_Object;
		private GridColumn gvDescription;
		private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private LayoutControl layoutControl1;
		private SimpleButton btnAddObject;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private EmptySpaceItem emptySpaceItem1;
		private GridView gridView2;
		private RepositoryItemTimeSpanEdit repositoryItemTimeSpanEdit1;

		#endregion

		#region Constructors

		public TechControlUC()
		{
			InitializeComponent();
		}

		public TechControlUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid currGuid, List<DesignerParam> paramsList, DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer)
			: base(_baseShellProvider, currGuid, paramsList, _currParam)
		{
			DeleteCaption = Common.DeleteCaption;
			DeleteText = Common.DeleteText;
			ParameterStr = Common.ParameterStr;
			IntervalStr = Common.IntervalStr;
			ReminderStr = Common.RepeatStr;
			AlertStr = Common.AlertStr;
			ObjectListStr = Common.ObjectListStr;
			AddParameterStr = Common.AddParameterStr;
			DeleteStr = Common.DeleteStr;
			ParameterListStr = Common.ParameterListStr;
			NameValidationStr = Common.NameValidationStr;
			NewObjectStr = Common.NewObjectStr;

			bl_Rows = new BindingList<InspectedObjectViewModel>();
			objectListSource = new BindingList<InspectedObjectData>();
			prmListSource = new BindingList<LookUpParameter>();

			requiredPrmNameEditor = new RepositoryItemLookUpEdit();

			InitializeComponent();

			shellProvider = _baseShellProvider;
			this._synchronizer = _synchronizer;
			guid = currGuid;

			var commonFields = GlobalSettings.CommonFields;
			// Each character of a label gets a backslash, so the mask treats it as literal text; a
			// label "ab" becomes "\a\b". This mask replaces the designer mask because it is set
			// after InitializeComponent.
			string EditMask = string.Concat(new[]
			{
				@"d ",
				commonFields.str_Years.Aggregate(string.Empty, (current, ch) => current + @"\" + ch),
				@" H ",
				commonFields.str_Months.Aggregate(string.Empty, (current, ch) => current + @"\" + ch),
				@" m ",
				commonFields.str_Days.Aggregate(string.Empty, (current, ch) => current + @"\" + ch)
			});
			repositoryItemTimeSpanEdit1.EditMask = EditMask;
		}

		#endregion

		public override BasicSettings GetSettings()
		{
			var basicSettings = new TechControlSettings();
			// Rows with a blank or whitespace name are dropped rather than saved.
			basicSettings.InspectedObjects = bl_Rows.Where(row => !string.IsNullOrWhiteSpace(row.Name))
				.Select(row => row.ToInspectedObject()).ToArray();
			return basicSettings;
		}

		public override void RestoreSettings(BasicSettings settings)
		{
			var techControlSettings = settings as TechControlSettings;

			// A null, wrong-typed or empty settings object leaves the rows unchanged.
			if (techControlSettings == null || techControlSettings.InspectedObjects == null ||
				techControlSettings.InspectedObjects.Length == 0) return;

			// Items are appended, so rows already in bl_Rows stay.
			foreach (var item in techControlSettings.InspectedObjects)
				bl_Rows.Add(new InspectedObjectViewModel(item));
		}

		#region Event Handlers

		private void DeviceDataHandlerSettingsUC_Load(object sender, EventArgs e)
		{
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);

			gridControl1.DataSource = bl_Rows;
			Lookup_Object.DataSource = objectListSource;
			repositoryItemGridLookUpEdit1.DataSource = prmListSource;

			// Button indexes follow the order Combo, Plus, Delete used when the buttons are added
			// in InitializeComponent.
			Lookup_Object.Buttons[0].ToolTip = ObjectListStr;
			Lookup_Object.Buttons[1].ToolTip = AddParameterStr;
			Lookup_Object.Buttons[2].ToolTip = DeleteStr;
			// The copy takes the data source and buttons set just above, so Assign must come after
			// them.
			requiredPrmNameEditor.Assign(Lookup_Object);
			requiredPrmNameEditor.Buttons[1].Enabled = false;
			repositoryItemGridLookUpEdit1.Buttons[0].ToolTip = ParameterListStr;
			repositoryItemGridLookUpEdit1.Buttons[1].ToolTip = DeleteStr;

			// The popup view gets one visible column for the display member.
			repositoryItemGridLookUpEdit1.View.Columns.AddField(repositoryItemGridLookUpEdit1.DisplayMember)
				.VisibleIndex = 0;

			// The continuation runs on the UI synchronization context and, with default options,
			// also runs when getPrmList throws.
			Task.Factory.StartNew(getPrmList)
				.ContinueWith(ExpandAllRowsAfterLoading, TaskScheduler.FromCurrentSynchronizationContext());
		}

		public void ExpandAllRows(GridView view)
		{
			// Repainting is held until all rows are expanded, and the finally block resumes it
			// even if an expansion throws.
			view.BeginUpdate();
			try
			{
				var rowCount = view.DataRowCount;
				for (var i = 0; i < rowCount; i++)
					view.SetMasterRowExpanded(i, true);
			}
			finally
			{
				view.EndUpdate();
			}
		}

		private void gv_DesignerRows_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
		{
			// Detail views are created per master row, so each newly expanded one needs its
			// editors, captions and handlers set here.
			var detailView = ((GridView) sender).GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
			if (detailView == null) return;
			detailView.CustomRowCellEdit += requiredPrmNameEditor_CustomRowCellEdit;

			var nameColumn = detailView.Columns[gvPrmName.FieldName];
			nameColumn.ColumnEdit = repositoryItemGridLookUpEdit1;
			nameColumn.Caption = ParameterStr;
			var bestWidth = nameColumn.GetBestWidth();
			// A narrower view takes the stored width; a wider one raises the stored width and
			// pushes it to the visible detail views, stopping at the first row that has none.
			if (_maxNameWidth >= bestWidth)
			{
				nameColumn.MinWidth = _maxNameWidth;
			}
			else
			{
				_maxNameWidth = bestWidth;
				for (var i = 0; i < gv_DesignerRows.RowCount; i++)
				{
					var view = (GridView) gv_DesignerRows.GetVisibleDetailView(i);
					if (view == null)
						break;
					view.Columns[gvPrmName.FieldName].MinWidth = _maxNameWidth;
				}
			}

			detailView.Columns[gvInterval.FieldName].Caption = IntervalStr;
			detailView.Columns[gvReminder.FieldName].Caption = ReminderStr;
			detailView.Columns[gvAlert.FieldName].Caption = AlertStr;
			// Removing first keeps a single subscription when the same view is expanded again.
			detailView.RowCellStyle -= detailView_RowCellStyle;
			detailView.RowCellStyle += detailView_RowCellStyle;
		}

		private void detailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			var isNameColumn = e.Column.FieldName == gvPrmName.FieldName;
			if (!isNameColumn)
				return;
			var name = (string) e.CellValue;

			// Names not found in the parameter list keep the default font.
			var prm = prmListSource.FirstOrDefault(p => p.Name == name);
			if (prm == null)
				return;
			e.Appearance.Font = GetStyledFont(prm, e.Appearance.Font);
		}

		private void Lookup_Object_QueryPopUp(object sender, CancelEventArgs e)
		{
			// Loaded only while empty, so an empty result is fetched again on the next popup.
			if (objectListSource.Count == 0)
			{
				foreach (var item in GetInspectedObjectData())
					objectListSource.Add(item);
			}
			resizePopupWidth((LookUpEdit) sender);
		}

		private InspectedObjectData[] GetInspectedObjectData()
		{
			// Uses the first module implementing ITechControl; a result that is not an
			// InspectedObjectData array becomes an empty array.
			var moduleGuid =
				shellProvider.GetModulesGuidArray(module => module is ITechControl).FirstOrDefault();
			var result =
				shellProvider.ExecuteByAnotherProvider(shell => (shell.module as ITechControl).GetInspectedObjectData(), moduleGuid) as
					InspectedObjectData[] ?? new InspectedObjectData[0];
			return result;
		}

		private IEnumerable<LookUpParameter> GetLookUpParameters()
		{
			var list = new List<LookUpParameter>();

			// Reads temporary Calc settings for this control's guid; a clone of the first
			// CalcPrmsSettings and the first CorrByPrmsSettings go to the synchronizer before the
			// parameter list is built.
			var settings = shellProvider.GetMySettings(SettingsType.Calc, ElementType.Calc, guid, InheritType.TempOnly);
			var calcPrms =
				settings.OfType<CalcPrmsSettings>().FirstOrDefault().CloneObject();
			var corr_PrmSettings =
				settings.OfType<CorrByPrmsSettings>().FirstOrDefault();
			_synchronizer.setSettings(calcPrms, corr_PrmSettings);
			var right_Prm_List = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getTechControlPrms(calcPrms, LocalizedFields.str_Months, LocalizedFields.str_Hours);
			list.AddRange(right_Prm_List.Select(prm => new LookUpParameter(prm)));

			return list;
		}

		private void LookupObject_EditValueChanged(object sender, EventArgs e)
		{
			// Typed text that matches no object gives no selected row, so the description is left
			// as it is.
			var param = ((LookUpEdit) sender).GetSelectedDataRow() as InspectedObjectData;
			if (param == null) return;
			// The focused row handle is mapped to its data source index before indexing bl_Rows,
			// since handles follow the view's order.
			var i = gv_DesignerRows.GetDataSourceRowIndex(gv_DesignerRows.FocusedRowHandle);
			bl_Rows[i].Description = param.Description;
			// Posting commits the editor value so the grid keeps the selection along with the new
			// description.
			gv_DesignerRows.PostEditor();
		}

		private static void resizePopupWidth(LookUpEdit sender)
		{
			var prop = sender.Properties;
			var width = sender.Width;

			prop.PopupFormWidth = width;

			var dataSource = sender.Properties.DataSource as IList;
			if (dataSource == null) return;
			// The list shows at most seven rows: three items give three rows, twelve give seven.
			sender.Properties.DropDownRows = dataSource.Count > 7 ? 7 : dataSource.Count;
		}

		private void MemoEdit_Popup(object sender, CancelEventArgs e)
		{
			var me = (MemoExEdit) sender;
			me.Properties.PopupFormWidth = me.Width;
		}

		/// <summary>
		///     Обработчик проверки на обязательность введения значений
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gv_DesignerRows_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			if (((GridView)sender).FocusedColumn != gvObjectName)
				return;
			var nameValue = e.Value;
			// A null value counts as empty, so null, "" and whitespace all fail validation.
			var nameIsNonEmpty = !string.IsNullOrWhiteSpace(nameValue == null ? null : nameValue.ToString());

			if (nameIsNonEmpty)
				return;
			e.Valid = false;
			e.ErrorText = NameValidationStr;
		}

		/// <summary>
		///     Обработчик удаление строки
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnDelete_Click(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind != ButtonPredefines.Delete)
				return;
			if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			// The focused view is the detail grid being edited, and its SourceRowHandle is the
			// master row that owns it.
			var view = (GridView) gridControl1.FocusedView;
			var detailView = gv_DesignerRows.GetDetailView(view.SourceRowHandle, 0) as GridView;
			if (detailView == null)
				return;
			// The detail data source must be an IList<ParameterViewModel> for the removal to work.
			var source = (IList<ParameterViewModel>) detailView.DataSource;
			int sourceRow = detailView.GetDataSourceRowIndex(detailView.FocusedRowHandle);
			source.RemoveAt(sourceRow);
			// The master row is collapsed once its last parameter is removed.
			if (!source.Any())
				gv_DesignerRows.SetMasterRowExpanded(view.SourceRowHandle, false);
		}

		private void repositoryItemGridLookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
		{
			var editor = (GridLookUpEdit) sender;
			var tlp = (GridView) ((GridControl) editor.Parent).FocusedView;
			var focusedRow = tlp.FocusedRowHandle;
			var prmIndex = 0;

			// Counts the other rows that already hold a parameter name; the custom row filter
			// hides those parameters from the popup.
			for (var tlpRow = 0; tlpRow < tlp.RowCount; tlpRow++)
			{
				if (tlp.GetRowCellValue(tlpRow, gvPrmName) is string && tlpRow != focusedRow)
					prmIndex++;
			}

			// The height fits the parameters still offered: with 5 parameters and 2 other named
			// rows, the popup is three minimum row heights tall.
			var viewHeight = ((GridViewInfo) editor.Properties.View.GetViewInfo()).MinRowHeight*(prmListSource.Count - prmIndex);

			editor.Properties.PopupFormSize = new Size(editor.Width, viewHeight);
		}

		private void requiredPrmNameEditor_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			var tlpGridView = (GridView) gridControl1.FocusedView;
			var prmsGridView = (GridView) gv_DesignerRows.GetDetailView(tlpGridView.SourceRowHandle, 0);
			if (prmsGridView == null)
				return;

			var lookUpPrm = prmListSource[e.ListSourceRow];
			var focusedRowHandle = prmsGridView.FocusedRowHandle;

			// The focused row is skipped so the parameter it already holds stays selectable.
			var gridViewRow = 0;
			while (gridViewRow < prmsGridView.RowCount)
			{
				if (gridViewRow == focusedRowHandle)
				{
					gridViewRow++;
					continue;
				}
				var rowValue = (string) prmsGridView.GetRowCellValue(gridViewRow, gvPrmName);
				if (lookUpPrm.Name == rowValue)
				{
					e.Visible = false;
					break;
				}
				gridViewRow++;
			}
			// Handled is set on every path so the grid applies e.Visible instead of its own
			// filtering.
			e.Handled = true;
		}

		private void gv_DesignerRows_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column != gvObjectName)
				return;
			// A master row whose detail view has not been created keeps the default name editor.
			var detailView = ((GridView) sender).GetDetailView(e.RowHandle, 0);
			if (detailView == null)
				return;
			// With 4 parameters and 3 detail rows Lookup_Object is used; at 4 rows the copy with
			// Plus disabled is used.
			e.RepositoryItem = detailView.RowCount < prmListSource.Count ? Lookup_Object : requiredPrmNameEditor;
		}

		private void requiredPrmNameEditorView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			var prm = (LookUpParameter) ((GridView) sender).GetRow(e.RowHandle);
			e.Appearance.Font = GetStyledFont(prm, e.Appearance.Font);
		}

		private static Font GetStyledFont(LookUpParameter prm, Font font)
		{
			// Required parameters are bold and designer parameters italic; a parameter that is
			// both gets bold italic.
			var style = FontStyle.Regular;
			if (prm.IsRequired)
				style |= FontStyle.Bold;
			if (prm.IsByDesigner)
				style |= FontStyle.Italic;
			var styledFont = new Font(font, style);
			return styledFont;
		}

		private void requiredPrmNameEditor_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var isNameColumn = e.Column.FieldName == gvPrmName.FieldName;
			// The name column keeps its own lookup; only the value columns change editor per row.
			if (isNameColumn)
				return;

			var name = ((GridView) sender).GetRowCellValue(e.RowHandle, gvPrmName) as string;
			e.RepositoryItem = name == DateTime ? (RepositoryItem) repositoryItemTimeSpanEdit1 : repositoryItemSpinEdit1;
		}

		private void TimeSpanEdit_CustomDisplayText(object sender,
			DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			TimeSpan span = (TimeSpan) e.Value;
			int hours = span.Hours;
			var data = GlobalSettings.CommonFields;
			int minutes = span.Minutes;
			var text = String.Empty;
			int days = span.Days;

			// Days and hours appear only when above zero, and minutes appear when above zero or
			// when nothing else was written: 2 days exactly gives "2 " plus str_Years, and a zero
			// span gives "0 " plus str_Days.
			if (days > 0) text += String.Format(@"{0} {1} ", days, data.str_Years);
			if (hours > 0) text += String.Format(@"{0} {1} ", hours, data.str_Months);
			if (string.IsNullOrWhiteSpace(text) || minutes > 0)
				text += string.Format(@"{0} {1}", minutes, data.str_Days);
			e.DisplayText = text;
		}

		private void requiredPrmNameEditor_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// A null value is refused, so the previous number stays.
			if (e.NewValue == null)
				e.Cancel = true;
		}

		private void TimeSpanEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// A null value is refused, so the previous span stays.
			if (e.NewValue == null)
				e.Cancel = true;
		}

		#endregion

		#region Additional methods

		/// <summary>
		/// Runs on the worker task started in Load, adding each parameter to prmListSource.
		/// </summary>
		private void getPrmList()
		{
			foreach (var tlp in GetLookUpParameters())
			{
				prmListSource.Add(tlp);
			}
		}

		/// <summary>
		/// The finished task is not checked; expansion happens whatever the outcome.
		/// </summary>
		private void ExpandAllRowsAfterLoading(Task task)
		{
			ExpandAllRows(gv_DesignerRows);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: gv_DesignerRows is the main view with Name and Description, gv_PrmRows
		/// is the template for the "Parameters" relation, and the editor and grid event handlers
		/// used above are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			var gridLevelNode1 = new GridLevelNode();
			var serializableAppearanceObject1 = new SerializableAppearanceObject();
			var serializableAppearanceObject2 = new SerializableAppearanceObject();
			var serializableAppearanceObject3 = new SerializableAppearanceObject();
			var serializableAppearanceObject4 = new SerializableAppearanceObject();
			var serializableAppearanceObject5 = new SerializableAppearanceObject();
			var serializableAppearanceObject6 = new SerializableAppearanceObject();
			var serializableAppearanceObject7 = new SerializableAppearanceObject();
			var serializableAppearanceObject8 = new SerializableAppearanceObject();
			var serializableAppearanceObject9 = new SerializableAppearanceObject();
			gv_PrmRows = new GridView();
			gvPrmName = new GridColumn();
			repositoryItemGridLookUpEdit1 = new RepositoryItemGridLookUpEdit();
			repositoryItemGridLookUpEdit1View = new GridView();
			gvInterval = new GridColumn();
			repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
			gvReminder = new GridColumn();
			gvAlert = new GridColumn();
			gridControl1 = new GridControl();
			gv_DesignerRows = new GridView();
			gvObjectName = new GridColumn();
			Lookup_Object = new RepositoryItemLookUpEdit();
			gvDescription = new GridColumn();
			repositoryItemMemoExEdit1 = new RepositoryItemMemoExEdit();
			repositoryItemTimeSpanEdit1 = new RepositoryItemTimeSpanEdit();
			gridView1 = new GridView();
			gridView2 = new GridView();
			repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
			repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
			layoutControl1 = new LayoutControl();
			btnAddObject = new SimpleButton();
			layoutControlGroup1 = new LayoutControlGroup();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			((ISupportInitialize) gv_PrmRows).BeginInit();
			((ISupportInitialize) repositoryItemGridLookUpEdit1).BeginInit();
			((ISupportInitialize) repositoryItemGridLookUpEdit1View).BeginInit();
			((ISupportInitialize) repositoryItemSpinEdit1).BeginInit();
			((ISupportInitialize) gridControl1).BeginInit();
			((ISupportInitialize) gv_DesignerRows).BeginInit();
			((ISupportInitialize) Lookup_Object).BeginInit();
			((ISupportInitialize) repositoryItemMemoExEdit1).BeginInit();
			((ISupportInitialize) repositoryItemTimeSpanEdit1).BeginInit();
			((ISupportInitialize) gridView1).BeginInit();
			((ISupportInitialize) gridView2).BeginInit();
			((ISupportInitialize) repositoryItemLookUpEdit1).BeginInit();
			((ISupportInitialize) repositoryItemLookUpEdit2).BeginInit();
			((ISupportInitialize) layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((ISupportInitialize) layoutControlGroup1).BeginInit();
			((ISupportInitialize) layoutControlItem1).BeginInit();
			((ISupportInitialize) layoutControlItem2).BeginInit();
			((ISupportInitialize) emptySpaceItem1).BeginInit();
			SuspendLayout();
			// 
			// gv_PrmRows
			// 
			gv_PrmRows.Columns.AddRange(new[] {gvPrmName, gvInterval, gvReminder, gvAlert});
			gv_PrmRows.GridControl = gridControl1;
			gv_PrmRows.Name = "gv_PrmRows";
			gv_PrmRows.OptionsView.ShowGroupPanel = false;
			gv_PrmRows.OptionsView.ShowIndicator = false;
			gv_PrmRows.CustomRowCellEdit += requiredPrmNameEditor_CustomRowCellEdit;
			// 
			// gvPrmName
			// 
			gvPrmName.Caption = "Parameter";
			gvPrmName.ColumnEdit = repositoryItemGridLookUpEdit1;
			gvPrmName.FieldName = "Name";
			gvPrmName.Name = "gvPrmName";
			gvPrmName.Visible = true;
			gvPrmName.VisibleIndex = 0;
			// 
			// repositoryItemGridLookUpEdit1
			// 
			repositoryItemGridLookUpEdit1.AcceptEditorTextAsNewValue = DefaultBoolean.False;
			repositoryItemGridLookUpEdit1.AutoHeight = false;
			repositoryItemGridLookUpEdit1.Buttons.AddRange(new[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Delete)
			});
			repositoryItemGridLookUpEdit1.DisplayMember = "Caption";
			repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
			repositoryItemGridLookUpEdit1.NullText = "";
			repositoryItemGridLookUpEdit1.PopupFormMinSize = new Size(10, 10);
			repositoryItemGridLookUpEdit1.PopupSizeable = false;
			repositoryItemGridLookUpEdit1.ShowFooter = false;
			repositoryItemGridLookUpEdit1.ValueMember = "Name";
			repositoryItemGridLookUpEdit1.View = repositoryItemGridLookUpEdit1View;
			repositoryItemGridLookUpEdit1.QueryPopUp += repositoryItemGridLookUpEdit1_QueryPopUp;
			repositoryItemGridLookUpEdit1.ButtonPressed += BtnDelete_Click;
			repositoryItemGridLookUpEdit1.EditValueChanged += repositoryItemGridLookUpEdit1_EditValueChanged;
			// 
			// repositoryItemGridLookUpEdit1View
			// 
			repositoryItemGridLookUpEdit1View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
			repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
			repositoryItemGridLookUpEdit1View.RowCellStyle += requiredPrmNameEditorView_RowCellStyle;
			repositoryItemGridLookUpEdit1View.CustomRowFilter += requiredPrmNameEditor_CustomRowFilter;
			// 
			// gvInterval
			// 
			gvInterval.Caption = "Interval";
			gvInterval.ColumnEdit = repositoryItemSpinEdit1;
			gvInterval.FieldName = "Interval";
			gvInterval.Name = "gvInterval";
			gvInterval.OptionsEditForm.StartNewRow = true;
			gvInterval.Visible = true;
			gvInterval.VisibleIndex = 1;
			// 
			// repositoryItemSpinEdit1
			// 
			repositoryItemSpinEdit1.AllowNullInput = DefaultBoolean.False;
			repositoryItemSpinEdit1.AutoHeight = false;
			repositoryItemSpinEdit1.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
			repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			repositoryItemSpinEdit1.EditValueChanging += requiredPrmNameEditor_EditValueChanging;
			// 
			// gvReminder
			// 
			gvReminder.Caption = "Reminder";
			gvReminder.ColumnEdit = repositoryItemSpinEdit1;
			gvReminder.FieldName = "Reminder";
			gvReminder.Name = "gvReminder";
			gvReminder.Visible = true;
			gvReminder.VisibleIndex = 2;
			// 
			// gvAlert
			// 
			gvAlert.Caption = "Alert";
			gvAlert.ColumnEdit = repositoryItemSpinEdit1;
			gvAlert.FieldName = "Alert";
			gvAlert.Name = "gvAlert";
			gvAlert.Visible = true;
			gvAlert.VisibleIndex = 3;
			// 
			// gridControl1
			// 
			gridLevelNode1.LevelTemplate = gv_PrmRows;
			gridLevelNode1.RelationName = "Parameters";
			gridControl1.LevelTree.Nodes.AddRange(new[] {gridLevelNode1});
			gridControl1.Location = new Point(2, 28);
			gridControl1.MainView = gv_DesignerRows;
			gridControl1.Margin = new System.Windows.Forms.Padding(0);
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new RepositoryItem[]
			{
				repositoryItemSpinEdit1,
				Lookup_Object,
				repositoryItemMemoExEdit1,
				repositoryItemGridLookUpEdit1,
				repositoryItemTimeSpanEdit1
			});
			gridControl1.Size = new Size(570, 464);
			gridControl1.TabIndex = 8;
			gridControl1.ViewCollection.AddRange(new BaseView[] {gv_DesignerRows, gridView1, gridView2, gv_PrmRows});
			// 
			// gv_DesignerRows
			// 
			gv_DesignerRows.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gv_DesignerRows.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
			gv_DesignerRows.Columns.AddRange(new[] {gvObjectName, gvDescription});
			gv_DesignerRows.GridControl = gridControl1;
			gv_DesignerRows.Name = "gv_DesignerRows";
			gv_DesignerRows.OptionsCustomization.AllowColumnMoving = false;
			gv_DesignerRows.OptionsCustomization.AllowFilter = false;
			gv_DesignerRows.OptionsDetail.DetailMode = DetailMode.Default;
			gv_DesignerRows.OptionsDetail.ShowDetailTabs = false;
			gv_DesignerRows.OptionsSelection.EnableAppearanceFocusedCell = false;
			gv_DesignerRows.OptionsSelection.UseIndicatorForSelection = false;
			gv_DesignerRows.OptionsView.ShowGroupPanel = false;
			gv_DesignerRows.OptionsView.ShowIndicator = false;
			gv_DesignerRows.MasterRowExpanded += gv_DesignerRows_MasterRowExpanded;
			gv_DesignerRows.CustomRowCellEdit += gv_DesignerRows_CustomRowCellEdit;
			gv_DesignerRows.ValidatingEditor += gv_DesignerRows_ValidatingEditor;
			// 
			// gvObjectName
			// 
			gvObjectName.Caption = "Name";
			gvObjectName.ColumnEdit = Lookup_Object;
			gvObjectName.FieldName = "Name";
			gvObjectName.Name = "gvObjectName";
			gvObjectName.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
			gvObjectName.Visible = true;
			gvObjectName.VisibleIndex = 0;
			// 
			// Lookup_Object
			// 
			Lookup_Object.AcceptEditorTextAsNewValue = DefaultBoolean.True;
			Lookup_Object.AllowNullInput = DefaultBoolean.False;
			Lookup_Object.AutoHeight = false;
			Lookup_Object.Buttons.AddRange(new[]
			{
				new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject1, "Object list", null, null, true),
				new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject2, "Add", null, null, true),
				new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject3, "Delete", null, null, true)
			});
			Lookup_Object.Columns.AddRange(new[] {new LookUpColumnInfo("Name", "Name")});
			Lookup_Object.DisplayMember = "Name";
			Lookup_Object.Name = "Lookup_Object";
			Lookup_Object.NullText = "";
			Lookup_Object.PopupFormMinSize = new Size(10, 10);
			Lookup_Object.PopupSizeable = false;
			Lookup_Object.ShowFooter = false;
			Lookup_Object.ShowHeader = false;
			Lookup_Object.TextEditStyle = TextEditStyles.Standard;
			Lookup_Object.ValueMember = "Name";
			Lookup_Object.QueryPopUp += Lookup_Object_QueryPopUp;
			Lookup_Object.ButtonPressed += Lookup_Object_ButtonPressed;
			Lookup_Object.EditValueChanged += LookupObject_EditValueChanged;
			// 
			// gvDescription
			// 
			gvDescription.Caption = "Description";
			gvDescription.ColumnEdit = repositoryItemMemoExEdit1;
			gvDescription.FieldName = "Description";
			gvDescription.Name = "gvDescription";
			gvDescription.Visible = true;
			gvDescription.VisibleIndex = 1;
			// 
			// repositoryItemMemoExEdit1
			// 
			repositoryItemMemoExEdit1.AutoHeight = false;
			repositoryItemMemoExEdit1.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
			repositoryItemMemoExEdit1.PopupFormMinSize = new Size(10, 10);
			repositoryItemMemoExEdit1.PopupFormSize = new Size(0, 100);
			repositoryItemMemoExEdit1.PopupSizeable = false;
			repositoryItemMemoExEdit1.ShowIcon = false;
			repositoryItemMemoExEdit1.QueryPopUp += MemoEdit_Popup;
			// 
			// repositoryItemTimeSpanEdit1
			// 
			repositoryItemTimeSpanEdit1.AllowEditSeconds = false;
			repositoryItemTimeSpanEdit1.AllowNullInput = DefaultBoolean.False;
			repositoryItemTimeSpanEdit1.AutoHeight = false;
			repositoryItemTimeSpanEdit1.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
			repositoryItemTimeSpanEdit1.Mask.EditMask = "dd.HH:mm";
			repositoryItemTimeSpanEdit1.MaxDays = 10;
			repositoryItemTimeSpanEdit1.MaxHours = 12;
			repositoryItemTimeSpanEdit1.MaxMinutes = 31;
			repositoryItemTimeSpanEdit1.Name = "repositoryItemTimeSpanEdit1";
			repositoryItemTimeSpanEdit1.TimeEditStyle = TimeEditStyle.SpinButtons;
			repositoryItemTimeSpanEdit1.EditValueChanging += TimeSpanEdit_EditValueChanging;
			repositoryItemTimeSpanEdit1.CustomDisplayText += TimeSpanEdit_CustomDisplayText;
			// 
			// gridView1
			// 
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			// 
			// gridView2
			// 
			gridView2.GridControl = gridControl1;
			gridView2.Name = "gridView2";
			// 
			// repositoryItemLookUpEdit1
			// 
			repositoryItemLookUpEdit1.AcceptEditorTextAsNewValue = DefaultBoolean.True;
			repositoryItemLookUpEdit1.AllowNullInput = DefaultBoolean.False;
			repositoryItemLookUpEdit1.AutoHeight = false;
			repositoryItemLookUpEdit1.Buttons.AddRange(new[]
			{
				new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject4, "Object list", null, null, true),
				new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject5, "Add", null, null, true),
				new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject6, "Delete", null, null, true)
			});
			repositoryItemLookUpEdit1.Columns.AddRange(new[] {new LookUpColumnInfo("Name", "Name")});
			repositoryItemLookUpEdit1.DisplayMember = "Name";
			repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			repositoryItemLookUpEdit1.NullText = "";
			repositoryItemLookUpEdit1.PopupFormMinSize = new Size(10, 10);
			repositoryItemLookUpEdit1.PopupSizeable = false;
			repositoryItemLookUpEdit1.ShowFooter = false;
			repositoryItemLookUpEdit1.ShowHeader = false;
			repositoryItemLookUpEdit1.TextEditStyle = TextEditStyles.Standard;
			repositoryItemLookUpEdit1.ValueMember = "Name";
			// 
			// repositoryItemLookUpEdit2
			// 
			repositoryItemLookUpEdit2.AcceptEditorTextAsNewValue = DefaultBoolean.True;
			repositoryItemLookUpEdit2.AllowNullInput = DefaultBoolean.False;
			repositoryItemLookUpEdit2.AutoHeight = false;
			repositoryItemLookUpEdit2.Buttons.AddRange(new[]
			{
				new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject7, "Object list", null, null, true),
				new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject8, "Add", null, null, true),
				new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null,
					new KeyShortcut(Keys.None), serializableAppearanceObject9, "Delete", null, null, true)
			});
			repositoryItemLookUpEdit2.Columns.AddRange(new[] {new LookUpColumnInfo("Name", "Name")});
			repositoryItemLookUpEdit2.DisplayMember = "Name";
			repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
			repositoryItemLookUpEdit2.NullText = "";
			repositoryItemLookUpEdit2.PopupFormMinSize = new Size(10, 10);
			repositoryItemLookUpEdit2.PopupSizeable = false;
			repositoryItemLookUpEdit2.ShowFooter = false;
			repositoryItemLookUpEdit2.ShowHeader = false;
			repositoryItemLookUpEdit2.TextEditStyle = TextEditStyles.Standard;
			repositoryItemLookUpEdit2.ValueMember = "Name";
			// 
			// layoutControl1
			// 
			layoutControl1.AllowCustomization = false;
			layoutControl1.Controls.Add(gridControl1);
			layoutControl1.Controls.Add(btnAddObject);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(665, 106, 250, 350);
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new Size(574, 494);
			layoutControl1.TabIndex = 9;
			// 
			// btnAddObject
			// 
			btnAddObject.Location = new Point(2, 2);
			btnAddObject.Margin = new System.Windows.Forms.Padding(0);
			btnAddObject.Name = "btnAddObject";
			btnAddObject.Size = new Size(120, 22);
			btnAddObject.StyleController = layoutControl1;
			btnAddObject.TabIndex = 0;
			btnAddObject.Text = "Add object";
			btnAddObject.Click += btnAddObject_Click;
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {layoutControlItem1, layoutControlItem2, emptySpaceItem1});
			layoutControlGroup1.Location = new Point(0, 0);
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new Size(574, 494);
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = btnAddObject;
			layoutControlItem1.Location = new Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(124, 26);
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = gridControl1;
			layoutControlItem2.Location = new Point(0, 26);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(574, 468);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(124, 0);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(450, 26);
			emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// TechControlUC
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layoutControl1);
			Name = "TechControlUC";
			Size = new Size(628, 515);
			Load += DeviceDataHandlerSettingsUC_Load;
			Controls.SetChildIndex(layoutControl1, 0);
			((ISupportInitialize) gv_PrmRows).EndInit();
			((ISupportInitialize) repositoryItemGridLookUpEdit1).EndInit();
			((ISupportInitialize) repositoryItemGridLookUpEdit1View).EndInit();
			((ISupportInitialize) repositoryItemSpinEdit1).EndInit();
			((ISupportInitialize) gridControl1).EndInit();
			((ISupportInitialize) gv_DesignerRows).EndInit();
			((ISupportInitialize) Lookup_Object).EndInit();
			((ISupportInitialize) repositoryItemMemoExEdit1).EndInit();
			((ISupportInitialize) repositoryItemTimeSpanEdit1).EndInit();
			((ISupportInitialize) gridView1).EndInit();
			((ISupportInitialize) gridView2).EndInit();
			((ISupportInitialize) repositoryItemLookUpEdit1).EndInit();
			((ISupportInitialize) repositoryItemLookUpEdit2).EndInit();
			((ISupportInitialize) layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((ISupportInitialize) layoutControlGroup1).EndInit();
			((ISupportInitialize) layoutControlItem1).EndInit();
			((ISupportInitialize) layoutControlItem2).EndInit();
			((ISupportInitialize) emptySpaceItem1).EndInit();
			ResumeLayout(false);
		}
	}
}
