/*
 * These MainForm members open the shell settings and switch, remove or restore desktop layouts of
 * the current scheme. Each path that goes ahead ends in AppStartup.StartModuleAsync, keyed by the
 * current scheme's GUID, with a LaunchOptions value that selects the mode. They share
 * AppStartup.AppSettings.CurrentScheme, the AppStartup.Layouts list and the desktop selector's
 * edit value. The async void handlers run without being awaited by their callers.
 */
namespace AutoGRAPHShell.UI
{
    using AGInterfaces;
    using AGInterfaces.Plugins;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Classes.Constants.Designer;
    using AutoGRAPHShell.Classes.GlobalSettings;
    using AutoGRAPHShell.Classes.Reporting;
    using AutoGRAPHShell.Classes.Setups;
    using AutoGRAPHShell.Classes.Tests;
    using AutoGRAPHShell.Classes.UI;
    using AutoGRAPHShell.ToolbarProviders;
    using AutoGRAPHShell.UI.Classes;
    using AutoGRAPHShell.UI.Classes.AdvancedWorkspaceObject;
    using AutoGRAPHShell.UI.Classes.Exceptions;
    using AutoGRAPHShell.UI.Controls;
    using AutoGRAPHShell.UI.Controls.AGWizard;
    using AutoGRAPHShell.UI.Controls.DoubleTab;
    using AutoGRAPHShell.UI.Controls.ExceptionHandling;
    using AutoGRAPHShell.UI.Controls.Progress;
    using AutoGRAPHShell.UI.Forms;
    using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
    using AutoGRAPHShell.UI.Modules.DevicesManager;
    using AutoGRAPHShell.UI.Modules.Logger;
    using AutoGRAPHShell.UI.Modules.SQLQueriesExecutor;
    using AutoGRAPHShell.UI.Modules.SQLServerExecutor;
    using AutoGRAPHShell.UI.Modules.TestExecution;
    using AutoGRAPHShell.UI.Modules.TestsSetups;
    using AutoGRAPHShell.UI.SchemeRecovery;
    using DevExpress.Charts.Native;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList.Columns;
    using EngUnitsUIConverter;
    using FastReport;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using ZALNOVIA.DataLoader;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using TKCommon;
    using TKSettingsManager;
    using Toolbar;
    using Toolbar.ToolbarBuilder.BarButtons;
    using USBDevices;

    public partial class MainForm : CustomMainForm, AGInterfaces.IProgressStatus
    {
        /// <summary>
        /// Entry point that awaits ShowShellSettingsAsync and discards its bool result.
        /// </summary>
        public async void ShowShellSettings()
        {
            await ShowShellSettingsAsync();
        }

