/*
 * Builds a designer-laid options sheet: a two-column table with a fixed 140-pixel label column
 * holds four captioned drop-down editors in rows 0–3, and a comment label spanning both columns
 * fills the remaining height in row 4. Each editor's Value is data-bound through bs to UnitIndex,
 * DecimalPlaces, LablelIndex or LockType.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public class TripsSelectorModComOptFrmtSheet : AGInterfaces.UI.ModuleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TripsSelectorModComOptFrmtSheet()
        {
            // Creates every control and binding, so it has to run before any field is used.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorModComOptFrmtSheet));
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.commentText = new DevExpress.XtraEditors.LabelControl();
            this.decimalPlaccesEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.unitsNameEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.monitorTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.hardwareLabel = new DevExpress.XtraEditors.LabelControl();
            this.unitsNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.decimalPlacesEdit = new DevExpress.XtraEditors.LabelControl();
            this.monitorTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.labledittext = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlaccesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labledittext.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.commentText, 0, 4);
            this.tableLayout.Controls.Add(this.labledittext, 1, 2);
            this.tableLayout.Controls.Add(this.monitorTypeCombo, 1, 3);
            this.tableLayout.Controls.Add(this.hardwareLabel, 0, 3);
            this.tableLayout.Controls.Add(this.monitorTypeLabel, 0, 2);
            this.tableLayout.Controls.Add(this.unitsNameLabel, 0, 0);
            this.tableLayout.Controls.Add(this.decimalPlacesEdit, 0, 1);
            this.tableLayout.Controls.Add(this.unitsNameEdit, 1, 0);
            this.tableLayout.Controls.Add(this.decimalPlaccesEdit, 1, 1);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 5;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Size = new System.Drawing.Size(360, 288);
            this.tableLayout.TabIndex = 0;
            // 
            // commentText
            // 
            this.commentText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.commentText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayout.SetColumnSpan(this.commentText, 2);
            this.commentText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentText.Location = new System.Drawing.Point(0, 112);
            this.commentText.Margin = new System.Windows.Forms.Padding(0);
            this.commentText.Name = "commentText";
            this.commentText.Size = new System.Drawing.Size(360, 176);
            this.commentText.TabIndex = 8;
            this.commentText.Text = resources.GetString("commentText.Text");
            // 
            // decimalPlaccesEdit
            // 
            this.decimalPlaccesEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "DecimalPlaces", true));
            this.decimalPlaccesEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.decimalPlaccesEdit.EditValue = "";
            this.decimalPlaccesEdit.Location = new System.Drawing.Point(140, 24);
            this.decimalPlaccesEdit.Margin = new System.Windows.Forms.Padding(0);
            this.decimalPlaccesEdit.Name = "decimalPlaccesEdit";
            this.decimalPlaccesEdit.Properties.AutoComplete = false;
            this.decimalPlaccesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.decimalPlaccesEdit.Properties.Items.AddRange(new object[] {
            "Default"});
            this.decimalPlaccesEdit.Size = new System.Drawing.Size(220, 20);
            this.decimalPlaccesEdit.TabIndex = 3;
            // 
            // unitsNameEdit
            // 
            this.unitsNameEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "UnitIndex", true));
            this.unitsNameEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.unitsNameEdit.EditValue = "";
            this.unitsNameEdit.Location = new System.Drawing.Point(140, 0);
            this.unitsNameEdit.Margin = new System.Windows.Forms.Padding(0);
            this.unitsNameEdit.Name = "unitsNameEdit";
            this.unitsNameEdit.Properties.AutoComplete = false;
            this.unitsNameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.unitsNameEdit.Properties.Items.AddRange(new object[] {
            "dd/mm/yyyy hh:mm:ss"});
            this.unitsNameEdit.Size = new System.Drawing.Size(220, 20);
            this.unitsNameEdit.TabIndex = 1;
            // 
            // monitorTypeCombo
            // 
            this.monitorTypeCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "LockType", true));
            this.monitorTypeCombo.Dock = System.Windows.Forms.DockStyle.Top;
            this.monitorTypeCombo.Location = new System.Drawing.Point(140, 80);
            this.monitorTypeCombo.Margin = new System.Windows.Forms.Padding(0);
            this.monitorTypeCombo.Name = "monitorTypeCombo";
            this.monitorTypeCombo.Properties.AutoComplete = false;
            this.monitorTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.monitorTypeCombo.Properties.Items.AddRange(new object[] {
            "FullScale",
            "Plotrans",
            "10-Plotter",
            "10-Plotter(1%)",
            "PNG Export",
            "TSG10",
            "DataTrack"});
            this.monitorTypeCombo.Size = new System.Drawing.Size(220, 20);
            this.monitorTypeCombo.TabIndex = 7;
            // 
            // hardwareLabel
            // 
            this.hardwareLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.hardwareLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hardwareLabel.Location = new System.Drawing.Point(0, 80);
            this.hardwareLabel.Margin = new System.Windows.Forms.Padding(0);
            this.hardwareLabel.Name = "hardwareLabel";
            this.hardwareLabel.Size = new System.Drawing.Size(140, 20);
            this.hardwareLabel.TabIndex = 6;
            this.hardwareLabel.Text = "Hardware";
            // 
            // unitsNameLabel
            // 
            this.unitsNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.unitsNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.unitsNameLabel.Location = new System.Drawing.Point(0, 0);
            this.unitsNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.unitsNameLabel.Name = "unitsNameLabel";
            this.unitsNameLabel.Size = new System.Drawing.Size(140, 20);
            this.unitsNameLabel.TabIndex = 0;
            this.unitsNameLabel.Text = "Unit name";
            // 
            // decimalPlacesEdit
            // 
            this.decimalPlacesEdit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.decimalPlacesEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.decimalPlacesEdit.Location = new System.Drawing.Point(0, 24);
            this.decimalPlacesEdit.Margin = new System.Windows.Forms.Padding(0);
            this.decimalPlacesEdit.Name = "decimalPlacesEdit";
            this.decimalPlacesEdit.Size = new System.Drawing.Size(140, 20);
            this.decimalPlacesEdit.TabIndex = 2;
            this.decimalPlacesEdit.Text = "Decimal places";
            // 
            // monitorTypeLabel
            // 
            this.monitorTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.monitorTypeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.monitorTypeLabel.Location = new System.Drawing.Point(0, 48);
            this.monitorTypeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.monitorTypeLabel.Name = "monitorTypeLabel";
            this.monitorTypeLabel.Size = new System.Drawing.Size(140, 20);
            this.monitorTypeLabel.TabIndex = 4;
            this.monitorTypeLabel.Text = "Display options";
            // 
            // labledittext
            // 
            this.labledittext.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "LablelIndex", true));
            this.labledittext.Dock = System.Windows.Forms.DockStyle.Top;
            this.labledittext.EditValue = "";
            this.labledittext.Location = new System.Drawing.Point(140, 48);
            this.labledittext.Margin = new System.Windows.Forms.Padding(0);
            this.labledittext.Name = "labledittext";
            this.labledittext.Properties.AutoComplete = false;
            this.labledittext.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.labledittext.Properties.Items.AddRange(new object[] {
            "Hello"});
            this.labledittext.Size = new System.Drawing.Size(220, 20);
            this.labledittext.TabIndex = 5;
            // 
            // TripsSelectorModComOptFrmtSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayout);
            this.Name = "TripsSelectorModComOptFrmtSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 288);
            this.Text = "Trips Selector Options";
            this.tableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlaccesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labledittext.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private DevExpress.XtraEditors.LabelControl commentText;
        /// <summary>
        /// decimalPlaccesEdit is the editor bound to DecimalPlaces; decimalPlacesEdit below is its
        /// caption label.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit decimalPlaccesEdit;
        private DevExpress.XtraEditors.ComboBoxEdit unitsNameEdit;
        private DevExpress.XtraEditors.LabelControl unitsNameLabel;
        private DevExpress.XtraEditors.LabelControl decimalPlacesEdit;
        private DevExpress.XtraEditors.ComboBoxEdit monitorTypeCombo;
        /// <summary>
        /// By table position, hardwareLabel captions monitorTypeCombo and monitorTypeLabel captions
        /// labledittext.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl hardwareLabel;
        private DevExpress.XtraEditors.LabelControl monitorTypeLabel;
        private DevExpress.XtraEditors.ComboBoxEdit labledittext;
    }
}
