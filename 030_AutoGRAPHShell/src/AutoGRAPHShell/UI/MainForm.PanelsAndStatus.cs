/*
 * Keeps the docking panels, their menu check items and the status bar in step with each other.
 * ApplyPanelVisibility changes a dock panel's state and then calls setPanelMenuItemCheckState and
 * firePanelVisibleChanged; both walk the panel tree recursively, so nested panels and hosted
 * ModuleControls see the change. ShouldShowPanel reads the same effective visibility to report
 * whether a module's panel is shown. The IProgressStatus setters move onto the UI thread before
 * touching status items: OLEText and Max wait with Invoke, while the online setters queue with
 * BeginInvoke. BuildSchemeMenuItems refills the help menu with sorted scheme items and marks
 * recently used ones.
 */
namespace AutoGRAPHShell.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Extenders;
    using AGInterfaces;
    using AGInterfaces.UI;
    using UI.Classes;

    using XtraBarsDocking = DevExpress.XtraBars.Docking;
    using Microsoft.WindowsAPICodePack.Taskbar;

    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;

    /// <summary>
    /// The main form.
    /// </summary>
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region Private Methods

        /// <summary>
        /// Sets the panel menu item check state.
        /// </summary>
        /// <param name="e">The Element.</param>
        internal override void setPanelMenuItemCheckState(XtraBarsDocking.DockPanel e)
        {
            // The Tag pairs the owning module with the panel's menu check item; an untagged panel
            // is skipped but its children are still walked below, and a Tag of another type throws
            // InvalidCastException.
            var tag = (Tuple<InstalledModule, object>)e.Tag;

            if (tag != null)
            {
                var barCheckItem = (BarCheckItem)tag.Item2;
                // An auto-hidden panel shows as checked but disabled, so its menu item cannot be
                // clicked while the panel is in that state.
                switch (GetEffectiveVisibility(e))
                {
                    case XtraBarsDocking.DockVisibility.Visible:
                        barCheckItem.Checked = true;
                        barCheckItem.Enabled = true;
                        break;
                    case XtraBarsDocking.DockVisibility.Hidden:
                        barCheckItem.Checked = false;
                        barCheckItem.Enabled = true;
                        break;
                    case XtraBarsDocking.DockVisibility.AutoHide:
                        barCheckItem.Checked = true;
                        barCheckItem.Enabled = false;
                        break;
                }
            }

            // Recursion reaches child panels, so the items of nested panels are updated as well as
            // the top one.
            for (int i = 0; i < e.Count; i++)
                setPanelMenuItemCheckState(e[i]);
        }

        /// <summary>
        /// Fires the panel visible changed.
        /// </summary>
        /// <param name="e">The Element.</param>
        internal override void firePanelVisibleChanged(Control e)
        {
            // Only ModuleControls are notified; containers and dock panels are descended into, and
            // any other control is ignored along with its children.
            if (e.Controls.Count != 0)
                foreach (Control control in e.Controls)
                    if (control is ModuleControl moduleControl)
                        moduleControl.OnPanelVisibleChanged();
                    else if (control is XtraBarsDocking.ControlContainer || control is XtraBarsDocking.DockPanel)
                        firePanelVisibleChanged(control);
        }

        /// <summary>
        /// Gets a value indicating whether the panel is shown.
        /// </summary>
        /// <param name="pnl">The Pnl.</param>
        /// <param name="asHidden">Whether an auto-hidden panel counts as shown.</param>
        /// <returns>The bool.</returns>
        internal bool ShouldShowPanel(ModuleCaption pnl, bool asHidden)
        {
            // Dock panels answer from their effective visibility; any other anchor counts as shown
            // only when it is a PanelControl hosting this module.
            if (pnl.AnchorControl is XtraBarsDocking.DockPanel dockPanel)
            {
                switch (GetEffectiveVisibility(dockPanel))
                {
                    case XtraBarsDocking.DockVisibility.Visible:
                        return true;
                    case XtraBarsDocking.DockVisibility.Hidden:
                        return false;
                    case XtraBarsDocking.DockVisibility.AutoHide:
                        // With asHidden false, an auto-hidden panel counts as shown only while its
                        // anchor is currently visible, for example while it is slid out.
                        return asHidden || pnl.AnchorControl.Visible;
                    default:
                        return false;
                };
            }
            else
            {
                // The Count check keeps Controls[0] from throwing, so an empty PanelControl
                // returns false; a panel whose first child is some other control also returns
                // false.
                return
                    pnl.AnchorControl is PanelControl panelControl &&
                        panelControl.Controls.Count != 0 &&
                        pnl.HostedControl == panelControl.Controls[0];
            }
        }

        /// <summary>
        /// 设置panel的可见性 
        /// </summary>
        /// <param name="pnl">The Pnl.</param>
        /// <param name="visible">Whether the panel is to be shown.</param>
        internal void ApplyPanelVisibility(ModuleCaption pnl, bool visible)
        {
            // Anchors that are not dock panels are left untouched.
            if (pnl.AnchorControl is XtraBarsDocking.DockPanel dockPanel)
            {
                switch (GetEffectiveVisibility(dockPanel))
                {
                    // Visibility states not listed below change nothing and skip the menu update
                    // and notification.
                    default:
                        return;
                    case XtraBarsDocking.DockVisibility.Visible:
                        // The Visible and Hidden cases return early when the panel is already in
                        // the requested state, so the menu update and module notification run only
                        // on a real change.
                        if (visible)
                            return;
                        dockPanel.Visible = false;
                        break;
                    case XtraBarsDocking.DockVisibility.Hidden:
                        if (!visible)
                            return;
                        dockPanel.Visible = true;
                        break;
                    // An auto-hidden panel slides in or out without leaving auto-hide mode, and
                    // this case returns before the menu and notification steps.
                    case XtraBarsDocking.DockVisibility.AutoHide:
                        if (visible)
                            dockPanel.ShowSliding();
                        else
                            dockPanel.HideSliding();
                        return;
                };
                // The menu check state is refreshed first, then hosted modules are told the
                // visibility changed.
                setPanelMenuItemCheckState(dockPanel);
                firePanelVisibleChanged(dockPanel);
            }
        }

        /// <summary>
        /// Updates the panel caption.
        /// </summary>
        /// <param name="pnl">The Pnl.</param>
        /// <param name="checked">The Checked.</param>
        internal void UpdatePanelCaption(ModuleCaption pnl, bool @checked)
        {
            // The base caption, with the owner module's name appended when checked, is written to
            // the dock anchor, the dock title and the bar item, each only if it is of the matching
            // type.
            string str = pnl.Caption;
            if (@checked)
                str += "" + pnl.OwnerModule.Name;

            if (pnl.AnchorControl is XtraBarsDocking.DockPanel)
                pnl.AnchorControl.Text = str;

            if (pnl.TitleControl is XtraBarsDocking.DockPanel)
                pnl.TitleControl.Text = str;

            if (pnl.SiteComponent is BarItem barItem)
                barItem.Caption = str;
        }

        /// <summary>
        /// Sets the status text.
        /// </summary>
        string IProgressStatus.OLEText 
        {
            set 
            {
                // Any exception from Invoke or from the caption update is swallowed, so setting
                // the status text never throws into the caller.
                try
                {
                    // Invoke blocks the calling thread until the UI thread has applied the
                    // caption.
                    if (InvokeRequired)
                        Invoke(new Action(() => { SetStatusCaption(value); }));
                    else SetStatusCaption(value);
                }
                catch
                {
                }
            }
        }

        private void SetStatusCaption(string value)
        {
            statusItem.Caption = value;
            // Refresh makes the item repaint with the new caption.
            statusItem.Refresh();
        }

        /// <summary>
        /// Sets the maximum.
        /// </summary>
        int IProgressStatus.Max
        {
            set
            {
                Action<int> action = param =>
                {
                    // Only visibility is driven by Max: a positive value shows the progress item,
                    // while zero or a negative value hides it; the value itself is not stored
                    // here.
                    desktopEditItem.Visibility = param > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
                };
                if (InvokeRequired)
                    Invoke(new Action(() => { action(value); }));
                else action.Invoke(value);
            }
        }

        /// <summary>
        /// Sets the online text.
        /// </summary>
        string IProgressStatus.OnlineText 
        {
            set
            {
                // BeginInvoke does not wait, so the caller carries on before the text is applied.
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { this.SetOnlineText(value); }));
                else this.SetOnlineText(value);
            } 
        }

        private void SetOnlineText(string value)
        {
            // The text goes into currentSchemeText rather than onto the item, and Refresh makes
            // the item repaint.
            currentSchemeText = value;
            onlineStatusItem.Refresh();
        }
        /// <summary>
        /// Sets the online hint.
        /// </summary>
        string IProgressStatus.OnlineHint 
        {
            set 
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { this.SetOnlineHint(value); }));
                else this.SetOnlineHint(value);
            } 
        }

        private void SetOnlineHint(string value)
        {
            onlineStatusItem.Hint = value;
        }

        /// <summary>
        /// Sets the online visible.
        /// </summary>
        bool IProgressStatus.OnlineVisible
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { this.SetOnlineVisible(value); }));
                else this.SetOnlineVisible(value);
            }
        }

        private void SetOnlineVisible(bool value)
        {
            // True shows the online item and false hides it.
            onlineStatusItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Sets the online position.
        /// </summary>
        int IProgressStatus.OnlinePosition 
        {
            set
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { this.SetOnlinePosition(value); }));
                else this.SetOnlinePosition(value);
            }
        }
        private void SetOnlinePosition(int value)
        {
            // The position becomes the online item's edit value.
            onlineStatusItem.EditValue = value;
        }
        #endregion
        /// <summary>
        /// Shows the administrative item when visibility is true and hides it otherwise.
        /// </summary>
        public void setAdministrativeItemVisibility(bool visibility) => administrativeItem.Visibility = visibility ? BarItemVisibility.Always : BarItemVisibility.Never;
        /// <summary>
        /// Updates the progress point.
        /// </summary>
        /// <param name="point">The Point.</param>
        private void SetProgressValue(int point)
        {
            // The status item and the splash window, if one exists, are updated before the taskbar
            // checks, so they get the value even when the taskbar is skipped.
            desktopEditItem.EditValue = point;
            if (global::AppStartup.SplashWindow != null)
                global::AppStartup.SplashWindow.Progress = point;

            // Taskbar progress is set only when cos is true and the progress item is visible, and
            // it is scaled against progressBar.Maximum.
            if (!cos) return;
            if (desktopEditItem.Visibility == BarItemVisibility.Never)
                return;

            Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(point, progressBar.Maximum);
        }

        /// <summary>
        /// Rebuilds the scheme menu.
        /// </summary>
        internal void RebuildSchemeMenu()
        {
            BuildSchemeMenuItems();
            RebuildRecentSchemesMenu();
            isClosing = false;
        }

        /// <summary>
        /// Builds the scheme menu items and marks the recently used ones.
        /// </summary>
        private void BuildSchemeMenuItems()
        {
            // Copying the registry's list lets the sort run without reordering the registry
            // itself.
            var schemes = new List<AGScheme>(global::AppStartup.ModuleRegistry.includedSchemes);
            schemes.Sort(new AGSchemeComparer());
            DetachMenuItems();
            // Schemes for which CreateSchemeCheckItem returns null are dropped, so barItems can
            // hold fewer items than there are schemes.
            barItems = schemes.Select<AGScheme, BarItem>(CreateSchemeCheckItem).WhereNotNull().ToArray(schemes.Count);
            helpMenu.AddItems(barItems);

            // With no recent schemes, every item keeps its default MostRecentlyUsed state.
            if (!RecentlyUsedSchemes.Any())
                return;

            foreach (BarItem item in barItems)
            {
                // Each item's Tag holds its scheme, and the item's first link is marked when that
                // scheme's GUID is in the recent list.
                var scheme = (AGScheme)item.Tag;
                item.Links[0].MostRecentlyUsed = RecentlyUsedSchemes.Contains(scheme.GUID);
            }
        }
    }
}
