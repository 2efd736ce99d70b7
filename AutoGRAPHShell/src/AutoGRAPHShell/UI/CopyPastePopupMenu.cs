/*
 * Builds a DevExpress context menu of insert, delete, copy, cut and paste commands and exposes
 * each item as a public field so callers can attach click handlers. The constructor first forces
 * the manager to initialize, then makes sure the manager has images, and only then adds the items.
 * The captions come from the supplied CommonFields. The number passed with each item is an index
 * into the manager's image collection, so the order of the Add calls in SetImages fixes which
 * picture each item shows.
 */
namespace AutoGRAPHShell.UI{
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraBars;
using AGInterfaces.Localization;

    using System.Windows.Forms;

    public class CopyPastePopupMenu : PopupMenu
    {
        public BarItem InsertButton;
        public BarItem InsertDirectoryButton;
        public BarItem DeleteButton;
        public BarItem CopyButton;
        public BarItem CutButton;
        public BarItem PasteButton;

        internal CopyPastePopupMenu(BarManager manager, CommonFields fields, bool isInsertFileShow = false) : base(manager)
        {
            manager.ForceInitialize();
            this.SetImages();
            this.MenuInit(fields, isInsertFileShow);
        }
        private void SetImages()
        {
            // If the manager already holds an ImageCollection, it is kept as is, and the item
            // indices point into that existing collection. Any other value, including one that is
            // not an ImageCollection, is replaced below.
            ImageCollection imageCollection = base.Manager.Images as ImageCollection;
            if (imageCollection != null)
            {
                return;
            }
            ImageCollection imageCollection2 = new ImageCollection();
            imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("images/edit/find_16x16.png"), "Find");
            imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("images/edit/replace_16x16.png"), "Replace");
            imageCollection2.Images.Add(ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), "Paste");
            imageCollection2.Images.Add(ImageResourceCache.Default.GetImage(global::StringDecoder.DecodeString("", 59732)), "Cut");
            imageCollection2.Images.Add(ImageResourceCache.Default.GetImage(global::StringDecoder.DecodeString("", 58945)), "Delete");
            // The Add order fixes the positions: 0 Find, 1 Replace, 2 Paste, 3 Cut, 4 Delete. The
            // keys are set again by those same positions.
            imageCollection2.Images.SetKeyName(0, "Find");
            imageCollection2.Images.SetKeyName(1, "Replace");
            imageCollection2.Images.SetKeyName(2, "Paste");
            imageCollection2.Images.SetKeyName(3, "Cut");
            imageCollection2.Images.SetKeyName(4, "Delete");
            base.Manager.Images = imageCollection2;
        }
        private void MenuInit(CommonFields fields, bool isInsertFileShow = false)
        {
            BarItem barItem = base.AddItem(new BarButtonItem(base.Manager, fields.str_Insert, 0)
            {
                ShortcutKeyDisplayString = "Ctrl+Ins"
            }).Item;
            this.InsertButton = barItem;
            // When isInsertFileShow is false, InsertDirectoryButton stays null, so callers must
            // check it before attaching handlers.
            if (isInsertFileShow)
            {
                this.InsertDirectoryButton = base.AddItem(new BarButtonItem(base.Manager, fields.str_InsertDirectory, 0)
                {
                    ShortcutKeyDisplayString = "Shift+Ins"
                }).Item;
            }
            this.DeleteButton = base.AddItem(new BarButtonItem(base.Manager, fields.str_Delete, 1)
            {
                ShortcutKeyDisplayString = "Alt+Bksp"
            }).Item;
            BarItemLink folderEx = base.AddItem(new BarButtonItem(base.Manager, fields.str_Copy, 2)
            {
                ShortcutKeyDisplayString = "Ctrl+C"
            });
            // BeginGroup draws a separator above Copy, which splits the clipboard commands from
            // insert and delete.
            folderEx.BeginGroup = true;
            this.CopyButton = folderEx.Item;
            this.CutButton = base.AddItem(new BarButtonItem(base.Manager, fields.str_Cut, 3)
            {
                ShortcutKeyDisplayString = "Shift+Del"
            }).Item;
            this.PasteButton = base.AddItem(new BarButtonItem(base.Manager, fields.str_Paste, 4)
            {
                ShortcutKeyDisplayString = "Shift+Ins"
            }).Item;
        }
    }
}
