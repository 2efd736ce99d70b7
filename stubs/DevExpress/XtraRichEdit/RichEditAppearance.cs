// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;

namespace DevExpress.XtraRichEdit
{
    /// <summary>Appearance of a rich text editor: Text is how its text area looks.</summary>
    public class RichEditAppearance
    {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }
}
