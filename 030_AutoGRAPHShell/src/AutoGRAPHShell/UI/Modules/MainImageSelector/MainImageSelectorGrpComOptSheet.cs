/*
 * Edits the main-image settings of a group element: a gallery picks an image, a check box sets
 * turn-over and a color editor sets a tint, with a live preview below them. getControlSettings
 * reads the element's node type from Shell, fills the gallery from the image collection that
 * matches ElementKind, then loads the saved values. setControlSettings writes the chosen image
 * name, flag and color back into a GrpElmComSettings object. Picking a gallery item or changing
 * the color redraws the preview bitmap. The popup's grid size depends on the width that
 * MeasureImageSize stores in Gallery.Tag, so images must be applied before the gallery opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.MainImageSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    public partial class MainImageSelectorGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Inserted into the caption of the gallery's empty item and into the editor's display
        /// text.
        /// </summary>
        [Translatable]
        public string str_group = "группы";

        internal IAutoGRAPHShell Shell;
        internal ElementType ElementKind;
        internal ImageCollection PrimaryImages;
        internal ImageCollection SecondaryImages;
        internal ImageCollection TertiaryImages;
        internal ImageCollection QuaternaryImages;
        internal ImageCollection QuinaryImages;

        /// <summary>
        /// Chooses how the preview is drawn; it is replaced only when getControlSettings finds node
        /// info for the element.
        /// </summary>
        private GroupNodeType groupType = GroupNodeType.train;
        /// <summary>
        /// Shared by every tinted draw; its color matrix is set again before each use.
        /// </summary>
        private readonly ImageAttributes imageAttributes = new ImageAttributes();

        public MainImageSelectorGrpComOptSheet()
        {
            InitializeComponent();
        }

        private void settingsSheetLoad(object sender, EventArgs evt)
        {
            // Row 1 is sized to the gallery editor's height plus its vertical margin so the editor
            // is not clipped.
            var ctrlSize = mainImagePGE.Height+mainImagePGE.Margin.Vertical;
            mainTableLayout.RowStyles[1].Height = ctrlSize;
            if (ElementKind != ElementType.train)
                turnOverCE.Visible = false;
            // The top margin centres the check box against the gallery editor, e.g. (20 - 19) / 2
            // = 0 with integer division.
            turnOverCE.Margin = new Padding(turnOverCE.Margin.Left,(mainImagePGE.Height-turnOverCE.Height)/2, turnOverCE.Margin.Right, turnOverCE.Margin.Bottom);
        }

        internal void ApplyElementImages()
        {
            // Element kinds without a case leave the gallery as it is.
            switch(ElementKind)
            {
                case ElementType.train:
                    setGalleryImages(PrimaryImages);
                    break;
                case ElementType.wagon:
                    setGalleryImages(SecondaryImages);
                    break;
                case ElementType.loc:
                    setGalleryImages(TertiaryImages);
                    break;
                case ElementType.car:
                    setGalleryImages(QuaternaryImages);
                    break;
                case ElementType.usr_link:
                    setGalleryImages(QuinaryImages);
                    break;
                default: break;
            }
        }
        private void setGalleryImages(ImageCollection images)
        {
            if (images == null)
                return;
            var items = images.Images;
            DevExpress.XtraBars.Ribbon.GalleryItem[] galitems;
            String name;
            // Entries 0 and 1 of the collection are never shown, so it must hold at least three
            // images; the array gets Count - 2 slots, e.g. 6 images give 4 items.
            int i = 2;
            galitems = new DevExpress.XtraBars.Ribbon.GalleryItem[(items.Count - i)];
            int j = 0;
            // Entry 2 becomes the "empty" choice, whose Value is an empty string.
            galitems[j++] = new DevExpress.XtraBars.Ribbon.GalleryItem(items[i], items[i], "", "Пустая (как "+str_group+")", i, i, null, "")
            {
                Value = "" // пустой
            };
            i++;
            for (; i < items.Count; i++)
            {
                Image item = items[i];
                name = items.KeyOf(i);
                // The description is the key without its extension, split onto two lines at the
                // last slash; the key is also the item's Value.
                galitems[j++] = new DevExpress.XtraBars.Ribbon.GalleryItem(item, item, "",CreateMultiLineString(Path.ChangeExtension(name, null)),i,i,null,name)
                {
                    Value = name
                };
            }
            var itemgrp = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            itemgrp.Items.AddRange(galitems);
            mainImagePGE.Properties.Gallery.Groups.Add(itemgrp);
            // Stores the cell width that mainImageQueryPopUp reads later.
            MeasureImageSize(galitems, images.ImageSize);
            // A blank preview bitmap the size of the collection's images; mainImageSettingsChanged
            // draws into it.
            mainImagePB.Image = new Bitmap(images.ImageSize.Width, images.ImageSize.Height);
        }

        /// <summary>
        /// Takes the larger of the image width and the widest item description in the description
        /// font, and leaves it as a float in Gallery.Tag.
        /// </summary>
        private void MeasureImageSize(DevExpress.XtraBars.Ribbon.GalleryItem[] items, Size imgSize)
        {
            var imageWidth = (float)imgSize.Width;

            var font = mainImagePGE.Properties.Gallery.Appearance.ItemDescriptionAppearance.Normal.Font;
            using (var gr = mainImagePGE.CreateGraphics())
            {
                var n = items.Length;
                for (int i = 0; i < n; i++)
                {
                    var item = items[i];
                    var size = gr.MeasureString(item.Description, font);
                    if (size.Width > imageWidth)
                        imageWidth = size.Width;
                }
            }
            mainImagePGE.Properties.Gallery.Tag = imageWidth;
        }
        /// <summary>
        /// Null gives an empty string and a string with no slash comes back unchanged; otherwise
        /// only the last slash is kept, followed by a line break, e.g. "a/b/c" becomes "ab/" +
        /// newline + "c".
        /// </summary>
        private static string CreateMultiLineString(string str)
        {
            var res = string.Empty;
            if (str == null)
                return res;
            var items = str.Split('/');
            var maxIndex = items.Length - 1;
            if (items.Length <= 1)
                return res + str;
            string text;
            for (int i = 0; i <= maxIndex; i++)
            {
                text = items[i];
                if (i == maxIndex)
                    res += "/" + Environment.NewLine;
                res += text;
            }

            return res;
        }

        private void setControlSettings(object sender, ControlSettingsEventArgs evt)
        {
            var settings = evt.SettingsObject as GrpElmComSettings;
            if (settings == null)
                return;
            // The selected image key, or null when the gallery has no value.
            var seelcted = mainImagePGE.EditValue?.ToString();
            var mainImage = new MainImageProps(seelcted);
            mainImage.turn = turnOverCE.Checked;
            // StoreColorAsInteger is set in the designer, so EditValue holds the color as an int.
            mainImage.hue = (int)colorCE.EditValue;
            settings.mainImage = mainImage;
        }
        private void getControlSettings(object sender, ControlSettingsEventArgs evt)
        {
            // The node type is read before the images are drawn, so the preview uses the right
            // mode.
            var elemInfo = Shell.GetElementNodeInfo(ElementKind,evt.Guid);
            if( elemInfo != null)
                groupType = elemInfo.Type;
            if (!(evt.SettingsObject is GrpElmComSettings settings))
                return;
            ApplyElementImages();
            if (settings.mainImage != null)
            {
                turnOverCE.EditValue = settings.mainImage.turn;
                // The image is set before the color because only the color editor raises the
                // redraw, and only when its value changes.
                mainImagePGE.EditValue = settings.mainImage.image;
                colorCE.EditValue = settings.mainImage.hue;
            }
        }

        private void mainImageSettingsChanged(object sender, EventArgs evt)
        {
            Image image = null;
            // Empty, whitespace or unknown values leave the image null, so only the base is drawn.
            if ((mainImagePGE.EditValue is string value) && !string.IsNullOrWhiteSpace(value))
            {
                var itm = mainImagePGE.Properties.Gallery.GetItemByValue(value);
                if(itm != null)
                    image = itm.Image;
            }
            mainImageSettingsChanged(image);
        }
        private void mainImageSettingsChanged(Image image)
        {
            var gr = mainImagePB.Image;
            // Nothing is drawn until setGalleryImages has created the bitmap.
            if (gr == null)
                return;
            Graphics g = Graphics.FromImage(gr);
            g.Clear(Color.Transparent);
            if (groupType == GroupNodeType.none)
            {
                // In this mode the first item of the first group, the empty choice, is drawn as a
                // base and the tinted image is drawn inset on top.
                var basergrp = mainImagePGE.Properties.Gallery.Groups.FirstOrDefault();
                if (basergrp != null)
                    g.DrawImage(basergrp.Items[0].Image, 0, 0);
                if (image != null)
                {
                    lock (image)
                    {
                        // The inset scales with a 32-pixel reference width, e.g. a 32-pixel image
                        // is drawn into (3, 5, 26, 26) and a 64-pixel one into (6, 10, 52, 52).
                        var k = image.Width / 32.0f;
                        imageAttributes.SetColorMatrix(colorCE.Color.getColorMatrix());
                        g.DrawImage(image,
                                new Rectangle((int)(3 * k), (int)(5 * k), (int)(image.Width - 6 * k), (int)(image.Height - 6 * k)),
                                0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                }
            }
            else if (groupType == GroupNodeType.train)
            {
                if (image != null)
                {
                    lock (image)
                    {
                        imageAttributes.SetColorMatrix(colorCE.Color.getColorMatrix());
                        // For train groups the tinted image is stretched over the whole preview
                        // with no base; other group types leave the preview cleared.
                        g.DrawImage(image,
                            new Rectangle(0,0, gr.Width, gr.Height),
                            0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                }
            }
            mainImagePB.Invalidate();
        }

        private void colorButtonPressed(object sender, ButtonPressedEventArgs evt)
        {
            // Clears the color to null; the designer allows null input for this editor.
            if (evt.Button.Kind == ButtonPredefines.Delete)
                (sender as ColorEdit).EditValue = null;
        }

        private void mainImageQueryPopUp(object sender, System.ComponentModel.CancelEventArgs evt)
        {
            var edit = (PopupGalleryEdit)sender;
            var control = edit.Properties.Gallery;
            float imageWidth = (float)control.Tag;
            // Columns are the editor width divided by the measured cell width, rounded, e.g. 360 /
            // 90 gives 4 and 200 / 90 gives 2.
            var colCount = (int)(((float)edit.Width) / imageWidth + 0.5f);
            control.ColumnCount = colCount;
            var itmcount = control.GetAllItems().Count;
            var rowCount = itmcount / colCount;
            // Rows are items divided by columns, capped at 4, e.g. 10 items in 2 columns would
            // give 5 rows but use 4.
            control.RowCount = rowCount > 3 ? 4 : rowCount;
            // Checks the item for the current value so the popup opens with it selected.
            var item = control.GetItemByValue(edit.EditValue);
            if (item != null)
                item.Checked = true;
        }

        private void mainImagePopup(object sender, EventArgs evt)
        {
            var popupEdit = sender as PopupGalleryEdit;
            var form = popupEdit.GetPopupEditForm() as DevExpress.XtraEditors.Popup.PopupGalleryForm;
            // The popup shows its own gallery control, so the checked item is found there and
            // scrolled into view.
            var popupEditControl = form.Controls.OfType<DevExpress.XtraEditors.Popup.PopupGalleryEditControl>().First();
            var item = popupEditControl.Gallery.GetCheckedItem();
            if(item == null)
                return;
            item.MakeVisible();
        }

        private void mainImageCheckedChanged(object sender, DevExpress.XtraBars.Ribbon.GalleryItemEventArgs evt)
        {
            // The editor value is set here and the preview redrawn directly, because changes to
            // the gallery editor's value do not raise a redraw.
            mainImagePGE.EditValue = evt.Item.Value;
            mainImageSettingsChanged(evt.Item.Image);
        }

        private void mainImageCustomDisplayText(object sender, CustomDisplayTextEventArgs evt)
        {
            var val = evt.Value as string;
            if (string.IsNullOrWhiteSpace(val))
                return;
            if (val == "")
            {
                evt.DisplayText = "\u2014 Как " + str_group + " \u2014";
                return;
            }
            // Any other value is shown as its file name without the extension.
            evt.DisplayText = Path.ChangeExtension(val, null);
        }

	}
}
