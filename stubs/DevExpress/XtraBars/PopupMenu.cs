// Stand-in for DevExpress.XtraBars.PopupMenu: a context menu of bar items, built as a ContextMenuStrip each time
// it opens (after BeforePopup, which may cancel it).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize, BarLinksHolder
    {
        private ContextMenuStrip strip;

        public PopupMenu() { }

        public PopupMenu(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>A menu of the manager's items.</summary>
        public PopupMenu(BarManager manager)
        {
            Manager = manager;
        }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        /// <summary>Adds a link to the item at the end of the menu.</summary>
        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public bool ShowCaption { get; set; }

        public BarItemLinkCollection ItemLinks => new BarItemLinkCollection(LinksPersistInfo);

        public event CancelEventHandler BeforePopup;
        /// <summary>Raised as the menu opens (after BeforePopup let it).</summary>
        public event EventHandler Popup;
        /// <summary>Raised when the opened menu closes.</summary>
        public event EventHandler CloseUp;

        /// <summary>Opens the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var args = new CancelEventArgs();
            BeforePopup?.Invoke(this, args);
            if (args.Cancel)
                return;
            LinksPersistInfo.Holder = this;
            Popup?.Invoke(this, EventArgs.Empty);
            strip?.Dispose();
            strip = new ContextMenuStrip();
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            ItemLinks.AddTo(strip.Items, true);
            strip.Show(screenPoint);
        }

        /// <summary>Closes the menu, which lets the keyboard go: Mono's Close keeps the closed strip as the keyboard's capture
        /// (only its Dismiss, what a click on an item or Escape runs, lets it go), and the next key in a modal window then
        /// went to that strip, once disposed an ObjectDisposedException.</summary>
        public void HidePopup()
        {
            if (strip == null)
                return;
            var dismiss = typeof(ToolStripDropDown).GetMethod("Dismiss", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(ToolStripDropDownCloseReason) }, null);
            if (dismiss != null)
                dismiss.Invoke(strip, new object[] { ToolStripDropDownCloseReason.CloseCalled });
            else
                strip.Close();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                strip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
