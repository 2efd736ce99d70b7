/*
 * Provides a settings sheet where a group element's main image, a mirror flag and a colour are
 * chosen, with a live preview. When settings are read in (GetControlSettings), OnGetSettings
 * records the group type, fills the gallery from the image collection that matches ElementKind and
 * loads the saved values. Picking a gallery item or changing the colour redraws the preview
 * through SetImage. The tint depends on groupType. When settings are written out
 * (SetControlSettings), OnSetSettings packs the selection, flag and colour into a MainImageProps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.MainImageSelector;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using GalleryItem = DevExpress.XtraBars.Ribbon.GalleryItem;

namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    public class MainImageSelectorGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Reused for every tinted draw in SetImage; its colour matrix is replaced before each use.
        /// </summary>
        readonly ImageAttributes _imageAttributes = new ImageAttributes();
        /// <summary>
        /// Inserted into the label of the default gallery item and into the editor's display text
        /// for the "Auto" value.
        /// </summary>
        [Translatable] public string str_group = "группового";
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private ColorEdit colorEdit;
        private LabelControl labelControl;
        private CheckEdit checkEdit;
        private LabelControl labelControl3;
        private PictureBox pictureBox;
        private PopupGalleryEdit popupGalleryEdit;
        private DevExpress.XtraBars.BarManager barManager = new DevExpress.XtraBars.BarManager();
        /// <summary>
        /// Chooses which image collection fills the gallery, and hides the mirror checkbox for
        /// anything but Device.
        /// </summary>
        internal ElementType ElementKind;
        /// <summary>
        /// Stays M unless OnGetSettings finds node info for the element; decides how SetImage
        /// composes the preview.
        /// </summary>
        GroupNodeType groupType = GroupNodeType.M;
        internal IAutoGRAPHShell AutoGraphShell;
        /// <summary>
        /// ApplyImages uses Primary for Device, Secondary for GeoFence, Tertiary for Driver,
        /// Quaternary for Implement and Quinary for Task.
        /// </summary>
        internal ImageCollection PrimaryImages;
        internal ImageCollection SecondaryImages;
        internal ImageCollection TertiaryImages;
        internal ImageCollection QuaternaryImages;
        internal ImageCollection QuinaryImages;

        /// <summary>
        /// Новый объект
        /// </summary>
        public MainImageSelectorGrpComOptSheet()
        {
            InitializeComponent();
        }

        void OnLoad(object p_sender, EventArgs p_e)
        {
            // Row 1 holds the gallery editor and checkbox, so its height is matched to the editor
            // plus its vertical margin.
            var rowStyle = tableLayoutPanel.RowStyles[1];
            var height = popupGalleryEdit.Height + popupGalleryEdit.Margin.Vertical;
            rowStyle.Height = height;
            if (ElementKind != ElementType.Device)
                checkEdit.Visible = false;
            // The top margin is half the height difference, which centres the checkbox vertically
            // against the gallery editor.
            checkEdit.Margin = new Padding(checkEdit.Margin.Left, (popupGalleryEdit.Height - checkEdit.Height) / 2,
                                           checkEdit.Margin.Right, checkEdit.Margin.Bottom);
        }

        internal void ApplyImages()
        {
            switch (ElementKind)
            {
                case ElementType.GeoFence:
                    SetImageCollection(SecondaryImages);
                    break;
                case ElementType.Driver:
                    SetImageCollection(TertiaryImages);
                    break;
                case ElementType.Device:
                    SetImageCollection(PrimaryImages);
                    break;
                case ElementType.Implement:
                    SetImageCollection(QuaternaryImages);
                    break;
                case ElementType.Task:
                    SetImageCollection(QuinaryImages);
                    break;
            }
        }

        void SetImageCollection(ImageCollection imageCollection)
        {
            if (imageCollection == null)
                return;
            var images = imageCollection.Images;
            // Images 0 and 1 are skipped; image 2 becomes the "Auto" default item and the rest are
            // keyed by name. Example: 10 images give 8 items, index 2 as "Auto" and indices 3 to
            // 9.
            int i = 2, g = 0;
            var items = new GalleryItem[(images.Count - i)];
            items[g++] = new GalleryItem(images[i], images[i], string.Empty,
                                         "По умолчанию " + str_group + " изображения", i, i, null, string.Empty) {Value = "Auto"};
            for (i++; i < images.Count; i++)
            {
                var image = images[i];
                var key = images.KeyOf(i);
                items[g++] = new GalleryItem(image, image, string.Empty,
                                             TranslateNameDirectory(Path.ChangeExtension(key, null)), i, i, null, key) {Value = key};
            }
            var aGalleryItemGroup = new GalleryItemGroup();
            aGalleryItemGroup.Items.AddRange(items);
            popupGalleryEdit.Properties.Gallery.Groups.Add(aGalleryItemGroup);
            CalcMaxStrings(items, imageCollection.ImageSize);
            // A blank bitmap the size of the collection's images; SetImage draws onto it as the
            // preview canvas.
            pictureBox.Image = new Bitmap(imageCollection.ImageSize.Width, imageCollection.ImageSize.Height);
        }

        /// <summary>
        /// Stores the widest item description, but never less than the image width, in Gallery.Tag
        /// as a float; OnPopupGalleryEdit reads it to size the columns.
        /// </summary>
        void CalcMaxStrings(GalleryItem[] p_items, Size tagSize)
        {
            var font = popupGalleryEdit.Properties.Gallery.Appearance.ItemDescriptionAppearance.Normal.Font;
            var width = (float) tagSize.Width;

            using (var g = popupGalleryEdit.CreateGraphics())
            {
                var count = p_items.Length;
                for (int i = 0; i < count; i++)
                {
                    var item = p_items[i];
                    var size = g.MeasureString(item.Description, font);
                    if (size.Width > width)
                        width = size.Width;
                }
            }
            popupGalleryEdit.Properties.Gallery.Tag = width;
        }

        static string TranslateNameDirectory(string p_value)
        {
            var aResult = string.Empty;
            if (p_value == null)
                return aResult;
            // Segments are joined without their '/' separators, and a line break goes before the
            // last one. Example: "a/b/c" becomes "ab" + newline + "c"; a value with no '/' is
            // returned unchanged and null gives an empty string.
            var strings = p_value.Split('/');
            if (strings.Length <= 1)
                return aResult + p_value;
            var last = strings.Length - 1;
            for (var g = 0; g <= last; g++)
            {
                var s = strings[g];
                if (g == last)
                    aResult = aResult + "" + Environment.NewLine;
                aResult += s;
            }
            return aResult;
        }

        void OnSetSettings(object p_sender, ControlSettingsEventArgs p_e)
        {
            var aGrpElmSettings = p_e.SettingsObject as GrpElmComSettings;
            if (aGrpElmSettings == null)
                return;
            // The value is "Auto" for the default item or the image key of any other item.
            var reference = popupGalleryEdit.EditValue != null ? popupGalleryEdit.EditValue.ToString() : null;
            aGrpElmSettings.mainImage = new MainImageProps(reference)
            {
                turn = checkEdit.Checked,
                hue = (int) colorEdit.EditValue
            };
        }

        void OnGetSettings(object p_sender, ControlSettingsEventArgs p_e)
        {
            var aElementInfo = AutoGraphShell.GetElementNodeInfo(ElementKind, p_e.Guid);
            if (aElementInfo != null)
                groupType = aElementInfo.Type;
            var aGrpElmSettings = p_e.SettingsObject as GrpElmComSettings;
            if (aGrpElmSettings == null)
                return;
            // Fills the gallery before checking for saved image settings, so it has items even
            // when none were saved.
            ApplyImages();
            if (aGrpElmSettings.mainImage == null)
                return;
            checkEdit.EditValue = aGrpElmSettings.mainImage.turn;
            popupGalleryEdit.EditValue = aGrpElmSettings.mainImage.image;
            colorEdit.EditValue = aGrpElmSettings.mainImage.hue;
        }

        /// <summary>
        /// Also handles colour changes, so the current selection is redrawn with the new tint; an
        /// empty selection redraws the base only.
        /// </summary>
        void OnSelectedImage(object p_sender, EventArgs p_e)
        {
            Image image = null;
            var imgEdit = popupGalleryEdit.EditValue as string;

            if (!string.IsNullOrWhiteSpace(imgEdit))
            {
                var item = popupGalleryEdit.Properties.Gallery.GetItemByValue(imgEdit);
                if (item != null)
                {
                    image = item.Image;
                }
            }
            SetImage(image);
        }


        void SetImage(Image value)
        {
            Image aImg = pictureBox.Image;
            var flag = aImg == null;
            if (flag)
                return;
            // The canvas is cleared before each redraw so the previous selection does not show
            // through.
            var graph = Graphics.FromImage(aImg);
            graph.Clear(Color.Transparent);
            switch (groupType)
            {
                case GroupNodeType.Y:

                    {
                        // For group type Y, the first gallery item, which is the "Auto" default
                        // image, is drawn first as the background.
                        var elementItem = popupGalleryEdit.Properties.Gallery.Groups.FirstOrDefault()?.Items[0];

                        if (elementItem != null)
                            graph.DrawImage(elementItem.Image, 0, 0);
                    }
                    break;
            }
            if (value != null)
                lock (value)
                {
                    // Scales offsets to the image size in 32-pixel units. Example: a 32-pixel
                    // image gives ratio 1 and destination (3, 5, 26, 26); a 64-pixel image gives
                    // (6, 10, 52, 52).
                    const float koef = 1 / 32.0f;
                    var ratio2 = value.Width * koef;

                    switch (groupType)
                    {
                        case GroupNodeType.Y:
                            // The tint is the colour matrix returned for the chosen colour,
                            // applied while drawing.
                            _imageAttributes.SetColorMatrix(colorEdit.Color.getColorMatrix());
                            graph.DrawImage(value,
                                            new System.Drawing.Rectangle((int) (3.0f * ratio2),
                                                                         (int) (5.0f * ratio2),
                                                                         (int) (value.Width - 6.0f * ratio2),
                                                                         (int) (value.Height - 6.0f * ratio2)), 0,
                                            0, value.Width, value.Height, GraphicsUnit.Pixel, _imageAttributes);
                            break;

                        case GroupNodeType.M:
                            _imageAttributes.SetColorMatrix(colorEdit.Color.getColorMatrix());
                            // Group type M stretches the tinted image over the whole canvas
                            // instead.
                            graph.DrawImage(value, new System.Drawing.Rectangle(0, 0, aImg.Width, aImg.Height), 0, 0, value.Width, value.Height, GraphicsUnit.Pixel, _imageAttributes);
                            break;
                    }
                }
            pictureBox.Invalidate();
        }

        void OnPressColorEdit(object p_sender, ButtonPressedEventArgs p_e)
        {
            // The Delete button clears the colour, which AllowNullInput permits.
            if (p_e.Button.Kind == ButtonPredefines.Delete)
            {
                ((ColorEdit) p_sender).EditValue = null;
            }
        }

        /// <summary>
        /// Runs before the popup opens. Columns are the popup width divided by the widest item,
        /// rounded: 180 / 48 = 3.75 rounds to 4. Rows are items divided by columns, capped at 4.
        /// The current value's item is checked so OnClickOpen can scroll to it.
        /// </summary>
        void OnPopupGalleryEdit(object p_sender, CancelEventArgs p_e)
        {
            var popup = (p_sender as PopupGalleryEdit);
            var gallery = popup.Properties.Gallery;
            var itemWidth = (float) gallery.Tag;
            var columns = (int) (popup.Width / itemWidth + 0.5);
            gallery.ColumnCount = columns;
            var allItems = gallery.GetAllItems().Count;
            var rows = allItems / columns;
            gallery.RowCount = rows > 3 ? 4 : rows;
            var item = gallery.GetItemByValue(popup.EditValue);
            if (item != null)
                item.Checked = true;
        }

        /// <summary>
        /// Runs once the popup is shown; it finds the gallery control inside the popup form and
        /// scrolls the checked item into view.
        /// </summary>
        void OnClickOpen(object p_sender, EventArgs p_e)
        {
            var pge = p_sender as PopupGalleryEdit;
            var form = pge.GetPopupEditForm();
            var popup = form as PopupGalleryForm;
            var control = popup.Controls.OfType<PopupGalleryEditControl>().First();
            var item = control.Gallery.GetCheckedItem();
            if (item == null)
                return;
            item.MakeVisible();
        }

        void OnPopupGalleryEdit(object p_sender, GalleryItemEventArgs p_e)
        {
            // The chosen item's Value becomes the editor value, which OnSetSettings later saves as
            // the image reference.
            popupGalleryEdit.EditValue = p_e.Item.Value;
            SetImage(p_e.Item.Image);
        }

        void OnCustomImageDispalyText(object p_sender, CustomDisplayTextEventArgs p_e)
        {
            var str = p_e.Value as string;
            if (string.IsNullOrWhiteSpace(str))
                return;
            // Only "Auto" gets the default label; any other key is shown as its name without an
            // extension.
            if (str == "Auto")
                p_e.DisplayText = "По умолчанию " + this.str_group + " изображения";
            else
                p_e.DisplayText = Path.ChangeExtension(str, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five-row layout: caption, gallery editor with checkbox, colour label, colour
        /// editor, then the preview spanning both columns. It also wires the handlers. The
        /// gallery's 4 by 4 size here is only a default, because OnPopupGalleryEdit recalculates
        /// it.
        /// </summary>
        void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            colorEdit = new ColorEdit();
            labelControl = new LabelControl();
            checkEdit = new CheckEdit();
            labelControl3 = new LabelControl();
            pictureBox = new PictureBox();
            popupGalleryEdit = new PopupGalleryEdit();
            ((ISupportInitialize)barManager).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)colorEdit.Properties).BeginInit();
            ((ISupportInitialize)checkEdit.Properties).BeginInit();
            ((ISupportInitialize)pictureBox).BeginInit();
            ((ISupportInitialize)popupGalleryEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            tableLayoutPanel.Controls.Add(colorEdit, 0, 3);
            tableLayoutPanel.Controls.Add(labelControl, 0, 2);
            tableLayoutPanel.Controls.Add(labelControl3, 0, 0);
            tableLayoutPanel.Controls.Add(popupGalleryEdit, 0, 1);
            tableLayoutPanel.Controls.Add(checkEdit, 1, 1);
            tableLayoutPanel.Controls.Add(pictureBox, 0, 4);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new Size(360, 247);
            tableLayoutPanel.TabIndex = 0;
            // 
            // colorEdit
            // 
            colorEdit.Dock = DockStyle.Top;
            colorEdit.EditValue = Color.FromArgb(0, 0, 0, 0);
            colorEdit.Location = new Point(0, 64);
            colorEdit.Margin = new Padding(0, 0, 0, 4);
            colorEdit.Name = "colorEdit";
            colorEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            colorEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
            colorEdit.Properties.StoreColorAsInteger = true;
            colorEdit.Size = new System.Drawing.Size(180, 20);
            colorEdit.TabIndex = 4;
            colorEdit.ButtonPressed += OnPressColorEdit;
            colorEdit.EditValueChanged += OnSelectedImage;
            colorEdit.Properties.ShowSystemColors = false;
            // 
            // labelControl
            // 
            labelControl.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl.Dock = DockStyle.Top;
            labelControl.Location = new Point(0, 44);
            labelControl.Margin = new Padding(0);
            labelControl.Name = "labelControl";
            labelControl.Size = new Size(180, 20);
            labelControl.TabIndex = 3;
            labelControl.Text = "Цвет:";
            // 
            // checkEdit
            // 
            checkEdit.Dock = DockStyle.Top;
            checkEdit.Location = new Point(189, 20);
            checkEdit.Margin = new Padding(9, 0, 0, 0);
            checkEdit.Name = "checkEdit";
            checkEdit.Properties.Caption = "Зеркальное отражение";
            checkEdit.Size = new Size(171, 19);
            checkEdit.TabIndex = 2;
            //
            //labelControl3
            //
            labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl3.Dock = DockStyle.Top;
            labelControl3.Location = new Point(0, 0);
            labelControl3.Margin = new Padding(0);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(180, 20);
            labelControl3.TabIndex = 0;
            labelControl3.Text = "Выберете изображение:";
            // 
            // pictureBox
            // 
            tableLayoutPanel.SetColumnSpan(pictureBox, 2);
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Location = new Point(0, 88);
            pictureBox.Margin = new Padding(0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(360, 159);
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.TabIndex = 5;
            pictureBox.TabStop = false;
            // 
            // popupGalleryEdit
            // 
            popupGalleryEdit.Dock = DockStyle.Top;
            popupGalleryEdit.Location = new Point(0, 20);
            popupGalleryEdit.Margin = new Padding(0, 0, 0, 4);
            popupGalleryEdit.Name = "popupGalleryEdit";
            popupGalleryEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            popupGalleryEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            popupGalleryEdit.Properties.Gallery.AllowAllUp = false;
            popupGalleryEdit.Properties.Gallery.CheckDrawMode = CheckDrawMode.ImageAndText;
            popupGalleryEdit.Properties.Gallery.ColumnCount = 4;
            popupGalleryEdit.Properties.Gallery.DrawImageBackground = false;
            popupGalleryEdit.Properties.Gallery.FixedHoverImageSize = false;
            popupGalleryEdit.Properties.Gallery.FixedImageSize = false;
            popupGalleryEdit.Properties.Gallery.ItemCheckMode = ItemCheckMode.SingleCheck;
            popupGalleryEdit.Properties.Gallery.RowCount = 4;
            popupGalleryEdit.Properties.Gallery.ShowGroupCaption = false;
            popupGalleryEdit.Properties.Gallery.ShowItemText = true;
            popupGalleryEdit.Properties.Gallery.ItemCheckedChanged += OnPopupGalleryEdit;
            popupGalleryEdit.Properties.PopupFormMinSize = new Size(20, 20);
            popupGalleryEdit.Properties.ShowButtons = false;
            popupGalleryEdit.Properties.ShowPopupCloseButton = false;
            popupGalleryEdit.Properties.ShowPopupShadow = false;
            popupGalleryEdit.Properties.ShowSizeGrip = false;
            popupGalleryEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            popupGalleryEdit.Properties.QueryPopUp += OnPopupGalleryEdit;
            popupGalleryEdit.Properties.CustomDisplayText += OnCustomImageDispalyText;
            popupGalleryEdit.Size = new Size(180, 20);
            popupGalleryEdit.TabIndex = 1;
            popupGalleryEdit.Popup += OnClickOpen;
            // 
            // MainImageSelectorGrpComOptSheet
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(tableLayoutPanel);
            Name = "MainImageSelectorGrpAloHumOptSheet";
            Size = new Size(360, 247);
            Text = "Надпись";
            SetControlSettings += OnSetSettings;
            GetControlSettings += OnGetSettings;
            Load += OnLoad;
            ((ISupportInitialize)barManager).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)colorEdit.Properties).EndInit();
            ((ISupportInitialize)checkEdit.Properties).EndInit();
            ((ISupportInitialize)pictureBox).EndInit();
            ((ISupportInitialize)popupGalleryEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
