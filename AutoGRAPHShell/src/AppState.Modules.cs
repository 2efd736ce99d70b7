/*
 * Handles shell-wide concerns for the static AppState. It checks TLS certificates against shared
 * hash sets, logs unobserved task exceptions and closes installed modules. Module teardown runs
 * through CloseAllInstalledModules and CloseModule. ReloadModuleDocking releases each module's
 * captions from the main window. ArrangeModulePanels docks the first visible module panel and tabs
 * the rest onto it. Other helpers compare a scheme's creator version with the running assembly,
 * ask the user before reopening the shell or opening a newer scheme, and refresh window state tied
 * to the current scheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using SchemeOpenMode = AutoGRAPHShell.SchemeOpenMode;

internal static partial class AppState
{
    /// <summary>
    /// Matches the RemoteCertificateValidationCallback signature. A certificate with no policy
    /// errors is accepted before any lookup. TrustedCertHashes is checked before BlockedNames, so a
    /// hash present in both sets is accepted.
    /// </summary>
    private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        if (errors == SslPolicyErrors.None)
        {
            return true;
        }

        // The hash string is the key used by both TrustedCertHashes and BlockedNames.
        string hash = certificate.GetCertHashString();

        // Each set is locked only around its own lookup, so the two checks are not atomic as a
        // pair.
        lock (TrustedCertHashes)
        {
            if (TrustedCertHashes.Contains(hash))
            {
                return true;
            }
        }

        lock (BlockedNames)
        {
            if (BlockedNames.Contains(hash))
            {
                return false;
            }
        }

        // A hash found in neither set is logged with issuer and subject and then rejected.
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringDecoder.DecodeString("", 60225) + string.Join(StringDecoder.DecodeString("", 60825), new[] { certificate.Issuer, certificate.Subject }));

        return false;
    }

    private static void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        // Marking the exception observed stops it from being treated as unobserved by the runtime;
        // it is then logged with no module attached.
        e.SetObserved();

        AutoGRAPHShell.Classes.GlobalSettings.LogError(StringDecoder.DecodeString("", 60205), e.Exception, (AutoGRAPHShell.InstalledModule)null);
    }

    private static void OnShellClosed(object sender, EventArgs e)
    {
        AppSettings.CloseInstalledModules();
    }

    /// <summary>
    /// IsReadOnly gates the prompt and is cleared before the dialog shows, so later calls return at
    /// once even if the user cancels. Non-blank details are appended after a blank line.
    /// </summary>
    public static void PromptRebootShell(string details = null)
    {
        if (!IsReadOnly)
        {
            return;
        }

        IsReadOnly = false;

        string message = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RebootShellQuestion;

        if (!string.IsNullOrWhiteSpace(details))
        {
            message += Environment.NewLine + Environment.NewLine + details;
        }

        if (XtraMessageBox.Show(message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
        {
            return;
        }

        // The flag is set before Close so it already holds when the window's closing logic runs.
        CloseConfirmed = true;

        MainWindow.Close();
    }

    [Obsolete("Use async method")]
    internal static void ExecuteLegacyOperation(Guid schemeId, SchemeOpenMode mode)
    {
        LegacyOperationState state = new LegacyOperationState();
        state.SchemeId = schemeId;
        state.Mode = mode;

        // StartNew with a Task-returning delegate yields a Task<Task>. Result blocks until
        // LoadModulesAsync hands back its inner task, and Wait then blocks until that inner task
        // finishes, so the caller is blocked for the whole load.
        Task.Factory.StartNew<Task>(state.LoadModulesAsync, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current).Result.Wait();
    }

    /// <summary>
    /// Replaces each of the five element collections with an empty array.
    /// </summary>
    private static void ClearElementContainers()
    {
        ((ElementsContainerBase)AppSettings).Devices.Set(new AutoGRAPHShell.ElementNode[0]);
        ((ElementsContainerBase)AppSettings).GeoFences.Set(new AutoGRAPHShell.ElementNode[0]);
        ((ElementsContainerBase)AppSettings).Drivers.Set(new AutoGRAPHShell.ElementNode[0]);
        ((ElementsContainerBase)AppSettings).Implements.Set(new AutoGRAPHShell.ElementNode[0]);
        ((ElementsContainerBase)AppSettings).Tasks.Set(new AutoGRAPHShell.ElementNode[0]);
    }

    /// <summary>
    /// Linked modules passing HasParentModule are closed before their owner. An exception is logged
    /// as fatal with the outer module, and the loop moves on to the next module, skipping that
    /// module's remaining closes.
    /// </summary>
    private static void CloseAllInstalledModules()
    {
        foreach (InstalledModule module in AppSettings.installedModules)
        {
            try
            {
                if (module.LinkedModules != null)
                {
                    foreach (InstalledModule linkedModule in module.LinkedModules.Where(DelegateCache.Instance.HasParentModule))
                    {
                        CloseModule(linkedModule);
                    }
                }

                CloseModule(module);
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogFatal(StringDecoder.DecodeString("", 62809), ex, module);
            }
        }
    }

    /// <summary>
    /// With null captions, only the module itself is closed.
    /// </summary>
    private static void CloseModule(InstalledModule module)
    {
        module.Module.Close(module.ShellProvider);

        if (module.ModuleCaptions == null)
        {
            return;
        }

        foreach (ModuleCaption caption in module.ModuleCaptions.Where(DelegateCache.Instance.HasHost))
        {
            caption.ContentControl.Dispose();
        }
    }

    private static void ReloadModuleDocking()
    {
        Control form = MainWindow.dockManager.Form;

        // Update batching is used only when the dock manager is attached to a form.
        if (form != null)
        {
            MainWindow.dockManager.BeginUpdate();
        }

        foreach (InstalledModule module in AppSettings.installedModules)
        {
            MainWindow.RemoveModuleBar(module);

            if (module.ModuleCaptions != null)
            {
                foreach (ModuleCaption caption in module.ModuleCaptions.Where(DelegateCache.Instance.IsHostSet))
                {
                    MainWindow.ReleaseModuleControl(caption);
                }

                // A null ModuleCaptions makes CloseModule, ArrangeModulePanels and
                // ApplyModuleControlState treat the module as having nothing to handle.
                module.ModuleCaptions = null;
            }
        }

        if (MainWindow.dockManager.Form != null)
        {
            MainWindow.dockManager.EndUpdate();
        }
    }

    private static bool IsSchemeFromNewerBuild()
    {
        if (AppSettings.CurrentScheme == null)
        {
            return false;
        }

        if (!Version.TryParse(AppSettings.CurrentScheme.CreatedByVersion, out Version schemeVersion))
        {
            return false;
        }

        if (schemeVersion.Revision <= Assembly.GetExecutingAssembly().GetName().Version.Revision)
        {
            return false;
        }

        return true;
    }

    private static bool ConfirmOpenNewerScheme()
    {
        return XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_OpenNewerSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    /// <summary>
    /// Captions are mapped through the selector, kept only if they are DockPanels that pass
    /// IsDockPanelVisible. The first panel, even across modules, is docked with style, and all
    /// later panels become tabs on it. A width or height of -1 leaves that size unchanged.
    /// </summary>
    private static void ArrangeModulePanels(CustomDockManager dockManager, IEnumerable<InstalledModule> modules, DockingStyle style, bool fullHeight, int width, int height, bool useAlternate)
    {
        AlternateControlSelector controlSelector = new AlternateControlSelector();
        controlSelector.useSecondary = useAlternate;

        DockPanel firstPanel = null;

        foreach (InstalledModule module in modules)
        {
            if (module.ModuleCaptions == null)
            {
                continue;
            }

            foreach (DockPanel panel in module.ModuleCaptions.Select(controlSelector.SelectAlternateControl).OfType<DockPanel>().Where(DelegateCache.Instance.IsDockPanelVisible))
            {
                if (firstPanel == null)
                {
                    firstPanel = panel;

                    dockManager.AddPanel(style, panel);

                    if (height != -1)
                    {
                        // Without fullHeight the height is reduced by 30, so 600 becomes 570.
                        panel.Height = fullHeight ? height : height - 30;
                    }

                    if (width != -1)
                    {
                        panel.Width = width;
                    }

                    continue;
                }

                panel.DockAsTab(firstPanel);
            }
        }
    }

    /// <summary>
    /// Marking the scheme as modified and refreshing its controls and captions happen only when a
    /// scheme is loaded. The deferred update is always requested.
    /// </summary>
    internal static void RefreshSchemeState()
    {
        if (AppSettings.CurrentScheme != null)
        {
            AppSettings.CurrentScheme.WasModified = true;

            MainWindow.RefreshSchemeControls();
            MainWindow.ForwardToConnectedToolFourth();
            MainWindow.UpdateCaptions(AppSettings.CurrentScheme);
        }

        MainWindow.SetUpdateDeferred();
    }

    internal static void ApplyModuleControlState(InstalledModule module, bool visible)
    {
        if (module.ModuleCaptions == null)
        {
            return;
        }

        // Only captions passing IsHostAssigned get their panel caption updated.
        foreach (ModuleCaption caption in module.ModuleCaptions.Where(DelegateCache.Instance.IsHostAssigned))
        {
            MainWindow.UpdatePanelCaption(caption, visible);
        }
    }

    internal static void PaintModulePanel(object sender, PaintEventArgs e)
    {
        DockPanel panel = (DockPanel)sender;

        // The cast throws if Tag holds any other type. A null tag skips drawing, and the border
        // depends on whether the panel's module is the active one.
        Tuple<AutoGRAPHShell.InstalledModule, object> tag = (Tuple<AutoGRAPHShell.InstalledModule, object>)panel.Tag;

        if (tag != null)
        {
            InstalledModuleExtenders.DrawPanelBorder((InstalledModule)tag.Item1, panel, (InstalledModule)AppSettings.activeModule, e.Graphics);
        }
    }
}
