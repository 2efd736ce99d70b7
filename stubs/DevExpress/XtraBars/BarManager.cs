// Stand-in for DevExpress.XtraBars.BarManager: owns the bar items, shows its bars in its dock controls and
// hooks pop-up menus to controls (SetPopupContextMenu: a right click opens the menu); a key pressed in its form
// clicks the item it is the shortcut of.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize, IMessageFilter
    {
        public bool CloseButtonAffectAllTabs { get; set; }
        /// <summary>The controller that shows the hints of the manager's items.</summary>
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        /// <summary>Menu display options (menus always show in full here).</summary>
        public bool ShowFullMenusAfterDelay { get; set; }
        public bool ShowShortcutInScreenTips { get; set; }
        /// <summary>Raised before a shortcut clicks an item; Cancel stops the click.</summary>
        public event ShortcutItemClickEventHandler ShortcutItemClick;
        private readonly Dictionary<Control, PopupMenu> popupMenus = new Dictionary<Control, PopupMenu>();
        private bool initializing;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The bar shown as the form's main menu, and the one shown as its status bar.</summary>
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public bool ShowScreenTipsInMenus { get; set; }
        /// <summary>Menus show every link (true) or the recently used ones first; the menus here always show all.</summary>
        public bool ShowFullMenus { get; set; }
        /// <summary>The dock manager whose panels the bars share the form with.</summary>
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }

        private int updateCount;

        /// <summary>Bars added between BeginUpdate and EndUpdate are shown at EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                ShowBars();
        }

        public BarItems Items { get; }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        private Control form;

        /// <summary>The form whose keys reach the items' shortcuts.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                Application.RemoveMessageFilter(this);
                if (value != null)
                    Application.AddMessageFilter(this);
            }
        }

        /// <summary>A key pressed in the form (in any of its controls) clicks the enabled, shown item it is the shortcut of,
        /// before the control gets the key; ShortcutItemClick may cancel the click, and the key then goes on.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            var target = (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && form != null ? Control.FromChildHandle(m.HWnd) : null;
            if (target == null || target != form && !form.Contains(target))
                return false;
            var keys = (Keys)(int)m.WParam | Control.ModifierKeys;
            var item = Items.FirstOrDefault(i => i.ItemShortcut?.Key == keys && i.Enabled && i.IsShown);
            if (item == null)
                return false;
            var args = new ShortcutItemClickEventArgs(item);
            ShortcutItemClick?.Invoke(this, args);
            if (!args.Cancel)
                item.PerformClick();
            return !args.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }

        public object Images { get; set; }
        /// <summary>Images for large item glyphs (the bars here show the small ones).</summary>
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        /// <summary>Whether the bars hide when merged into a parent's (nothing merges here; kept as a setting).</summary>
        public bool HideBarsWhenMerging { get; set; } = true;
        public bool UseAltKeyForMenu { get; set; } = true;
        public bool UseF10KeyForMenu { get; set; } = true;
        /// <summary>Delay (ms) before a sub menu opens or closes when hovered; the ToolStrip menus here open on their own timing.</summary>
        public virtual int SubMenuOpenCloseInterval => 0;
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

        /// <summary>The link of the bar edit item whose editor changed last.</summary>
        public BarEditItemLink ActiveEditItemLink { get; internal set; }

        /// <summary>Makes a right click on the control open the menu (null removes the menu).</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (popupMenus.ContainsKey(control))
                control.MouseUp -= ControlMouseUp;
            popupMenus.Remove(control);
            if (menu == null)
                return;
            popupMenus[control] = menu;
            control.MouseUp += ControlMouseUp;
        }

        public PopupMenu GetPopupContextMenu(Control control)
        {
            PopupMenu menu;
            return popupMenus.TryGetValue(control, out menu) ? menu : null;
        }

        private void ControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var control = (Control)sender;
            GetPopupContextMenu(control)?.ShowPopup(control.PointToScreen(e.Location));
        }

        /// <summary>Puts each bar into the dock control on its side.</summary>
        internal void ShowBars()
        {
            if (initializing || updateCount > 0)
                return;
            foreach (var bar in Bars)
            {
                var dock = bar.DockStyle == BarDockStyle.Standalone && bar.StandaloneBarDockControl != null
                    ? bar.StandaloneBarDockControl
                    : DockControls.FirstOrDefault(d => (int)d.Dock == DockOf(bar.DockStyle));
                bar.Show(dock);
            }
        }

        private static int DockOf(BarDockStyle style)
        {
            switch (style)
            {
                case BarDockStyle.Left: return (int)DockStyle.Left;
                case BarDockStyle.Right: return (int)DockStyle.Right;
                case BarDockStyle.Bottom: return (int)DockStyle.Bottom;
                default: return (int)DockStyle.Top;
            }
        }

        /// <summary>Ends the manager's initialisation now: its bars are shown in their dock controls.</summary>
        public void ForceInitialize()
        {
            initializing = false;
            ShowBars();
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            ShowBars();
        }
    }
}
