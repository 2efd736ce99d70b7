/*
 * Holds the shell's module lifecycle and layout helpers alongside the process-wide handlers for
 * TLS certificate checks, unobserved task faults and shell closing. Closing tears down each
 * installed module, its linked modules first, and disposes hosted controls. RefreshDockLayout
 * detaches every module's bars and views and clears its captions. ArrangeModuleDocks sorts modules
 * by the interface they implement and docks each group to a fixed side, putting the rest in tabs.
 * The helpers share the static AppSettings module list and the MainWindow dock manager.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

internal static partial class AppStartup
{
    /// <summary>
    /// Accepts a certificate with no policy errors at once; otherwise its hash decides. The trusted
    /// set is checked before the blocked set, so a hash in both is accepted. A hash in neither is
    /// logged and rejected.
    /// </summary>
    private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
        {
            return true;
        }

        var hash = certificate.GetCertHashString();
        // Each hash set is locked on itself, so other code that changes these sets under the same
        // locks does not race this read.
        lock (TrustedCertHashes)
        {
            if (TrustedCertHashes.Contains(hash)) return true;
        }

        lock (BlockedCertHashes)
        {
            if (BlockedCertHashes.Contains(hash)) return false;
        }

        AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Rejected unknown certificate: " + string.Join(", ", certificate.Issuer, certificate.Subject, hash, sslPolicyErrors));
        return false;
    }

    private static void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs args)
    {
        // Marking the exception observed before logging stops the runtime from escalating it when
        // the faulted task is finalized.
        args.SetObserved();
        AutoGRAPHShell.Classes.GlobalSettings.LogError("Unobserved task exception", args.Exception, null);
    }

    private static void OnShellClosed(object sender, EventArgs args) { AppSettings.CloseInstalledModules(); }

    public static void ConfirmReboot(string message = null)
    {
        // A pending reboot returns at once, so the user is not asked again.
        if (RebootPending) return;
        RebootPending = false;

        var question = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RebootShellQuestion;
        var text = question;
        if (!string.IsNullOrWhiteSpace(message))
        {
            text = text + Environment.NewLine + Environment.NewLine + message;
        }

        // Any answer other than OK leaves CleanupOnExit unchanged and the window open.
        if (XtraMessageBox.Show(text, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
        CleanupOnExit = true;

        MainWindow.Close();
    }

    [Obsolete("Use async method")]
    internal static void StartModuleSynchronously(Guid schemeId, LaunchOptions mode)
    {
        // StartNew wraps the async call, so Result yields the inner task and Wait blocks the
        // caller until the module start finishes.
        Task.Factory.StartNew(() => StartModuleAsync(schemeId, mode), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current).Result.Wait();
    }

    private static void ClearElementContainers()
    {
        // Each container gets a new empty array rather than null, so readers see an empty list.
        AppSettings.Devices.Set(new AutoGRAPHShell.ElementNode[0]);
        AppSettings.GeoFences.Set(new AutoGRAPHShell.ElementNode[0]);
        AppSettings.Drivers.Set(new AutoGRAPHShell.ElementNode[0]);
        AppSettings.Implements.Set(new AutoGRAPHShell.ElementNode[0]);
        AppSettings.Tasks.Set(new AutoGRAPHShell.ElementNode[0]);
    }

    private static void CloseAllModules()
    {
        foreach (InstalledModule module in AppSettings.installedModules)
        {
            try
            {
                if (module.LinkedModules != null)
                {
                    // Linked modules that implement IAutoGRAPHLinkedModule close before their
                    // owning module does.
                    foreach (var linked in module.LinkedModules.Where(arg => arg.Module is IAutoGRAPHLinkedModule))
                    {
                        CloseModule((InstalledModule)linked);
                    }
                }

                CloseModule(module);
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogFatal("UnregisterModuleControls failure", ex, module);
            }
        }
    }

    private static void CloseModule(InstalledModule module)
    {
        var instance = module.Module;
        var shell = module.ShellProvider;
        instance.Close(shell);

        if (module.ModuleCaptions != null)
        {
            // Only hosted UserControl or LayoutControl instances are disposed here; other hosted
            // controls are left as they are.
            foreach (var caption in module.ModuleCaptions.Where(arg => arg.HostedControl is UserControl || arg.HostedControl is DevExpress.XtraLayout.LayoutControl)
            ) caption.HostedControl.Dispose();
        }
    }

    private static void RefreshDockLayout()
    {
        // Updates are batched only once the dock manager has a form, and EndUpdate checks the same
        // condition so the calls stay paired.
        if (MainWindow.dockManager.Form != null)
        {
            MainWindow.dockManager.BeginUpdate();
        }

        foreach (InstalledModule module in AppSettings.installedModules)
        {
            // The bar is removed before the caption check, so a module without captions still
            // loses its bar.
            MainWindow.RemoveModuleBar(module);
            if (module.ModuleCaptions == null) continue;
            foreach (var caption in module.ModuleCaptions.Where(arg => arg.AnchorControl != null)
            ) MainWindow.ReleaseModuleView(caption);
            // Clearing the captions makes ArrangeModuleDocks skip this module until new captions
            // are set.
            module.ModuleCaptions = null;
        }

        if (MainWindow.dockManager.Form != null)
        {
            MainWindow.dockManager.EndUpdate();
        }
    }

    private static bool IsSchemeNewer()
    {
        var scheme = AppSettings.CurrentScheme;
        if (scheme == null) return false;
        if (!Version.TryParse(AppSettings.CurrentScheme.CreatedByVersion, out var version)) return false;
        if (version.Revision <= Assembly.GetExecutingAssembly().GetName().Version.Revision) return false;
        return true;
    }

    private static bool ConfirmOpenNewerScheme() { return XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_OpenNewerSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes; }

    internal static void ArrangeModuleDocks(CustomDockManager dockManager, List<InstalledModule> modules, bool rearrange, bool useTitleControls = false)
    {
        var panels = new List<DockPanel>();
        foreach (var module in modules)
        {
            if (module.ModuleCaptions == null) continue;
            panels.AddRange(module.ModuleCaptions.Select(arg => useTitleControls ? arg.TitleControl : arg.AnchorControl).OfType<DockPanel>());
        }

        // If any panel is already disposed, nothing is arranged, so no disposed panel gets docked.
        if (panels.Any(panel => panel.IsDisposed))
        {
            return;
        }

        var selectorModules = new List<InstalledModule>();
        var timeSpanModules = new List<InstalledModule>();
        var tripModules = new List<InstalledModule>();
        var playerModules = new List<InstalledModule>();
        var stageModules = new List<InstalledModule>();
        var dataModules = new List<InstalledModule>();
        var otherModules = new List<InstalledModule>();
        foreach (var module in modules)
        {
            if (module.Module == null) continue;

            // The selector test runs first, so a module that is also a time span or trip selector
            // is still docked on the left as a selector.
            if (module.Module is IDeviceSelector || module.Module is IGeoFenceSelector)
            {
                selectorModules.Add(module);
                continue;
            }

            if (module.Module is ITimeSpanSelector)
            {
                timeSpanModules.Add(module);
            }
            else if (module.Module is ITripsSelector)
            {
                tripModules.Add(module);
            }
            else if (module.Module is IViewersPlayer)
            {
                playerModules.Add(module);
            }
            else if (module.Module is global::AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer)
            {
                stageModules.Add(module);
            }
            else if (module.Module is global::AutoGRAPHShell.UI.Modules.DataViewer.DataViewer)
            {
                dataModules.Add(module);
            }
            else
            {
                otherModules.Add(module);
            }
        }

        // Groups are added in a fixed order: data, selectors, time span, trips, player, stages.
        // Later panels dock beside the ones added earlier, so changing this order changes the
        // layout.
        AddModulePanels(dockManager, dataModules, DockingStyle.Bottom, rearrange, -1, -1, useTitleControls);
        AddModulePanels(dockManager, selectorModules, DockingStyle.Left, rearrange, -1, -1, useTitleControls);
        AddModulePanels(dockManager, timeSpanModules, DockingStyle.Top, rearrange, -1, 90, useTitleControls);
        AddModulePanels(dockManager, tripModules, DockingStyle.Top, rearrange, -1, -1, useTitleControls);
        AddModulePanels(dockManager, playerModules, DockingStyle.Bottom, rearrange, -1, 80, useTitleControls);
        AddModulePanels(dockManager, stageModules, DockingStyle.Left, rearrange, 400, -1, useTitleControls);
        foreach (var module in otherModules)
        {
            if (module.ModuleCaptions == null) continue;
            ModuleCaption[] captions = module.ModuleCaptions;
            for (int index = 0; index < captions.Length; index++)
            {
                var caption = captions[index];
                var panel = useTitleControls ? caption.TitleControl as DockPanel : caption.AnchorControl as DockPanel;
                // Hidden panels are skipped. The others become tabbed documents whose visibility
                // follows the hosted control's DefaultVisible.
                if (panel != null && panel.Visibility != DockVisibility.Hidden)
                {
                    panel.Options.AllowDockAsTabbedDocument = true;
                    panel.DockedAsTabbedDocument = true;
                    panel.Visible = caption.HostedControl.DefaultVisible;
                }
            }
        }
    }
}
