/*
 * Edits a list of type descriptions (id, image type and a multi-language caption) in a grid, for
 * whichever of three settings arrays elementType selects. OnGetControlSettings appends the
 * matching settings array to _typeDescriptions and sets the lowest allowed id, and
 * OnSetControlSettings writes the list back sorted by id. The same list becomes the binding
 * source's data on Load, so grid edits change it directly. The grid handlers give new rows a free
 * id, reject duplicate ids, stop offering a new row past 255 rows and open a caption editor
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public class DeviceDataHandlerModComOptTypesSheet : AGInterfaces.UI.ModuleControl
	{
		private string _shellFolder;

		/// <summary>
		/// Only Link, Route and Device are handled; any other value leaves the settings object
		/// unchanged in both directions.
		/// </summary>
		internal AGInterfaces.ElementType elementType;

		private IContainer components = null;

		private DevExpress.XtraGrid.GridControl gridControl;

		private DevExpress.XtraGrid.Views.Grid.GridView gridView;

		private DevExpress.XtraGrid.Columns.GridColumn typesBtnEditColumn;

		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit typesBtnEdit;

		private DevExpress.XtraGrid.Columns.GridColumn idColumn;

		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit idSpinEdit;

		private System.Windows.Forms.BindingSource typesBindingSource;

		private DevExpress.XtraGrid.Columns.GridColumn typeColumn;

		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox typeComboBox;

		[AGInterfaces.TranslatableAttribute]
		public string str_DuplicatedIdError = "duplicateIdError";

		/// <summary>
		/// This one list is shared by the binding source, FindFreeId, the duplicate check and both
		/// settings handlers; it is never replaced.
		/// </summary>
		private List<GFTypeDescription> _typeDescriptions = new List<GFTypeDescription>();

		public DeviceDataHandlerModComOptTypesSheet()
		{
			InitializeComponent();
		}

		private void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			ModComSettings settings = e.SettingsObject as ModComSettings;

			if (settings == null) return;

			_shellFolder = ((IAutoGRAPHShell)e.ShellProvider).ShellFolder;

			switch (elementType)
			{
			case ElementType.Link:
				// OrderBy builds a new array in ascending id order, so the saved array is sorted
				// whatever order the rows have in the list.
				settings.types = _typeDescriptions.OrderBy(d => d.id).ToArray();
				break;
			case ElementType.Route:
				settings.routeTypes = _typeDescriptions.OrderBy(d => d.id).ToArray();
				break;
			case ElementType.Device:
				settings.implementTypes = _typeDescriptions.OrderBy(d => d.id).ToArray();
				break;
			}
		}

		private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			// Entries are appended to whatever the list already holds; the list is not cleared
			// first.
			ModComSettings settings = e.SettingsObject as ModComSettings;

			if (settings == null) return;

			_shellFolder = ((IAutoGRAPHShell)e.ShellProvider).ShellFolder;

			switch (elementType)
			{
			case ElementType.Link:
				idSpinEdit.MinValue = 1;
				
				if (settings.types != null && settings.types.Length > 0)
					_typeDescriptions.AddRange(settings.types);

				break;
			case ElementType.Route:
				// Route ids may start at 0, Link and Device ids at 1; the spin editor's maximum is
				// 255 for all three.
				idSpinEdit.MinValue = 0;

				if (settings.routeTypes != null && settings.routeTypes.Length > 0)
					_typeDescriptions.AddRange(settings.routeTypes);
				
				break;
			case ElementType.Device:
				idSpinEdit.MinValue = 1;

				if (settings.implementTypes != null && settings.implementTypes.Length > 0)
					_typeDescriptions.AddRange(settings.implementTypes);

				break;
			}
		}

		private void DeviceDataHandlerModComOptTypesSheet_Load(object sender, EventArgs e)
		{
			if (AppState.MainWindow.serializableExtendersImageCollection != null)
			{
				typeComboBox.LargeImages = AppState.MainWindow.serializableExtendersImageCollection;

				// The empty item with image index -1 lets a row have no image.
				typeComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
					String.Empty,
					-1));

				for (int i = 0; i < AppState.MainWindow.serializableExtendersImageCollection.Images.Count; i++)
				{
					// The caption drops the file extension while the stored value keeps the full
					// key, so a key "truck.png" shows "truck" and stores "truck.png".
					typeComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
						Path.ChangeExtension(AppState.MainWindow.serializableExtendersImageCollection.Images.Keys[i], null),
						AppState.MainWindow.serializableExtendersImageCollection.Images.Keys[i],
						i));
				}
			}

			typesBindingSource.DataSource = _typeDescriptions;
		}

		private void OnGridViewRowCountChanged(object sender, EventArgs e)
		{
			BindingSource bindingSource = gridView.GridControl.DataSource as BindingSource;

			if (bindingSource == null) return;

			List<GFTypeDescription> types = bindingSource.DataSource as List<GFTypeDescription>;

			// With 256 or more rows the new-item row is hidden, so no further rows can be added
			// from the grid; if the data source is not this list type, types is null.
			gridView.OptionsView.NewItemRowPosition = types.Count > 255 ? NewItemRowPosition.None : NewItemRowPosition.Bottom;
		}

		private void OnGridViewInitNewRow(object sender, InitNewRowEventArgs e)
		{
			GridView view = (GridView)sender;

			// When the user starts the new row by typing in the id column, the typed id is kept
			// instead of a generated one.
			if (view.FocusedColumn != idColumn)
			{
				(view.GetRow(e.RowHandle) as GFTypeDescription).id = FindFreeId();
			}
		}

		/// <summary>
		/// Returns the smallest unused id from 1 upward, so ids {1, 2, 4} give 3; if 1 to 999 are
		/// all taken it returns 0.
		/// </summary>
		private int FindFreeId()
		{
			for (int id = 1; id < 1000; id++)
			{
				if (!_typeDescriptions.Any(e => e.id == id)) return id;
			}

			return 0;
		}

		private void OnGridViewKeyDown(object sender, KeyEventArgs e)
		{
			GridView view = (GridView)sender;
			BindingSource bindingSource = view.GridControl.DataSource as BindingSource;

			if (bindingSource == null) return;

			GridViewExtenders.HandleDeleteKey(view, bindingSource.DataSource as List<GFTypeDescription>, e, null);
		}

		private void OnIdSpinEditButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// The in-place editor's Parent is the grid control, whose focused view receives the
			// pressed button kind.
			GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
		}

		private void OnTypesButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			DeviceMultiCaption multiCaption;

			switch (e.Button.Kind)
			{
			case DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis:
				GFTypeDescription typeDescription = gridView.GetFocusedRow() as GFTypeDescription;

				if (typeDescription == null) return;
				
				// PostEditor commits the pending cell value before the caption is read, and
				// HideEditor closes the in-place editor before the dialog opens.
				gridView.PostEditor();

				multiCaption = new DeviceMultiCaption(String.Empty);

				multiCaption.LoadMultiCaption(typeDescription.description);
			
				gridView.HideEditor();
				
				ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm {RightToLeft = RightToLeft};

				TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);

				constructorEditCaptionForm.multiCaption = multiCaption;
				constructorEditCaptionForm.ShowDialog(this);
			
				// The caption is replaced only when the dialog reports a change; closing without
				// changes keeps the old value.
				if (constructorEditCaptionForm.modified) typeDescription.description = multiCaption.CreateStore();
				
				break;
			}
		}

		private void OnGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			bool duplicatedId = false;

			int id = 0;

			GridView gridView = (GridView)sender;

			if (gridView.FocusedColumn == idColumn)
			{
				object value = e.Value;

				// A null value is checked as id 0.
				id = value != null ? Convert.ToInt32(e.Value) : 0; 

				// The view is sorted by id, so row handles differ from list positions; the data
				// source index is what lets the loop skip the focused row itself.
				int focusedIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

				for (int i = 0; i < _typeDescriptions.Count; i++)
				{
					if (_typeDescriptions[i].id == id && i != focusedIndex)
					{
						duplicatedId = true;
						break;
					}
				}
			}

			if (duplicatedId)
			{
				// Marking the value invalid keeps the editor open and shows the translatable error
				// text.
				e.Valid = false;
				e.ErrorText = str_DuplicatedIdError;
			}
		}

		private void OnFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			// The narrow first column opens its editor in the default way; every other column
			// opens it on a mouse press in a focused cell.
			gridView.OptionsBehavior.EditorShowMode = e.FocusedColumn == typeDescriptionColumn ?
				EditorShowMode.Default : EditorShowMode.MouseDownFocused;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The view sorts ascending by id, and all grid, editor and settings event handlers are
		/// attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.typesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.idColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.idSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.typesBtnEditColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.typeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.typesBtnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.typeDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.idSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typesBtnEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.typesBindingSource;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.typesBtnEdit,
            this.idSpinEdit,
            this.typeComboBox});
			this.gridControl.Size = new System.Drawing.Size(360, 231);
			this.gridControl.TabIndex = 0;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.typeDescriptionColumn,
            this.idColumn,
            this.typeColumn,
            this.typesBtnEditColumn});
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView.GridControl = this.gridControl;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView.OptionsNavigation.UseTabKey = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.idColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnGridViewInitNewRow);
			this.gridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.OnFocusedColumnChanged);
			this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
			this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridViewValidatingEditor);
			this.gridView.RowCountChanged += new System.EventHandler(this.OnGridViewRowCountChanged);
			// 
			// typeDescriptionColumn
			// 
			this.typeDescriptionColumn.FieldName = "typeDescription";
			this.typeDescriptionColumn.Name = "typeDescriptionColumn";
			this.typeDescriptionColumn.OptionsColumn.AllowSize = false;
			this.typeDescriptionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.typeDescriptionColumn.OptionsColumn.FixedWidth = true;
			this.typeDescriptionColumn.OptionsColumn.ShowCaption = false;
			this.typeDescriptionColumn.Visible = true;
			this.typeDescriptionColumn.VisibleIndex = 0;
			this.typeDescriptionColumn.Width = 20;
			// 
			// idColumn
			// 
			this.idColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.idColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.idColumn.Caption = "id";
			this.idColumn.ColumnEdit = this.idSpinEdit;
			this.idColumn.FieldName = "id";
			this.idColumn.Name = "idColumn";
			this.idColumn.OptionsColumn.AllowSize = false;
			this.idColumn.OptionsColumn.FixedWidth = true;
			this.idColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.idColumn.Visible = true;
			this.idColumn.VisibleIndex = 1;
			this.idColumn.Width = 60;
			// 
			// idSpinEdit
			// 
			this.idSpinEdit.AutoHeight = false;
			this.idSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.idSpinEdit.IsFloatValue = false;
			this.idSpinEdit.Mask.EditMask = "d";
			this.idSpinEdit.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.idSpinEdit.Name = "idSpinEdit";
			this.idSpinEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnIdSpinEditButtonPressed);
			// 
			// typeColumn
			// 
			this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.typeColumn.Caption = "type";
			this.typeColumn.ColumnEdit = this.typeComboBox;
			this.typeColumn.FieldName = "type";
			this.typeColumn.Name = "typeColumn";
			this.typeColumn.OptionsColumn.AllowSize = false;
			this.typeColumn.OptionsColumn.FixedWidth = true;
			this.typeColumn.Visible = true;
			this.typeColumn.VisibleIndex = 2;
			this.typeColumn.Width = 60;
			// 
			// typeComboBox
			// 
			this.typeComboBox.AutoHeight = false;
			this.typeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.typeComboBox.DropDownRows = 15;
			this.typeComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.typeComboBox.Name = "typeComboBox";
			// 
			// typesBtnEditColumn
			// 
			this.typesBtnEditColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.typesBtnEditColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.typesBtnEditColumn.Caption = "types";
			this.typesBtnEditColumn.ColumnEdit = this.typesBtnEdit;
			this.typesBtnEditColumn.FieldName = "id";
			this.typesBtnEditColumn.Name = "typesBtnEditColumn";
			this.typesBtnEditColumn.Visible = true;
			this.typesBtnEditColumn.VisibleIndex = 3;
			// 
			// typesBtnEdit
			// 
			this.typesBtnEdit.AutoHeight = false;
			this.typesBtnEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.typesBtnEdit.Name = "typesBtnEdit";
			this.typesBtnEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnTypesButtonClick);
			// 
			// DeviceDataHandlerModComOptTypesSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.gridControl);
			this.Name = "DeviceDataHandlerModComOptTypesSheet";
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(360, 231);
			this.Text = "Types";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
			this.Load += new System.EventHandler(this.DeviceDataHandlerModComOptTypesSheet_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.idSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typesBtnEdit)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A fixed 20-pixel column with no caption, bound to the typeDescription field and compared
		/// against in OnFocusedColumnChanged.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn typeDescriptionColumn;
	}
}
