/*
 * Shows the inspected objects of a ModComSettings object in an editable grid and writes any edits
 * back. GetControlSettings copies the settings array into one shared binding list, OnLoad binds
 * the grid to that list, and SetControlSettings turns the list back into an array on the settings.
 * Added or deleted grid rows change the list directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
	public partial class TechControlObjectsTemplatesMocComOptSheet : ModuleControl
	{
		private IContainer components;
		private GridControl gridControl;
		private GridView gridView;
		private GridColumn colObjectName;
		private RepositoryItemButtonEdit objectNameEdit;
		private GridColumn colSelectable;
		/// <summary>
		/// Shared by both settings handlers and the grid; readonly so the grid's binding always
		/// points at the same list.
		/// </summary>
		private readonly BindingList<InspectedObjectData> _objects = new BindingList<InspectedObjectData>();

		public TechControlObjectsTemplatesMocComOptSheet()
		{
			InitializeComponent();
		}

		private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ModComSettings settings = e.SettingsObject as ModComSettings;
			if (settings == null)
			{
				return;
			}
			if (settings.InspectedObjects == null)
			{
				return;
			}
			InspectedObjectData[] objects = settings.InspectedObjects;
			for (int n = 0; n < objects.Length; n++)
			{
				// Entries are appended to whatever the list already holds; the list is not cleared
				// first.
				_objects.Add(objects[n]);
			}
		}

		private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ModComSettings settings = e.SettingsObject as ModComSettings;
			if (settings != null)
			{
				// An empty list gives an empty array, not null.
				settings.InspectedObjects = _objects.ToArray();
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			gridControl.DataSource = _objects;
			// Sorting changes only the display order; the list, and so the saved array, keeps
			// insertion order.
			colObjectName.SortOrder = ColumnSortOrder.Ascending;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			gridControl = new GridControl();
			gridView = new GridView();
			colObjectName = new GridColumn();
			objectNameEdit = new RepositoryItemButtonEdit();
			colSelectable = new GridColumn();
			((ISupportInitialize)bs).BeginInit();
			((ISupportInitialize)gridControl).BeginInit();
			((ISupportInitialize)gridView).BeginInit();
			((ISupportInitialize)objectNameEdit).BeginInit();
			base.SuspendLayout();
			// 
			// gridControl
			// 
			gridControl.Cursor = Cursors.Default;
			gridControl.Dock = DockStyle.Fill;
			gridControl.Location = new Point(0, 0);
			gridControl.MainView = gridView;
			gridControl.Margin = new Padding(0);
			gridControl.Name = "gridControl";
			gridControl.RepositoryItems.AddRange(new RepositoryItem[] { objectNameEdit });
			gridControl.Size = new Size(400, 257);
			gridControl.TabIndex = 3;
			gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
			// 
			// gridView
			// 
			gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
			gridView.Columns.AddRange(new GridColumn[] { colObjectName, colSelectable });
			gridView.FocusRectStyle = DrawFocusRectStyle.None;
			gridView.GridControl = gridControl;
			gridView.Name = "gridView";
			gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
			gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
			gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
			gridView.OptionsBehavior.FocusLeaveOnTab = true;
			gridView.OptionsCustomization.AllowColumnMoving = false;
			gridView.OptionsCustomization.AllowFilter = false;
			gridView.OptionsCustomization.AllowGroup = false;
			gridView.OptionsCustomization.AllowQuickHideColumns = false;
			gridView.OptionsMenu.EnableColumnMenu = false;
			gridView.OptionsMenu.EnableFooterMenu = false;
			gridView.OptionsMenu.EnableGroupPanelMenu = false;
			gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			gridView.OptionsNavigation.UseTabKey = false;
			gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView.OptionsSelection.MultiSelect = true;
			gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			gridView.OptionsView.RowAutoHeight = true;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			gridView.OptionsView.ShowIndicator = false;
			gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			// 
			// colObjectName
			// 
			colObjectName.Caption = "Наименование объекта";
			colObjectName.ColumnEdit = objectNameEdit;
			colObjectName.FieldName = "Name";
			colObjectName.Name = "colObjectName";
			colObjectName.Visible = true;
			colObjectName.VisibleIndex = 0;
			// 
			// objectNameEdit
			// 
			objectNameEdit.AutoHeight = false;
			objectNameEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Right) });
			objectNameEdit.Name = "objectNameEdit";
			objectNameEdit.CustomDrawButton += new CustomDrawButtonEventHandler(OnObjectNameCustomDrawButton);
			objectNameEdit.ButtonPressed += new ButtonPressedEventHandler(OnObjectNameButtonPressed);
			// 
			// colSelectable
			// 
			colSelectable.Caption = "Выбираемый";
			colSelectable.FieldName = "";
			colSelectable.Name = "colSelectable";
			colSelectable.Visible = true;
			colSelectable.VisibleIndex = 1;
			// 
			// TechControlObjectsTemplatesMocComOptSheet
			// 
			base.AutoScaleDimensions = new SizeF(6F, 13F);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(gridControl);
			base.Name = "TechControlObjectsTemplatesMocComOptSheet";
			base.Size = new Size(400, 257);
			this.Text = "Объекты контроля";
			base.SetControlSettings += new ControlSettingsEventHandler(OnSetControlSettings);
			base.GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);
			this.Load += new EventHandler(OnLoad);
			((ISupportInitialize)bs).EndInit();
			((ISupportInitialize)gridControl).EndInit();
			((ISupportInitialize)gridView).EndInit();
			((ISupportInitialize)objectNameEdit).EndInit();
			base.ResumeLayout(false);
		}
		#endregion
	}
}
