/*
 * Shows three lookup editors for picking the small, medium and large image sizes.
 * InitializeComponent, run from the constructor, lays them out and binds each editor's EditValue
 * to an ImagesSizes key on the bs binding source, storing the item's Size and showing its Name.
 * The size lists are attached only when Load fires, so the editors stay empty until then.
 */
namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using AGInterfaces;
    using AGInterfaces.UI;

    using DevExpress.XtraEditors;

    /// <summary>
    /// Класс для модуля вкладки главных параметров компоновки "Выбор главного изображения" для вкладки "Размеры".
    /// </summary>
    public partial class MainImageSelectorModComOptSizesSheet : ModuleControl
    {
        /// <summary>
        /// Конструктор модуля для вкладки модуля компоновки "Выбор главного изображения" для вкладки "Размеры".
        /// </summary>
        public MainImageSelectorModComOptSizesSheet()
        {
            // Creates the controls and bindings; the item lists are attached later, in the Load
            // handler.
            this.InitializeComponent();
        }
        /// <summary>
        /// Обработчик события загрузки формы. Присваивает источник данных для отображения в выпадающем списке.
        /// </summary>
        /// <param name="sender">
        /// Отправитель события. 
        /// </param>
        /// <param name="e">
        /// Аргумент, содержащий данные события. 
        /// </param>
        private void MainImageSelectorModComOptSizesSheet_Load(object sender, EventArgs e)
        {
            this._smallImagesSizeComboBox.Properties.DataSource = this.smallImagesSizeComboBoxItems;
            // Setting DropDownRows to the array length shows every item without scrolling: 12
            // small, 15 medium and 14 large sizes.
            this._smallImagesSizeComboBox.Properties.DropDownRows = this.smallImagesSizeComboBoxItems.Length;
            this._mediumImagesSizeComboBox.Properties.DataSource = this.mediumImagesSizeComboBoxItems;
            this._mediumImagesSizeComboBox.Properties.DropDownRows = this.mediumImagesSizeComboBoxItems.Length;
            this._largeImagesSizeComboBox.Properties.DataSource = this.largeImagesSizeComboBoxItems;
            this._largeImagesSizeComboBox.Properties.DropDownRows = this.largeImagesSizeComboBoxItems.Length;
        }
        /// <summary>
        /// Освобождает все используемые ресурсы.
        /// В нашем случае - память, занимаемую компонентами модуля.
        /// </summary>
        /// <param name="disposing">
        /// Значение true, если управляемый ресурс должен быть удален; в противном случае — false. 
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check matters; managed
            // parts are freed only when disposing is true.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class is always disposed, whichever branch ran above.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Инициализирует внешний вид компонентов модуля.
        /// </summary>
        private void InitializeComponent()
        {
            this._largeImagesSizeComboBox = new LookUpEdit();
            this._smallImagesSizeComboBox = new LookUpEdit();
            this._formGroupImages = new GroupControl();
            this._largeImagesSizeLabel = new LabelControl();
            this._mediumImagesSizeComboBox = new LookUpEdit();
            this._mediumImagesSizeLabel = new LabelControl();
            this._smallImagesSizeLabel = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._largeImagesSizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._smallImagesSizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._formGroupImages)).BeginInit();
            this._formGroupImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mediumImagesSizeComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _largeImagesSizeComboBox
            // 
            this._largeImagesSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._largeImagesSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ImagesSizes.LargeImageSizeKey", true));
            this._largeImagesSizeComboBox.Location = new System.Drawing.Point(230, 77);
            this._largeImagesSizeComboBox.Margin = new System.Windows.Forms.Padding(0);
            this._largeImagesSizeComboBox.Name = "_largeImagesSizeComboBox";
            this._largeImagesSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._largeImagesSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Images Sizes 5")});
            this._largeImagesSizeComboBox.Properties.DisplayMember = "Name";
            this._largeImagesSizeComboBox.Properties.NullText = "";
            this._largeImagesSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this._largeImagesSizeComboBox.Properties.ShowFooter = false;
            this._largeImagesSizeComboBox.Properties.ShowHeader = false;
            this._largeImagesSizeComboBox.Properties.ValueMember = "Size";
            this._largeImagesSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this._largeImagesSizeComboBox.TabIndex = 5;
            // 
            // _smallImagesSizeComboBox
            // 
            this._smallImagesSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._smallImagesSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ImagesSizes.SmallImageSizeKey", true));
            this._smallImagesSizeComboBox.Location = new System.Drawing.Point(230, 29);
            this._smallImagesSizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this._smallImagesSizeComboBox.Name = "_smallImagesSizeComboBox";
            this._smallImagesSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._smallImagesSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Images Sizes 5")});
            this._smallImagesSizeComboBox.Properties.DisplayMember = "Name";
            this._smallImagesSizeComboBox.Properties.NullText = "";
            this._smallImagesSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this._smallImagesSizeComboBox.Properties.ShowFooter = false;
            this._smallImagesSizeComboBox.Properties.ShowHeader = false;
            this._smallImagesSizeComboBox.Properties.ValueMember = "Size";
            this._smallImagesSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this._smallImagesSizeComboBox.TabIndex = 1;
            // 
            // _formGroupImages
            // 
            this._formGroupImages.Controls.Add(this._largeImagesSizeComboBox);
            this._formGroupImages.Controls.Add(this._largeImagesSizeLabel);
            this._formGroupImages.Controls.Add(this._mediumImagesSizeComboBox);
            this._formGroupImages.Controls.Add(this._mediumImagesSizeLabel);
            this._formGroupImages.Controls.Add(this._smallImagesSizeComboBox);
            this._formGroupImages.Controls.Add(this._smallImagesSizeLabel);
            this._formGroupImages.Dock = System.Windows.Forms.DockStyle.Top;
            this._formGroupImages.Location = new System.Drawing.Point(0, 0);
            this._formGroupImages.Name = "_formGroupImages";
            this._formGroupImages.Size = new System.Drawing.Size(360, 107);
            this._formGroupImages.TabIndex = 0;
            this._formGroupImages.Text = "Images";
            // 
            // _largeImagesSizeLabel
            // 
            this._largeImagesSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._largeImagesSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._largeImagesSizeLabel.Location = new System.Drawing.Point(10, 77);
            this._largeImagesSizeLabel.Margin = new System.Windows.Forms.Padding(0);
            this._largeImagesSizeLabel.Name = "_largeImagesSizeLabel";
            this._largeImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
            this._largeImagesSizeLabel.TabIndex = 4;
            this._largeImagesSizeLabel.Text = "Large images size:";
            // 
            // _mediumImagesSizeComboBox
            // 
            this._mediumImagesSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._mediumImagesSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ImagesSizes.MediumImageSizeKey", true));
            this._mediumImagesSizeComboBox.Location = new System.Drawing.Point(230, 53);
            this._mediumImagesSizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this._mediumImagesSizeComboBox.Name = "_mediumImagesSizeComboBox";
            this._mediumImagesSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._mediumImagesSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Images Sizes 5")});
            this._mediumImagesSizeComboBox.Properties.DisplayMember = "Name";
            this._mediumImagesSizeComboBox.Properties.NullText = "";
            this._mediumImagesSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this._mediumImagesSizeComboBox.Properties.ShowFooter = false;
            this._mediumImagesSizeComboBox.Properties.ShowHeader = false;
            this._mediumImagesSizeComboBox.Properties.ValueMember = "Size";
            this._mediumImagesSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this._mediumImagesSizeComboBox.TabIndex = 3;
            // 
            // _mediumImagesSizeLabel
            // 
            this._mediumImagesSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._mediumImagesSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._mediumImagesSizeLabel.Location = new System.Drawing.Point(10, 53);
            this._mediumImagesSizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this._mediumImagesSizeLabel.Name = "_mediumImagesSizeLabel";
            this._mediumImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
            this._mediumImagesSizeLabel.TabIndex = 2;
            this._mediumImagesSizeLabel.Text = "Medium images size:";
            // 
            // _smallImagesSizeLabel
            // 
            this._smallImagesSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._smallImagesSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._smallImagesSizeLabel.Location = new System.Drawing.Point(10, 29);
            this._smallImagesSizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this._smallImagesSizeLabel.Name = "_smallImagesSizeLabel";
            this._smallImagesSizeLabel.Size = new System.Drawing.Size(220, 20);
            this._smallImagesSizeLabel.TabIndex = 0;
            this._smallImagesSizeLabel.Text = "Small images size:";
            // 
            // MainImageSelectorModComOptSizesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._formGroupImages);
            this.Name = "MainImageSelectorModComOptSizesSheet";
            this.Size = new System.Drawing.Size(360, 124);
            this.Text = "xtraTabPage1";
            this.Load += new System.EventHandler(this.MainImageSelectorModComOptSizesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._largeImagesSizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._smallImagesSizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._formGroupImages)).EndInit();
            this._formGroupImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mediumImagesSizeComboBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
