using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;

/// <summary>
/// The installed versions and the start of the updater (030's UpdateManager.InitializeLocalVersions and
/// StartUpdater, which 031's copy of the class calls and lacks).
/// </summary>
internal sealed partial class UpdateChecker
{
    /// <summary>The packages chosen for the update, handed to the updater.</summary>
    private const string PackagesFileName = "AutoUpdaterPackages.xml";

    /// <summary>The updater's settings (the texts it shows, the data folders).</summary>
    private const string UpdaterConfigFileName = UpdaterExecutableName + ".config";

    /// <summary>
    /// The versions installed here: the shell and its DevExpress package (the shell's own version), and the
    /// updater (its file version, when it is beside the shell).
    /// </summary>
    private void LoadLocalApplications()
    {
        string shellVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        this.localApplication = new VersionApplication
        {
            Items = new[]
            {
                new VersionApplicationPackage(MainPackageFileName, shellVersion, null, null),
                new VersionApplicationPackage(DevExpressPackageFileName, shellVersion, null, null)
            }
        };
        this.alternateLocalApplication = new VersionApplication
        {
            Items = new[]
            {
                new VersionApplicationPackage(UpdaterPackageFileName, GetInstalledVersion().ToString(), null, null)
            }
        };
    }

    /// <summary>
    /// Starts the updater with the packages: their list and the updater's settings go to the temp folder, the
    /// updater is copied to the user's data folder when it isn't there or is older than the shell's, and runs
    /// elevated when the user may not write into the shell's folder.
    /// </summary>
    internal void ApplyUpdate(VersionApplicationPackage[] packages)
    {
        string packagesFile;
        string configFile;
        try
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(typeof(VersionApplication)).Serialize(stream, new VersionApplication { Items = packages });
                packagesFile = Path.Combine(Path.GetTempPath(), PackagesFileName);
                configFile = Path.Combine(Path.GetTempPath(), UpdaterConfigFileName);
                WriteUpdaterConfig(configFile);
                File.WriteAllBytes(packagesFile, stream.ToArray());
            }
        }
        catch (Exception exception)
        {
            XtraMessageBox.Show(exception.Message);
            return;
        }

        string userUpdater = Path.Combine(GlobalSettings.userDataFolder, UpdaterExecutableName);
        string shellUpdater = Path.Combine(GlobalSettings.shellFolder, UpdaterExecutableName);
        try
        {
            if (!File.Exists(userUpdater) || IsOlderThan(userUpdater, shellUpdater))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(userUpdater));
                File.Copy(shellUpdater, userUpdater, true);
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(userUpdater,
                "/VEP=\"" + packagesFile + "\" /CONFIG=\"" + configFile + "\" /SHELL=\"" + this.shellFolder + "\" /CALLER=\"" + Assembly.GetExecutingAssembly().Location + "\"");
            if (RequiresElevation())
                startInfo.Verb = "runas";
            Process.Start(startInfo);
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError(exception.Message, exception, null, Array.Empty<object>());
            XtraMessageBox.Show(exception.Message);
        }
    }

    /// <summary>Whether the user lacks the right to write into the shell's folder (or a rule denies it).</summary>
    private bool RequiresElevation()
    {
        try
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            AuthorizationRuleCollection rules = Directory.GetAccessControl(this.shellFolder).GetAccessRules(true, true, typeof(NTAccount));
            bool allowed = false;
            foreach (FileSystemAccessRule rule in rules)
            {
                if ((rule.FileSystemRights & FileSystemRights.WriteData) == 0 || !RuleAppliesToUser(rule, identity))
                    continue;
                if (rule.AccessControlType == AccessControlType.Deny)
                    return true;
                allowed = true;
            }
            return !allowed;
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError(exception.Message, exception, null, Array.Empty<object>());
            return true;
        }
    }
}
