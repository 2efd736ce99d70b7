/*
 * Keeps the main form's docked panels, their menu check items and the status bar in step with
 * module and background activity. Panel state is read through GetEffectiveVisibility as visible,
 * hidden or auto-hide. A visible or hidden panel that changes state is followed by a refresh of
 * its menu check item and a notification to the module controls inside it. The IProgressStatus
 * setters test InvokeRequired and marshal onto the UI thread before touching status items, the
 * splash screen or taskbar progress. The scheme menu is rebuilt from the included schemes in the
 * settings, and old items are detached and removed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Walks a dock panel and all its nested panels, setting the BarCheckItem kept as the
        /// second element of each panel's Tag tuple. An auto-hidden panel shows as checked but
        /// disabled. A panel with a null Tag is skipped, but its children are still visited. A Tag
        /// of any other type makes the cast throw.
        /// </summary>
        internal override void setPanelMenuItemCheckState(DockPanel e)
        {
            Tuple<InstalledModule, object> f = (Tuple<InstalledModule, object>)e.Tag;
            if (f != null)
            {
                BarCheckItem bci = (BarCheckItem)f.Item2;
                switch (GetEffectiveVisibility(e))
                {
                    case DockVisibility.Visible:
                        bci.Checked = true;
                        bci.Enabled = true;
                        break;
                    case DockVisibility.Hidden:
                        bci.Checked = false;
                        bci.Enabled = true;
                        break;
                    case DockVisibility.AutoHide:
                        bci.Checked = true;
                        bci.Enabled = false;
                        break;
                }
            }
            for (int j = 0; j < e.Count; j++)
            {
                setPanelMenuItemCheckState(e[j]);
            }
        }

        /// <summary>
        /// Descends only through ControlContainer and DockPanel children, calling
        /// OnPanelVisibleChanged on each ModuleControl it meets. A ModuleControl's own children are
        /// not searched, and other control types end that branch.
        /// </summary>
        internal override void firePanelVisibleChanged(Control e)
        {
            if (e.Controls.Count > 0)
            {
                foreach (Control elem in e.Controls)
                {
                    if (elem is ModuleControl)
                    {
                        ((ModuleControl)elem).OnPanelVisibleChanged();
                        continue;
                    }
                    if (elem is ControlContainer || elem is DockPanel)
                    {
                        firePanelVisibleChanged(elem);
                    }
                }
            }
        }

        public void setAdministrativeItemVisibility(bool visibility)
        {
            administrativeItem.Visibility = visibility ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// For a dock panel caption, auto-hide counts as shown when f is true; otherwise the
        /// control's Visible flag decides. For a PanelControl caption, shown means the module's
        /// content control is the panel's first child. Any other caption control gives false.
        /// </summary>
        internal bool IsPanelShown(ModuleCaption e, bool f)
        {
            DockPanel dockPanel = e.CaptionControl as DockPanel;
            if (dockPanel != null)
            {
                switch (GetEffectiveVisibility(dockPanel))
                {
                    case DockVisibility.Visible:
                        return true;
                    case DockVisibility.Hidden:
                        return false;
                    case DockVisibility.AutoHide:
                        if (!f)
                        {
                            return e.CaptionControl.Visible;
                        }
                        return true;
                    default:
                        return false;
                }
            }
            if (e.CaptionControl is PanelControl panelControl && panelControl.Controls.Count > 0)
            {
                return e.ContentControl == panelControl.Controls[0];
            }
            return false;
        }

        /// <summary>
        /// Moves a dock panel toward f, where true means show, and acts only when the current state
        /// differs. Visible and hidden panels get their menu items and module controls refreshed
        /// after the change. Auto-hide panels slide in or out and keep their docking state and menu
        /// item. Captions that are not dock panels are left untouched.
        /// </summary>
        internal void ApplyPanelVisibility(ModuleCaption e, bool f)
        {
            if (e.CaptionControl is DockPanel dockPanel)
            {
                switch (GetEffectiveVisibility(dockPanel))
                {
                    case DockVisibility.Visible:
                        if (!f)
                        {
                            dockPanel.Visible = false;
                            setPanelMenuItemCheckState(dockPanel);
                            firePanelVisibleChanged(dockPanel);
                        }
                        break;
                    case DockVisibility.Hidden:
                        if (f)
                        {
                            dockPanel.Visible = true;
                            setPanelMenuItemCheckState(dockPanel);
                            firePanelVisibleChanged(dockPanel);
                        }
                        break;
                    case DockVisibility.AutoHide:
                        if (f)
                        {
                            dockPanel.ShowSliding();
                        }
                        else
                        {
                            dockPanel.HideSliding();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// When f is true, the caption becomes the caption, then the resource separator, then the
        /// owning module's name. Only dock panels and bar items receive the resulting text.
        /// </summary>
        internal void UpdatePanelCaption(ModuleCaption e, bool f)
        {
            string text = e.Caption;
            if (f)
            {
                text = text + Resources.MainForm_OnInstalledModuleDisplayNameChanged_ + e.OwnerModule.Name;
            }
            if (e.CaptionControl is DockPanel)
            {
                e.CaptionControl.Text = text;
            }
            if (e.DetailControl is DockPanel)
            {
                e.DetailControl.Text = text;
            }
            if (e.ExtraComponent is BarItem barItem)
            {
                barItem.Caption = text;
            }
        }

        string IProgressStatus.OLEText
        {
            set
            {
                // Any exception from the marshalled call or the caption update is swallowed, so
                // setting OLEText never throws back to the caller.
                try
                {
                    // Unlike the Value and online setters, this one uses blocking Invoke, so the
                    // calling thread waits until the caption is set.
                    if (InvokeRequired)
                    {
                        Invoke((Action)delegate
                        {
                            SetStatusCaption(value);
                        });
                    }
                    else
                    {
                        SetStatusCaption(value);
                    }
                }
                catch
                {
                }
            }
        }

        private void SetStatusCaption(string e)
        {
            statusTextItem.Caption = e;
            statusTextItem.Refresh();
        }

        int IProgressStatus.Max
        {
            set
            {
                // The state object carries the form, the new maximum and a callback bound to its
                // ReportProgress. On the UI thread the callback runs directly; from another thread
                // InvokeProgress is run through blocking Invoke.
                MaxUpdateState state = new MaxUpdateState();
                state.owner = this;
                state.progressValue = value;
                state.progressCallback = new Action<int>(state.ReportProgress);
                if (InvokeRequired)
                {
                    Invoke(new Action(state.InvokeProgress));
                    return;
                }
                state.progressCallback(state.progressValue);
            }
        }

        int IProgressStatus.Value
        {
            set
            {
                // BeginInvoke queues the update without waiting, so a worker reporting progress is
                // not held up by the UI thread.
                if (InvokeRequired)
                {
                    BeginInvoke((Action)delegate
                    {
                        SetProgressValue(value);
                    });
                    return;
                }
                SetProgressValue(value);
            }
        }

        string IProgressStatus.OnlineText
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action)delegate
                    {
                        SetOnlineText(value);
                    });
                    return;
                }
                SetOnlineText(value);
            }
        }

        int IProgressStatus.OnlinePosition
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action)delegate
                    {
                        SetOnlinePosition(value);
                    });
                    return;
                }
                SetOnlinePosition(value);
            }
        }

        /// <summary>
        /// Mirrors one progress value to the status bar editor, to the splash screen when one
        /// exists, and to the taskbar. The taskbar is updated only when supported and when the
        /// progress item is not hidden, and it uses progressBarRepository.Maximum as the total.
        /// </summary>
        private void SetProgressValue(int e)
        {
            progressEditItem.EditValue = e;
            SplashForm splash = AppState.SplashScreen;
            if (splash != null)
            {
                AppState.SplashScreen.ProgressValue = e;
            }
            if (IsTaskbarSupported && progressEditItem.Visibility != BarItemVisibility.Never)
            {
                TaskbarManager.Instance.SetProgressValue(e, progressBarRepository.Maximum);
            }
        }

        /// <summary>
        /// The text is stored in currentSchemeName instead of on the item itself, and the item is
        /// then refreshed so it repaints.
        /// </summary>
        private void SetOnlineText(string e)
        {
            currentSchemeName = e;
            onlineProgressItem.Refresh();
        }

        private void SetOnlineHint(string e)
        {
            onlineProgressItem.Hint = e;
        }

        private void SetOnlineVisibility(bool e)
        {
            onlineProgressItem.Visibility = e ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void SetOnlinePosition(int e)
        {
            onlineProgressItem.EditValue = e;
        }

        /// <summary>
        /// Each item's click handler is detached before the item leaves the bar manager, so removed
        /// items no longer call back into the form. Nothing happens when menuItems is null.
        /// </summary>
        private void RemoveSchemeItems()
        {
            if (menuItems == null)
            {
                return;
            }
            BarItem[] items = menuItems;
            for (int i = 0; i < items.Length; i++)
            {
                BarItem item = items[i];
                item.ItemClick -= OnAsyncCommandClick;
                barManager.Items.Remove(item);
            }
        }

        /// <summary>
        /// Skipped entirely while the data menu is hidden. The schemes are copied into a new list,
        /// so sorting leaves the settings' own collection in its order.
        /// </summary>
        private void RebuildSchemeMenu()
        {
            if (dataMenuItem.Visibility == BarItemVisibility.Never)
            {
                return;
            }
            List<AGScheme> schemes = new List<AGScheme>(AppState.AppSettings.includedSchemes);
            schemes.Sort(new AGSchemeComparer());
            // Each pass removes the item of the current first entry and reads index 0 again. The
            // loop therefore relies on that removal also shrinking LinksPersistInfo.
            while (dataMenuItem.LinksPersistInfo.Count > 0)
            {
                dataMenuItem.LinksPersistInfo[0].Item.ItemClick -= OnAsyncCommandClick;
                barManager.Items.Remove(dataMenuItem.LinksPersistInfo[0].Item);
            }
            // WhereNotNull drops every scheme for which CreateSchemeButton returns null, so the
            // menu can hold fewer items than there are schemes.
            BarItem[] items = EnumerableExtenders.ToArray(EnumerableExtenders.WhereNotNull(schemes.Select(new Func<AGScheme, BarItem>(CreateSchemeButton))), schemes.Count);
            dataMenuItem.AddItems(items);
            if (!RecentlyUsedSchemes.Any())
            {
                return;
            }
            // Each link's Tag is cast to AGScheme, and the link is flagged most recently used when
            // that scheme's GUID is in RecentlyUsedSchemes. When that list is empty, this pass is
            // skipped and the links keep their default flag.
            foreach (BarItemLink link in dataMenuItem.ItemLinks)
            {
                AGScheme scheme = (AGScheme)link.Item.Tag;
                link.MostRecentlyUsed = RecentlyUsedSchemes.Contains(scheme.GUID);
            }
        }
    }
}
