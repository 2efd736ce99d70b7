using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI {
	partial class KMLImportOptionsForm {
		private IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			var serializableAppearanceObject = new SerializableAppearanceObject();
			var serializableAppearanceObject2 = new SerializableAppearanceObject();
			var serializableAppearanceObject3 = new SerializableAppearanceObject();
			var serializableAppearanceObject4 = new SerializableAppearanceObject();
			var editorButtonImageOptions = new EditorButtonImageOptions();
			useDefaultPropMappingCheckBox = new CheckBox();
			propertyMappingGrid = new GridControl();
			propertyMappingView = new GridView();
			propAGColumn = new GridColumn();
			propKMLColumn = new GridColumn();
			kmlPropertyComboBox = new RepositoryItemComboBox();
			okButton = new SimpleButton();
			useDefaultColorStyleCheckBox = new CheckBox();
			lineColorLabel = new Label();
			fillColorLabel = new Label();
			lineColorEdit = new ColorPickEdit();
			fillColorEdit = new ColorPickEdit();
			fillAlfaTrackBar = new ZoomTrackBarControl();
			fillAlfaLabel = new Label();
			fillAlfaSpinEdit = new SpinEdit();
			lineWidthLabel = new Label();
			lineWidthSpinEdit = new SpinEdit();
			percentLabel = new Label();
			lineGroup = new GroupControl();
			fillGroup = new GroupControl();
			((ISupportInitialize)propertyMappingGrid).BeginInit();
			((ISupportInitialize)propertyMappingView).BeginInit();
			((ISupportInitialize)kmlPropertyComboBox).BeginInit();
			((ISupportInitialize)lineColorEdit.Properties).BeginInit();
			((ISupportInitialize)fillColorEdit.Properties).BeginInit();
			((ISupportInitialize)fillAlfaTrackBar).BeginInit();
			((ISupportInitialize)fillAlfaTrackBar.Properties).BeginInit();
			((ISupportInitialize)fillAlfaSpinEdit.Properties).BeginInit();
			((ISupportInitialize)lineWidthSpinEdit.Properties).BeginInit();
			((ISupportInitialize)lineGroup).BeginInit();
			lineGroup.SuspendLayout();
			((ISupportInitialize)fillGroup).BeginInit();
			fillGroup.SuspendLayout();
			SuspendLayout();
			useDefaultPropMappingCheckBox.AutoSize = true;
			useDefaultPropMappingCheckBox.Checked = true;
			useDefaultPropMappingCheckBox.CheckState = CheckState.Checked;
			useDefaultPropMappingCheckBox.Location = new System.Drawing.Point(12, 12);
			useDefaultPropMappingCheckBox.Name = "cmgUseDefaultPropMapping";
			useDefaultPropMappingCheckBox.Size = new System.Drawing.Size(169, 17);
			useDefaultPropMappingCheckBox.TabIndex = 0;
			useDefaultPropMappingCheckBox.Text = "Use default property mapping";
			useDefaultPropMappingCheckBox.UseVisualStyleBackColor = true;
			useDefaultPropMappingCheckBox.CheckedChanged += UseDefaultPropMappingCheckBox_CheckedChanged;
			propertyMappingGrid.Location = new System.Drawing.Point(12, 35);
			propertyMappingGrid.MainView = propertyMappingView;
			propertyMappingGrid.Name = "grmPropertyMapping";
			propertyMappingGrid.RepositoryItems.AddRange(new RepositoryItem[1] {
				kmlPropertyComboBox
			});
			propertyMappingGrid.Size = new System.Drawing.Size(327, 106);
			propertyMappingGrid.TabIndex = 1;
			propertyMappingGrid.ViewCollection.AddRange(new BaseView[1] {
				propertyMappingView
			});
			propertyMappingView.Columns.AddRange(new GridColumn[2] {
				propAGColumn,
				propKMLColumn
			});
			propertyMappingView.GridControl = propertyMappingGrid;
			propertyMappingView.Name = "mvwPropertyMapping";
			propertyMappingView.FocusRectStyle = DrawFocusRectStyle.None;
			propertyMappingView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
			propertyMappingView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
			propertyMappingView.OptionsCustomization.AllowColumnMoving = false;
			propertyMappingView.OptionsCustomization.AllowGroup = false;
			propertyMappingView.OptionsCustomization.AllowQuickHideColumns = false;
			propertyMappingView.OptionsMenu.EnableColumnMenu = false;
			propertyMappingView.OptionsMenu.EnableFooterMenu = false;
			propertyMappingView.OptionsSelection.EnableAppearanceFocusedCell = false;
			propertyMappingView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.False;
			propertyMappingView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.False;
			propertyMappingView.OptionsView.ShowDetailButtons = false;
			propertyMappingView.OptionsView.ShowGroupPanel = false;
			propertyMappingView.OptionsView.ShowIndicator = false;
			propAGColumn.Caption = "AutoGRAPH Property";
			propAGColumn.FieldName = "PropAG";
			propAGColumn.Name = "gclPropAG";
			propAGColumn.OptionsColumn.AllowEdit = false;
			propAGColumn.Visible = true;
			propAGColumn.VisibleIndex = 0;
			propKMLColumn.Caption = "KML Property";
			propKMLColumn.ColumnEdit = kmlPropertyComboBox;
			propKMLColumn.FieldName = "PropKML";
			propKMLColumn.Name = "gclPropKML";
			propKMLColumn.Visible = true;
			propKMLColumn.VisibleIndex = 1;
			kmlPropertyComboBox.AutoHeight = false;
			kmlPropertyComboBox.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo)
			});
			kmlPropertyComboBox.Items.AddRange(new object[2] {
				"name",
				"description"
			});
			kmlPropertyComboBox.Name = "cmeKMLComboBox";
			kmlPropertyComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
			okButton.Location = new System.Drawing.Point(261, 350);
			okButton.Name = "cmuOK";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 3;
			okButton.Text = "OK";
			okButton.Click += OkButton_Click;
			useDefaultColorStyleCheckBox.AutoSize = true;
			useDefaultColorStyleCheckBox.Checked = true;
			useDefaultColorStyleCheckBox.CheckState = CheckState.Checked;
			useDefaultColorStyleCheckBox.Location = new System.Drawing.Point(12, 151);
			useDefaultColorStyleCheckBox.Name = "cmgUseAppDefaultColorStyle";
			useDefaultColorStyleCheckBox.Size = new System.Drawing.Size(116, 17);
			useDefaultColorStyleCheckBox.TabIndex = 0;
			useDefaultColorStyleCheckBox.Text = "Default color style";
			useDefaultColorStyleCheckBox.UseVisualStyleBackColor = true;
			useDefaultColorStyleCheckBox.CheckedChanged += UseDefaultColorStyleCheckBox_CheckedChanged;
			lineColorLabel.AutoSize = true;
			lineColorLabel.Location = new System.Drawing.Point(8, 27);
			lineColorLabel.Margin = new Padding(3);
			lineColorLabel.Name = "cmsLineColor";
			lineColorLabel.Size = new System.Drawing.Size(32, 13);
			lineColorLabel.TabIndex = 1;
			lineColorLabel.Text = "Color:";
			fillColorLabel.AutoSize = true;
			fillColorLabel.Location = new System.Drawing.Point(8, 27);
			fillColorLabel.Name = "cmsFillColor";
			fillColorLabel.Size = new System.Drawing.Size(32, 13);
			fillColorLabel.TabIndex = 1;
			fillColorLabel.Text = "Color:";
			lineColorEdit.EditValue = global::System.Drawing.Color.Empty;
			lineColorEdit.Location = new System.Drawing.Point(100, 24);
			lineColorEdit.Name = "cmcLineColor";
			lineColorEdit.Properties.AutomaticColor = global::System.Drawing.Color.Black;
			lineColorEdit.Properties.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo)
			});
			lineColorEdit.Size = new System.Drawing.Size(140, 20);
			lineColorEdit.TabIndex = 0;
			lineColorEdit.Properties.ShowSystemColors = false;
			fillColorEdit.EditValue = global::System.Drawing.Color.Empty;
			fillColorEdit.Location = new System.Drawing.Point(100, 24);
			fillColorEdit.Name = "cmcFillColor";
			fillColorEdit.Properties.AutomaticColor = global::System.Drawing.Color.Black;
			fillColorEdit.Properties.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo)
			});
			fillColorEdit.Size = new System.Drawing.Size(140, 20);
			fillColorEdit.TabIndex = 0;
			fillColorEdit.Properties.ShowSystemColors = false;
			fillAlfaTrackBar.EditValue = 128;
			fillAlfaTrackBar.Location = new System.Drawing.Point(100, 51);
			fillAlfaTrackBar.Name = "cmzFillAlfa";
			fillAlfaTrackBar.Properties.Maximum = 255;
			fillAlfaTrackBar.Size = new System.Drawing.Size(140, 23);
			fillAlfaTrackBar.TabIndex = 2;
			fillAlfaTrackBar.Value = 128;
			fillAlfaTrackBar.EditValueChanged += FillAlfaTrackBar_EditValueChanged;
			fillAlfaLabel.AutoSize = true;
			fillAlfaLabel.Location = new System.Drawing.Point(8, 54);
			fillAlfaLabel.Name = "cmsFillAlfa";
			fillAlfaLabel.Size = new System.Drawing.Size(73, 13);
			fillAlfaLabel.TabIndex = 1;
			fillAlfaLabel.Text = "Transparency:";
			fillAlfaSpinEdit.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
			fillAlfaSpinEdit.Location = new System.Drawing.Point(250, 51);
			fillAlfaSpinEdit.Name = "cmeFillAlfa";
			fillAlfaSpinEdit.Properties.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions, new KeyShortcut(Keys.None), serializableAppearanceObject, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, global::DevExpress.Utils.ToolTipAnchor.Default)
			});
			fillAlfaSpinEdit.Properties.IsFloatValue = false;
			fillAlfaSpinEdit.Properties.Mask.EditMask = "N00";
			fillAlfaSpinEdit.Properties.MaxLength = 3;
			fillAlfaSpinEdit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			fillAlfaSpinEdit.Size = new System.Drawing.Size(42, 20);
			fillAlfaSpinEdit.TabIndex = 3;
			fillAlfaSpinEdit.EditValueChanged += FillAlfaSpinEdit_EditValueChanged;
			lineWidthLabel.AutoSize = true;
			lineWidthLabel.Location = new System.Drawing.Point(8, 54);
			lineWidthLabel.Name = "cmsLineWidth";
			lineWidthLabel.Size = new System.Drawing.Size(35, 13);
			lineWidthLabel.TabIndex = 4;
			lineWidthLabel.Text = "Width:";
			lineWidthSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
			lineWidthSpinEdit.Location = new System.Drawing.Point(100, 51);
			lineWidthSpinEdit.Name = "cmxLineWidth";
			lineWidthSpinEdit.Properties.Buttons.AddRange(new EditorButton[1] {
				new EditorButton(ButtonPredefines.Combo)
			});
			lineWidthSpinEdit.Properties.IsFloatValue = false;
			lineWidthSpinEdit.Properties.Mask.EditMask = "N00";
			lineWidthSpinEdit.Properties.MaxLength = 2;
			lineWidthSpinEdit.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
			lineWidthSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			lineWidthSpinEdit.Size = new System.Drawing.Size(42, 20);
			lineWidthSpinEdit.TabIndex = 3;
			percentLabel.AutoSize = true;
			percentLabel.Location = new System.Drawing.Point(296, 54);
			percentLabel.Name = "cmsPercent";
			percentLabel.Size = new System.Drawing.Size(18, 13);
			percentLabel.TabIndex = 1;
			percentLabel.Text = "%";
			lineGroup.Controls.Add(lineColorLabel);
			lineGroup.Controls.Add(lineColorEdit);
			lineGroup.Controls.Add(lineWidthLabel);
			lineGroup.Controls.Add(lineWidthSpinEdit);
			lineGroup.Location = new System.Drawing.Point(12, 174);
			lineGroup.Name = "cmfUseAppDefaultColorStyle";
			lineGroup.Size = new System.Drawing.Size(324, 82);
			lineGroup.TabIndex = 5;
			lineGroup.Text = "Line";
			fillGroup.Controls.Add(fillAlfaLabel);
			fillGroup.Controls.Add(fillColorEdit);
			fillGroup.Controls.Add(fillAlfaSpinEdit);
			fillGroup.Controls.Add(fillColorLabel);
			fillGroup.Controls.Add(fillAlfaTrackBar);
			fillGroup.Controls.Add(percentLabel);
			fillGroup.Location = new System.Drawing.Point(12, 262);
			fillGroup.Name = "cmfFill";
			fillGroup.Size = new System.Drawing.Size(324, 82);
			fillGroup.TabIndex = 5;
			fillGroup.Text = "Fill";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(350, 386);
			ControlBox = false;
			Controls.Add(fillGroup);
			Controls.Add(lineGroup);
			Controls.Add(okButton);
			Controls.Add(propertyMappingGrid);
			Controls.Add(useDefaultColorStyleCheckBox);
			Controls.Add(useDefaultPropMappingCheckBox);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SMKMLImportOptions";
			StartPosition = FormStartPosition.CenterParent;
			Text = "KML Import Options";
			KeyDown += KMLImportOptionsForm_KeyDown;
			((ISupportInitialize)propertyMappingGrid).EndInit();
			((ISupportInitialize)propertyMappingView).EndInit();
			((ISupportInitialize)kmlPropertyComboBox).EndInit();
			((ISupportInitialize)lineColorEdit.Properties).EndInit();
			((ISupportInitialize)fillColorEdit.Properties).EndInit();
			((ISupportInitialize)fillAlfaTrackBar.Properties).EndInit();
			((ISupportInitialize)fillAlfaTrackBar).EndInit();
			((ISupportInitialize)fillAlfaSpinEdit.Properties).EndInit();
			((ISupportInitialize)lineWidthSpinEdit.Properties).EndInit();
			((ISupportInitialize)lineGroup).EndInit();
			lineGroup.ResumeLayout(false);
			lineGroup.PerformLayout();
			((ISupportInitialize)fillGroup).EndInit();
			fillGroup.ResumeLayout(false);
			fillGroup.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private CheckBox useDefaultPropMappingCheckBox;
		private GridControl propertyMappingGrid;
		private GridView propertyMappingView;
		private GridColumn propAGColumn;
		private GridColumn propKMLColumn;
		private RepositoryItemComboBox kmlPropertyComboBox;
		private SimpleButton okButton;
		private CheckBox useDefaultColorStyleCheckBox;
		private Label lineColorLabel;
		private Label fillColorLabel;
		private ColorPickEdit lineColorEdit;
		private ColorPickEdit fillColorEdit;
		private ZoomTrackBarControl fillAlfaTrackBar;
		private Label fillAlfaLabel;
		private SpinEdit fillAlfaSpinEdit;
		private Label lineWidthLabel;
		private SpinEdit lineWidthSpinEdit;
		private Label percentLabel;
		private GroupControl fillGroup;
		private GroupControl lineGroup;
	}
}
