/*
 * Moves pairs of attribute values between XML nodes and the translator form's editors. Each Load
 * method shows the source attribute read-only (a caption or preview) and puts the target attribute
 * into an editable control. Each Save method writes that control's content back onto an element.
 * Image attributes hold base64-encoded bitmaps: the decoded picture goes into a preview control,
 * and the base64 text goes into its Tag, so saving copies Tag back without re-encoding. Text
 * loaders detach OnEditorChanged while filling the editor, so that filling it does not raise the
 * handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NLog;
using AGInterfaces;
using AGInterfaces.Extenders;
using AG = AGInterfaces.AGConstants;
using AGUI = AGInterfaces.AGConstants.UIDefinition;
using ClosedXML.Excel;


namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        //---------------------------------------------------------------------
        private static Bitmap CopyBitmap(Stream stream)
        {
            // GDI+ needs the stream a Bitmap was built from to stay open for the bitmap's
            // lifetime, so the decoded image is copied into a new Bitmap that no longer depends on
            // the stream, and the caller may dispose the MemoryStream.
            using (Bitmap decoded = new Bitmap(stream))
            {
                return new Bitmap(decoded);
            }
        }
        //---------------------------------------------------------------------
        void LoadImagePair(XmlAttribute source, XmlAttribute target)
        {
            // The old image is detached from the control before it is disposed, so the control
            // never holds a disposed image while it may repaint.
            Image previousLogo = logoPreview.Image;
            logoPreview.Image = null;
            previousLogo?.Dispose();
            logoPreview.Tag = null;
            try
            {
                // Bad base64 (FormatException), bytes that are not an image, or a null source all
                // land in the empty catch, leaving logoPreview empty with a null Tag.
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(source.Value)))
                {
                    Bitmap bitmap = CopyBitmap(stream);
                    logoPreview.Image = bitmap;
                    logoPreview.Tag = source.Value;
                }
            }
            catch { }
            // When the translation document has an attribute at the same XPath as the source, its
            // image takes the source image's place in logoPreview, and its text takes the place in
            // Tag.
            if (this.translationDocument != null)
            {
                XmlAttribute translated = this.translationDocument.SelectSingleNode(XmlExtenders.getAttributeXPath(source))as XmlAttribute;
                if (translated != null)
                {
                    try
                    {
                        // Unlike CopyBitmap, this bitmap is built directly on its MemoryStream,
                        // which stays referenced by the bitmap.
                        Bitmap translatedBitmap = new Bitmap(
                            new MemoryStream(Convert.FromBase64String(translated.Value)));
                        // The translated image is swapped in first and only then is the source
                        // image disposed. If decoding throws, the source image and its Tag stay as
                        // they were.
                        Image sourceLogo = logoPreview.Image;
                        logoPreview.Image = translatedBitmap;
                        sourceLogo?.Dispose();
                        logoPreview.Tag = translated.Value;
                    }
                    catch { }
                }
            }
            // The banner is cleared whether or not a target exists, so a null target leaves it
            // empty with a null Tag.
            Image previousBanner = bannerPreview.Image;
            bannerPreview.Image = null;
            previousBanner?.Dispose();
            bannerPreview.Tag = null;
            if (target != null)
            {
                try
                {
                    Bitmap targetBitmap = new Bitmap(
                        new MemoryStream(Convert.FromBase64String(target.Value)));
                    bannerPreview.Image = targetBitmap;
                    bannerPreview.Tag = target.Value;
                }
                catch { }
            }
        }
        //---------------------------------------------------------------------
        void SaveImageAttribute(string attributeName, XmlElement element)
        {
            // Tag holds the base64 text of the target or banner image last loaded successfully. If
            // none loaded, Tag is null and the element is left unchanged.
            if (bannerPreview.Tag != null)
            {
                element.SetAttribute(attributeName, bannerPreview.Tag.ToString());
            }
        }
        
        //---------------------------------------------------------------------
        void LoadIconPair(XmlAttribute source, XmlAttribute target)
        {
            // Works like LoadImagePair, with one difference: an image is shown only if it is at
            // most 16 pixels in both width and height. For example, 16x16 is shown, while 32x32 or
            // 16x24 is disposed and leaves the preview empty.
            Image previousIcon = iconPreview.Image;
            iconPreview.Image = null;
            previousIcon?.Dispose();
            this.iconPreview.Tag = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(source.Value)))
                {
                    Bitmap bitmap = CopyBitmap(stream);
                    // A rejected bitmap is disposed at once, since no control takes ownership of
                    // it.
                    if (bitmap.Width <= 16 && bitmap.Height <= 16)
                    {
                        iconPreview.Image = bitmap;
                        this.iconPreview.Tag = source.Value;
                    }
                    else
                    {
                        bitmap.Dispose();
                    }
                }
            }
            catch { }
            if (this.translationDocument != null)
            {
                XmlAttribute translated = this.translationDocument.SelectSingleNode(XmlExtenders.getAttributeXPath(source)) as XmlAttribute;
                if (translated != null)
                {
                    try
                    {
                        Bitmap translatedBitmap = new Bitmap(
                            new MemoryStream(Convert.FromBase64String(translated.Value)));
                        // If the translated icon is too large, the source icon and its Tag stay in
                        // iconPreview.
                        if (translatedBitmap.Width <= 16 && translatedBitmap.Height <= 16)
                        {
                            Image sourceIcon = iconPreview.Image;
                            iconPreview.Image = translatedBitmap;
                            sourceIcon?.Dispose();
                            this.iconPreview.Tag = translated.Value;
                        }
                        else
                        {
                            translatedBitmap.Dispose();
                        }
                    }
                    catch { }
                }
            }
            // imagePreview holds the target icon that SaveIconAttribute writes back, so it is
            // reset before each load.
            Image previousImage = imagePreview.Image;
            imagePreview.Image = null;
            previousImage?.Dispose();
            this.imagePreview.Tag = null;
            if (target != null)
            {
                try
                {
                    Bitmap targetBitmap = new Bitmap(
                        new MemoryStream(Convert.FromBase64String(target.Value)));
                    if (targetBitmap.Width <= 16 && targetBitmap.Height <= 16)
                    {
                        imagePreview.Image = targetBitmap;
                        this.imagePreview.Tag = target.Value;
                    }
                    else
                    {
                        targetBitmap.Dispose();
                    }
                }
                catch { }
            }
        }
        //---------------------------------------------------------------------
        void SaveIconAttribute(string attributeName, XmlElement element)
        {
            // Writes the base64 text kept in imagePreview's Tag. After a failed or oversized
            // target load, Tag is null and nothing is written.
            if (this.imagePreview.Tag != null)
            {
                element.SetAttribute(attributeName, this.imagePreview.Tag.ToString());
            }
        }
        //---------------------------------------------------------------------
        void LoadFirstTextValue(XmlAttribute source, XmlAttribute target)
        {
            // The source value only labels the field. Only firstTextEdit is editable and saved, by
            // SaveFirstTextValue.
            this.firstTextCaption.Text = ResolveAttributeValue(source);
            // The handler is removed for the duration of the assignment and then added back, so it
            // is attached exactly once afterward and filling the editor does not raise
            // OnEditorChanged.
            this.firstTextEdit.TextChanged -= this.OnEditorChanged;
            this.firstTextEdit.Text = GetValueOrEmpty(target);
            this.firstTextEdit.TextChanged += this.OnEditorChanged;
        }
        //---------------------------------------------------------------------
        void SaveFirstTextValue(string attributeName, XmlElement element)
        {
            // Empty or whitespace-only text, such as "  ", sets no attribute on the element, so an
            // untranslated field adds nothing.
            if (!string.IsNullOrWhiteSpace(this.firstTextEdit.Text))
            {
                element.SetAttribute(attributeName, this.firstTextEdit.Text);
            }
        }
        //---------------------------------------------------------------------
        void LoadSecondTextValue(XmlAttribute source, XmlAttribute target)
        {
            // The source value goes to captionEdit, while secondTextEdit receives the target value
            // that SaveSecondTextValue writes back.
            this.captionEdit.Text = ResolveAttributeValue(source);
            this.secondTextEdit.TextChanged -= this.OnEditorChanged;
            this.secondTextEdit.Text = GetValueOrEmpty(target);
            this.secondTextEdit.TextChanged += this.OnEditorChanged;
        }
        //---------------------------------------------------------------------
        void SaveSecondTextValue(string attributeName, XmlElement element)
        {
            // Same rule as the first text field: blank or whitespace text writes nothing.
            if (!string.IsNullOrWhiteSpace(this.secondTextEdit.Text))
            {
                element.SetAttribute(attributeName, this.secondTextEdit.Text);
            }
        }
        //---------------------------------------------------------------------
        void SaveThirdMemoValue(string attributeName, XmlElement element)
        {
            // Writes notesMemo's text under attributeName unless it is empty or whitespace.
            if (!string.IsNullOrWhiteSpace(this.notesMemo.Text))
            {
                element.SetAttribute(attributeName, this.notesMemo.Text);
            }
        }
        //---------------------------------------------------------------------
        void LoadFourthMemoValue(XmlAttribute source, XmlAttribute target)
        {
            // The source value is shown in fifthMemoEdit, and fourthMemoEdit holds the editable
            // target that SaveFourthMemoValue reads.
            this.fifthMemoEdit.Text = ResolveAttributeValue(source);
            this.fourthMemoEdit.TextChanged -= this.OnEditorChanged;
            this.fourthMemoEdit.Text = GetValueOrEmpty(target);
            this.fourthMemoEdit.TextChanged += this.OnEditorChanged;
        }
        //---------------------------------------------------------------------
        void SaveFourthMemoValue(string attributeName, XmlElement element)
        {
            // Blank or whitespace text in fourthMemoEdit leaves the element without this
            // attribute.
            if (!string.IsNullOrWhiteSpace(this.fourthMemoEdit.Text))
            {
                element.SetAttribute(attributeName, this.fourthMemoEdit.Text);
            }
        }
        //---------------------------------------------------------------------
        void LoadSixthMemoValue(XmlAttribute source, XmlAttribute target)
        {
            // exampleMemo shows the source value, and helpMemo holds the editable target saved by
            // SaveSixthMemoValue.
            this.exampleMemo.Text = ResolveAttributeValue(source);
            this.helpMemo.TextChanged -= this.OnEditorChanged;
            this.helpMemo.Text = GetValueOrEmpty(target);
            this.helpMemo.TextChanged += this.OnEditorChanged;
        }
        //---------------------------------------------------------------------
        void SaveSixthMemoValue(string attributeName, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(this.helpMemo.Text))
            {
                element.SetAttribute(attributeName, this.helpMemo.Text);
            }
        }
        //---------------------------------------------------------------------
        void LoadSelectionValue(XmlAttribute source, XmlAttribute target)
        {
            // lastTextEdit shows the source value, while fontCombo takes the target value. Its
            // handler is detached during the assignment like the text editors'.
            this.lastTextEdit.Text = ResolveAttributeValue(source);
            this.fontCombo.TextChanged -= this.OnEditorChanged;
            this.fontCombo.Text = GetValueOrEmpty(target);
            this.fontCombo.TextChanged += this.OnEditorChanged;
        }
        //---------------------------------------------------------------------
        void SaveSelectionValue(string attributeName, XmlElement element)
        {
            // Whatever text fontCombo shows is written, unless it is empty or whitespace.
            if (!string.IsNullOrWhiteSpace(this.fontCombo.Text))
            {
                element.SetAttribute(attributeName, this.fontCombo.Text);
            }
        }
    }
}
