/*
 * Builds DevExpress bar items from the AGBarItem entries a module supplies, keeps them in step
 * with those entries, and tears them down again. CreateBarItems walks the entry tree recursively
 * and makes one bar item per entry. It stores the entry in the item's Tag and subscribes handlers
 * on the entry, so later changes reach the bar item through getBarItemOfBar. RemoveModuleBar,
 * DetachLinks and OnMenuItemsCleared undo the same handlers and remove the items from barManager.
 * ReleaseModuleView unhooks a module view from its panels and menu item, and the Link methods read
 * the desktops menu, whose item Tags hold a Tuple<string, string>.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using AGD = AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : Classes.CustomMainForm, AGInterfaces.IProgressStatus
    {
        #region Modules

        /// <summary>
        /// Remove module-specific menu groups and items from the main menu
        /// </summary>
        /// <param name="install">The InstalledModule object representing the module</param>
        internal void RemoveModuleBar(UI.Classes.InstalledModule install)
        {
            // Get the bar for the module
            Bar bar = install.ShellBar;
            // A module without a bar has nothing to remove, and nothing is disposed.
            if (bar == null) return;

            // IndexOf gives -1 when the bar is not registered with this manager; its links are
            // then left alone, but the bar is still disposed below.
            int barIndex = barManager.Bars.IndexOf(bar);

            // Remove the bar from the manager and dispose the bar
            if (barIndex >= 0)
            {
                barManager.Bars.RemoveAt(barIndex);
                // BeginUpdate and EndUpdate bracket the detaching so the bar is not laid out again
                // after each removed link.
                bar.BeginUpdate();
                LinksInfo linkins = bar.LinksPersistInfo;
                DetachLinks(linkins);
                bar.EndUpdate();
            }
            bar.Dispose();
        }

        /// <summary>
        /// Remove tool items recursively
        /// </summary>
        /// <param name="links">LinksInfo</param>
        private void DetachLinks(LinksInfo links)
        {
            // cycle through the items
            while (links != null && links.Count > 0)
            {
                // No index advances, so the loop ends only because removing the item from
                // barManager.Items drops its link from this collection; links[0] is then the next
                // entry.
                BarItem item = links[0].Item;
                // detach the item event handlers and remove the item from the Items collection
                item.ItemClick -= OnAgBarButtonClick;
                // Tag holds the entry set by CreateBarItems; these four removals mirror its four
                // subscriptions, so the entry no longer calls into this form.
                if (item.Tag is AGD.AGBarItem agItem)
                {
                    agItem.CaptionChanged -= UpdateBarItemHint;
                    agItem.ImageOptionsChanged -= OnImageOptionsChanged;
                    agItem.VisibleChanged -= OnVisibleChanged;
                    agItem.EnabledChanged -= OnEnabledChanged;
                }
                barManager.Items.Remove(item);
                // Check items and sub menus carry one more handler each; sub menus also own nested
                // links, which are detached recursively inside their own update bracket.
                if (item is BarCheckItem)
                {
                    ((BarCheckItem)item).CheckedChanged -= OnAgBarCheckClick;
                }
                else if (item is BarSubItem)
                {
                    ((BarSubItem)item).Popup -= OnAgBarMenuPopup;
                    ((BarSubItem)item).BeginUpdate();
                    DetachLinks(((BarSubItem)item).LinksPersistInfo);
                    ((BarSubItem)item).EndUpdate();
                }
            }
        }

        /// <summary>
        /// Releases the view of a module from its dock panels and menu item.
        /// </summary>
        /// <param name="caption">The module view to release</param>
        internal void ReleaseModuleView(ModuleCaption caption)
        {
            // Clearing the dock style lets the hosted control be placed elsewhere without keeping
            // its old docking.
            caption.HostedControl.Dock = DockStyle.None;

            // AnchorControl is either a panel of this form's dockManager, which is removed from
            // the manager, or a plain container, which only loses the hosted control; its Tag is
            // cleared in both cases.
            if (caption.AnchorControl is DockPanel anchorPanel)
            {
                anchorPanel.Tag = null;
                dockManager.RemovePanel(anchorPanel);
            }
            else if (caption.AnchorControl != null)
            {
                caption.AnchorControl.Tag = null;
                caption.AnchorControl.Controls.Remove(caption.HostedControl);
            }

            // Same pattern as the anchor, but these panels belong to the full-screen window's dock
            // manager, not this form's.
            if (caption.TitleControl is DockPanel titlePanel)
            {
                titlePanel.Tag = null;
                AppStartup.FullScreenWindow.dockManager.RemovePanel(titlePanel);
            }
            else if (caption.TitleControl != null)
            {
                caption.TitleControl.Tag = null;
                caption.TitleControl.Controls.Remove(caption.HostedControl);
            }

            // Direct cast: SiteComponent must be null or a BarCheckItem, or an
            // InvalidCastException is thrown.
            BarCheckItem siteItem = (BarCheckItem)caption.SiteComponent;
            if (siteItem != null)
            {
                siteItem.Tag = null;
                siteItem.ItemClick -= OnModuleViewItemClick;
                barManager.Items.Remove(siteItem);
            }

            // Clearing every reference leaves the caption detached from the module, its control
            // and all its UI pieces.
            caption.OwnerModule = null;
            caption.HostedControl = null;
            caption.AnchorControl = null;
            caption.TitleControl = null;
            caption.SiteComponent = null;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Creates bar items for the given module menu entries and attaches their event handlers.
        /// </summary>
        /// <param name="module">The module whose bar receives the items when no parent menu is given</param>
        /// <param name="items">The module menu entries</param>
        /// <param name="parentMenu">The sub menu receiving the items</param>
        /// <param name="parentItem">The module menu entry owning the sub menu</param>
        internal void CreateBarItems(UI.Classes.InstalledModule module, AGD.AGBarItem[] items, DevExpress.XtraBars.BarSubItem parentMenu = null, AGD.AGBarMenu parentItem = null)
        {
            // The update bracket covers the sub menu when recursing, or else the module's bar, and
            // closes at the end of the method. With parentMenu null, module and its ShellBar must
            // be non-null.
            if (parentMenu != null) parentMenu.BeginUpdate(); else module.ShellBar.BeginUpdate();

            foreach (AGD.AGBarItem item in items)
            {
                DevExpress.XtraBars.BarItem currentBarItem = null;

                if (item is AGD.AGBarMenu)
                {
                    AGD.AGBarMenu ensureType = item as AGD.AGBarMenu;
                    // These are assignments, not subscriptions, so later add and clear calls on
                    // the menu come back to this form and replace any earlier callbacks.
                    ensureType.ItemsAdded = OnMenuItemsAdded;
                    ensureType.ItemsCleared = OnMenuItemsCleared;
                    DevExpress.XtraBars.BarSubItem cachedBarItem = new DevExpress.XtraBars.BarSubItem()
                    {
                        PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu
                    };
                    cachedBarItem.Popup += OnAgBarMenuPopup;
                    // Children are built into the new sub item before it is linked to its own
                    // parent. parentItem passes through unchanged, so in a top-level call the
                    // nested entries still take their provider and module from the
                    // InstalledModule.
                    if (ensureType.Items != null) CreateBarItems(module, ensureType.Items, cachedBarItem, parentItem);
                    // Sub menus added later through OnMenuItemsAdded show caption and glyph; other
                    // sub menus show only the caption in menus.
                    if (parentItem != null) cachedBarItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    currentBarItem = cachedBarItem;
                }
                else if (item is AGD.AGBarCheck)
                {
                    AGD.AGBarCheck ensureType = item as AGD.AGBarCheck;
                    // These delegates let the entry read and write the checked state of its bar
                    // item instead of a copy. The initial Checked and GroupIndex are copied once
                    // below.
                    ensureType.GetChecked = GetItemChecked;
                    ensureType.SetChecked = SetItemChecked;
                    currentBarItem = new DevExpress.XtraBars.BarCheckItem()
                    {
                        Checked = ensureType.Checked,
                        GroupIndex = ensureType.GroupIndex
                    };
                    (currentBarItem as DevExpress.XtraBars.BarCheckItem).CheckedChanged += OnAgBarCheckClick;
                }
                else if (item is AGD.AGBarButton)
                {
                    currentBarItem = new DevExpress.XtraBars.BarButtonItem();
                }
                else
                {
                    currentBarItem = new DevExpress.XtraBars.BarStaticItem();
                }

                // Top-level entries inherit from the InstalledModule, and entries added to an
                // existing menu inherit from that menu's entry. OnMenuItemsAdded can therefore
                // pass a null module.
                if (parentItem == null)
                {
                    item.ShellProvider = module.ShellProvider;
                    item.Module = module.Module;
                }
                else
                {
                    item.ShellProvider = parentItem.ShellProvider;
                    item.Module = parentItem.Module;
                }
                item.CaptionChanged += UpdateBarItemHint;
                item.ImageOptionsChanged += OnImageOptionsChanged;
                item.VisibleChanged += OnVisibleChanged;
                item.EnabledChanged += OnEnabledChanged;
                currentBarItem.Manager = barManager;

                // Items placed directly on the bar get the caption only as a hint. Items inside a
                // menu show it as their caption.
                if (parentMenu == null)
                {
                    currentBarItem.Hint = item.Caption;
                }
                else
                {
                    currentBarItem.Caption = item.Caption;
                }
                ApplyImageOptions(currentBarItem, item.ImageOptions);
                currentBarItem.Visibility = item.Visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                currentBarItem.Enabled = item.Enabled;
                // The Tag back-reference is what DetachLinks reads to find the entry whose
                // handlers it removes.
                currentBarItem.Tag = item;
                currentBarItem.ItemClick += OnAgBarButtonClick;

                // AddItem returns the new link. Setting BeginGroup on it starts a group before the
                // item.
                barManager.Items.Add(currentBarItem);
                if (parentMenu == null)
                {
                    module.ShellBar.AddItem(currentBarItem).BeginGroup = item.BeginGroup;
                }
                else
                {
                    parentMenu.AddItem(currentBarItem).BeginGroup = item.BeginGroup;
                }
            }

            if (parentMenu != null) parentMenu.EndUpdate(); else module.ShellBar.EndUpdate();
        }

        /// <summary>
        /// Only the raster image, the SVG image and the SVG size are copied; other image settings
        /// of the bar item are left as they are.
        /// </summary>
        private static void ApplyImageOptions(BarItem bar, AGD.AgImageOptions opt)
        {
            bar.ImageOptions.Image = opt.Image;
            bar.ImageOptions.SvgImage = opt.SvgImage;
            bar.ImageOptions.SvgImageSize = opt.SvgImageSize;
        }

        /// <summary>
        /// Like the visible and enabled handlers below, this copies one property from the entry to
        /// its bar item. The change is ignored when no bar item is found for the entry.
        /// </summary>
        private void OnImageOptionsChanged(object sender, EventArgs e)
        {
            if (sender is AGD.AGBarItem bar)
            {
                if (getBarItemOfBar(bar) is DevExpress.XtraBars.BarItem bus)
                {
                    ApplyImageOptions(bus, bar.ImageOptions);
                }
            }
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (sender is AGD.AGBarItem bar)
            {
                if (getBarItemOfBar(bar) is DevExpress.XtraBars.BarItem bus)
                {
                    bus.Visibility = bar.Visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
        }

        private void OnEnabledChanged(object sender, EventArgs e)
        {
            if (sender is AGD.AGBarItem bar)
            {
                if (getBarItemOfBar(bar) is DevExpress.XtraBars.BarItem bus)
                {
                    bus.Enabled = bar.Enabled;
                }
            }
        }

        /// <summary>
        /// Reports unchecked when no check item is found for the entry.
        /// </summary>
        private bool GetItemChecked(AGD.AGBarCheck check)
        {
            DevExpress.XtraBars.BarCheckItem item = getBarItemOfBar(check) as DevExpress.XtraBars.BarCheckItem;
            if (item == null) return false;
            return item.Checked;
        }

        private void SetItemChecked(AGD.AGBarCheck check, bool value)
        {
            if (getBarItemOfBar(check) is DevExpress.XtraBars.BarCheckItem item)
            {
                item.Checked = value;
            }
        }

        /// <summary>
        /// The module argument is null, but it is never used here because parentMenu and parentItem
        /// are both set. The new items land in the existing sub menu.
        /// </summary>
        private void OnMenuItemsAdded(AGD.AGBarMenu menu, AGD.AGBarItem[] items)
        {
            if (getBarItemOfBar(menu) is DevExpress.XtraBars.BarSubItem subItem)
            {
                CreateBarItems(null, items, subItem, menu);
            }
        }

        /// <summary>
        /// Removes all child items and their handlers but keeps the sub menu itself.
        /// </summary>
        private void OnMenuItemsCleared(AGD.AGBarMenu menu)
        {
            if (getBarItemOfBar(menu) is DevExpress.XtraBars.BarSubItem subItem)
            {
                subItem.BeginUpdate();
                DetachLinks(subItem.LinksPersistInfo);
                subItem.EndUpdate();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the name stored with the desktop menu link at the given position.
        /// </summary>
        internal string GetLinkName(int index)
        {
            // The Tag must be a Tuple<string, string>, and Item1 is the name returned. The index
            // counts all links, including those after the first group.
            return ((Tuple<string, string>)desktopsMenu.LinksPersistInfo[index].Item.Tag).Item1;
        }

        /// <summary>
        /// Returns the captions of the desktop menu links before the first group.
        /// </summary>
        internal string[] GetLinkNames()
        {
            List<string> menuShellItemsSp = new List<string>();
            foreach (LinkPersistInfo link in desktopsMenu.LinksPersistInfo)
            {
                // Stops at the first link that begins a group, so only the leading block is
                // returned. An empty array results if the first link begins a group.
                if (link.BeginGroup) break;
                menuShellItemsSp.Add(link.Item.Caption);
            }
            return menuShellItemsSp.ToArray();
        }

        /// <summary>
        /// Returns the names stored with the desktop menu links before the first group.
        /// </summary>
        internal string[] GetLinkTagNames()
        {
            List<string> menuShellItemsSp = new List<string>();
            foreach (LinkPersistInfo link in desktopsMenu.LinksPersistInfo)
            {
                if (link.BeginGroup) break;
                // Same stop rule as GetLinkNames. The cast throws if a leading link's Tag is not a
                // Tuple<string, string>.
                menuShellItemsSp.Add(((Tuple<string, string>)link.Item.Tag).Item1);
            }
            return menuShellItemsSp.ToArray();
        }

        #endregion
    }
}
