/*
 * Builds and maintains the main form's bar menus for schemes and panels. Scheme entries are
 * rebuilt from the included-schemes setting and checked against scheme storage, and old items are
 * unhooked and removed from the bar manager before new ones are added. Panel items are inserted
 * ahead of the first link of syncMenu, and their click handler is detached again when the panel
 * menu is cleared. Other members gate menu enablement on whether the current scheme was modified,
 * show the updater dialog, and manage the single constructor window stored in
 * AppStartup.ConstructorWindow, which the notification forwarders call when one is open.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.EventsArguments;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.Other;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Services;
using Microsoft.WindowsAPICodePack.Dialogs;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Does nothing if barItems was never set; otherwise unhooks each item's click handler
        /// before taking it out of the bar manager.
        /// </summary>
        private void DetachMenuItems()
        {
            if (barItems == null)
            {
                return;
            }
            foreach (BarItem toolbarItem in barItems)
            {
                toolbarItem.ItemClick -= OnRecentSchemeClickAsync;
                barManager.Items.Remove(toolbarItem);
            }
        }

        /// <summary>
        /// A hidden download menu is left untouched, so the later rebuild steps only run while the
        /// menu can be shown.
        /// </summary>
        private void RebuildRecentSchemesMenu()
        {
            if (downloadMenu.Visibility == BarItemVisibility.Never)
            {
                return;
            }
            // Sorts a copy, so the order of the includedSchemes list in the settings is not
            // changed.
            List<AGScheme> recentlyUsedSchemes = new List<AGScheme>(global::AppStartup.AppSettings.includedSchemes);
            recentlyUsedSchemes.Sort(new AGSchemeComparer());
            // The loop always reads index 0 and depends on removing the item from the bar manager
            // to shrink LinksPersistInfo.
            while (downloadMenu.LinksPersistInfo.Count > 0)
            {
                downloadMenu.LinksPersistInfo[0].Item.ItemClick -= OnRecentSchemeClickAsync;
                barManager.Items.Remove(downloadMenu.LinksPersistInfo[0].Item);
            }
            // Once old entries are gone, an empty RecentlyUsedSchemes leaves the menu empty even
            // if included schemes exist.
            if (!this.RecentlyUsedSchemes.Any())
            {
                return;
            }
            // CreateSchemeButton yields null for schemes missing from storage, so WhereNotNull
            // drops them; the array may therefore be shorter than the capacity passed in.
            BarItem[] schemeItems = recentlyUsedSchemes.Select(CreateSchemeButton).WhereNotNull().ToArray(recentlyUsedSchemes.Count);  
            downloadMenu.AddItems(schemeItems);  
            // Each link's Tag holds its AGScheme, and the link is flagged most-recently-used when
            // that scheme's GUID is in RecentlyUsedSchemes.
            foreach (BarItemLink link in downloadMenu.ItemLinks)
            {
                AGScheme scheme = (AGScheme) link.Item.Tag;
                link.MostRecentlyUsed = RecentlyUsedSchemes.Contains(scheme.GUID);
            }
        }

        /// <summary>
        /// The hint shows the GUID plus created and modified info when the scheme exists in
        /// storage, otherwise the not-created text.
        /// </summary>
        private BarItem CreateSchemeCheckItem(AGScheme scheme)
        {
            BarCheckItem barItem = new BarCheckItem(barManager)
            {
                Hint = global::AppStartup.SchemeStorage.Exists(scheme.GUID)
                    ? string.Format("{0}:{1}\n{2}", CommonFields.str_File, scheme.GUID,
                        BuildSchemeInfo(scheme, CommonFields.str_FileCreated, CommonFields.str_FileModified))
                    : CommonFields.str_FileIsntCreated,
                GroupIndex = 1,
                Tag = scheme
            };
            // Only the item for the current scheme starts checked, and it is disabled when that
            // scheme's storage entry does not exist.
            if (Equals(scheme, global::AppStartup.AppSettings.CurrentScheme))
            {
                barItem.Checked = true;
                barItem.Enabled = global::AppStartup.SchemeStorage.Exists(global::AppStartup.AppSettings.CurrentScheme.GUID);
            }
            barItem.ItemClick += OnRecentSchemeClickAsync;
            barItem.Caption = scheme._Caption;
            return barItem;
        }

        /// <summary>
        /// Returns null for schemes with no stored file; the resulting button deletes its scheme on
        /// click rather than opening it.
        /// </summary>
        private BarItem CreateSchemeButton(AGScheme scheme)
        {
            if (!global::AppStartup.SchemeStorage.Exists(scheme.GUID))
            {
                return null;
            }
            BarButtonItem barItem = new BarButtonItem(barManager, ((MultiCaption) scheme).Caption)
            {
                Hint = string.Format("{0}:{1}\n{2}", CommonFields.str_File, scheme.GUID,
                    BuildSchemeInfo(scheme, CommonFields.str_FileCreated, CommonFields.str_FileModified)),
                GroupIndex = 1,
                Tag = scheme
            };
            barItem.ItemClick += RemoveSchemeClicked;
            return barItem;
        }

        private void RemoveSchemeClicked(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barItem = e.Item as BarButtonItem;
            if (barItem == null)
            {
                return;
            }
            AGScheme scheme = (AGScheme) barItem.Tag;
            // No is the default button, so the delete runs only when the user explicitly confirms
            // with Yes.
            switch (XtraMessageBox.Show(string.Format(str_RemoveSchemeQuestion, scheme._Caption),
                global::AppStartup.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2))
            {
                case DialogResult.Yes:
                    // The menu is rebuilt right after the delete so the removed scheme's button
                    // disappears.
                    global::AppStartup.DeleteScheme(scheme);
                    RebuildSchemeMenu();
                    break;
            }
        }

        /// <summary>
        /// Builds a radio-style check item that toggles a module's panel and inserts it before the
        /// first link of syncMenu. The classic-host branch checks the item when the hosted control
        /// has child index 0 in its anchor; the dock branch takes the caption from the DockPanel
        /// and reads its check state from the panel.
        /// </summary>
        internal Component CreatePanelMenuItem(ModuleCaption module, int groupIndex = 0)
        {
            BarCheckItem menuItem = new BarCheckItem(barManager);
            Keys shortcutKey = module.HostedControl.ShowHideShortcutKeys;
            if (classicControlHost != null)
            {
                menuItem.CloseSubMenuOnClick = false;
                menuItem.PaintStyle = BarItemPaintStyle.Caption;
                // While a constructor window is open, the caption also carries the owner module's
                // name.
                menuItem.Caption = global::AppStartup.ConstructorWindow == null
                    ? module.Caption
                    : module.Caption + "   [" + module.OwnerModule.Name;
                menuItem.GroupIndex = groupIndex;
                menuItem.Tag = module;
                if (shortcutKey != Keys.None)
                {
                    // The shortcut is granted first-come: if any existing bar item already uses
                    // the key, this item gets no shortcut.
                    bool found = false;
                    foreach (BarItem item in barManager.Items)
                    {
                        if (item.ItemShortcut.Key == shortcutKey)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        menuItem.ItemShortcut = new BarShortcut(shortcutKey);
                    }
                }
                menuItem.ItemClick += showPanelItemClick;
                menuItem.CheckStyle = BarCheckStyles.Radio;
                menuItem.Checked = module.AnchorControl.Controls.GetChildIndex((Control) module.HostedControl) == 0;
                classicMenuItem.InsertItem(syncMenu.Links[0], menuItem);
                return menuItem;
            }
            // In the docking branch AnchorControl is used as a DockPanel.
            DockPanel panel = module.AnchorControl as DockPanel;
            menuItem.CloseSubMenuOnClick = false;
            menuItem.PaintStyle = BarItemPaintStyle.Caption;
            menuItem.Caption = panel.Text;
            // The panel's Tag keeps the owner module and this menu item together in one tuple.
            panel.Tag = new Tuple<InstalledModule, object>(module.OwnerModule, menuItem);
            menuItem.Tag = module;
            if (shortcutKey != Keys.None)
            {
                bool found = false;
                foreach (BarItem item in barManager.Items)
                {
                    if (item.ItemShortcut.Key == shortcutKey)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    menuItem.ItemShortcut = new BarShortcut(shortcutKey);
                }
            }
            menuItem.ItemClick += showPanelItemClick;
            // The check state is synced and the visibility notification raised before the item is
            // inserted.
            setPanelMenuItemCheckState(panel);
            firePanelVisibleChanged(panel);
            classicMenuItem.InsertItem(syncMenu.Links[0], menuItem);
            return menuItem;
        }

        /// <summary>
        /// Walks up the parent chain while panels report Visible and returns the first non-Visible
        /// state, or the top panel's state. Example: a Visible panel inside a Hidden parent yields
        /// Hidden.
        /// </summary>
        private DockVisibility GetEffectiveVisibility(DockPanel panel)
        {
            DockVisibility visibility = panel.Visibility;
            while (visibility == DockVisibility.Visible)
            {
                if (panel.ParentPanel == null)
                {
                    break;
                }
                panel = panel.ParentPanel;
                visibility = panel.Visibility;
            }
            return visibility;
        }

        /// <summary>
        /// Removes panel items from the front of the menu until the first link that begins a group,
        /// so that link and everything after it stay.
        /// </summary>
        internal void ClearPanelMenu()
        {
            while (classicMenuItem.LinksPersistInfo.Count > 0)
            {
                bool beginGroup = classicMenuItem.LinksPersistInfo[0].BeginGroup;
                if (beginGroup)
                {
                    break;
                }
                // The Tag is cleared and the click handler detached before removal, which drops
                // the item's references to its module and to this form.
                classicMenuItem.LinksPersistInfo[0].Item.Tag = null;

                classicMenuItem.LinksPersistInfo[0].Item.ItemClick -= showPanelItemClick;
                
                barManager.Items.Remove(classicMenuItem.LinksPersistInfo[0].Item);
            }
        }

        internal void ForwardFirstNotification()
        {
            // Each forwarder uses a null-conditional call, so it does nothing when no constructor
            // window is open.
            global::AppStartup.ConstructorWindow?.UnwireSchemeLookUpEvents();
        }

        internal void ForwardSecondNotification()
        {
            global::AppStartup.ConstructorWindow?.ProcessSecondNotification();
        }

        internal void ForwardThirdNotification()
        {
            global::AppStartup.ConstructorWindow?.ProcessThirdNotification();
        }

        internal void ForwardFourthNotification()
        {
            global::AppStartup.ConstructorWindow?.OnSchemeLookUpLoaded();
        }

        internal void ShowUpdaterIfNeeded(bool atStartup = false)
        {
            // Returns early while the updater is already showing, so the dialog is not opened a
            // second time.
            if (updaterForm.Visible)
            {
                return;
            }
            // At startup the dialog appears only if UpdaterForm.CheckAtStartup is set; explicit
            // calls ignore that setting.
            if (atStartup && !UpdaterForm.CheckAtStartup)
            {
                return;
            }
            updaterForm.ShowDialog(this);
        }

        internal void UpdateSchemeMenuState()
        {
            // Navigation is blocked while the current scheme has unsaved changes; discard stays
            // enabled when there are no changes or IsSchemeSaved returns true.
            navigationMenu.Enabled = !global::AppStartup.AppSettings.CurrentScheme.WasModified;
            discardItem.Enabled = !global::AppStartup.AppSettings.CurrentScheme.WasModified || global::AppStartup.AppSettings.IsSchemeSaved();
        }

        private void UpdateSaveState()
        {
            openSchemeItem.Enabled = global::AppStartup.AppSettings.CurrentScheme.WasModified;
        }

        private void UpdateOpenState()
        {
            languageMenu.Enabled = !global::AppStartup.AppSettings.CurrentScheme.WasModified;
        }

        internal void MarkRefreshPending()
        {
            // Only sets the isClosing flag; nothing else happens here.
            isClosing = true;
        }

        internal void ShowConstructorForm()
        {
            bool canShow = CanShowConstructor();
            // Keeps at most one constructor window: it returns if CanShowConstructor refuses or a
            // window is already stored.
            if (!canShow || global::AppStartup.ConstructorWindow != null)
            {
                return;
            }
            ConstructorForm constructorForm = new ConstructorForm
            {
                RightToLeft = RightToLeft
            };
            // The close handler is attached and the form translated before it is published to
            // AppStartup.ConstructorWindow and shown owned by this form.
            constructorForm.FormClosed += ClearSchemeOnClosed;
            constructorForm.TranslateForm();
            global::AppStartup.ConstructorWindow = constructorForm;
            global::AppStartup.ConstructorWindow.Show(this);
        }

        internal static void CloseConstructorForm()
        {
            // Closing raises FormClosed, which runs ClearSchemeOnClosed attached in
            // ShowConstructorForm.
            global::AppStartup.ConstructorWindow.Close();
        }
    }
}
