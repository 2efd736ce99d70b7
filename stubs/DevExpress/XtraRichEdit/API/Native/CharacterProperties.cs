// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>How a range's characters look; what is set is given to the range by Document.EndUpdateCharacters.</summary>
    public class CharacterProperties
    {
        internal CharacterProperties(DocumentRange range)
        {
            Range = range;
        }

        internal DocumentRange Range { get; }

        internal bool Underline { get; set; }

        public bool? Bold { get; set; }

        public bool? Italic { get; set; }

        public float? FontSize { get; set; }

        public Color? ForeColor { get; set; }
    }
}
