/*
 * Supplies helpers for a device data handler screen. One keeps only the designer expressions that
 * take no parameters, and one fills two image collections with one of two icon sets, picked by how
 * bright the current skin's window color is. Another fills a hatch style combo box with a
 * generated preview image for each style. The last is an autocomplete snippet that matches typed
 * text at the start of a word and appends empty parentheses when inserted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using AGInterfaces.Extenders;
using AGInterfaces.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using FastColoredTextBoxNS;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public static partial class Extenders
    {
        /// <summary>
        /// What a sensor can be read from: the designer's expressions that take no values.
        /// </summary>
        public static List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression> GetSensorsDS(List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam> designerParams, AGInterfaces.UI.IAutoGRAPHShell shell, System.Guid currGuid)
        {
            // A null list gives an empty result rather than an exception, and only expressions
            // whose prms is null are kept.
            return (designerParams ?? new List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam>()).OfType<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression>().Where(e => e.prms == null).ToList();
        }

        public static void addImages(this UserLookAndFeel lookAndFeel, ImageCollection kindCollection, ImageCollection imageAlignmentCollection)
        {
            // The first set is chosen only when all three channels are 128 or more. A white window
            // (255,255,255) takes it, while (200,100,200) or (40,40,40) falls through to the
            // second set.
            if (CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window].R >= 128 && CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window].G >= 128 && CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window].B >= 128)
            {
                // Both branches add seven kind images and nine alignment images in the same slots,
                // so an index into either collection means the same thing whichever set was
                // loaded.
                kindCollection.AddImage(DeviceDataHandlerResource.Image17);
                kindCollection.AddImage(DeviceDataHandlerResource.Image13);
                kindCollection.AddImage(DeviceDataHandlerResource.Image15);
                kindCollection.AddImage(DeviceDataHandlerResource.Image01);
                kindCollection.AddImage(DeviceDataHandlerResource.Image09);
                kindCollection.AddImage(DeviceDataHandlerResource.Image02);
                kindCollection.AddImage(DeviceDataHandlerResource.Image10);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image23);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image31);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image29);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image19);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image07);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image25);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image21);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image05);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image27);
                return;
            }
            kindCollection.AddImage(DeviceDataHandlerResource.Image18);
            kindCollection.AddImage(DeviceDataHandlerResource.Image14);
            kindCollection.AddImage(DeviceDataHandlerResource.Image16);
            kindCollection.AddImage(DeviceDataHandlerResource.Image04);
            kindCollection.AddImage(DeviceDataHandlerResource.Image12);
            kindCollection.AddImage(DeviceDataHandlerResource.Image03);
            kindCollection.AddImage(DeviceDataHandlerResource.Image11);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image24);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image32);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image30);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image20);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image08);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image26);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image22);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image06);
            imageAlignmentCollection.AddImage(DeviceDataHandlerResource.Image28);
        }

        public static void fillHatchStyles(ImageCollection tempImageHatchStyles, RepositoryItemImageComboBox repiicHatchStyles)
        {
            // The converted collection becomes the combo box's large images, and each hatch
            // preview is appended to it below.
            var tempImageHatchStyles2 = tempImageHatchStyles.ToDEImageCollection();
            var tempI = 0;
            repiicHatchStyles.LargeImages = tempImageHatchStyles2;
            // Begin and end update wrap all the additions so the item list is changed as one
            // batch.
            repiicHatchStyles.Items.BeginUpdate();
            // The leading entry has value -1 and no image index, which gives a choice that stands
            // for no hatch style.
            repiicHatchStyles.Items.Add
                (
                    new ImageComboBoxItem
                        {
                            Description = "[EMPTY]",
                            Value = -1
                        }
                );
            // HatchStyle has aliased names sharing one value, such as Min with Horizontal. Without
            // Distinct, those values would get duplicate previews and items.
            foreach (var hatchStyle1 in (IEnumerable<HatchStyle>)System.Enum.GetValues(typeof(HatchStyle)).Cast<HatchStyle>().Distinct())
            {
                var tempImage = new Bitmap(tempImageHatchStyles2.ImageSize.Width, tempImageHatchStyles2.ImageSize.Height);
                using (var tempImageGraphics = Graphics.FromImage(tempImage))
                {
                    // Each preview fills the whole image size of the collection, drawing the
                    // pattern in black on white.
                    tempImageGraphics.FillRectangle(new HatchBrush(hatchStyle1, Color.Black, Color.White), 0, 0, tempImage.Width, tempImage.Height);
                    tempImageGraphics.Flush();
                }
                tempImageHatchStyles2.AddImage((Image)tempImage);
                // The value is the numeric hatch style, and tempI is the preview's image index.
                // Because tempI counts from zero, item N matches image N only while the converted
                // collection starts with no images.
                repiicHatchStyles.Items.Add(new ImageComboBoxItem((int)hatchStyle1, tempI));
                ++tempI;
            }
            repiicHatchStyles.Items.EndUpdate();
        }
    }

    public sealed partial class DeclarationSnippet : SnippetAutocompleteItem
    {
        public DeclarationSnippet(string snippet)
            : base(snippet)
        {
        }

        public override CompareResult Compare(string fragmentText)
        {
            // The escaped fragment must begin at a word boundary anywhere in the text, ignoring
            // case. For fragment "val", "Get Value" is shown, but "GetValue" is hidden because
            // there is no boundary before its V.
            return Regex.IsMatch(this.Text, "\\b" + Regex.Escape(fragmentText), RegexOptions.IgnoreCase) ? CompareResult.Visible : CompareResult.Hidden;
        }

        public override string GetTextForReplace()
        {
            // The inserted text ends with "()", so choosing "Foo" inserts "Foo()".
            return base.GetTextForReplace() + "()";
        }
    }
}
