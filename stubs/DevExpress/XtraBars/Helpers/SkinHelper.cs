// Stand-in for DevExpress.XtraBars.Helpers.SkinHelper (DevExpress WinForms suite): fills a menu with the skins
// the user may choose; the stand-in draws plain Windows Forms, so its one skin is the default one, always chosen.
namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        public const string DefaultSkinName = "DevExpress Style";

        /// <summary>Adds an item for each skin to the menu.</summary>
        public static void InitSkinPopupMenu(BarSubItem menu)
        {
            BarCheckItem item = new BarCheckItem { Caption = DefaultSkinName, Checked = true };
            item.ItemClick += (sender, e) => item.Checked = true;
            menu.AddItems(new BarItem[] { item });
        }
    }
}
