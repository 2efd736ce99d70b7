/*
 * Mirrors shell-independent AGBarItem models as DevExpress bar items and keeps the two in step.
 * BuildBarItems creates one DevExpress item per model and stores the model in its Tag. It
 * subscribes to the model's change events and hands the model callbacks (ItemsAdded, ItemsCleared,
 * GetChecked, SetChecked) that reach back into the form. Every handler and callback finds its
 * DevExpress item through FindBarItem's Tag search. DetachLinkItems reverses those subscriptions
 * and removes items from barManager, recursing into submenus. Module panel teardown and read
 * helpers for the language menu round out the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AGInterfaces.UI;

using AutoGRAPHShell.UI.Classes;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace AutoGRAPHShell.UI {
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

    partial class MainForm {
        /// <summary>
        /// Scans barManager.Items in order and returns the first item whose Tag is this exact model
        /// object, or null. Tag is typed as object, so the match is by reference, and the cost
        /// grows with the number of registered items.
        /// </summary>
        DevExpress.XtraBars.BarItem FindBarItem(AGBarItem aGBarItem) {
            DevExpress.XtraBars.BarItem barItem = null;
            foreach (DevExpress.XtraBars.BarItem item in barManager.Items)
                if (item.Tag == aGBarItem) {
                    barItem = item;
                    break;
                }

            return barItem;
        }
        /// <summary>
        /// Both Hint and Caption are updated because BuildBarItems sets only one of them, depending
        /// on whether the item sits on a toolbar or in a submenu.
        /// </summary>
        void OnBarItemCaptionChanged(object sender, EventArgs e) {
            var barItem = sender as AGBarItem;
            if (barItem != null) {
                DevExpress.XtraBars.BarItem button = FindBarItem(barItem);
                if (button != null) {
                    button.Hint = barItem.Caption;
                    button.Caption = barItem.Caption;
                }
            }
        }
        void OnBarItemImageOptionsChanged(object sender, EventArgs e) {
            var barItem = sender as AGBarItem;
            if (barItem != null) {
                DevExpress.XtraBars.BarItem button = FindBarItem(barItem);
                if (button != null) {
                    BarItemEx(button, barItem.ImageOptions);
                }
            }
        }
        /// <summary>
        /// Uses the same Visible to Always/Never mapping that BuildBarItems applies at creation.
        /// </summary>
        void OnBarItemVisibilityChanged(object sender, EventArgs e) {
            var barItem = sender as AGBarItem;
            if (barItem != null) {
                DevExpress.XtraBars.BarItem button = FindBarItem(barItem);
                if (button != null) {
                    button.Visibility = barItem.Visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
        }
        void OnBarItemEnabledChanged(object sender, EventArgs e) {
            var barItem = sender as AGBarItem;
            if (barItem != null) {
                DevExpress.XtraBars.BarItem button = FindBarItem(barItem);
                if (button != null) {
                    button.Enabled = barItem.Enabled;
                }
            }
        }
        /// <summary>
        /// Reports false when no BarCheckItem carries this model, for example after DetachLinkItems
        /// has removed it, so the model's GetChecked callback stays callable.
        /// </summary>
        bool GetBarCheckChecked(AGBarCheck barItem) {
            var barCheck = FindBarItem(barItem) as DevExpress.XtraBars.BarCheckItem;
            return barCheck == null ? false : barCheck.Checked;
        }
        /// <summary>
        /// A missing item is ignored silently rather than treated as an error.
        /// </summary>
        void SetBarCheckChecked(AGBarCheck barItem, bool flag) {
            var barCheck = FindBarItem(barItem) as DevExpress.XtraBars.BarCheckItem;
            if (barCheck != null)
                barCheck.Checked = flag;
        }
        /// <summary>
        /// The module argument is null here, which is safe only because barSpecialMenu and
        /// aGBarMenu are both non-null. In that case BuildBarItems takes ShellProvider and Module
        /// from the menu model and updates the submenu instead of a module bar.
        /// </summary>
        void OnMenuItemsAdded(AGBarMenu aGBarMenu, AGBarItem[] aGBarItems) {
            var barSpecialMenu = FindBarItem(aGBarMenu) as DevExpress.XtraBars.BarSubItem;
            if (barSpecialMenu != null)
                BuildBarItems(null, aGBarItems, barSpecialMenu, aGBarMenu);
        }
        /// <summary>
        /// Removes every link and its item under the submenu, but keeps the BarSubItem itself, so
        /// ItemsAdded can later refill it.
        /// </summary>
        void OnMenuItemsCleared(AGBarMenu aGBarMenu) {
            var barMenu = FindBarItem(aGBarMenu) as DevExpress.XtraBars.BarSubItem;
            if (barMenu != null) {
                barMenu.BeginUpdate();
                DetachLinkItems(barMenu.LinksPersistInfo);
                barMenu.EndUpdate();
            }
        }

        /// <summary>
        /// Создать пункты меню AutoGRAPH
        /// </summary>
        internal void BuildBarItems(InstalledModule module, AGBarItem[] aGBarItems, BarSubItem barSpecialMenu = null, AGBarMenu aGBarMenu = null) {
            // Top-level calls, where barSpecialMenu is null, need a non-null module with a
            // ShellBar. The BeginUpdate/EndUpdate pair batches the layout changes for the whole
            // loop.
            if (barSpecialMenu == null)
                module.ShellBar.BeginUpdate();
            else
                barSpecialMenu.BeginUpdate();

            foreach (var aGBarItem in aGBarItems) {
                DevExpress.XtraBars.BarItem barItem;
                // Menu models become BarSubItem and check models become BarCheckItem. AGBarButton
                // becomes BarButtonItem, and any other model falls back to a non-clickable
                // BarStaticItem.
                if (aGBarItem is AGBarMenu) {
                    BarSubItem barSubItem = new DevExpress.XtraBars.BarSubItem() {
                        PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu,
                    };

                    var barMenu = (AGBarMenu)aGBarItem;
                    // Plain assignment replaces any callback the model already held, so the model
                    // always points at this form.
                    barMenu.ItemsCleared = new Action<AGBarMenu>(OnMenuItemsCleared);

                    // Children are built before the new submenu is added to the manager. The
                    // recursion passes this call's aGBarMenu, not barMenu, so nested items take
                    // their provider and module from the same source as their parent.
                    if (barMenu.Items != null)
                        BuildBarItems(module, barMenu.Items, barSubItem, aGBarMenu);

                    // Menus created under an existing menu through ItemsAdded show their glyph.
                    // Menus created directly on a module bar keep caption-only painting.
                    if (aGBarMenu != null)
                        barSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;

                    barSubItem.Popup += new EventHandler(this.OnMenuPopup);
                    barItem = barSubItem;
                    barMenu.ItemsAdded = new Action<AGBarMenu, AGBarItem[]>(OnMenuItemsAdded);
                } else if (aGBarItem is AGBarCheck) {
                    AGBarCheck barCheck = (AGBarCheck)aGBarItem;
                    // These callbacks let the model read and write the live check state through
                    // FindBarItem instead of caching it.
                    barCheck.GetChecked = new Func<AGBarCheck, bool>(GetBarCheckChecked);
                    barCheck.SetChecked = new Action<AGBarCheck, bool>(SetBarCheckChecked);
                    barItem = new DevExpress.XtraBars.BarCheckItem() {
                        Checked = barCheck.Checked,
                        GroupIndex = barCheck.GroupIndex,
                    };
                    ((BarCheckItem)barItem).CheckedChanged += this.OnCheckItemClick;
                } else {
                    if (aGBarItem is AGBarButton)
                        barItem = new DevExpress.XtraBars.BarButtonItem();
                    else
                        barItem = new DevExpress.XtraBars.BarStaticItem();
                }

                // Top-level items inherit the provider and module from the installed module. Items
                // added under a menu copy them from that menu model.
                if (aGBarMenu == null) {
                    aGBarItem.ShellProvider = (IAutoGRAPHShell)module.ShellProvider;
                    aGBarItem.Module = module.Module;
                } else {
                    aGBarItem.ShellProvider = aGBarMenu.ShellProvider;
                    aGBarItem.Module = aGBarMenu.Module;
                }

                aGBarItem.CaptionChanged += OnBarItemCaptionChanged;
                barItem.Manager = barManager;
                // A toolbar button shows its caption only as a tooltip, while a submenu entry
                // shows it as text.
                if (barSpecialMenu == null)
                    barItem.Hint = aGBarItem.Caption;
                else
                    barItem.Caption = aGBarItem.Caption;

                BarItemEx(barItem, aGBarItem.ImageOptions);
                barItem.Visibility = aGBarItem.Visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                barItem.Enabled = aGBarItem.Enabled;
                // FindBarItem, DetachLinkItems and the change handlers all locate the model
                // through this Tag.
                barItem.Tag = aGBarItem;
                // ItemClick is attached to every kind of item, including submenus and check items,
                // and DetachLinkItems removes it for every link.
                barItem.ItemClick += this.OnAGBarButtonClick;
                aGBarItem.VisibleChanged += OnBarItemVisibilityChanged;
                aGBarItem.ImageOptionsChanged += OnBarItemImageOptionsChanged;
                aGBarItem.EnabledChanged += OnBarItemEnabledChanged;
                barManager.Items.Add(barItem);
                // BeginGroup places a separator before the new link.
                if (barSpecialMenu == null)
                    module.ShellBar.AddItem(barItem).BeginGroup = aGBarItem.BeginGroup;
                else {
                    barSpecialMenu.AddItem(barItem).BeginGroup = aGBarItem.BeginGroup;
                }
            }

            if (barSpecialMenu == null)
                module.ShellBar.EndUpdate();
            else
                barSpecialMenu.EndUpdate();
        }

        /// <summary>
        /// The bar is removed from barManager.Bars by index through the CollectionBase cast, and
        /// only then are its items detached. Dispose runs even when the bar was not in Bars.
        /// </summary>
        internal void RemoveModuleBar(InstalledModule module) {
            Bar barModule = module.ShellBar;
            if (barModule == null)
                return;
            int index = barManager.Bars.IndexOf(barModule);
            if (index >= 0) {
                ((System.Collections.CollectionBase)barManager.Bars).RemoveAt(index);
                barModule.BeginUpdate();
                DetachLinkItems(barModule.LinksPersistInfo);
                barModule.EndUpdate();
            }
            barModule.Dispose();
        }

        void DetachLinkItems(LinksInfo linksInfo) {
            if (linksInfo == null)
                return;
            // The loop always takes link 0. It relies on barManager.Items.Remove dropping that
            // item's link from this collection, because nothing else here shrinks it.
            while (linksInfo.Count > 0) {
                BarItem barItem = linksInfo[0].Item;
                barItem.ItemClick -= OnAGBarButtonClick;
                // Items whose Tag is not an AGBarItem lose only their click handler.
                if (barItem.Tag is AGBarItem aGBarItem) {
                    aGBarItem.CaptionChanged -= OnBarItemCaptionChanged;
                    aGBarItem.VisibleChanged -= OnBarItemVisibilityChanged;
                    aGBarItem.ImageOptionsChanged -= OnBarItemImageOptionsChanged;
                    aGBarItem.EnabledChanged -= OnBarItemEnabledChanged;
                }
                barManager.Items.Remove(barItem);
                if (barItem is DevExpress.XtraBars.BarCheckItem) {
                    ((DevExpress.XtraBars.BarCheckItem)barItem).CheckedChanged -= OnCheckItemClick;
                } else if (barItem is DevExpress.XtraBars.BarSubItem) {
                    ((DevExpress.XtraBars.BarSubItem)barItem).Popup -= OnMenuPopup;
                    // A submenu's own links are detached recursively after the submenu item has
                    // left the manager, so nested items are removed as well.
                    barItem.BeginUpdate();
                    DetachLinkItems(((DevExpress.XtraBars.BarSubItem)barItem).LinksPersistInfo);
                    barItem.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Caption panels are removed from this form's dockManager, while detail panels are removed
        /// from the full-screen window's dockManager. Non-panel containers only give up the content
        /// control. ExtraComponent must be a BarCheckItem or null, because the direct cast throws
        /// otherwise. All references on the module are cleared at the end, so a second call finds
        /// nothing to release.
        /// </summary>
        internal void ReleaseModuleControl(global::ModuleCaption module) {
            module.ContentControl.Dock = DockStyle.None;
            if (module.CaptionControl is DockPanel) {
                module.CaptionControl.Tag = null;
                dockManager.RemovePanel((DockPanel)module.CaptionControl);
            } else if (module.CaptionControl != null) {
                module.CaptionControl.Tag = null;
                module.CaptionControl.Controls.Remove(module.ContentControl);
            }

            if (module.DetailControl is DockPanel) {
                module.DetailControl.Tag = null;
                global::AppState.FullScreenWindow.dockManager.RemovePanel((DockPanel)module.DetailControl);
            } else if (module.DetailControl != null) {
                module.DetailControl.Tag = null;
                module.DetailControl.Controls.Remove(module.ContentControl);
            }

            DevExpress.XtraBars.BarCheckItem barCheckItem = (DevExpress.XtraBars.BarCheckItem)module.ExtraComponent;
            if (barCheckItem != null) {
                barCheckItem.Tag = null;
                barCheckItem.ItemClick -= OnShowPanelClick;
                barManager.Items.Remove(barCheckItem);
            }
            module.OwnerModule = null;
            module.ContentControl = null;
            module.CaptionControl = null;
            module.DetailControl = null;
            module.ExtraComponent = null;
        }

        internal string GetLinkNameAt(int index) {
            // Each language item's Tag must be a Tuple<string, string> whose Item1 is the name. An
            // index outside LinksPersistInfo throws.
            return ((Tuple<string, string>)languageMenu.LinksPersistInfo[index].Item.Tag).Item1;
        }

        internal string[] GetLinkCaptions() {
            var captions = new List<string>();
            // Collection stops at the first link that begins a group. With links A, B, a separator
            // and then C, the result is A and B. If the first link begins a group, the array is
            // empty.
            foreach (LinkPersistInfo linkPersInfo in languageMenu.LinksPersistInfo) {
                if (linkPersInfo.BeginGroup)
                    break;
                captions.Add(linkPersInfo.Item.Caption);
            }
            return captions.ToArray();
        }

        internal string[] GetLinkNames() {
            var names = new List<string>();
            // This uses the same cut-off as GetLinkCaptions, so the names line up index by index
            // with the captions.
            foreach (LinkPersistInfo linkPersInfo in languageMenu.LinksPersistInfo) {
                if (linkPersInfo.BeginGroup)
                    break;
                names.Add(((Tuple<string, string>)linkPersInfo.Item.Tag).Item1);
            }
            return names.ToArray();
        }
    }
}