        /// <summary>
        /// Returns false only when cxn() returns false. Every other branch returns true, whether
        /// the settings module started, the global fallback ran or the user was only shown a
        /// message.
        /// </summary>
        private async Task<bool> ShowShellSettingsAsync()
        {
            bool canProceed = cxn();
            if (!canProceed)
            {
                return canProceed;
            }

            // With no current scheme there is no GUID to launch, so control goes to
            // GlobalSettings.uft() instead.
            if (AppStartup.AppSettings.CurrentScheme == null)
            {
                AutoGRAPHShell.UI.Classes.GlobalSettings.uft();

                return canProceed;
            }

            // A modified scheme blocks the settings module unless xkd() returns true; the message
            // box only informs, and the method still reports true.
            if (AppStartup.AppSettings.CurrentScheme.WasModified &&
                !AppStartup.AppSettings.xkd())
            {
                XtraMessageBox.Show(CommonFields.str_ReopenSchemeInformation,
                    AppStartup.AppSettings.GetLocalizedApplicationName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                return canProceed;
            }

            await AppStartup.StartModuleAsync(AppStartup.AppSettings.CurrentScheme.GUID, LaunchOptions.SchemeSettings, null);

            return canProceed;
        }

        /// <summary>
        /// Needs at least two layouts. The next desktop is the first layout, or the second when the
        /// first is the one being removed: with [A, B, C], removing A selects B and removing C
        /// selects A. The removal itself happens only after the scheme is reopened.
        /// </summary>
        private async void RemoveCurrentDesktop()
        {
            // With one layout nothing may be removed, and this check also keeps Layouts[1] within
            // range below.
            if (AppStartup.Layouts.Count <= 1)
            {
                return;
            }

            Layout removedLayout = desktopSelectorItem.EditValue as Layout;
            if (removedLayout == null)
            {
                return;
            }

            Layout nextLayout = AppStartup.Layouts[0];
            if (nextLayout == removedLayout)
            {
                nextLayout = AppStartup.Layouts[1];
            }

            // Set before the reopen, so the reopen runs with the surviving layout's caption as the
            // current desktop name.
            CurrentDesktopName = nextLayout.LayoutCaption;

            await AppStartup.StartModuleAsync(AppStartup.AppSettings.CurrentScheme.GUID, LaunchOptions.Reopen, null);

            // Matched by IndividualCaption rather than by the object held before the reopen.
            Layout reloadedLayout = AppStartup.Layouts.FirstOrDefault(
                layout => layout.LayoutCaption.IndividualCaption == removedLayout.LayoutCaption.IndividualCaption);
            // If no layout with that caption exists after the reopen, nothing is removed and
            // nothing is logged.
            if (reloadedLayout == null)
            {
                return;
            }

            AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 63531) +
                removedLayout.LayoutCaption.IndividualCaption + StringResolver.Decode("", 61884));

            AppStartup.Layouts.Remove(reloadedLayout);
            // The changed layout list takes effect through ApplySchemeChanges, called after the
            // list entry is removed.
            AppStartup.ApplySchemeChanges();
        }

        /// <summary>
        /// Ignores senders that are not a BarEditItem or whose edit value is not a Layout.
        /// </summary>
        private async void OnDesktopSelected(object sender, EventArgs e)
        {
            BarEditItem item = sender as BarEditItem;
            if (item == null)
            {
                return;
            }

            Layout layout = item.EditValue as Layout;
            if (layout == null)
            {
                return;
            }

            // The scheme is saved with the default SchemeSaveMode before the reopen launch. A null
            // caption only logs an empty name, because concatenation treats null as empty.
            AppStartup.SaveCurrentScheme(AppStartup.AppSettings, default(SchemeSaveMode));

            AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 59453) +
                layout.LayoutCaption?.IndividualCaption + StringResolver.Decode("", 59518));

            await AppStartup.StartModuleAsync(AppStartup.AppSettings.CurrentScheme.GUID, LaunchOptions.Reopen, null);
        }

        private async void OnCheckItemClick(object sender, ItemClickEventArgs e)
        {
            // A null or non-BarCheckItem item is logged the same way as an unchecked one.
            BarCheckItem item = e.Item as BarCheckItem;
            if (item != null && item.Checked)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 62288));
            }
            else
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 63683));
            }

            // Whatever the checked state, the scheme restarts with LaunchOptions.Default.
            await AppStartup.StartModuleAsync(AppStartup.AppSettings.CurrentScheme.GUID, LaunchOptions.Default, null);
        }

        /// <summary>
        /// Prompts only when the scheme was modified; an unmodified scheme is reopened without
        /// asking.
        /// </summary>
        private async void RestoreCurrentScheme()
        {
            DialogResult result = DialogResult.OK;
            if (AppStartup.AppSettings.CurrentScheme.WasModified)
            {
                result = XtraMessageBox.Show(this, CommonFields.str_RestoreCurrentSchemeQuestion,
                    AppStartup.AppSettings.GetLocalizedApplicationName(),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }

            // Cancel, or closing the dialog, which also yields Cancel for OKCancel, leaves the
            // scheme untouched.
            if (result != DialogResult.OK)
            {
                return;
            }

            AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 60154));

            await AppStartup.StartModuleAsync(AppStartup.AppSettings.CurrentScheme.GUID, LaunchOptions.Reopen, null);
        }
    }
}
