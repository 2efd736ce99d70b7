/*
 * Implements a settings sheet for online-track display: a condition (parameter, operator, value)
 * plus a coloring mode backed by two editable grids of color rows. The shell raises the
 * control-settings events, and the handlers copy a TrackColoringSettings object into the editors
 * or back out of it. Loading also fills two parameter-name sets from the shell's parameter
 * settings, and the color combo offers one set or the other depending on the chosen mode. A small
 * picture box shows a gradient preview built from the default color and the rows of
 * gridControlOneColor, redrawn whenever those change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public class DeviceDataHandlerGrpIndOptOnlineTrackSheet : ModuleControl, IWebLookups
	{

		#region Defined

		#region Designer

		private System.ComponentModel.IContainer components;
		private LabelControl labelControlColorDefinedBy;
		private DevExpress.XtraGrid.GridControl gridControlFewColors;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFewColors;
		private DevExpress.XtraGrid.Columns.GridColumn coGrColor;
		private DevExpress.XtraGrid.Columns.GridColumn coGrTitle;
		private BindingSource fewColorsBindingSource;
		private ColorEdit colorEditDefault;
		private RepositoryItemColorEdit repositoryItemColorEdit1;
		private RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraGrid.Columns.GridColumn coGrOperator;
		private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn coGrThreshold;
		private RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private PanelControl panelControlPart1;
		private LabelControl labelControlParameter;
		private LookUpEdit lookUpEditColorDefinedBy;
		private ComboBoxEdit comboBoxEditColor;
		private DevExpress.XtraGrid.GridControl gridControlOneColor;
		private GridView gridViewOneColor;
		private GridColumn colorGridColumn;
		private RepositoryItemColorEdit repositoryItemColorEdit2;
		private GridColumn thresholdGridColumn;
		private RepositoryItemSpinEdit repositoryItemSpinEdit2;
		private PictureBox pictureBoxColorsExample;
		private BindingSource oneColorBindingSource;
		private System.Windows.Forms.TableLayoutPanel table;
		private DevExpress.XtraEditors.GroupControl groupControlPart2;
		private CheckEdit checkEditOnlineTrack;
		private DevExpress.XtraEditors.PanelControl panelControlPart3Part1;
		private ComboBoxEdit comboBoxEditTrackParameter;
		private LabelControl labelControlPart3;
		private LookUpEdit lookUpEditTrackOper;
		private SpinEdit spinEditTrackValue;

		#endregion

		/// <summary>
		/// Items pairing each ColorDefinedBy value with its caption; bound to
		/// lookUpEditColorDefinedBy, whose ValueMember "val" makes EditValue the enum value itself.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] colorDefinedByComboBoxItems = new[] {
			new LookUpEditItem(ColorDefinedBy.None, "None"),
			new LookUpEditItem(ColorDefinedBy.OneColor, "One color"),
			new LookUpEditItem(ColorDefinedBy.FewColors, "Few colors"),
		};

		/// <summary>
		/// Shared by the standalone condition operator lookup and the grid column editor, so both
		/// offer the same six operators.
		/// </summary>
		public LookUpEditItem[] operatorLookUpEditItems = new[] {
			new LookUpEditItem(Operator.Equal, "="),
			new LookUpEditItem(Operator.More, ">"),
			new LookUpEditItem(Operator.Less, "<"),
			new LookUpEditItem(Operator.MoreOrEqual, ">="),
			new LookUpEditItem(Operator.LessOrEqual, "<="),
			new LookUpEditItem(Operator.NotEqual, "<>"),
		};

		/// <summary>
		/// Rows of gridControlFewColors, reached through fewColorsBindingSource; copied to and from
		/// onlineTrackColoring.fewColors.
		/// </summary>
		private readonly List<ColorConditionProps> manyColorsDataSource = new List<ColorConditionProps>();

		/// <summary>
		/// Rows of gridControlOneColor, which sits in panelControlPart1; also the input of the
		/// gradient preview.
		/// </summary>
		private readonly List<ColorProps> oneColorDataSource = new List<ColorProps>();

		/// <summary>
		/// Names of accepted parameters whose return type is not day_night; sorted so the combo
		/// lists appear in order.
		/// </summary>
		private readonly SortedSet<string> numericsParams = new SortedSet<string>();

		/// <summary>
		/// Names of accepted parameters that have statuses; a day_night parameter can land here
		/// while being kept out of numericsParams.
		/// </summary>
		private readonly SortedSet<string> statusesParams = new SortedSet<string>();
		#endregion

		public DeviceDataHandlerGrpIndOptOnlineTrackSheet()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Binds the lookups and grids to their sources, then refreshes the preview in the existing
		/// picture image.
		/// </summary>
		private void optionsControl1_load(object sender, EventArgs e)
		{
			lookUpEditColorDefinedBy.Properties.DataSource = colorDefinedByComboBoxItems;
			lookUpEditColorDefinedBy.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;

			lookUpEditTrackOper.Properties.DataSource = operatorLookUpEditItems;
			lookUpEditTrackOper.Properties.DropDownRows = operatorLookUpEditItems.Length;
			repositoryItemLookUpEdit1.DataSource = operatorLookUpEditItems;
			repositoryItemLookUpEdit1.DropDownRows = operatorLookUpEditItems.Length;

			fewColorsBindingSource.DataSource = manyColorsDataSource;
			oneColorBindingSource.DataSource = oneColorDataSource;
			redrawPreament();
		}

		/// <summary>
		/// Serves the in-place color editors of both grids; the editor's parent is the grid
		/// control. Only the one-color grid affects the preview, so only its deletions trigger a
		/// redraw.
		/// </summary>
		private void RepositoryItemColorEdit1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			GridControl gridControl = (GridControl)((ButtonEdit)sender).Parent;
			GridView gridView = (GridView)gridControl.FocusedView;
			GridViewExtenders.processDeleteButton(gridView, e.Button.Kind, c => { if (gridView == gridViewOneColor) { redrawPreament(); } });
		}

		/// <summary>
		/// Shows or hides the color combo and the two grid areas according to the selected mode; a
		/// null or non-enum value leaves the layout unchanged.
		/// </summary>
		private void comboBoxEditColorDefinedBy_SelectedValueChanged(object sender, EventArgs e)
		{
			if (!(lookUpEditColorDefinedBy.EditValue is ColorDefinedBy colorDefinedBy))
				return;
			switch (colorDefinedBy)
			{
				case ColorDefinedBy.None:
					comboBoxEditColor.Visible = false;
					gridControlFewColors.Visible = true;
					panelControlPart1.Visible = false;
					break;
				case ColorDefinedBy.OneColor:
					comboBoxEditColor.Visible = true;
					gridControlFewColors.Visible =
						panelControlPart1.Visible = false;
					break;
				case ColorDefinedBy.FewColors:
					comboBoxEditColor.Visible = true;
					panelControlPart1.Visible = true;
					gridControlFewColors.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Checking the box disables the whole coloring group.
		/// </summary>
		private void checkEditOnlineTrack_CheckedChanged(object sender, EventArgs e)
		{
			groupControlPart2.Enabled = !checkEditOnlineTrack.Checked;
		}

		/// <summary>
		/// Attached to the SetControlSettings event; writes the editors back into the settings
		/// object. The unboxing casts need the lookups and spin edit to hold values, since a null
		/// EditValue would throw here. The spin value is a decimal and is converted to double.
		/// </summary>
		private void optionsControl1_getControlSettings(object sender, ControlSettingsEventArgs e)
		{
			var settingsObject = e.SettingsObject as TrackColoringSettings;
			if (settingsObject is null)
				return;
			ConditionProps onlineTrack = settingsObject.onlineTrack;
			onlineTrack.parameter = (string)comboBoxEditTrackParameter.EditValue;
			onlineTrack.oper = (Operator)lookUpEditTrackOper.EditValue;
			onlineTrack.value = Decimal.ToDouble((decimal)spinEditTrackValue.EditValue);

			ColoringSettings onlineTrackColoring = settingsObject.onlineTrackColoring;
			onlineTrackColoring.definedBy = (ColorDefinedBy)lookUpEditColorDefinedBy.EditValue;
			onlineTrackColoring.parameter = (string)comboBoxEditColor.EditValue;
			onlineTrackColoring.defaultColor = (int)colorEditDefault.EditValue;
			// An empty grid is stored as null rather than an empty array.
			onlineTrackColoring.fewColors = manyColorsDataSource.Count > 0 ? manyColorsDataSource.ToArray() : null;
			onlineTrackColoring.oneColors = ImageExtenders.getUniqueColorProps(oneColorDataSource);
		}

		/// <summary>
		/// Attached to GetControlSettings; loads the settings object into the editors and collects
		/// candidate parameter names from the shell's inherited parameter settings.
		/// </summary>
		private void optionsControl1_setControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Creates the preview bitmap first, because redrawPreament only draws into an existing
			// image.
			if (pictureBoxColorsExample.Image == null)
				drawPreament(pictureBoxColorsExample, EventArgs.Empty);
			TrackColoringSettings settingsObject = e.SettingsObject as TrackColoringSettings;
			if (settingsObject is null)
				return;

			// Only the first returned settings object is read, and only DeviceParameter entries
			// passing isColoringParameter are kept.
			foreach (DeviceParameter deviceParameter in ((CalcPrmsSettings)((IAutoGRAPHShell)e.ShellProvider).GetMySettings(SettingsType.Parameter,
					ElementType.ElementOrGroup, e.Guid, InheritType.Inherited)[0]).parameters.OfType<DeviceParameter>().Where(isColoringParameter))
			{
				if (deviceParameter.returnType != ReturnType.day_night)
					numericsParams.Add(deviceParameter.name);
				if (deviceParameter.hasStatuses)
					statusesParams.Add(deviceParameter.name);
			}

			// The condition combo and the grid title column both list the numeric names.
			comboBoxEditTrackParameter.Properties.Items.AddRange(numericsParams);
			repositoryItemComboBox1.Items.AddRange(numericsParams);

			ConditionProps onlineTrack = settingsObject.onlineTrack;
			ColoringSettings onlineTrackColoring = settingsObject.onlineTrackColoring;
			comboBoxEditTrackParameter.EditValue = onlineTrack.parameter;
			lookUpEditTrackOper.EditValue = onlineTrack.oper;
			spinEditTrackValue.EditValue = onlineTrack.value;
			lookUpEditColorDefinedBy.EditValue = onlineTrackColoring.definedBy;
			comboBoxEditColor.EditValue = onlineTrackColoring.parameter;
			// Detaches the handler so assigning the stored default color does not trigger a redraw
			// partway through loading.
			colorEditDefault.EditValueChanged -= colorEditOneColor_EditValueChanged;
			colorEditDefault.EditValue = onlineTrackColoring.defaultColor;
			colorEditDefault.EditValueChanged += colorEditOneColor_EditValueChanged;
			if (onlineTrackColoring.fewColors != null && onlineTrackColoring.fewColors.Length != 0)
				manyColorsDataSource.AddRange(onlineTrackColoring.fewColors);

			if (onlineTrackColoring.oneColors != null && onlineTrackColoring.oneColors.Length != 0)
				oneColorDataSource.AddRange(onlineTrackColoring.oneColors);
		}

		/// <summary>
		/// Accepts entries of list type Parameter whose return type is one of the ten listed
		/// numeric-like types; a string-returning parameter, for example, is rejected.
		/// </summary>
		private static bool isColoringParameter(DeviceParameter parameter)
		{
			if (parameter.list != DevPrmsType.Parameter)
				return false;
			switch (parameter.returnType)
			{
				case ReturnType.boolean:
				case ReturnType.integer:
				case ReturnType.unsigned:
				case ReturnType.real:
				case ReturnType.longint:
				case ReturnType.time:
				case ReturnType.duration:
				case ReturnType.distance:
				case ReturnType.day_night:
				case ReturnType.counter:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Passes key presses to the shared row-deletion helper with the bound list, with no
		/// follow-up action.
		/// </summary>
		private void gridView_KeyDown(object sender, KeyEventArgs e)
		{
			GridView sender1 = (GridView)sender;
			if (!(sender1.GridControl.DataSource is BindingSource source))
				return;
			GridViewExtenders.DeleteSelectedRowsOnKey(sender1, source.DataSource as List<ColorConditionProps>, e, null);
		}

		/// <summary>
		/// Same as the few-colors handler, but passes a callback so the preview is redrawn after
		/// rows are removed.
		/// </summary>
		private void gridViewOneColor_KeyDown(object sender, KeyEventArgs e)
		{
			GridView sender1 = (GridView)sender;
			if (!(sender1.GridControl.DataSource is BindingSource source))
				return;
			GridViewExtenders.DeleteSelectedRowsOnKey(sender1, source.DataSource as List<ColorProps>, e, new Action<GridView>(gridViewOneColor_KeyDown));
		}

		/// <summary>
		/// Seeds a new row's color from ColorProps.normalClorArray, taking the rows already in the
		/// list into account.
		/// </summary>
		private void stepGridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			((ColorConditionProps)((GridView)sender).GetRow(e.RowHandle)).color =
				ColorProps.getUniqueColor(manyColorsDataSource, ColorProps.normalClorArray);
		}

		private void gridViewOneColor_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			((ColorProps)((GridView)sender).GetRow(e.RowHandle)).color =
				ColorProps.getUniqueColor(oneColorDataSource, ColorProps.normalClorArray);
		}

		/// <summary>
		/// Allocates a bitmap matching the picture box's current size and draws the gradient into
		/// it; also wired to SizeChanged so the image follows resizes.
		/// </summary>
		private void drawPreament(object sender = null, EventArgs e = null)
		{
			var pic = new Bitmap(pictureBoxColorsExample.Width, pictureBoxColorsExample.Height);
			ImageExtenders.drawGradientPicture(pic, colorEditDefault.EditValue,
				ImageExtenders.getUniqueColorProps(oneColorBindingSource.DataSource as List<ColorProps>));
			pictureBoxColorsExample.Image = pic;
		}

		/// <summary>
		/// Reuses the current image instead of allocating a new one, then invalidates so the
		/// picture box repaints.
		/// </summary>
		private void redrawPreament()
		{
			ImageExtenders.drawGradientPicture(pictureBoxColorsExample.Image as Bitmap, colorEditDefault.EditValue,
				ImageExtenders.getUniqueColorProps(oneColorBindingSource.DataSource as List<ColorProps>));
			pictureBoxColorsExample.Invalidate();
		}

		private void colorEditOneColor_EditValueChanged(object sender, EventArgs e)
		{
			redrawPreament();
		}

		private void gridViewOneColor_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			redrawPreament();
		}

		/// <summary>
		/// Refills the items every time the popup opens: FewColors offers numeric names, OneColor
		/// offers names with statuses, and any other mode leaves the list empty.
		/// </summary>
		private void comboBoxEditColor_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ComboBoxEdit typedSender = (ComboBoxEdit)sender;
			typedSender.Properties.Items.Clear();
			switch (lookUpEditColorDefinedBy.EditValue)
			{
				case ColorDefinedBy.FewColors:
					typedSender.Properties.Items.AddRange(numericsParams);
					break;
				case ColorDefinedBy.OneColor:
					typedSender.Properties.Items.AddRange(statusesParams);
					break;
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns both binding sources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the condition row and the unconditional check box in the top table,
		/// then the coloring group below it, where both grid areas fill the same space and mode
		/// changes toggle which one shows.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			colorEditDefault = new DevExpress.XtraEditors.ColorEdit();
			labelControlColorDefinedBy = new DevExpress.XtraEditors.LabelControl();
			comboBoxEditColor = new DevExpress.XtraEditors.ComboBoxEdit();
			lookUpEditColorDefinedBy = new DevExpress.XtraEditors.LookUpEdit();
			labelControlParameter = new DevExpress.XtraEditors.LabelControl();
			gridControlFewColors = new DevExpress.XtraGrid.GridControl();
			fewColorsBindingSource = new System.Windows.Forms.BindingSource(components);
			gridViewFewColors = new DevExpress.XtraGrid.Views.Grid.GridView();
			coGrColor = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			coGrTitle = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			coGrOperator = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			coGrThreshold = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			panelControlPart1 = new DevExpress.XtraEditors.PanelControl();
			gridControlOneColor = new DevExpress.XtraGrid.GridControl();
			oneColorBindingSource = new System.Windows.Forms.BindingSource(components);
			gridViewOneColor = new DevExpress.XtraGrid.Views.Grid.GridView();
			colorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemColorEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			thresholdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			pictureBoxColorsExample = new System.Windows.Forms.PictureBox();
			table = new System.Windows.Forms.TableLayoutPanel();
			checkEditOnlineTrack = new DevExpress.XtraEditors.CheckEdit();
			spinEditTrackValue = new DevExpress.XtraEditors.SpinEdit();
			lookUpEditTrackOper = new DevExpress.XtraEditors.LookUpEdit();
			comboBoxEditTrackParameter = new DevExpress.XtraEditors.ComboBoxEdit();
			labelControlPart3 = new DevExpress.XtraEditors.LabelControl();
			groupControlPart2 = new DevExpress.XtraEditors.GroupControl();
			panelControlPart3Part1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(colorEditDefault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditColor.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditColorDefinedBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridControlFewColors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(fewColorsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridViewFewColors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControlPart1)).BeginInit();
			panelControlPart1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridControlOneColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(oneColorBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridViewOneColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pictureBoxColorsExample)).BeginInit();
			table.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(checkEditOnlineTrack.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinEditTrackValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditTrackOper.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditTrackParameter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControlPart2)).BeginInit();
			groupControlPart2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(panelControlPart3Part1)).BeginInit();
			panelControlPart3Part1.SuspendLayout();
			SuspendLayout();
			// 
			// colorEditDefault
			// 
			colorEditDefault.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			colorEditDefault.EditValue = System.Drawing.Color.Empty;
			colorEditDefault.Location = new System.Drawing.Point(96, 24);
			colorEditDefault.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			colorEditDefault.Name = "colorEditDefault";
			colorEditDefault.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			colorEditDefault.Properties.StoreColorAsInteger = true;
			colorEditDefault.Size = new System.Drawing.Size(140, 20);
			colorEditDefault.TabIndex = 4;
			colorEditDefault.EditValueChanged += new System.EventHandler(colorEditOneColor_EditValueChanged);
			colorEditDefault.Properties.ShowSystemColors = false;
			// 
			// labelControlColorDefinedBy
			// 
			labelControlColorDefinedBy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			labelControlColorDefinedBy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControlColorDefinedBy.Location = new System.Drawing.Point(0, 24);
			labelControlColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			labelControlColorDefinedBy.Name = "labelControlColorDefinedBy";
			labelControlColorDefinedBy.Size = new System.Drawing.Size(96, 20);
			labelControlColorDefinedBy.TabIndex = 3;
			labelControlColorDefinedBy.Text = "DefinedByColorText";
			// 
			// comboBoxEditColor
			// 
			comboBoxEditColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			comboBoxEditColor.Location = new System.Drawing.Point(240, 0);
			comboBoxEditColor.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
			comboBoxEditColor.Name = "colorComboBox";
			comboBoxEditColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			comboBoxEditColor.Properties.DropDownRows = 16;
			comboBoxEditColor.Size = new System.Drawing.Size(100, 20);
			comboBoxEditColor.TabIndex = 2;
			comboBoxEditColor.QueryPopUp += new System.ComponentModel.CancelEventHandler(comboBoxEditColor_QueryPopUp);
			// 
			// lookUpEditColorDefinedBy
			// 
			lookUpEditColorDefinedBy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lookUpEditColorDefinedBy.Location = new System.Drawing.Point(96, 0);
			lookUpEditColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			lookUpEditColorDefinedBy.Name = "lookUpEditColorDefinedBy";
			lookUpEditColorDefinedBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			lookUpEditColorDefinedBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("item", "colorDefinedBy") });
			lookUpEditColorDefinedBy.Properties.DisplayMember = "item";
			lookUpEditColorDefinedBy.Properties.NullText = "";
			lookUpEditColorDefinedBy.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			lookUpEditColorDefinedBy.Properties.ShowFooter = false;
			lookUpEditColorDefinedBy.Properties.ShowHeader = false;
			lookUpEditColorDefinedBy.Properties.ValueMember = "val";
			lookUpEditColorDefinedBy.Size = new System.Drawing.Size(140, 20);
			lookUpEditColorDefinedBy.TabIndex = 1;
			lookUpEditColorDefinedBy.EditValueChanged += new System.EventHandler(comboBoxEditColorDefinedBy_SelectedValueChanged);
			// 
			// labelControlParameter
			// 
			labelControlParameter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			labelControlParameter.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControlParameter.Location = new System.Drawing.Point(0, 0);
			labelControlParameter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			labelControlParameter.Name = "labelControlParameter";
			labelControlParameter.Size = new System.Drawing.Size(96, 20);
			labelControlParameter.TabIndex = 0;
			labelControlParameter.Text = "labelControl1";
			// 
			// gridControlFewColors
			// 
			gridControlFewColors.DataSource = fewColorsBindingSource;
			gridControlFewColors.Dock = DockStyle.Fill;
			gridControlFewColors.Location = new System.Drawing.Point(10, 81);
			gridControlFewColors.MainView = gridViewFewColors;
			gridControlFewColors.Margin = new System.Windows.Forms.Padding(0);
			gridControlFewColors.Name = "gridControlFewColors";
			gridControlFewColors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemColorEdit1, repositoryItemComboBox1, repositoryItemLookUpEdit1, repositoryItemSpinEdit1 });
			gridControlFewColors.Size = new System.Drawing.Size(340, 150);
			gridControlFewColors.TabIndex = 2;
			gridControlFewColors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewFewColors });
			// 
			// gridViewFewColors
			// 
			gridViewFewColors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { coGrColor, coGrTitle, coGrOperator, coGrThreshold });
			gridViewFewColors.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			gridViewFewColors.GridControl = gridControlFewColors;
			gridViewFewColors.Name = "gridViewFewColors";
			gridViewFewColors.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			gridViewFewColors.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			gridViewFewColors.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			gridViewFewColors.OptionsBehavior.FocusLeaveOnTab = true;
			gridViewFewColors.OptionsCustomization.AllowColumnMoving = false;
			gridViewFewColors.OptionsCustomization.AllowFilter = false;
			gridViewFewColors.OptionsCustomization.AllowGroup = false;
			gridViewFewColors.OptionsCustomization.AllowQuickHideColumns = false;
			gridViewFewColors.OptionsCustomization.AllowSort = false;
			gridViewFewColors.OptionsMenu.EnableColumnMenu = false;
			gridViewFewColors.OptionsMenu.EnableFooterMenu = false;
			gridViewFewColors.OptionsMenu.EnableGroupPanelMenu = false;
			gridViewFewColors.OptionsMenu.ShowAutoFilterRowItem = false;
			gridViewFewColors.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			gridViewFewColors.OptionsMenu.ShowGroupSortSummaryItems = false;
			gridViewFewColors.OptionsNavigation.UseTabKey = false;
			gridViewFewColors.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridViewFewColors.OptionsSelection.MultiSelect = true;
			gridViewFewColors.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			gridViewFewColors.OptionsView.ShowGroupPanel = false;
			gridViewFewColors.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridViewFewColors.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			gridViewFewColors.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(stepGridView_InitNewRow);
			gridViewFewColors.KeyDown += new System.Windows.Forms.KeyEventHandler(gridView_KeyDown);
			// 
			// coGrColor
			// 
			coGrColor.AppearanceHeader.Options.UseTextOptions = true;
			coGrColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			coGrColor.Caption = "DeviceDataHandlerGrpIndOptOnlineTrackSheet_color";
			coGrColor.ColumnEdit = repositoryItemColorEdit1;
			coGrColor.FieldName = "color";
			coGrColor.Name = "coGrColor";
			coGrColor.OptionsColumn.AllowSize = false;
			coGrColor.OptionsColumn.FixedWidth = true;
			coGrColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			coGrColor.Visible = true;
			coGrColor.VisibleIndex = 0;
			coGrColor.Width = 120;
			// 
			// repositoryItemColorEdit1
			// 
			repositoryItemColorEdit1.AutoHeight = false;
			repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
			repositoryItemColorEdit1.Name = "colorEdit";
			repositoryItemColorEdit1.StoreColorAsInteger = true;
			repositoryItemColorEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RepositoryItemColorEdit1_ButtonPressed);
			repositoryItemColorEdit1.ShowSystemColors = false;
			// 
			// coGrTitle
			// 
			coGrTitle.AppearanceHeader.Options.UseTextOptions = true;
			coGrTitle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			coGrTitle.Caption = "deviceParameter";
			coGrTitle.ColumnEdit = repositoryItemComboBox1;
			coGrTitle.FieldName = "title";
			coGrTitle.Name = "coGrTitle";
			coGrTitle.Visible = true;
			coGrTitle.VisibleIndex = 1;
			coGrTitle.Width = 107;
			// 
			// repositoryItemComboBox1
			// 
			repositoryItemComboBox1.AutoHeight = false;
			repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemComboBox1.DropDownRows = 16;
			repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// coGrOperator
			// 
			coGrOperator.AppearanceCell.Options.UseTextOptions = true;
			coGrOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			coGrOperator.AppearanceHeader.Options.UseTextOptions = true;
			coGrOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			coGrOperator.Caption = "action";
			coGrOperator.ColumnEdit = repositoryItemLookUpEdit1;
			coGrOperator.FieldName = "oper";
			coGrOperator.Name = "coGrOperator";
			coGrOperator.OptionsColumn.AllowSize = false;
			coGrOperator.OptionsColumn.FixedWidth = true;
			coGrOperator.ToolTip = "DeviceDataHandlerGrpIndOptOnlineTrackSheet_color";
			coGrOperator.Visible = true;
			coGrOperator.VisibleIndex = 2;
			coGrOperator.Width = 44;
			// 
			// repositoryItemLookUpEdit1
			// 
			repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemLookUpEdit1.AutoHeight = false;
			repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("item", "column") });
			repositoryItemLookUpEdit1.DisplayMember = "item";
			repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			repositoryItemLookUpEdit1.NullText = "";
			repositoryItemLookUpEdit1.ValueMember = "val";
			// 
			// coGrThreshold
			// 
			coGrThreshold.AppearanceHeader.Options.UseTextOptions = true;
			coGrThreshold.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			coGrThreshold.Caption = "val";
			coGrThreshold.ColumnEdit = repositoryItemSpinEdit1;
			coGrThreshold.FieldName = "threshold";
			coGrThreshold.Name = "coGrThreshold";
			coGrThreshold.OptionsColumn.AllowSize = false;
			coGrThreshold.OptionsColumn.FixedWidth = true;
			coGrThreshold.ToolTip = "DeviceDataHandlerGrpIndOptOnlineTrackSheet_color";
			coGrThreshold.Visible = true;
			coGrThreshold.VisibleIndex = 3;
			// 
			// repositoryItemSpinEdit1
			// 
			repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemSpinEdit1.AutoHeight = false;
			repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
			repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// panelControlPart1
			// 
			panelControlPart1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControlPart1.Controls.Add(gridControlOneColor);
			panelControlPart1.Controls.Add(pictureBoxColorsExample);
			panelControlPart1.Dock = DockStyle.Fill;
			panelControlPart1.Location = new System.Drawing.Point(10, 81);
			panelControlPart1.Margin = new System.Windows.Forms.Padding(0);
			panelControlPart1.Name = "panelControlPart1";
			panelControlPart1.Size = new System.Drawing.Size(340, 150);
			panelControlPart1.TabIndex = 1;
			// 
			// gridControlOneColor
			// 
			gridControlOneColor.DataSource = oneColorBindingSource;
			gridControlOneColor.Dock = DockStyle.Fill;
			gridControlOneColor.Location = new System.Drawing.Point(0, 0);
			gridControlOneColor.MainView = gridViewOneColor;
			gridControlOneColor.Margin = new System.Windows.Forms.Padding(0);
			gridControlOneColor.Name = "gridControlOneColor";
			gridControlOneColor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemColorEdit2, repositoryItemSpinEdit2 });
			gridControlOneColor.Size = new System.Drawing.Size(340, 138);
			gridControlOneColor.TabIndex = 0;
			gridControlOneColor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewOneColor });
			// 
			// gridViewOneColor
			// 
			gridViewOneColor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colorGridColumn, thresholdGridColumn });
			gridViewOneColor.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			gridViewOneColor.GridControl = gridControlOneColor;
			gridViewOneColor.Name = "gridViewOneColor";
			gridViewOneColor.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			gridViewOneColor.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			gridViewOneColor.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			gridViewOneColor.OptionsBehavior.FocusLeaveOnTab = true;
			gridViewOneColor.OptionsCustomization.AllowColumnMoving = false;
			gridViewOneColor.OptionsCustomization.AllowFilter = false;
			gridViewOneColor.OptionsCustomization.AllowGroup = false;
			gridViewOneColor.OptionsCustomization.AllowQuickHideColumns = false;
			gridViewOneColor.OptionsCustomization.AllowSort = false;
			gridViewOneColor.OptionsMenu.EnableColumnMenu = false;
			gridViewOneColor.OptionsMenu.EnableFooterMenu = false;
			gridViewOneColor.OptionsMenu.EnableGroupPanelMenu = false;
			gridViewOneColor.OptionsMenu.ShowAutoFilterRowItem = false;
			gridViewOneColor.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			gridViewOneColor.OptionsMenu.ShowGroupSortSummaryItems = false;
			gridViewOneColor.OptionsNavigation.UseTabKey = false;
			gridViewOneColor.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridViewOneColor.OptionsSelection.MultiSelect = true;
			gridViewOneColor.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			gridViewOneColor.OptionsView.ShowGroupPanel = false;
			gridViewOneColor.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			gridViewOneColor.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			gridViewOneColor.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridViewOneColor_InitNewRow);
			gridViewOneColor.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridViewOneColor_CellValueChanged);
			gridViewOneColor.KeyDown += new System.Windows.Forms.KeyEventHandler(gridViewOneColor_KeyDown);
			// 
			// colorGridColumn
			// 
			colorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			colorGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			colorGridColumn.Caption = "DeviceDataHandlerGrpIndOptOnlineTrackSheet_color";
			colorGridColumn.ColumnEdit = repositoryItemColorEdit2;
			colorGridColumn.FieldName = "color";
			colorGridColumn.Name = "colorGridColumn";
			colorGridColumn.OptionsColumn.AllowSize = false;
			colorGridColumn.OptionsColumn.FixedWidth = true;
			colorGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			colorGridColumn.Visible = true;
			colorGridColumn.VisibleIndex = 0;
			colorGridColumn.Width = 120;
			// 
			// repositoryItemColorEdit2
			// 
			repositoryItemColorEdit2.AutoHeight = false;
			repositoryItemColorEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
			repositoryItemColorEdit2.Name = "repositoryItemColorEdit2";
			repositoryItemColorEdit2.StoreColorAsInteger = true;
			repositoryItemColorEdit2.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(RepositoryItemColorEdit1_ButtonPressed);
			repositoryItemColorEdit2.ShowSystemColors = false;
			// 
			// thresholdGridColumn
			// 
			thresholdGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			thresholdGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			thresholdGridColumn.Caption = "val";
			thresholdGridColumn.ColumnEdit = repositoryItemSpinEdit2;
			thresholdGridColumn.FieldName = "threshold";
			thresholdGridColumn.Name = "thresholdGridColumn";
			thresholdGridColumn.ToolTip = "DeviceDataHandlerGrpIndOptOnlineTrackSheet_color";
			thresholdGridColumn.Visible = true;
			thresholdGridColumn.VisibleIndex = 1;
			// 
			// repositoryItemSpinEdit2
			// 
			repositoryItemSpinEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemSpinEdit2.AutoHeight = false;
			repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
			repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
			// 
			// pictureBoxColorsExample
			// 
			pictureBoxColorsExample.Dock = DockStyle.Bottom;
			pictureBoxColorsExample.Location = new System.Drawing.Point(0, 138);
			pictureBoxColorsExample.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			pictureBoxColorsExample.Name = "pictureBoxColorsExample";
			pictureBoxColorsExample.Size = new System.Drawing.Size(340, 12);
			pictureBoxColorsExample.TabIndex = 3;
			pictureBoxColorsExample.TabStop = false;
			pictureBoxColorsExample.SizeChanged += new System.EventHandler(drawPreament);
			// 
			// table
			// 
			table.ColumnCount = 4;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
			table.Controls.Add(checkEditOnlineTrack, 0, 1);
			table.Controls.Add(spinEditTrackValue, 3, 0);
			table.Controls.Add(lookUpEditTrackOper, 2, 0);
			table.Controls.Add(comboBoxEditTrackParameter, 1, 0);
			table.Controls.Add(labelControlPart3, 0, 0);
			table.Dock = DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Margin = new System.Windows.Forms.Padding(0);
			table.Name = "table";
			table.RowCount = 2;
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			table.Size = new System.Drawing.Size(360, 53);
			table.TabIndex = 0;
			// 
			// checkEditOnlineTrack
			// 
			table.SetColumnSpan(checkEditOnlineTrack, 4);
			checkEditOnlineTrack.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", bs, "isDefault", true));
			checkEditOnlineTrack.Dock = DockStyle.Top;
			checkEditOnlineTrack.Location = new System.Drawing.Point(0, 24);
			checkEditOnlineTrack.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			checkEditOnlineTrack.Name = "checkEditOnlineTrack";
			checkEditOnlineTrack.Properties.Caption = "unconditional";
			checkEditOnlineTrack.Size = new System.Drawing.Size(360, 19);
			checkEditOnlineTrack.TabIndex = 4;
			checkEditOnlineTrack.CheckedChanged += new System.EventHandler(checkEditOnlineTrack_CheckedChanged);
			// 
			// spinEditTrackValue
			// 
			spinEditTrackValue.Dock = DockStyle.Top;
			spinEditTrackValue.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			spinEditTrackValue.Location = new System.Drawing.Point(285, 0);
			spinEditTrackValue.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			spinEditTrackValue.Name = "spinEditTrackValue";
			spinEditTrackValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			spinEditTrackValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			spinEditTrackValue.Properties.Mask.UseMaskAsDisplayFormat = true;
			spinEditTrackValue.Size = new System.Drawing.Size(75, 20);
			spinEditTrackValue.TabIndex = 3;
			// 
			// lookUpEditTrackOper
			// 
			lookUpEditTrackOper.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lookUpEditTrackOper.Location = new System.Drawing.Point(237, 0);
			lookUpEditTrackOper.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			lookUpEditTrackOper.Name = "lookUpEditTrackOper";
			lookUpEditTrackOper.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			lookUpEditTrackOper.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("item", "item") });
			lookUpEditTrackOper.Properties.DisplayMember = "item";
			lookUpEditTrackOper.Properties.NullText = "";
			lookUpEditTrackOper.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			lookUpEditTrackOper.Properties.ShowFooter = false;
			lookUpEditTrackOper.Properties.ShowHeader = false;
			lookUpEditTrackOper.Properties.ValueMember = "val";
			lookUpEditTrackOper.Size = new System.Drawing.Size(44, 20);
			lookUpEditTrackOper.TabIndex = 2;
			// 
			// comboBoxEditTrackParameter
			// 
			comboBoxEditTrackParameter.Dock = DockStyle.Top;
			comboBoxEditTrackParameter.Location = new System.Drawing.Point(120, 0);
			comboBoxEditTrackParameter.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			comboBoxEditTrackParameter.Name = "comboBoxEditTrackParameter";
			comboBoxEditTrackParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			comboBoxEditTrackParameter.Properties.DropDownRows = 16;
			comboBoxEditTrackParameter.Size = new System.Drawing.Size(113, 20);
			comboBoxEditTrackParameter.TabIndex = 1;
			// 
			// labelControlPart3
			// 
			labelControlPart3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControlPart3.Dock = DockStyle.Top;
			labelControlPart3.Location = new System.Drawing.Point(0, 0);
			labelControlPart3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			labelControlPart3.Name = "labelControlPart3";
			labelControlPart3.Size = new System.Drawing.Size(120, 20);
			labelControlPart3.TabIndex = 0;
			labelControlPart3.Text = "labelControl1";
			// 
			// groupControlPart2
			// 
			groupControlPart2.Controls.Add(gridControlFewColors);
			groupControlPart2.Controls.Add(panelControlPart1);
			groupControlPart2.Controls.Add(panelControlPart3Part1);
			groupControlPart2.Dock = DockStyle.Fill;
			groupControlPart2.Location = new System.Drawing.Point(0, 53);
			groupControlPart2.Name = "groupControlPart2";
			groupControlPart2.Padding = new System.Windows.Forms.Padding(8);
			groupControlPart2.Size = new System.Drawing.Size(360, 241);
			groupControlPart2.TabIndex = 1;
			groupControlPart2.Text = "groupControlPart2";
			// 
			// panelControlPart3Part1
			// 
			panelControlPart3Part1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControlPart3Part1.Controls.Add(labelControlParameter);
			panelControlPart3Part1.Controls.Add(lookUpEditColorDefinedBy);
			panelControlPart3Part1.Controls.Add(comboBoxEditColor);
			panelControlPart3Part1.Controls.Add(labelControlColorDefinedBy);
			panelControlPart3Part1.Controls.Add(colorEditDefault);
			panelControlPart3Part1.Dock = DockStyle.Top;
			panelControlPart3Part1.Location = new System.Drawing.Point(10, 28);
			panelControlPart3Part1.Name = "panelControlPart3Part1";
			panelControlPart3Part1.Size = new System.Drawing.Size(340, 53);
			panelControlPart3Part1.TabIndex = 0;
			// 
			// DeviceDataHandlerGrpIndOptOnlineTrackSheet
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			Controls.Add(groupControlPart2);
			Controls.Add(table);
			Name = "DeviceDataHandlerGrpIndOptOnlineTrackSheet";
			SettingsGroupIndex = 1;
			Size = new System.Drawing.Size(360, 294);
			Text = "DeviceDataHandlerGrpIndOptOnlineTrackSheet";
			SetControlSettings += optionsControl1_getControlSettings;
			GetControlSettings += optionsControl1_setControlSettings;
			Load += optionsControl1_load;
			((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(colorEditDefault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditColor.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditColorDefinedBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridControlFewColors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(fewColorsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridViewFewColors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(panelControlPart1)).EndInit();
			panelControlPart1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gridControlOneColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(oneColorBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridViewOneColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pictureBoxColorsExample)).EndInit();
			table.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(checkEditOnlineTrack.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(spinEditTrackValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditTrackOper.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditTrackParameter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(groupControlPart2)).EndInit();
			groupControlPart2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(panelControlPart3Part1)).EndInit();
			panelControlPart3Part1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Callback used after key deletion in the one-color grid, so the preview matches the
		/// remaining rows.
		/// </summary>
		private void gridViewOneColor_KeyDown(GridView gridView)
		{
			redrawPreament();
		}
	}
}
