// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// The document of a rich text editor, over its RichTextBox: text is appended, inserted and deleted, ranges get
    /// bold, italic, size and colour; an image is a one-character mark in the text, a hyperlink a blue underlined range.
    /// Images and hyperlinks keep their place while text before them changes.
    /// </summary>
    public class Document
    {
        /// <summary>What stands in the text for an image.</summary>
        internal const string ImageMark = "\u25A0";

        private readonly RichTextBox box;
        private readonly List<DocumentRange> anchored = new List<DocumentRange>();

        internal Document(RichTextBox box)
        {
            this.box = box;
            Images = new DocumentImageCollection(this);
            Hyperlinks = new HyperlinkCollection(this);
        }

        public DocumentRange Range => new DocumentRange(0, box.TextLength);

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(box.SelectionStart); }
            set { box.Select(value.ToInt(), 0); }
        }

        public DocumentImageCollection Images { get; }

        public HyperlinkCollection Hyperlinks { get; }

        public DocumentRange AppendText(string text) => InsertText(Range.End, text);

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int at = position.ToInt();
            int before = box.TextLength;
            box.Select(at, 0);
            box.SelectedText = text;
            int length = box.TextLength - before;
            foreach (var range in anchored)
                if (range.start >= at)
                    range.start += length;
            return new DocumentRange(at, length);
        }

        public void Delete(DocumentRange range)
        {
            box.Select(range.start, range.length);
            box.SelectedText = string.Empty;
            anchored.RemoveAll(r => r.start >= range.start && r.start + r.length <= range.start + range.length);
            foreach (var other in anchored)
                if (other.start >= range.start + range.length)
                    other.start -= range.length;
        }

        public DocumentRange CreateRange(int start, int length) => new DocumentRange(start, length);

        public string GetText(DocumentRange range)
        {
            string text = box.Text;
            int start = System.Math.Max(0, System.Math.Min(range.start, text.Length));
            return text.Substring(start, System.Math.Min(range.length, text.Length - start));
        }

        public void BeginUpdate()
        {
            box.SuspendLayout();
        }

        public void EndUpdate()
        {
            box.ResumeLayout();
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties(range);

        /// <summary>Gives the range what was set on its character properties.</summary>
        public void EndUpdateCharacters(CharacterProperties properties)
        {
            box.Select(properties.Range.start, properties.Range.length);
            Font font = box.SelectionFont ?? box.Font;
            FontStyle style = font.Style;
            if (properties.Bold.HasValue)
                style = properties.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
            if (properties.Italic.HasValue)
                style = properties.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
            if (properties.Underline)
                style |= FontStyle.Underline;
            box.SelectionFont = new Font(font.FontFamily, properties.FontSize ?? font.Size, style);
            if (properties.ForeColor.HasValue)
                box.SelectionColor = properties.ForeColor.Value;
            box.Select(box.TextLength, 0);
        }

        /// <summary>A range that follows the edits of the text before it.</summary>
        internal DocumentRange Anchor(DocumentRange range)
        {
            var kept = new DocumentRange(range.start, range.length);
            anchored.Add(kept);
            return kept;
        }

        internal bool IsAnchored(DocumentRange range) => anchored.Contains(range);
    }
}
