// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Skins
{
    /// <summary>The images of a skin element (e.g. the states of a check box, one image per state).</summary>
    public class SkinImage
    {
        private readonly DevExpress.Utils.ImageCollection images = new DevExpress.Utils.ImageCollection();

        public DevExpress.Utils.ImageCollection GetImages()
        {
            return images;
        }
    }
}
