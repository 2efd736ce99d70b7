/*
 * A dialog that edits a KMLImportOptions object for importing KML schemes. The constructor copies
 * the options into the controls and keeps a reference in ImportOptions. The Close button copies
 * the control values back into ImportOptions, saves them as LastImportSchemes* appSettings in the
 * executable's config file, and then closes the form. Two checkboxes enable or disable the
 * property grid and the colour groups. The alpha percent spinner drives the 0–255 track bar.
 * Alt+F4 is swallowed, so closing goes through the Close button's write-back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI
{
    public partial class KMLImportOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Two fixed rows pair a label (PropAG) with the KML field chosen for it. The grid has
        /// adding and deleting rows turned off, so lookups by PropAG in OnClosedForm see exactly
        /// these rows.
        /// </summary>
        private BindingList<KMLImportOptionsItem> schemeFromKMLProperties;

        private const string kmlProp_Name = "Name";
        private const string kmlProp_Address = "Address";

        public KMLImportOptions ImportOptions;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves ImportOptions and schemeFromKMLProperties null. OnClosedForm dereferences both,
        /// so pressing Close needs the form built with the other constructor.
        /// </summary>
        public KMLImportOptionsForm()
        {
            InitializeComponent();
        }

        public KMLImportOptionsForm(KMLImportOptions importOptions)
        {
            InitializeComponent();

            // The designer checks this box by default. If the option is also true, no
            // CheckedChanged fires, so the next line sets the group boxes' Enabled state
            // explicitly.
            cbUseDefaultColors.Checked = importOptions.UseDefaultColors;
            gbSetSchemeColors.Enabled = gbSetColors.Enabled = !importOptions.UseDefaultColors;

            schemeFromKMLProperties = new BindingList<KMLImportOptionsItem>();

            schemeFromKMLProperties.Add(new KMLImportOptionsItem(kmlProp_Name, importOptions.FieldName));
            schemeFromKMLProperties.Add(new KMLImportOptionsItem(kmlProp_Address, importOptions.FieldAddress));

            gridControl1.DataSource = schemeFromKMLProperties;

            ImportOptions = importOptions;

            cbUseKMLProp.Checked = importOptions.UseDefaultProps;
            gridControl1.Enabled = !importOptions.UseDefaultProps;

            edtLineColor.EditValue = importOptions.LineColor;

            trackBarControl1.Value = importOptions.FillAlfa;
            edtFillColor.EditValue = importOptions.FillColor;

            spnWidth.Value = Convert.ToDecimal(importOptions.LineWidth);
        }

        private void OnClosedForm(object sender, EventArgs e)
        {
            // FirstOrDefault with ?. gives null if no row has that PropAG.
            ImportOptions.FieldName = schemeFromKMLProperties.FirstOrDefault(x => x.PropAG == kmlProp_Name)?.PropKML;
            ImportOptions.FieldAddress = schemeFromKMLProperties.FirstOrDefault(x => x.PropAG == kmlProp_Address)?.PropKML;

            ImportOptions.UseDefaultProps = cbUseKMLProp.Checked;
            // The casts rely on both editors holding a Color; the designer starts them at
            // Color.Empty.
            ImportOptions.FillColor = (Color)edtFillColor.EditValue;
            // spnWidth is limited to whole numbers from 1 to 10.
            ImportOptions.LineWidth = Convert.ToInt32(spnWidth.Value);
            ImportOptions.LineColor = (Color)edtLineColor.EditValue;

            ImportOptions.UseDefaultColors = cbUseDefaultColors.Checked;
            ImportOptions.FillAlfa = trackBarControl1.Value;

            try
            {
                // Each setting is added when the key is absent and overwritten when present.
                // Colours are stored as ARGB integers, for example Color.Black as -16777216.
                Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);

                KeyValueConfigurationElement value = config.AppSettings.Settings["LastImportSchemesFieldName"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesFieldName", ImportOptions.FieldName);
                else
                    value.Value = ImportOptions.FieldName;

                value = config.AppSettings.Settings["LastImportSchemesFieldAddress"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesFieldAddress", ImportOptions.FieldAddress);
                else
                    value.Value = ImportOptions.FieldAddress;

                value = config.AppSettings.Settings["LastImportSchemesUseDefaultColor"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesUseDefaultColor", ImportOptions.UseDefaultColors.ToString());
                else
                    value.Value = ImportOptions.UseDefaultColors.ToString();

                value = config.AppSettings.Settings["LastImportSchemesUseDefaultProp"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesUseDefaultProp", ImportOptions.UseDefaultProps.ToString());
                else
                    value.Value = ImportOptions.UseDefaultProps.ToString();

                value = config.AppSettings.Settings["LastImportSchemesLineWidth"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesLineWidth", ImportOptions.LineWidth.ToString());
                else
                    value.Value = ImportOptions.LineWidth.ToString();

                value = config.AppSettings.Settings["LastImportSchemesFillAlpha"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesFillAlpha", ImportOptions.FillAlfa.ToString());
                else
                    value.Value = ImportOptions.FillAlfa.ToString();

                value = config.AppSettings.Settings["LastImportSchemesFillColor"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesFillColor", ImportOptions.FillColor.ToArgb().ToString());
                else
                    value.Value = ImportOptions.FillColor.ToArgb().ToString();

                value = config.AppSettings.Settings["LastImportSchemesLineColor"];
                if (value == null)
                    config.AppSettings.Settings.Add("LastImportSchemesLineColor", ImportOptions.LineColor.ToArgb().ToString());
                else
                    value.Value = ImportOptions.LineColor.ToArgb().ToString();

                config.Save();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the options in memory stay updated and the form
                // still closes.
                GlobalSettings.LogError("Error in storing custom app settings", ex);
            }
            finally
            {
                // Runs even after an error, so later ConfigurationManager.AppSettings reads reload
                // the section from disk.
                ConfigurationManager.RefreshSection("appSettings");
            }

            Close();
        }

        private void OnChangedUseKMLProp(object sender, EventArgs e)
        {
            gridControl1.Enabled = !cbUseKMLProp.Checked;
        }

        private void OnChangedUseDefaultColors(object sender, EventArgs e)
        {
            gbSetSchemeColors.Enabled = gbSetColors.Enabled = !cbUseDefaultColors.Checked;
        }

        /// <summary>
        /// The handler is detached so this assignment does not invoke OnTrackBarChaged, then it is
        /// reattached. Integer math maps percent to alpha, for example 50 gives 50*255/100 = 127
        /// and 100 gives 255.
        /// </summary>
        private void OnAlfaPrecentChanged(object sender, EventArgs e)
        {
            trackBarControl1.EditValueChanged -= OnTrackBarChaged;

            trackBarControl1.Value = (Convert.ToInt32(spnAlfaPrecent.Value) * 255) / 100;

            trackBarControl1.EditValueChanged += OnTrackBarChaged;
        }

        /// <summary>
        /// KeyPreview is on and the control box is off, so this form sees Alt+F4 before its
        /// controls. Marking it handled keeps the form from closing without OnClosedForm.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Alt == true) && (e.KeyCode == Keys.F4))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which may be null, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and defaults: both checkboxes start checked, the track bar runs 0–255
        /// from 128, and the percent spinner runs up to 100 from 50. The scheme column edits
        /// through a combo box whose text box is hidden, so only Name and Address can be picked.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.cbUseKMLProp = new System.Windows.Forms.CheckBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKMLProp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSchemeProp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.cbUseDefaultColors = new System.Windows.Forms.CheckBox();
            this.lblAlfaValueMaxValue = new System.Windows.Forms.Label();
            this.lblAllfaValue = new System.Windows.Forms.Label();
            this.edtFillColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.edtLineColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.trackBarControl1 = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblAlfaValue = new System.Windows.Forms.Label();
            this.spnAlfaPrecent = new DevExpress.XtraEditors.SpinEdit();
            this.lblFillColor = new System.Windows.Forms.Label();
            this.spnWidth = new DevExpress.XtraEditors.SpinEdit();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.gbSetColors = new DevExpress.XtraEditors.GroupControl();
            this.gbSetSchemeColors = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAlfaPrecent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetColors)).BeginInit();
            this.gbSetColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetSchemeColors)).BeginInit();
            this.gbSetSchemeColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbUseKMLProp
            // 
            this.cbUseKMLProp.AutoSize = true;
            this.cbUseKMLProp.Checked = true;
            this.cbUseKMLProp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseKMLProp.Location = new System.Drawing.Point(12, 12);
            this.cbUseKMLProp.Name = "cbUseKMLProp";
            this.cbUseKMLProp.Size = new System.Drawing.Size(169, 17);
            this.cbUseKMLProp.TabIndex = 0;
            this.cbUseKMLProp.Text = "Use KML schemes properties";
            this.cbUseKMLProp.UseVisualStyleBackColor = true;
            this.cbUseKMLProp.CheckedChanged += new System.EventHandler(this.OnChangedUseKMLProp);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 35);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(327, 106);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKMLProp,
            this.colSchemeProp});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // colKMLProp
            // 
            this.colKMLProp.Caption = "KML property";
            this.colKMLProp.FieldName = "KMLProp";
            this.colKMLProp.Name = "colKMLProp";
            this.colKMLProp.OptionsColumn.AllowEdit = false;
            this.colKMLProp.Visible = true;
            this.colKMLProp.VisibleIndex = 0;
            // 
            // colSchemeProp
            // 
            this.colSchemeProp.Caption = "Scheme property";
            this.colSchemeProp.ColumnEdit = this.repositoryItemComboBox1;
            this.colSchemeProp.FieldName = "SProp";
            this.colSchemeProp.Name = "colSchemeProp";
            this.colSchemeProp.Visible = true;
            this.colSchemeProp.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "Name",
            "Address"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(261, 350);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.OnClosedForm);
            // 
            // cbUseDefaultColors
            // 
            this.cbUseDefaultColors.AutoSize = true;
            this.cbUseDefaultColors.Checked = true;
            this.cbUseDefaultColors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseDefaultColors.Location = new System.Drawing.Point(12, 151);
            this.cbUseDefaultColors.Name = "cbUseDefaultColors";
            this.cbUseDefaultColors.Size = new System.Drawing.Size(116, 17);
            this.cbUseDefaultColors.TabIndex = 0;
            this.cbUseDefaultColors.Text = "Use default colors by categories";
            this.cbUseDefaultColors.UseVisualStyleBackColor = true;
            this.cbUseDefaultColors.CheckedChanged += new System.EventHandler(this.OnChangedUseDefaultColors);
            // 
            // lblAlfaValueMaxValue
            // 
            this.lblAlfaValueMaxValue.AutoSize = true;
            this.lblAlfaValueMaxValue.Location = new System.Drawing.Point(296, 54);
            this.lblAlfaValueMaxValue.Name = "lblAlfaValueMaxValue";
            this.lblAlfaValueMaxValue.Size = new System.Drawing.Size(18, 13);
            this.lblAlfaValueMaxValue.TabIndex = 1;
            this.lblAlfaValueMaxValue.Text = "255";
            // 
            // lblAllfaValue
            // 
            this.lblAllfaValue.AutoSize = true;
            this.lblAllfaValue.Location = new System.Drawing.Point(8, 54);
            this.lblAllfaValue.Name = "lblAllfaValue";
            this.lblAllfaValue.Size = new System.Drawing.Size(73, 13);
            this.lblAllfaValue.TabIndex = 1;
            this.lblAllfaValue.Text = "Alpha chanel (0)";
            // 
            // edtFillColor
            // 
            this.edtFillColor.EditValue = System.Drawing.Color.Empty;
            this.edtFillColor.Location = new System.Drawing.Point(100, 24);
            this.edtFillColor.Name = "edtFillColor";
            this.edtFillColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.edtFillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtFillColor.Properties.ShowSystemColors = false;
            this.edtFillColor.Size = new System.Drawing.Size(140, 20);
            this.edtFillColor.TabIndex = 0;
            // 
            // edtLineColor
            // 
            this.edtLineColor.EditValue = System.Drawing.Color.Empty;
            this.edtLineColor.Location = new System.Drawing.Point(100, 24);
            this.edtLineColor.Name = "edtLineColor";
            this.edtLineColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.edtLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtLineColor.Properties.ShowSystemColors = false;
            this.edtLineColor.Size = new System.Drawing.Size(140, 20);
            this.edtLineColor.TabIndex = 0;
            // 
            // trackBarControl1
            // 
            this.trackBarControl1.EditValue = 128;
            this.trackBarControl1.Location = new System.Drawing.Point(100, 51);
            this.trackBarControl1.Name = "trackBarControl1";
            this.trackBarControl1.Properties.Maximum = 255;
            this.trackBarControl1.Size = new System.Drawing.Size(140, 23);
            this.trackBarControl1.TabIndex = 2;
            this.trackBarControl1.Value = 128;
            this.trackBarControl1.EditValueChanged += new System.EventHandler(this.OnTrackBarChaged);
            // 
            // lblAlfaValue
            // 
            this.lblAlfaValue.AutoSize = true;
            this.lblAlfaValue.Location = new System.Drawing.Point(8, 54);
            this.lblAlfaValue.Name = "lblAlfaValue";
            this.lblAlfaValue.Size = new System.Drawing.Size(35, 13);
            this.lblAlfaValue.TabIndex = 4;
            this.lblAlfaValue.Text = "Width";
            // 
            // spnAlfaPrecent
            // 
            this.spnAlfaPrecent.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spnAlfaPrecent.Location = new System.Drawing.Point(250, 51);
            this.spnAlfaPrecent.Name = "spnAlfaPrecent";
            this.spnAlfaPrecent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.spnAlfaPrecent.Properties.Mask.EditMask = "d";
            this.spnAlfaPrecent.Properties.MaxLength = 3;
            this.spnAlfaPrecent.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spnAlfaPrecent.Properties.IsFloatValue = false;
            this.spnAlfaPrecent.Size = new System.Drawing.Size(42, 20);
            this.spnAlfaPrecent.TabIndex = 3;
            this.spnAlfaPrecent.EditValueChanged += new System.EventHandler(this.OnAlfaPrecentChanged);
            // 
            // lblFillColor
            // 
            this.lblFillColor.AutoSize = true;
            this.lblFillColor.Location = new System.Drawing.Point(8, 27);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new System.Drawing.Size(32, 13);
            this.lblFillColor.TabIndex = 1;
            this.lblFillColor.Text = "Color";
            // 
            // spnWidth
            // 
            this.spnWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnWidth.Location = new System.Drawing.Point(100, 51);
            this.spnWidth.Name = "spnWidth";
            this.spnWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnWidth.Properties.Mask.EditMask = "d";
            this.spnWidth.Properties.MaxLength = 2;
            this.spnWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spnWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnWidth.Properties.IsFloatValue = false;
            this.spnWidth.Size = new System.Drawing.Size(42, 20);
            this.spnWidth.TabIndex = 3;
            // 
            // lblLineColor
            // 
            this.lblLineColor.AutoSize = true;
            this.lblLineColor.Location = new System.Drawing.Point(8, 27);
            this.lblLineColor.Margin = new System.Windows.Forms.Padding(3);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(32, 13);
            this.lblLineColor.TabIndex = 1;
            this.lblLineColor.Text = "Color";
            // 
            // gbSetColors
            // 
            this.gbSetColors.Controls.Add(this.lblLineColor);
            this.gbSetColors.Controls.Add(this.edtLineColor);
            this.gbSetColors.Controls.Add(this.lblAlfaValue);
            this.gbSetColors.Controls.Add(this.spnWidth);
            this.gbSetColors.Location = new System.Drawing.Point(12, 174);
            this.gbSetColors.Name = "gbSetColors";
            this.gbSetColors.Size = new System.Drawing.Size(324, 82);
            this.gbSetColors.TabIndex = 5;
            this.gbSetColors.Text = "Set colors";
            // 
            // gbSetSchemeColors
            // 
            this.gbSetSchemeColors.Controls.Add(this.lblAllfaValue);
            this.gbSetSchemeColors.Controls.Add(this.edtFillColor);
            this.gbSetSchemeColors.Controls.Add(this.spnAlfaPrecent);
            this.gbSetSchemeColors.Controls.Add(this.lblFillColor);
            this.gbSetSchemeColors.Controls.Add(this.trackBarControl1);
            this.gbSetSchemeColors.Controls.Add(this.lblAlfaValueMaxValue);
            this.gbSetSchemeColors.Location = new System.Drawing.Point(12, 262);
            this.gbSetSchemeColors.Name = "gbSetSchemeColors";
            this.gbSetSchemeColors.Size = new System.Drawing.Size(324, 82);
            this.gbSetSchemeColors.TabIndex = 5;
            this.gbSetSchemeColors.Text = "Set scheme colors";
            // 
            // KMLImportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 386);
            this.ControlBox = false;
            this.Controls.Add(this.cbUseDefaultColors);
            this.Controls.Add(this.cbUseKMLProp);
            this.Controls.Add(this.gbSetSchemeColors);
            this.Controls.Add(this.gbSetColors);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KMLImportOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import schemes options";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAlfaPrecent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetColors)).EndInit();
            this.gbSetColors.ResumeLayout(false);
            this.gbSetColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetSchemeColors)).EndInit();
            this.gbSetSchemeColors.ResumeLayout(false);
            this.gbSetSchemeColors.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private CheckBox cbUseKMLProp;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colKMLProp;
        private DevExpress.XtraGrid.Columns.GridColumn colSchemeProp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private CheckBox cbUseDefaultColors;
        private Label lblLineColor;
        private Label lblAlfaValueMaxValue;
        private Label lblAllfaValue;
        private DevExpress.XtraEditors.ColorPickEdit edtLineColor;
        private DevExpress.XtraEditors.ColorPickEdit edtFillColor;
        /// <summary>
        /// Holds the fill alpha (0–255) that is read and written as FillAlfa.
        /// </summary>
        private DevExpress.XtraEditors.ZoomTrackBarControl trackBarControl1;
        private Label lblAlfaValue;
        private DevExpress.XtraEditors.SpinEdit spnAlfaPrecent;
        private Label lblFillColor;
        private DevExpress.XtraEditors.SpinEdit spnWidth;
        private DevExpress.XtraEditors.GroupControl gbSetColors;
        private DevExpress.XtraEditors.GroupControl gbSetSchemeColors;
    }
}
