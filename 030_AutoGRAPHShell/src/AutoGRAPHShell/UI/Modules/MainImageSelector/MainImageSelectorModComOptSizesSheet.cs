/*
 * Lets the user choose the pixel sizes for small, medium and large images, each from its own fixed
 * list of width-by-height choices. InitializeComponent lays out three label and LookUpEdit pairs
 * inside one group box, binds each editor's EditValue to the SizeOfSmallImages, SizeOfMediumImages
 * or SizeOfLargeImages member of bs, and hooks the Load event. When the control loads, the handler
 * fills each editor from its matching array, so the choices appear in the editors only after Load
 * has run. Each editor shows an item's Name text and passes the item's Size as its value, so the
 * bound members receive a Size rather than the label text.
 */
namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Timers;
    using System.Windows.Forms;

    using DevExpress.XtraEditors.Repository;

    using AGInterfaces;
    using AGInterfaces.UI;

    using AutoGRAPHShell.Properties;

    /// <summary>
    /// MainImageSelectorModComOptSizesSheet.
    /// </summary>
    public class MainImageSelectorModComOptSizesSheet : ModuleControl
    {
        #region Comboboxes items
        /// <summary>
        /// Small images size comboBox items.
        /// </summary>
        public LookUpEditItem[] smallImagesSizeComboBoxItems =
        {
            new LookUpEditItem(new Size( 16, 16), "16 x 16"),
            new LookUpEditItem(new Size( 24, 16), "24 x 16"),
            new LookUpEditItem(new Size( 24, 24), "24 x 24"),
            new LookUpEditItem(new Size( 32, 16), "32 x 16"),
            new LookUpEditItem(new Size( 32, 24), "32 x 24"),
            new LookUpEditItem(new Size( 32, 32), "32 x 32"),
            new LookUpEditItem(new Size( 40, 20), "40 x 20"),
            new LookUpEditItem(new Size( 40, 32), "40 x 32"),
            new LookUpEditItem(new Size( 40, 40), "40 x 40"),
            new LookUpEditItem(new Size( 48, 24), "48 x 24"),
            new LookUpEditItem(new Size( 48, 36), "48 x 36"),
            new LookUpEditItem(new Size( 48, 48), "48 x 48")
        };

        /// <summary>
        /// Medium images size comboBox items.
        /// </summary>
        public LookUpEditItem[] mediumImagesSizeComboBoxItems =
        {
            new LookUpEditItem(new Size( 16, 16), "16 x 16"),
            new LookUpEditItem(new Size( 24, 16), "24 x 16"),
            new LookUpEditItem(new Size( 24, 24), "24 x 24"),
            new LookUpEditItem(new Size( 36, 18), "36 x 18"),
            new LookUpEditItem(new Size( 36, 28), "36 x 28"),
            new LookUpEditItem(new Size( 36, 36), "36 x 36"),
            new LookUpEditItem(new Size( 56, 28), "56 x 28"),
            new LookUpEditItem(new Size( 56, 40), "56 x 40"),
            new LookUpEditItem(new Size( 56, 56), "56 x 56"),
            new LookUpEditItem(new Size( 76, 38), "76 x 38"),
            new LookUpEditItem(new Size( 76, 56), "76 x 56"),
            new LookUpEditItem(new Size( 76, 76), "76 x 76"),
            new LookUpEditItem(new Size( 96, 48), "96 x 48"),
            new LookUpEditItem(new Size( 96, 72), "96 x 72"),
            new LookUpEditItem(new Size( 96, 96), "96 x 96")
        };

        /// <summary>
        /// Large images size comboBox items.
        /// </summary>
        public LookUpEditItem[] largeImagesSizeComboBoxItems =
        {
            new LookUpEditItem(new Size( 32, 16), "32 x 16"),
            new LookUpEditItem(new Size( 32, 32), "32 x 32"),
            new LookUpEditItem(new Size( 48, 24), "48 x 24"),
            new LookUpEditItem(new Size( 48, 36), "48 x 36"),
            new LookUpEditItem(new Size( 48, 48), "48 x 48"),
            new LookUpEditItem(new Size( 64, 32), "64 x 32"),
            new LookUpEditItem(new Size( 64, 48), "64 x 48"),
            new LookUpEditItem(new Size( 64, 64), "64 x 64"),
            new LookUpEditItem(new Size( 80, 40), "80 x 40"),
            new LookUpEditItem(new Size( 80, 60), "80 x 60"),
            new LookUpEditItem(new Size( 80, 80), "80 x 80"),
            new LookUpEditItem(new Size( 96, 48), "96 x 48"),
            new LookUpEditItem(new Size( 96, 72), "96 x 72"),
            new LookUpEditItem(new Size( 96, 96), "96 x 96")
        };
        #endregion Comboboxes items

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose checks it for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit sizeOfLargeImagesLookUpEdit;
        private DevExpress.XtraEditors.LookUpEdit sizeOfSmallImagesLookUpEdit;
        /// <summary>
        /// Docked to the top of the sheet and parent of all six label and editor controls, so
        /// moving a row means changing its location inside this box.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl sizesOptionsGroupControl;
        private DevExpress.XtraEditors.LabelControl sizeOfLargeImagesLabelControl;
        private DevExpress.XtraEditors.LookUpEdit sizeOfMediumImagesLookUpEdit;
        private DevExpress.XtraEditors.LabelControl sizeOfMediumImagesLabelControl;
        private DevExpress.XtraEditors.LabelControl sizeOfSmallImagesLabelControl;

        /// <summary>
        /// MainImageSelectorModComOptSizesSheet constructor.
        /// </summary>
        public MainImageSelectorModComOptSizesSheet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent has set up the bindings. It gives each editor
        /// its array as the data source and sets the drop-down row count to the array length, so
        /// every choice is listed without scrolling: 12 rows for the small list, 15 for the medium
        /// list and 14 for the large list. Adding or removing an item in an array changes that
        /// editor's row count to match.
        /// </summary>
        private void MainImageSelectorModComOptSizesSheet_Load(object sender, EventArgs e)
        {
            this.sizeOfSmallImagesLookUpEdit.Properties.DataSource = this.smallImagesSizeComboBoxItems;
            this.sizeOfSmallImagesLookUpEdit.Properties.DropDownRows = 
                this.smallImagesSizeComboBoxItems.Length;

            this.sizeOfMediumImagesLookUpEdit.Properties.DataSource = this.mediumImagesSizeComboBoxItems;
            this.sizeOfMediumImagesLookUpEdit.Properties.DropDownRows = 
                this.mediumImagesSizeComboBoxItems.Length;

            this.sizeOfLargeImagesLookUpEdit.Properties.DataSource = this.largeImagesSizeComboBoxItems;
            this.sizeOfLargeImagesLookUpEdit.Properties.DropDownRows = 
                this.largeImagesSizeComboBoxItems.Length;
        }

        /// <summary>
        /// Free resources. 
        /// </summary>
        /// <param name="disposing">Free resources.</param>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit dispose, not when called with
            // false; the base call runs in both cases.
            if( disposing )
            {
                if( this.components != null )
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds three label and editor rows at y = 29, 53 and 77. Each label is 220 wide at x =
        /// 10 and each editor 120 wide at x = 230, so a row ends at 350 inside the 360-wide group
        /// box. The BeginInit and SuspendLayout calls at the top are matched by the EndInit and
        /// ResumeLayout calls at the end, so property changes and layout are applied together. Tab
        /// order runs label then editor for small, medium and large, from 0 to 5. NullText is
        /// empty, so a null bound value shows as a blank editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sizeOfSmallImagesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.sizesOptionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.sizeOfSmallImagesLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.sizeOfLargeImagesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.sizeOfLargeImagesLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.sizeOfMediumImagesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.sizeOfMediumImagesLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfLargeImagesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfSmallImagesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizesOptionsGroupControl)).BeginInit();
            this.sizesOptionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfMediumImagesLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sizeOfSmallImagesLookUpEdit
            // 
            this.sizeOfSmallImagesLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeOfSmallImagesLookUpEdit.Location = new System.Drawing.Point( 230, 29 );
            this.sizeOfSmallImagesLookUpEdit.Margin = new System.Windows.Forms.Padding( 0, 0, 0, 4 );
            this.sizeOfSmallImagesLookUpEdit.Name = "sizeOfSmallImagesLookUpEdit";
            this.sizeOfSmallImagesLookUpEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]{new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)} );
            this.sizeOfSmallImagesLookUpEdit.Properties.Columns.AddRange( new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]{new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.sizeOfSmallImagesLookUpEdit.Properties.DisplayMember = "Name";
            this.sizeOfSmallImagesLookUpEdit.Properties.NullText = "";
            this.sizeOfSmallImagesLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size( 20, 0 );
            this.sizeOfSmallImagesLookUpEdit.Properties.ShowFooter = false;
            this.sizeOfSmallImagesLookUpEdit.Properties.ShowHeader = false;
            this.sizeOfSmallImagesLookUpEdit.Properties.ValueMember = "Size";
            this.sizeOfSmallImagesLookUpEdit.Size = new System.Drawing.Size(120, 20);
            this.sizeOfSmallImagesLookUpEdit.TabIndex = 1;
            this.sizeOfSmallImagesLookUpEdit.DataBindings.Add( new System.Windows.Forms.Binding("EditValue",bs, "SizeOfSmallImages", true));
            // 
            // sizesOptionsGroupControl
            // 
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfLargeImagesLookUpEdit);
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfLargeImagesLabelControl);
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfMediumImagesLookUpEdit);
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfMediumImagesLabelControl);
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfSmallImagesLookUpEdit);
            this.sizesOptionsGroupControl.Controls.Add(this.sizeOfSmallImagesLabelControl);
            this.sizesOptionsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizesOptionsGroupControl.Location = new System.Drawing.Point(0,0);
            this.sizesOptionsGroupControl.Name = "sizesOptionsGroupControl";
            this.sizesOptionsGroupControl.Size = new System.Drawing.Size(360,107);
            this.sizesOptionsGroupControl.TabIndex = 0;
            this.sizesOptionsGroupControl.Text = "Sizes options";
            // 
            // SmallImagesLabelControl
            // 
            this.sizeOfSmallImagesLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.sizeOfSmallImagesLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.sizeOfSmallImagesLabelControl.Location = new System.Drawing.Point(10, 29);
            this.sizeOfSmallImagesLabelControl.Margin = new System.Windows.Forms.Padding(0,0,0,4);
            this.sizeOfSmallImagesLabelControl.Name = "sizeOfSmallImagesLabelControl";
            this.sizeOfSmallImagesLabelControl.Size = new System.Drawing.Size(220, 20);
            this.sizeOfSmallImagesLabelControl.TabIndex = 0;
            this.sizeOfSmallImagesLabelControl.Text = "Size of small images:";
            // 
            // sizeOfLargeImagesLookUpEdit
            // 
            this.sizeOfLargeImagesLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeOfLargeImagesLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SizeOfLargeImages", true));
            this.sizeOfLargeImagesLookUpEdit.Location = new System.Drawing.Point(230, 77);
            this.sizeOfLargeImagesLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
            this.sizeOfLargeImagesLookUpEdit.Name = "sizeOfLargeImagesLookUpEdit";
            this.sizeOfLargeImagesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.sizeOfLargeImagesLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.sizeOfLargeImagesLookUpEdit.Properties.DisplayMember = "Name";
            this.sizeOfLargeImagesLookUpEdit.Properties.NullText = "";
            this.sizeOfLargeImagesLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.sizeOfLargeImagesLookUpEdit.Properties.ShowFooter = false;
            this.sizeOfLargeImagesLookUpEdit.Properties.ShowHeader = false;
            this.sizeOfLargeImagesLookUpEdit.Properties.ValueMember = "Size";
            this.sizeOfLargeImagesLookUpEdit.Size = new System.Drawing.Size(120, 20);
            this.sizeOfLargeImagesLookUpEdit.TabIndex = 5;
            // 
            // sizeOfLargeImagesLabelControl
            // 
            this.sizeOfLargeImagesLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.sizeOfLargeImagesLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.sizeOfLargeImagesLabelControl.Location = new System.Drawing.Point(10, 77);
            this.sizeOfLargeImagesLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.sizeOfLargeImagesLabelControl.Name = "sizeOfLargeImagesLabelControl";
            this.sizeOfLargeImagesLabelControl.Size = new System.Drawing.Size(220, 20);
            this.sizeOfLargeImagesLabelControl.TabIndex = 4;
            this.sizeOfLargeImagesLabelControl.Text = "Size of large images:";
            // 
            // sizeOfMediumImagesLookUpEdit
            // 
            this.sizeOfMediumImagesLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeOfMediumImagesLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SizeOfMediumImages", true));
            this.sizeOfMediumImagesLookUpEdit.Location = new System.Drawing.Point(230, 53);
            this.sizeOfMediumImagesLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.sizeOfMediumImagesLookUpEdit.Name = "sizeOfMediumImagesLookUpEdit";
            this.sizeOfMediumImagesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.sizeOfMediumImagesLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.sizeOfMediumImagesLookUpEdit.Properties.DisplayMember = "Name";
            this.sizeOfMediumImagesLookUpEdit.Properties.NullText = "";
            this.sizeOfMediumImagesLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.sizeOfMediumImagesLookUpEdit.Properties.ShowFooter = false;
            this.sizeOfMediumImagesLookUpEdit.Properties.ShowHeader = false;
            this.sizeOfMediumImagesLookUpEdit.Properties.ValueMember = "Size";
            this.sizeOfMediumImagesLookUpEdit.Size = new System.Drawing.Size(120, 20);
            this.sizeOfMediumImagesLookUpEdit.TabIndex = 3;
            // 
            // sizeOfMediumImagesLabelControl
            // 
            this.sizeOfMediumImagesLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.sizeOfMediumImagesLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.sizeOfMediumImagesLabelControl.Location = new System.Drawing.Point(10, 53);
            this.sizeOfMediumImagesLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.sizeOfMediumImagesLabelControl.Name = "sizeOfMediumImagesLabelControl";
            this.sizeOfMediumImagesLabelControl.Size = new System.Drawing.Size(220, 20);
            this.sizeOfMediumImagesLabelControl.TabIndex = 2;
            this.sizeOfMediumImagesLabelControl.Text = "Size of medium images:";
            // 
            // ModImageUploadingAndStorageSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.sizesOptionsGroupControl);
            this.Name = "ModImageUploadingAndStorageSheet";
            this.Size = new System.Drawing.Size(360, 124);
            this.Text = "ModImageUploadingAndStorageSheet";
            this.Load += new System.EventHandler(this.MainImageSelectorModComOptSizesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfLargeImagesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfSmallImagesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizesOptionsGroupControl)).EndInit();
            this.sizesOptionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sizeOfMediumImagesLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
