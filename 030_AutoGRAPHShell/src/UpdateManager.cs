/*
 * Checks a remote version file for newer packages and launches the external AutoUpdater to install
 * them. The constructor records local versions: the executing assembly's version for the
 * application and DevExpress packages, and the updater's file version. CheckForUpdates builds an
 * UpdaterBase through CreateUpdater, and CheckVersions then waits on ReadySignal, loads and
 * downloads the remote packages and reports an UpdateState. StartUpdater writes the chosen
 * packages and a config file to the temp folder and refreshes the user-data copy of the updater.
 * It then starts that copy with the paths as arguments. cancelEvent is shared with every
 * UpdaterBase this class creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using DevExpress.XtraEditors;

internal sealed partial class UpdateManager
{
    /// <summary>
    /// Handed to UpdaterBase.Create for each version-file download.
    /// </summary>
    private readonly IAutoGRAPHShell shell;

    private const string CheckNewVersionCaption = "Check new version";

    public const string PackageFileName = "AutoGRAPH_7.zip";

    private const string DevExpressPackageFileName = "DevExpress.zip";

    private const string UpdaterPackageFileName = "AutoUpdater.zip";

    private const string UpdaterExecutableName = "AutoUpdater.exe";

    /// <summary>
    /// Passed to every UpdaterBase built by CreateUpdater.
    /// </summary>
    private readonly ManualResetEvent cancelEvent = new ManualResetEvent(false);

    /// <summary>
    /// Once set through SetReady, a pending or later wait in CheckVersions returns at once with
    /// Skipped. Nothing in this class resets it.
    /// </summary>
    internal ManualResetEvent ReadySignal = new ManualResetEvent(false);

    private readonly string shellFolder;

    /// <summary>
    /// Multiplied by 100 to give milliseconds in CheckVersions. Zero stops the check, and a
    /// negative value skips the wait.
    /// </summary>
    private readonly int checkDelay;

    /// <summary>
    /// Local package list whose items are linked against the remote list in CheckVersions.
    /// </summary>
    private VersionApplication applicationVersions;

    private VersionApplication updaterVersions;

    private UpdaterBase catalog;

    internal bool IsRunning;

    internal UpdaterBase Catalog
    {
        get { return catalog; }
        private set { catalog = value; }
    }

    internal UpdateManager(IAutoGRAPHShell shell)
    {
        this.shell = shell;
        // Can throw through GetUpdaterVersion if the updater's product version does not parse,
        // which fails construction.
        InitializeLocalVersions();
        // A missing or non-numeric config value falls back to 15, which is a 1500 ms wait.
        if (!int.TryParse(AutoGRAPHShell.UI.AppConfig.GetValue("15sec"), out checkDelay))
        {
            checkDelay = 15;
        }

        // Trimming the trailing separator keeps the /SHELL="..." argument from ending in a
        // backslash, which Windows argument parsing would read as an escaped quote.
        shellFolder = GlobalSettings.shellFolder.TrimEnd(GlobalSettings.DSC);
    }

    private void InitializeLocalVersions()
    {
        // Both application entries take this same assembly version, because version2 is the same
        // object.
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        Version version2 = version;
        applicationVersions = new VersionApplication
        {
            Items = new VersionApplicationPackage[2]
            {
                new VersionApplicationPackage("AutoGRAPH_7.zip", version.ToString(), "https://updates.example/AutoGRAPH_7.zip",
                    "08CD576B401B9F64E01E81063FC8E056"),
                new VersionApplicationPackage("DevExpress.zip", version2.ToString(), "https://updates.example/AutoGRAPH_7.zip",
                    "08CD576B401B9F64E01E81063FC8E056")
            }
        };
        // Taken from the updater executable beside this assembly, or from this assembly's version
        // when that file is absent.
        Version version3 = GetUpdaterVersion();
        updaterVersions = new VersionApplication
        {
            Items = new VersionApplicationPackage[1]
            {
                new VersionApplicationPackage("AutoUpdater.zip", version3.ToString(), "https://updates.example/AutoGRAPH_7.zip",
                    "08CD576B401B9F64E01E81063FC8E056")
            }
        };
    }

    internal void SetReady()
    {
        ReadySignal.Set();
        // Yields the rest of the time slice so a thread blocked on ReadySignal can run.
        Thread.Sleep(0);
    }

    /// <summary>
    /// The out updater is null unless CreateUpdater produced one, so callers must check it even on
    /// success codes.
    /// </summary>
    private UpdateState CheckForUpdates(string link, out UpdaterBase updater)
    {
        UpdaterBase result = null;
        updater = result;
        if (link == null)
        {
            // A null link is treated as nothing to check, not as an error.
            return new UpdateState(UpdateResultCode.UpToDate);
        }

        // Empty or whitespace links reach CreateUpdater, which logs them and returns null, so they
        // end as VersionFileMissing.
        updater = CreateUpdater(link);
        if (updater == null)
        {
            return new UpdateState(UpdateResultCode.VersionFileMissing);
        }

        return CheckVersions(updater);
    }

    private UpdaterBase CreateUpdater(string link)
    {
        if (string.IsNullOrWhiteSpace(link))
        {
            GlobalSettings.LogError("Trying to download version file with no link", null, null, link);
            return null;
        }

        GlobalSettings.LogInfo("Start download process... {0} / {1}", null, null, link, shellFolder);
        UpdaterBase result = null;
        try
        {
            // Creation exceptions are logged and swallowed, giving null to the caller.
            UpdaterBase updater = UpdaterBase.Create(link, shell, cancelEvent);
            result = updater;
            if (result == null)
            {
                GlobalSettings.LogWarn("Version file doesn't downloaded", null, null, link);
            }
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError("Version file download error", ex, null, link, ex.Message);
        }

        return result;
    }

    private UpdateState CheckVersions(UpdaterBase updater)
    {
        if (checkDelay == 0)
        {
            GlobalSettings.LogError("Checking timeout is stopped", null, null, checkDelay);
            // Returns null rather than an UpdateState, so callers must handle a null result.
            return null;
        }

        // With the default 15 the wait lasts up to 1500 ms. If SetReady fires first, WaitOne
        // returns true and the check is skipped without downloading.
        if (checkDelay > 0 && ReadySignal.WaitOne(checkDelay * 100))
        {
            return new UpdateState(UpdateResultCode.Skipped);
        }

        try
        {
            VersionApplication versionApplication = updater.LoadVersionInfo();
            if (versionApplication == null || versionApplication.Items == null || !versionApplication.Items.Any())
            {
                GlobalSettings.LogError("Version file was downloaded but it is empty", null, null, "Check new version");
                // A null, item-less or empty version file counts as missing.
                return new UpdateState(UpdateResultCode.VersionFileMissing);
            }

            // Packages are downloaded before any comparison, so downloads happen even when the
            // result is UpToDate.
            updater.DownloadPackages(versionApplication.Items);
            if (updaterVersions != null)
            {
                // Updater packages are compared first; if they require an update, the method
                // returns before the application list is linked.
                var array = updaterVersions.Items;
                for (int i = 0; i < array.Length; i++)
                {
                    array[i].LinkRemotePackage(versionApplication.Items);
                }

                if (versionApplication.Items.Any(p => VersionExtensions.IsNewerThan(p, p.remotePackage)))
                {
                    GlobalSettings.LogInfo("Version file was downloaded but in it updater application", null, null, "Update required");
                    // The whole remote VersionApplication is returned so the caller can pass its
                    // items to StartUpdater.
                    return new UpdateState(UpdateResultCode.UpdateRequired)
                    {
                        Application = versionApplication
                    };
                }
            }

            if (applicationVersions != null)
            {
                var array = applicationVersions.Items;
                for (int i = 0; i < array.Length; i++)
                {
                    array[i].LinkRemotePackage(versionApplication.Items);
                }

                if (versionApplication.Items.Any(p => VersionExtensions.IsNewerThan(p, p.remotePackage)))
                {
                    GlobalSettings.LogInfo("Version file was downloaded but in it the AutoGRAPH application", null, null, "Update required");
                    return new UpdateState(UpdateResultCode.UpdateRequired)
                    {
                        Application = versionApplication
                    };
                }
            }

            GlobalSettings.LogInfo("Version file was downloaded but in it the application, updater is up to date", null, null, "We don't have a new version");
            // Application is filled here as well, so callers get the remote list whatever the
            // outcome.
            return new UpdateState(UpdateResultCode.UpToDate)
            {
                Application = versionApplication
            };
        }
        catch (Exception ex)
        {
            GlobalSettings.LogError("Version file was downloaded but in it the application, updater is up to date", ex, null);
            // Any exception from loading, downloading or linking becomes Failed, with the
            // exception kept in Error.
            return new UpdateState(UpdateResultCode.Failed)
            {
                Error = ex
            };
        }
    }

    private static Version GetUpdaterVersion()
    {
        // Looks for the updater next to the running assembly, not in user data.
        string text = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), UpdaterConsts.ApplicationName);
        if (!File.Exists(text))
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        // Version.Parse throws when ProductVersion is not plain dotted numbers.
        return Version.Parse(FileVersionInfo.GetVersionInfo(text).ProductVersion);
    }

    private static void WriteUpdaterConfig(string configPath)
    {
        // Root template; the settings are appended under configuration after the empty result
        // element.
        XDocument val = XDocument.Parse("\r\n<configuration>\r\n  <result></result>\r\n</configuration>\r\n");
        XElement val2 = val.Element("configuration");
        if (val2 == null)
        {
            return;
        }

        // Adds six key/value add entries; the two folder values drop their trailing separator.
        val2.Add(new object[] {
            new XElement("add", new object[2] {
                new XAttribute("key", "Error"),
                new XAttribute("value", GlobalSettings.CommonFields.UpdaterSuccessfully)
            }),
            new XElement("add", new object[2] {
                new XAttribute("key", "NoArgs"),
                new XAttribute("value", GlobalSettings.CommonFields.UpdaterRestarting)
            }),
            new XElement("add", new object[2] {
                new XAttribute("key", "CantFind"),
                new XAttribute("value", GlobalSettings.CommonFields.UpdaterCantFind)
            }),
            new XElement("add", new object[2] {
                new XAttribute("key", "FileNotAvaliable"),
                new XAttribute("value", GlobalSettings.CommonFields.UpdaterFileNotAvailable)
            }),
            new XElement("add", new object[2] {
                new XAttribute("key", "AppUpdater"),
                new XAttribute("value", GlobalSettings.commonDataFolder.TrimEnd(GlobalSettings.DSC))
            }),
            new XElement("add", new object[2] {
                new XAttribute("key", "AppToTest"),
                new XAttribute("value", GlobalSettings.userDataFolder.TrimEnd(GlobalSettings.DSC))
            })
        });
        // Save overwrites any config left from an earlier run.
        val.Save(configPath);
    }

    /// <summary>
    /// Any failure while writing the temp files shows a message box and returns before anything is
    /// launched.
    /// </summary>
    internal void StartUpdater(VersionApplicationPackage[] packages)
    {
        string path = null;
        string arg = null;
        try
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                new XmlSerializer(typeof(VersionApplication)).Serialize(memoryStream, new VersionApplication
                {
                    Items = packages
                });
                // path receives the serialized package list and arg receives the config; both sit
                // in the temp folder and are passed as /VEP and /CONFIG.
                path = Path.Combine(Path.GetTempPath(), UpdaterConsts.ApplicationName);
                arg = Path.Combine(Path.GetTempPath(), UpdaterConsts.InstallFolder);
                WriteUpdaterConfig(arg);
                // Both temp files exist before the process starts.
                File.WriteAllBytes(path, memoryStream.ToArray());
            }
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(ex.Message);
            return;
        }

        // text is the user-data copy that gets launched; text2 is the copy shipped in the shell
        // folder.
        string text = Path.Combine(GlobalSettings.userDataFolder, UpdaterConsts.ManifestFileName);
        string text2 = Path.Combine(GlobalSettings.shellFolder, UpdaterConsts.ManifestFileName);
        try
        {
            if (!File.Exists(text) || IsOlderVersion(text, text2))
            {
                GlobalSettings.LogInfo("The AutoUpdater hasn't been found into userdata");
                Directory.CreateDirectory(Path.GetDirectoryName(text));
                File.Copy(text2, text, true);
                GlobalSettings.LogInfo("Copy the new into the userdata");
            }

            // Every path is wrapped in quotes so folders with spaces stay single arguments.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(text, "/VEP=\"" + path + "\" /CONFIG=\"" + arg + "\" /SHELL=\"" + shellFolder + "\" /CALLER=\"" + Assembly.GetExecutingAssembly().Location + "\"");
            if (xlk())
            {
                GlobalSettings.LogInfo("AutoUpdater started with elevation");
                // The runas verb makes Windows prompt for elevation when xlk() returns true.
                processStartInfo.Verb = "runas";
            }
            else
            {
                GlobalSettings.LogInfo("AutoUpdater started");
            }

            // Process.Start does not wait for the updater to finish.
            Process.Start(processStartInfo);
        }
        catch (Exception ex2)
        {
            GlobalSettings.LogError("Can't start the AutoUpdater", ex2, null, ex2.Message);
            XtraMessageBox.Show(ex2.Message);
        }
    }

    /// <summary>
    /// Matches the rule first against the user's name and then against each group translated to an
    /// NTAccount name, ignoring case. A failed translation is logged and rethrown instead of
    /// skipped.
    /// </summary>
    private static bool IsRuleForIdentity(AuthorizationRule rule, WindowsIdentity identity)
    {
        if (rule.IdentityReference.Value.Equals(identity.Name, StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }

        Type typeFromHandle = typeof(NTAccount);
        using (IEnumerator<IdentityReference> enumerator = identity.Groups.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IdentityReference current = enumerator.Current;
                string value;
                try
                {
                    value = current.Translate(typeFromHandle).Value;
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Catched exception translating identityreference", ex, null, current.Value);
                    throw;
                }

                if (rule.IdentityReference.Value.Equals(value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns false when the shell copy is missing, so no copy is attempted. The Version
    /// constructor throws when either ProductVersion is not numeric.
    /// </summary>
    private static bool IsOlderVersion(string localPath, string shellPath)
    {
        if (!File.Exists(shellPath))
        {
            return false;
        }

        return new Version(FileVersionInfo.GetVersionInfo(localPath).ProductVersion) < new Version(FileVersionInfo.GetVersionInfo(shellPath).ProductVersion);
    }
}
