// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Appearances of a gallery's items.</summary>
    public class GalleryAppearances
    {
        public StateAppearances ItemCaptionAppearance { get; } = new StateAppearances();

        public StateAppearances ItemDescriptionAppearance { get; } = new StateAppearances();
    }
}
