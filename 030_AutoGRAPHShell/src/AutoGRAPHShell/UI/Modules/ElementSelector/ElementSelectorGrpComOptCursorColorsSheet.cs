/*
 * Edits a CursorColouringSettings object: a blinking condition (parameter, operator, value) and a
 * cursor colouring rule made of a mode, a parameter, a default colour and two colour tables. The
 * GetControlSettings handler collects parameter names from the shell's device parameter info,
 * fills the pickers and loads the settings into the editors and the two row lists. The
 * SetControlSettings handler reads the same editors and lists back into the settings. The two
 * grids read their rows through binding sources. Changes to the default colour or the gradient
 * grid redraw the gradient picture, and the colouring mode decides which editors are visible.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Data.Linq;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorGrpComOptCursorColorsSheet : ModuleControl, IWebLookups
	{
		#region Private fields
		/// <summary>
		/// Container for the binding sources; disposed in Dispose.
		/// </summary>
		IContainer components;
		private TableLayoutPanel blinkingTableLayoutPanel;
		private LabelControl defaultColorLabel;
		private GridControl gridForOneRange;
		private GridView fewColorsGridView;
		private GridColumn fewColorsColorColumn;
		private GridColumn fewColorsParameterColumn;
		private BindingSource fewColorsBindingSource;
		private ColorEdit defaultColorEdit;
		private RepositoryItemColorEdit fewColorsRepositoryItemColorEdit;
		private RepositoryItemComboBox parameterRepositoryItemComboBox;
		private GridColumn fewColorsOperatorColumn;
		private RepositoryItemLookUpEdit operatorRepositoryItemLookUpEdit;
		private GridColumn fewColorsValueColumn;
		private RepositoryItemSpinEdit fewColorsRepositoryItemSpinEdit;
		private PanelControl gradientPanel;
		private LabelControl colorDefinedByLabel;
		private LookUpEdit colorDefinedByLookUpEdit;
		private ComboBoxEdit coloringParameterComboBox;
		private GridControl oneColorsGridControl;
		private GridView oneColorsGridView;
		private GridColumn oneColorsColorColumn;
		private RepositoryItemColorEdit oneColorsRepositoryItemColorEdit;
		private GridColumn oneColorsValueColumn;
		private RepositoryItemSpinEdit oneColorsRepositoryItemSpinEdit;
		private PictureBox gradientPictureBox;
		private BindingSource oneColorPropsr;
		private GroupControl coloringGroupControl;
		private PanelControl coloringPanel;
		private LabelControl blinkingLabel;
		private ComboBoxEdit blinkingParameterComboBox;
		private LookUpEdit blinkingOperatorLookUpEdit;
		private SpinEdit blinkingValueSpinEdit;
		/// <summary>
		/// Pairs each ColorDefinedBy value with its display text.
		/// </summary>
		[TranslatableAttribute]
		public LookUpEditItem[] colorDefinedByComboBoxItems = new LookUpEditItem[] {
			new LookUpEditItem(ColorDefinedBy.NotColoring, "Don't color"),
			new LookUpEditItem(ColorDefinedBy.ByParameterValue, "By set of parameter values"),
			new LookUpEditItem(ColorDefinedBy.ByConditionOfValueChange, "By range of parameter change")};
		/// <summary>
		/// Pairs each Operator value with its display text.
		/// </summary>
		public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[] {
			new LookUpEditItem(Operator.Bigger, "greater than"),
			new LookUpEditItem(Operator.Bigger_equal, "greater than or equals"),
			new LookUpEditItem(Operator.Equals, "equals"),
			new LookUpEditItem(Operator.Less, "less than"),
			new LookUpEditItem(Operator.Less_equal, "less than or equals"),
			new LookUpEditItem(Operator.NotEqual, "not equals")};
		/// <summary>
		/// Condition-colour rows. They are appended from settings.fewColors on load, and an empty
		/// list is saved back as null.
		/// </summary>
		private readonly List<ColorConditionProps> fewColorProps = new List<ColorConditionProps>();
		/// <summary>
		/// Value-colour rows. They are appended from settings.oneColors on load and saved through
		/// getUniqueColorProps.
		/// </summary>
		private readonly List<ColorProps> oneColorProps = new List<ColorProps>();
		/// <summary>
		/// Names of accepted numeric parameters other than Complex. Being a SortedSet, a name
		/// reported by several handlers is kept once and listed alphabetically.
		/// </summary>
		private readonly SortedSet<string> deviceParametersCollectionOne = new SortedSet<string>();
		/// <summary>
		/// Names of accepted parameters, Complex included, whose hasStatuses is set. These are
		/// offered only in ByParameterValue mode.
		/// </summary>
		private readonly SortedSet<string> deviceParametersCollectionTwo = new SortedSet<string>();
		#endregion
		#region Constructor
		public ElementSelectorGrpComOptCursorColorsSheet()
		{
			InitializeComponent();
		}
		#endregion
		#region Private event method
		/// <summary>
		/// Copies the editor values into the settings. Nothing is written when the object is not a
		/// CursorColouringSettings, because the loop only returns.
		/// </summary>
		private void ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			CursorColouringSettings settings = e.SettingsObject as CursorColouringSettings;
			while(settings == null) return;
			settings.blinking.parameter = (string)blinkingParameterComboBox.EditValue;
			settings.blinking.oper = (Operator)blinkingOperatorLookUpEdit.EditValue;
			// The spin editor holds a decimal, so it is unboxed as decimal before converting to
			// double.
			settings.blinking.value = decimal.ToDouble((decimal)blinkingValueSpinEdit.EditValue);
			ColoringSettings colorSettings = settings.cursorColoring;
			colorSettings.definedBy = (ColorDefinedBy)colorDefinedByLookUpEdit.EditValue;
			colorSettings.parameter = (string)coloringParameterComboBox.EditValue;
			// The int cast relies on StoreColorAsInteger being set on this editor.
			colorSettings.defaultColor = (int)defaultColorEdit.EditValue;
			// An empty list becomes null, which matches the load side skipping null or empty
			// arrays.
			colorSettings.fewColors = fewColorProps.Count > 0 ? fewColorProps.ToArray() : null;
			// Uses the same getUniqueColorProps filter that the gradient drawing applies.
			colorSettings.oneColors = ImageExtenders.getUniqueColorProps(oneColorProps);
		}
		private void ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// With no image yet, SettingsChanged creates a bitmap sized to the picture box, so
			// later redraws have an image to draw into.
			Image gradientImg = gradientPictureBox.Image;
			if(gradientImg == null) SettingsChanged(gradientPictureBox, EventArgs.Empty);
			CursorColouringSettings settings = e.SettingsObject as CursorColouringSettings;
			while(settings == null) return;
			// Requests every parameter type with small images for this element's Guid; a null
			// result skips all list filling.
			Dictionary<ModuleInfo, DevPrmsGroupInfo[]> deviceDataHandlersDevPrmInfo = e.ShellProvider.GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.All, ImagesSize.Small);
			if(deviceDataHandlersDevPrmInfo != null) {
				foreach(var o in deviceDataHandlersDevPrmInfo) {
					DevPrmsGroupInfo[] devPrmsGroupInfos = o.Value;
					int index = 0;
					// Each entry is either a single DevPrmInfo or a group whose devPrmInfoArray
					// holds its members; both paths apply the same type filter.
					while(index < devPrmsGroupInfos.Length) {
						DevPrmsGroupInfo item = devPrmsGroupInfos[index];
						if(item is DevPrmInfo) {
							DevPrmInfo devPrmInfo = (DevPrmInfo)item;
							// Ten return types are accepted. Complex passes here but is kept out
							// of list one.
							if(devPrmInfo.returnType == ReturnType.ShortDouble || devPrmInfo.returnType == ReturnType.ShortLong || devPrmInfo.returnType == ReturnType.ShortUlong || devPrmInfo.returnType == ReturnType.ShortBool ||
								devPrmInfo.returnType == ReturnType.Float || devPrmInfo.returnType == ReturnType.Double || devPrmInfo.returnType == ReturnType.Long || devPrmInfo.returnType == ReturnType.ULong || devPrmInfo.returnType == ReturnType.Complex || devPrmInfo.returnType == ReturnType.Int) {
								if(devPrmInfo.returnType != ReturnType.Complex) {
									deviceParametersCollectionOne.Add(devPrmInfo.name);
								}
								// Example: a Complex parameter with statuses lands only in list
								// two, while a Double without statuses lands only in list one.
								if(devPrmInfo.hasStatuses) {
									deviceParametersCollectionTwo.Add(devPrmInfo.name);
								}
							}
						} else {
							DevPrmInfo[] devPrmInfos = item.devPrmInfoArray.Where(w => w.returnType == ReturnType.ShortDouble || w.returnType == ReturnType.ShortLong || w.returnType == ReturnType.ShortUlong || w.returnType == ReturnType.ShortBool ||
								w.returnType == ReturnType.Float || w.returnType == ReturnType.Double || w.returnType == ReturnType.Long || w.returnType == ReturnType.ULong || w.returnType == ReturnType.Complex || w.returnType == ReturnType.Int).ToArray();
							foreach(var d in devPrmInfos) {
								if(d.returnType != ReturnType.Complex) {
									deviceParametersCollectionOne.Add(d.name);
								}
								if(d.hasStatuses) {
									deviceParametersCollectionTwo.Add(d.name);
								}
							}
						}
						index++;
					}
				}
				// Filled after every handler has been scanned, so each name appears once.
				blinkingParameterComboBox.Properties.Items.AddRange(deviceParametersCollectionOne);
				// The grid's parameter column offers the same names as the blinking picker.
				parameterRepositoryItemComboBox.Items.AddRange(deviceParametersCollectionOne);
			}
			ConditionProps cursorBlinking = settings.blinking;
			ColoringSettings colorSettings = settings.cursorColoring;
			// Detached so that assigning the default colour below does not redraw the gradient
			// mid-load; it is reattached after the blinking values.
			defaultColorEdit.EditValueChanged -= ColorEdit_EditValueChanged;
			// This assignment still raises colorDefinedByLookUpEdit_EditValueChanged, which sets
			// which editors are visible.
			colorDefinedByLookUpEdit.EditValue = colorSettings.definedBy;
			coloringParameterComboBox.EditValue = colorSettings.parameter;
			defaultColorEdit.EditValue = colorSettings.defaultColor;
			blinkingParameterComboBox.EditValue = cursorBlinking.parameter;
			blinkingOperatorLookUpEdit.EditValue = cursorBlinking.oper;
			blinkingValueSpinEdit.EditValue = cursorBlinking.value;
			defaultColorEdit.EditValueChanged += ColorEdit_EditValueChanged;
			// Rows are appended to whatever the lists already hold.
			if(colorSettings.fewColors != null && !(colorSettings.fewColors.Length == 0)) fewColorProps.AddRange(colorSettings.fewColors);
			if(colorSettings.oneColors != null && !(colorSettings.oneColors.Length == 0)) oneColorProps.AddRange(colorSettings.oneColors);
		}
		/// <summary>
		/// Deletes selected condition rows via GridViewExtenders when the grid is bound through a
		/// BindingSource. The loop runs at most once, and no callback is passed.
		/// </summary>
		private void oneColorPropsStatusGridView_KeyDown(object sender, KeyEventArgs e)
		{
			GridView senderGridView = (GridView)sender;
			while(senderGridView.GridControl.DataSource is BindingSource) {
				GridViewExtenders.DeleteSelectedRowsOnKey<ColorConditionProps>(senderGridView, ((BindingSource)senderGridView.GridControl.DataSource).DataSource as List<ColorConditionProps>, e, null);
				return;
			}
		}
		private void oneColorPropsGridView_KeyDown(object sender, KeyEventArgs e)
		{
			GridView senderGridView = (GridView)sender;
			while(senderGridView.GridControl.DataSource is BindingSource) {
				// Passes GridView_RowsDeleted so the gradient is redrawn after rows are removed.
				GridViewExtenders.DeleteSelectedRowsOnKey<ColorProps>(senderGridView, ((BindingSource)senderGridView.GridControl.DataSource).DataSource as List<ColorProps>, e, GridView_RowsDeleted);
				return;
			}
		}
		private void oneColorPropsStatusGridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// A new condition row gets a colour from normalClorArray chosen against the colours
			// already in fewColorProps.
			GridView senderGridView = (GridView)sender;
			((ColorProps)(ColorConditionProps)senderGridView.GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(fewColorProps, ColorProps.normalClorArray);
		}
		private void oneColorPropsGridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// Same as above, checked against oneColorProps.
			GridView senderGridView = (GridView)sender;
			((ColorProps)senderGridView.GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(oneColorProps, ColorProps.normalClorArray);
		}
		/// <summary>
		/// событие готовит соответствующие видимые объекты для проедставления
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorDefinedByLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			// The loop body runs once. ByParameterValue shows only the parameter box,
			// ByConditionOfValueChange shows the parameter box and gradient panel, NotColoring
			// shows only the condition grid, and any other value changes nothing.
			ColorDefinedBy colorDefinedBy = (ColorDefinedBy)colorDefinedByLookUpEdit.EditValue;
			while(true){
				switch(colorDefinedBy) {
				default:
					return;
				case ColorDefinedBy.ByParameterValue:
					coloringParameterComboBox.Visible = true;
					gridForOneRange.Visible = false;
					gradientPanel.Visible = false;
					break;
				case ColorDefinedBy.NotColoring:
					coloringParameterComboBox.Visible = false;
					gradientPanel.Visible = false;
					gridForOneRange.Visible = true;
					return;
				case ColorDefinedBy.ByConditionOfValueChange:
					coloringParameterComboBox.Visible = true;
					gradientPanel.Visible = true;
					gridForOneRange.Visible = false;
					break;
				}
				return;
			}
		}

		/// <summary>
		/// Runs on picture box resize. drawGradientPicture reuses the existing image, so only this
		/// method produces a bitmap matching the new size.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			var bitmap = new Bitmap(gradientPictureBox.Width, gradientPictureBox.Height);
			ImageExtenders.drawGradientPicture(bitmap, defaultColorEdit.EditValue, ImageExtenders.getUniqueColorProps(oneColorPropsr.DataSource as List<ColorProps>));
			gradientPictureBox.Image = bitmap;
		}
		private void ColorEdit_EditValueChanged(object sender, EventArgs e)
		{
			drawGradientPicture();
		}
		private void GridView_DataChanged(object sender, CellValueChangedEventArgs e)
		{
			drawGradientPicture();
		}
		private void GridView_RowsDeleted(GridView gridView)
		{
			drawGradientPicture();
		}
		/// <summary>
		/// перерисовывает градиент окрашивания элементов
		/// </summary>
		private void drawGradientPicture()
		{
			// Draws into the current image in place, then invalidates the picture box so it
			// repaints.
			ImageExtenders.drawGradientPicture(gradientPictureBox.Image as Bitmap, defaultColorEdit.EditValue, ImageExtenders.getUniqueColorProps(oneColorPropsr.DataSource as List<ColorProps>));
			gradientPictureBox.Invalidate();
		}

		/// <summary>
		/// Rebuilds the drop-down items each time it opens, according to the mode. For any other
		/// mode the list stays empty.
		/// </summary>
		private void parameterValueConditionComboBox_QueryPopUp(object sender, CancelEventArgs e)
		{
			var senderComboBoxEdit = (ComboBoxEdit)sender;
			senderComboBoxEdit.Properties.Items.Clear();
			switch((ColorDefinedBy)colorDefinedByLookUpEdit.EditValue) {
			case ColorDefinedBy.ByParameterValue:
				senderComboBoxEdit.Properties.Items.AddRange(deviceParametersCollectionTwo);
				return;
			case ColorDefinedBy.ByConditionOfValueChange:
				senderComboBoxEdit.Properties.Items.AddRange(deviceParametersCollectionOne);
				return;
			}
		}
		#endregion
		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			// Only the container is disposed here; child controls are left to the base class.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout and wires the handlers. Both colour repository items share one
		/// ButtonPressed handler, the picture box SizeChanged event drives SettingsChanged, and the
		/// settings and Load handlers are attached last.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.blinkingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.defaultColorEdit = new DevExpress.XtraEditors.ColorEdit();
			this.defaultColorLabel = new DevExpress.XtraEditors.LabelControl();
			this.coloringParameterComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			this.colorDefinedByLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.colorDefinedByLabel = new DevExpress.XtraEditors.LabelControl();
			this.gridForOneRange = new DevExpress.XtraGrid.GridControl();
			this.fewColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.fewColorsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fewColorsColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsRepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.fewColorsParameterColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.parameterRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.fewColorsOperatorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.operatorRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.fewColorsValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gradientPanel = new DevExpress.XtraEditors.PanelControl();
			this.oneColorsGridControl = new DevExpress.XtraGrid.GridControl();
			this.oneColorPropsr = new System.Windows.Forms.BindingSource(this.components);
			this.oneColorsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.oneColorsColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.oneColorsRepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.oneColorsValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.oneColorsRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gradientPictureBox = new System.Windows.Forms.PictureBox();
			this.coloringGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.coloringPanel = new DevExpress.XtraEditors.PanelControl();
			this.blinkingLabel = new DevExpress.XtraEditors.LabelControl();
			this.blinkingParameterComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
			this.blinkingOperatorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.blinkingValueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.blinkingTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringParameterComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorDefinedByLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridForOneRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsRepositoryItemColorEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterRepositoryItemComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorRepositoryItemLookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsRepositoryItemSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).BeginInit();
			this.gradientPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorPropsr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsRepositoryItemColorEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsRepositoryItemSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).BeginInit();
			this.coloringGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.coloringPanel)).BeginInit();
			this.coloringPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blinkingParameterComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingOperatorLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingValueSpinEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// blinkingTableLayoutPanel
			// 
			this.blinkingTableLayoutPanel.ColumnCount = 4;
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingValueSpinEdit, 3, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingOperatorLookUpEdit, 2, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingParameterComboBox, 1, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingLabel, 0, 0);
			this.blinkingTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.blinkingTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.blinkingTableLayoutPanel.Name = StringResolver.Decode("", 59887);
			this.blinkingTableLayoutPanel.RowCount = 1;
			this.blinkingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.blinkingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.blinkingTableLayoutPanel.Size = new System.Drawing.Size(360, 29);
			this.blinkingTableLayoutPanel.TabIndex = 0;
			// 
			// defaultColorEdit
			// 
			this.defaultColorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.defaultColorEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.defaultColorEdit.Location = new System.Drawing.Point(96, 24);
			this.defaultColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.defaultColorEdit.Name = StringResolver.Decode("", 61295);
			this.defaultColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.defaultColorEdit.Properties.StoreColorAsInteger = true;
			this.defaultColorEdit.Size = new System.Drawing.Size(140, 20);
			this.defaultColorEdit.TabIndex = 4;
			this.defaultColorEdit.EditValueChanged += new System.EventHandler(this.ColorEdit_EditValueChanged);
			this.defaultColorEdit.Properties.ShowSystemColors = false;
			// 
			// defaultColorLabel
			// 
			this.defaultColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.defaultColorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.defaultColorLabel.Location = new System.Drawing.Point(0, 24);
			this.defaultColorLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.defaultColorLabel.Name = StringResolver.Decode("", 63050);
			this.defaultColorLabel.Size = new System.Drawing.Size(96, 20);
			this.defaultColorLabel.TabIndex = 3;
			this.defaultColorLabel.Text = StringResolver.Decode("", 61129);
			// 
			// coloringParameterComboBox
			// 
			this.coloringParameterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.coloringParameterComboBox.Location = new System.Drawing.Point(240, 0);
			this.coloringParameterComboBox.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			this.coloringParameterComboBox.Name = StringResolver.Decode("", 60402);
			this.coloringParameterComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.coloringParameterComboBox.Properties.DropDownRows = 16;
			this.coloringParameterComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.coloringParameterComboBox.Size = new System.Drawing.Size(100, 20);
			this.coloringParameterComboBox.TabIndex = 2;
			this.coloringParameterComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.parameterValueConditionComboBox_QueryPopUp);
			// 
			// colorDefinedByLookUpEdit
			// 
			this.colorDefinedByLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.colorDefinedByLookUpEdit.Location = new System.Drawing.Point(96, 0);
			this.colorDefinedByLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.colorDefinedByLookUpEdit.Name = StringResolver.Decode("", 58579);
			this.colorDefinedByLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorDefinedByLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 58758), StringResolver.Decode("", 60885))});
			this.colorDefinedByLookUpEdit.Properties.DisplayMember = StringResolver.Decode("", 58758);
			this.colorDefinedByLookUpEdit.Properties.NullText = "";
			this.colorDefinedByLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.colorDefinedByLookUpEdit.Properties.ShowFooter = false;
			this.colorDefinedByLookUpEdit.Properties.ShowHeader = false;
			this.colorDefinedByLookUpEdit.Properties.ValueMember = StringResolver.Decode("", 58328);
			this.colorDefinedByLookUpEdit.Size = new System.Drawing.Size(140, 20);
			this.colorDefinedByLookUpEdit.TabIndex = 1;
			this.colorDefinedByLookUpEdit.EditValueChanged += new System.EventHandler(this.colorDefinedByLookUpEdit_EditValueChanged);
			// 
			// colorDefinedByLabel
			// 
			this.colorDefinedByLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.colorDefinedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.colorDefinedByLabel.Location = new System.Drawing.Point(0, 0);
			this.colorDefinedByLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.colorDefinedByLabel.Name = StringResolver.Decode("", 63645);
			this.colorDefinedByLabel.Size = new System.Drawing.Size(96, 20);
			this.colorDefinedByLabel.TabIndex = 0;
			this.colorDefinedByLabel.Text = StringResolver.Decode("", 58308);
			// 
			// gridForOneRange
			// 
			this.gridForOneRange.DataSource = this.fewColorsBindingSource;
			this.gridForOneRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridForOneRange.Location = new System.Drawing.Point(10, 81);
			this.gridForOneRange.MainView = this.fewColorsGridView;
			this.gridForOneRange.Name = StringResolver.Decode("", 60234);
			this.gridForOneRange.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.fewColorsRepositoryItemColorEdit,
			this.parameterRepositoryItemComboBox,
			this.operatorRepositoryItemLookUpEdit,
			this.fewColorsRepositoryItemSpinEdit});
			this.gridForOneRange.Size = new System.Drawing.Size(340, 174);
			this.gridForOneRange.TabIndex = 2;
			this.gridForOneRange.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.fewColorsGridView});
			// 
			// fewColorsGridView
			// 
			this.fewColorsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.fewColorsColorColumn,
			this.fewColorsParameterColumn,
			this.fewColorsOperatorColumn,
			this.fewColorsValueColumn});
			this.fewColorsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.fewColorsGridView.GridControl = this.gridForOneRange;
			this.fewColorsGridView.Name = StringResolver.Decode("", 61779);
			this.fewColorsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.fewColorsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.fewColorsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.fewColorsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.fewColorsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.fewColorsGridView.OptionsCustomization.AllowFilter = false;
			this.fewColorsGridView.OptionsCustomization.AllowGroup = false;
			this.fewColorsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.fewColorsGridView.OptionsCustomization.AllowSort = false;
			this.fewColorsGridView.OptionsMenu.EnableColumnMenu = false;
			this.fewColorsGridView.OptionsMenu.EnableFooterMenu = false;
			this.fewColorsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.fewColorsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.fewColorsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.fewColorsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.fewColorsGridView.OptionsNavigation.UseTabKey = false;
			this.fewColorsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.fewColorsGridView.OptionsSelection.MultiSelect = true;
			this.fewColorsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.fewColorsGridView.OptionsView.ShowGroupPanel = false;
			this.fewColorsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.oneColorPropsStatusGridView_InitNewRow);
			this.fewColorsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oneColorPropsStatusGridView_KeyDown);
			// 
			// fewColorsColorColumn
			// 
			this.fewColorsColorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsColorColumn.Caption = StringResolver.Decode("", 60603);
			this.fewColorsColorColumn.ColumnEdit = this.fewColorsRepositoryItemColorEdit;
			this.fewColorsColorColumn.FieldName = StringResolver.Decode("", 62522);
			this.fewColorsColorColumn.Name = StringResolver.Decode("", 63351);
			this.fewColorsColorColumn.OptionsColumn.AllowSize = false;
			this.fewColorsColorColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.fewColorsColorColumn.Visible = true;
			this.fewColorsColorColumn.VisibleIndex = 0;
			this.fewColorsColorColumn.Width = 120;
			// 
			// fewColorsRepositoryItemColorEdit
			// 
			this.fewColorsRepositoryItemColorEdit.AutoHeight = false;
			this.fewColorsRepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.fewColorsRepositoryItemColorEdit.Name = StringResolver.Decode("", 57926);
			this.fewColorsRepositoryItemColorEdit.StoreColorAsInteger = true;
			this.fewColorsRepositoryItemColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ColorRepositoryItem_ButtonPressed);
			this.fewColorsRepositoryItemColorEdit.ShowSystemColors = false;
			// 
			// fewColorsParameterColumn
			// 
			this.fewColorsParameterColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsParameterColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsParameterColumn.Caption = StringResolver.Decode("", 60840);
			this.fewColorsParameterColumn.ColumnEdit = this.parameterRepositoryItemComboBox;
			this.fewColorsParameterColumn.FieldName = StringResolver.Decode("", 57532);
			this.fewColorsParameterColumn.Name = StringResolver.Decode("", 59500);
			this.fewColorsParameterColumn.Visible = true;
			this.fewColorsParameterColumn.VisibleIndex = 1;
			this.fewColorsParameterColumn.Width = 107;
			// 
			// parameterRepositoryItemComboBox
			// 
			this.parameterRepositoryItemComboBox.AutoHeight = false;
			this.parameterRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.parameterRepositoryItemComboBox.DropDownRows = 16;
			this.parameterRepositoryItemComboBox.Name = StringResolver.Decode("", 60230);
			// 
			// fewColorsOperatorColumn
			// 
			this.fewColorsOperatorColumn.AppearanceCell.Options.UseTextOptions = true;
			this.fewColorsOperatorColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsOperatorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsOperatorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsOperatorColumn.Caption = StringResolver.Decode("", 60072);
			this.fewColorsOperatorColumn.ColumnEdit = this.operatorRepositoryItemLookUpEdit;
			this.fewColorsOperatorColumn.FieldName = StringResolver.Decode("", 63376);
			this.fewColorsOperatorColumn.Name = StringResolver.Decode("", 61695);
			this.fewColorsOperatorColumn.OptionsColumn.AllowSize = false;
			this.fewColorsOperatorColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsOperatorColumn.ToolTip = StringResolver.Decode("", 59361);
			this.fewColorsOperatorColumn.Visible = true;
			this.fewColorsOperatorColumn.VisibleIndex = 2;
			this.fewColorsOperatorColumn.Width = 44;
			// 
			// operatorRepositoryItemLookUpEdit
			// 
			this.operatorRepositoryItemLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.operatorRepositoryItemLookUpEdit.AutoHeight = false;
			this.operatorRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.operatorRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 58758), StringResolver.Decode("", 59361))});
			this.operatorRepositoryItemLookUpEdit.DisplayMember = StringResolver.Decode("", 58758);
			this.operatorRepositoryItemLookUpEdit.Name = StringResolver.Decode("", 57743);
			this.operatorRepositoryItemLookUpEdit.NullText = "";
			this.operatorRepositoryItemLookUpEdit.ValueMember = StringResolver.Decode("", 58328);
			// 
			// fewColorsValueColumn
			// 
			this.fewColorsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsValueColumn.Caption = StringResolver.Decode("", 58328);
			this.fewColorsValueColumn.ColumnEdit = this.fewColorsRepositoryItemSpinEdit;
			this.fewColorsValueColumn.FieldName = StringResolver.Decode("", 57434);
			this.fewColorsValueColumn.Name = StringResolver.Decode("", 60163);
			this.fewColorsValueColumn.OptionsColumn.AllowSize = false;
			this.fewColorsValueColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsValueColumn.ToolTip = StringResolver.Decode("", 58780);
			this.fewColorsValueColumn.Visible = true;
			this.fewColorsValueColumn.VisibleIndex = 3;
			// 
			// fewColorsRepositoryItemSpinEdit
			// 
			this.fewColorsRepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsRepositoryItemSpinEdit.AutoHeight = false;
			this.fewColorsRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.fewColorsRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.fewColorsRepositoryItemSpinEdit.Name = StringResolver.Decode("", 57748);
			// 
			// gradientPanel
			// 
			this.gradientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gradientPanel.Controls.Add(this.oneColorsGridControl);
			this.gradientPanel.Controls.Add(this.gradientPictureBox);
			this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel.Location = new System.Drawing.Point(10, 81);
			this.gradientPanel.Name = StringResolver.Decode("", 60254);
			this.gradientPanel.Size = new System.Drawing.Size(340, 174);
			this.gradientPanel.TabIndex = 1;
			// 
			// oneColorsGridControl
			// 
			this.oneColorsGridControl.DataSource = this.oneColorPropsr;
			this.oneColorsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oneColorsGridControl.Location = new System.Drawing.Point(0, 0);
			this.oneColorsGridControl.MainView = this.oneColorsGridView;
			this.oneColorsGridControl.Margin = new System.Windows.Forms.Padding(0);
			this.oneColorsGridControl.Name = StringResolver.Decode("", 61231);
			this.oneColorsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.oneColorsRepositoryItemColorEdit,
			this.oneColorsRepositoryItemSpinEdit});
			this.oneColorsGridControl.Size = new System.Drawing.Size(340, 162);
			this.oneColorsGridControl.TabIndex = 0;
			this.oneColorsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.oneColorsGridView});
			// 
			// oneColorsGridView
			// 
			this.oneColorsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.oneColorsColorColumn,
			this.oneColorsValueColumn});
			this.oneColorsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.oneColorsGridView.GridControl = this.oneColorsGridControl;
			this.oneColorsGridView.Name = StringResolver.Decode("", 62494);
			this.oneColorsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.oneColorsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.oneColorsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.oneColorsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.oneColorsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.oneColorsGridView.OptionsCustomization.AllowFilter = false;
			this.oneColorsGridView.OptionsCustomization.AllowGroup = false;
			this.oneColorsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.oneColorsGridView.OptionsCustomization.AllowSort = false;
			this.oneColorsGridView.OptionsMenu.EnableColumnMenu = false;
			this.oneColorsGridView.OptionsMenu.EnableFooterMenu = false;
			this.oneColorsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.oneColorsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.oneColorsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.oneColorsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.oneColorsGridView.OptionsNavigation.UseTabKey = false;
			this.oneColorsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.oneColorsGridView.OptionsSelection.MultiSelect = true;
			this.oneColorsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.oneColorsGridView.OptionsView.ShowGroupPanel = false;
			this.oneColorsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.oneColorPropsGridView_InitNewRow);
			this.oneColorsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_DataChanged);
			this.oneColorsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oneColorPropsGridView_KeyDown);
			// 
			// oneColorsColorColumn
			// 
			this.oneColorsColorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.oneColorsColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.oneColorsColorColumn.Caption = StringResolver.Decode("", 60603);
			this.oneColorsColorColumn.ColumnEdit = this.oneColorsRepositoryItemColorEdit;
			this.oneColorsColorColumn.FieldName = StringResolver.Decode("", 62522);
			this.oneColorsColorColumn.Name = StringResolver.Decode("", 58302);
			this.oneColorsColorColumn.OptionsColumn.AllowSize = false;
			this.oneColorsColorColumn.OptionsColumn.FixedWidth = true;
			this.oneColorsColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.oneColorsColorColumn.Visible = true;
			this.oneColorsColorColumn.VisibleIndex = 0;
			this.oneColorsColorColumn.Width = 120;
			// 
			// oneColorsRepositoryItemColorEdit
			// 
			this.oneColorsRepositoryItemColorEdit.AutoHeight = false;
			this.oneColorsRepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.oneColorsRepositoryItemColorEdit.Name = StringResolver.Decode("", 60746);
			this.oneColorsRepositoryItemColorEdit.StoreColorAsInteger = true;
			this.oneColorsRepositoryItemColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ColorRepositoryItem_ButtonPressed);
			this.oneColorsRepositoryItemColorEdit.ShowSystemColors = false;
			// 
			// oneColorsValueColumn
			// 
			this.oneColorsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.oneColorsValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.oneColorsValueColumn.Caption = StringResolver.Decode("", 58328);
			this.oneColorsValueColumn.ColumnEdit = this.oneColorsRepositoryItemSpinEdit;
			this.oneColorsValueColumn.FieldName = StringResolver.Decode("", 57434);
			this.oneColorsValueColumn.Name = StringResolver.Decode("", 62610);
			this.oneColorsValueColumn.ToolTip = StringResolver.Decode("", 58780);
			this.oneColorsValueColumn.Visible = true;
			this.oneColorsValueColumn.VisibleIndex = 1;
			// 
			// oneColorsRepositoryItemSpinEdit
			// 
			this.oneColorsRepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsRepositoryItemSpinEdit.AutoHeight = false;
			this.oneColorsRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.oneColorsRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.oneColorsRepositoryItemSpinEdit.Name = StringResolver.Decode("", 63435);
			// 
			// gradientPictureBox
			// 
			this.gradientPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gradientPictureBox.Location = new System.Drawing.Point(0, 162);
			this.gradientPictureBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.gradientPictureBox.Name = StringResolver.Decode("", 62491);
			this.gradientPictureBox.Size = new System.Drawing.Size(340, 12);
			this.gradientPictureBox.TabIndex = 3;
			this.gradientPictureBox.TabStop = false;
			this.gradientPictureBox.SizeChanged += new System.EventHandler(this.SettingsChanged);
			// 
			// coloringGroupControl
			// 
			this.coloringGroupControl.Controls.Add(this.gridForOneRange);
			this.coloringGroupControl.Controls.Add(this.gradientPanel);
			this.coloringGroupControl.Controls.Add(this.coloringPanel);
			this.coloringGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.coloringGroupControl.Location = new System.Drawing.Point(0, 29);
			this.coloringGroupControl.Name = StringResolver.Decode("", 62875);
			this.coloringGroupControl.Padding = new System.Windows.Forms.Padding(8);
			this.coloringGroupControl.Size = new System.Drawing.Size(360, 265);
			this.coloringGroupControl.TabIndex = 1;
			this.coloringGroupControl.Text = StringResolver.Decode("", 59238);
			// 
			// coloringPanel
			// 
			this.coloringPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.coloringPanel.Controls.Add(this.colorDefinedByLabel);
			this.coloringPanel.Controls.Add(this.colorDefinedByLookUpEdit);
			this.coloringPanel.Controls.Add(this.coloringParameterComboBox);
			this.coloringPanel.Controls.Add(this.defaultColorLabel);
			this.coloringPanel.Controls.Add(this.defaultColorEdit);
			this.coloringPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.coloringPanel.Location = new System.Drawing.Point(10, 28);
			this.coloringPanel.Name = StringResolver.Decode("", 63715);
			this.coloringPanel.Size = new System.Drawing.Size(340, 53);
			this.coloringPanel.TabIndex = 0;
			// 
			// blinkingLabel
			// 
			this.blinkingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.blinkingLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingLabel.Location = new System.Drawing.Point(0, 0);
			this.blinkingLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.blinkingLabel.Name = StringResolver.Decode("", 58031);
			this.blinkingLabel.Size = new System.Drawing.Size(120, 20);
			this.blinkingLabel.TabIndex = 0;
			this.blinkingLabel.Text = StringResolver.Decode("", 57555);
			// 
			// blinkingParameterComboBox
			// 
			this.blinkingParameterComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingParameterComboBox.Location = new System.Drawing.Point(120, 0);
			this.blinkingParameterComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.blinkingParameterComboBox.Name = StringResolver.Decode("", 60012);
			this.blinkingParameterComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.blinkingParameterComboBox.Properties.DropDownRows = 16;
			this.blinkingParameterComboBox.Size = new System.Drawing.Size(113, 20);
			this.blinkingParameterComboBox.TabIndex = 1;
			// 
			// blinkingOperatorLookUpEdit
			// 
			this.blinkingOperatorLookUpEdit.Location = new System.Drawing.Point(237, 0);
			this.blinkingOperatorLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			this.blinkingOperatorLookUpEdit.Name = StringResolver.Decode("", 63078);
			this.blinkingOperatorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.blinkingOperatorLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 58758), StringResolver.Decode("", 59361))});
			this.blinkingOperatorLookUpEdit.Properties.DisplayMember = StringResolver.Decode("", 58758);
			this.blinkingOperatorLookUpEdit.Properties.NullText = "";
			this.blinkingOperatorLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.blinkingOperatorLookUpEdit.Properties.ShowFooter = false;
			this.blinkingOperatorLookUpEdit.Properties.ShowHeader = false;
			this.blinkingOperatorLookUpEdit.Properties.ValueMember = StringResolver.Decode("", 58328);
			this.blinkingOperatorLookUpEdit.Size = new System.Drawing.Size(44, 20);
			this.blinkingOperatorLookUpEdit.TabIndex = 2;
			// 
			// blinkingValueSpinEdit
			// 
			this.blinkingValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingValueSpinEdit.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.blinkingValueSpinEdit.Location = new System.Drawing.Point(285, 0);
			this.blinkingValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.blinkingValueSpinEdit.Name = StringResolver.Decode("", 63001);
			this.blinkingValueSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.blinkingValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.blinkingValueSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.blinkingValueSpinEdit.Size = new System.Drawing.Size(75, 20);
			this.blinkingValueSpinEdit.TabIndex = 3;
			// 
			// ElementSelectorGrpComOptCursorColorsSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.coloringGroupControl);
			this.Controls.Add(this.blinkingTableLayoutPanel);
			this.Name = StringResolver.Decode("", 60803);
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(360, 294);
			this.Text = StringResolver.Decode("", 60170);
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings);
			this.Load += new System.EventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.blinkingTableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringParameterComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorDefinedByLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridForOneRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsRepositoryItemColorEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterRepositoryItemComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorRepositoryItemLookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsRepositoryItemSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).EndInit();
			this.gradientPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorPropsr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsRepositoryItemColorEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsRepositoryItemSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).EndInit();
			this.coloringGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.coloringPanel)).EndInit();
			this.coloringPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.blinkingParameterComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingOperatorLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingValueSpinEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
