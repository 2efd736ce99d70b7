/*
 * Builds a DevExpress context menu with insert, optional insert-directory, delete, copy, cut and
 * paste items, and exposes each item through a public field so owners can attach handlers. The
 * constructor forces the bar manager to initialize, installs an image collection on the manager
 * only if it has none, then adds the buttons. Each button's image index points by position into
 * the manager's collection.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using AGInterfaces.Localization;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI
{
    public class CopyPastePopupMenu : PopupMenu
    {
        public BarItem InsertButton;
        public BarItem InsertDirectoryButton;
        public BarItem DeleteButton;
        public BarItem CopyButton;
        public BarItem CutButton;
        public BarItem PasteButton;

        /// <summary>
        /// fields supplies the captions; when withInsertDirectory is false, InsertDirectoryButton
        /// stays null.
        /// </summary>
        internal CopyPastePopupMenu(BarManager manager, CommonFields fields, bool withInsertDirectory = false) : base(manager)
        {
            manager.ForceInitialize();
            // Create Images list

            CreateImages();
            CreateButtons(fields, withInsertDirectory);
        }

        private void CreateImages()
        {
            // Доступ к Images осуществляется через Manager
            if (Manager.Images is ImageCollection is_manager) return;
            // Reached only when the manager has no ImageCollection yet; the five entries take
            // indices 0 to 4 in insertion order, and CreateButtons refers to them by those
            // positions.
            ImageCollection images = new ImageCollection();
            images.Images.Add(DevExpress.Images.ImageResourceCache.Default.GetImage("add image"), "delete image");
            images.Images.SetKeyName(0, "delete image");
            images.Images.Add(DevExpress.Images.ImageResourceCache.Default.GetImage("delete image"), "copy image");
            images.Images.SetKeyName(1, "copy image");
            images.Images.Add(DevExpress.Images.ImageResourceCache.Default.GetImage("paste image"), "paste image");
            images.Images.SetKeyName(2, "paste image");
            images.Images.Add(DevExpress.Images.ImageResourceCache.Default.GetImage("directory image"), "cut image");
            images.Images.SetKeyName(3, "cut image");
            images.Images.Add(DevExpress.Images.ImageResourceCache.Default.GetImage("insert image"), "insert image");
            images.Images.SetKeyName(4, "insert image");
            Manager.Images = images;
        }

        /// <summary>
        /// Items appear in the order they are added: insert, optional insert directory, delete,
        /// then copy, cut and paste. ShortcutKeyDisplayString only sets the text shown beside an
        /// item; no key is bound here.
        /// </summary>
        private void CreateButtons(CommonFields fields, bool withInsertDirectory)
        {
            // Insert and insert directory both use image index 0.
            BarItem insert_button = AddItem(new BarButtonItem(Manager, fields.str_Insert, 0)
            {ShortcutKeyDisplayString = "INSERT"}).Item;
            if (withInsertDirectory)
            {
                InsertDirectoryButton = AddItem(new BarButtonItem(Manager, fields.str_InsertDirectory, 0)
                {ShortcutKeyDisplayString = "Ctrl+I"}).Item;
            }

            DeleteButton = AddItem(new BarButtonItem(Manager, fields.str_Delete, 1)
            {ShortcutKeyDisplayString = "DELETE"}).Item;
            var copy_button = AddItem(new BarButtonItem(Manager, fields.str_Copy, 2)
            { ShortcutKeyDisplayString = "Ctrl+C" });
            CopyButton = copy_button.Item;
            // BeginGroup on the copy link draws a separator, splitting the clipboard commands from
            // insert and delete.
            copy_button.BeginGroup = true;
            CutButton = AddItem(new BarButtonItem(Manager, fields.str_Cut, 3)
            { ShortcutKeyDisplayString = "Ctrl+X" }).Item;
            PasteButton = AddItem(new BarButtonItem(Manager, fields.str_Paste, 4)
            { ShortcutKeyDisplayString = "Ctrl+V" }).Item;
            InsertButton = insert_button;
        }
    }
}
