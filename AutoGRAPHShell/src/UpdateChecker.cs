/*
 * Decides whether a newer application build is published by loading a release source and, when a
 * config flag allows it, a beta source, then comparing the remote package list with the locally
 * loaded package lists. CheckForUpdates calls TryLoadApplication, which runs CreateApplication and
 * then CheckApplication; the outcome comes back as an UpdateResult, and the chosen source is kept
 * in SelectedVersion. The shared readySignal lets SignalReady, called from elsewhere, cancel a
 * check while it is still in its wait before reading. Static helpers write an updater XML settings
 * file, match access rules to the current Windows user and compare file product versions.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;

internal sealed partial class UpdateChecker
{
    /// <summary>
    /// Local package lists filled by LoadLocalApplications in the constructor; CheckApplication
    /// checks alternateLocalApplication first, then this one.
    /// </summary>
    private AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplication localApplication;
    private AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplication alternateLocalApplication;
    private UpdateApplication selectedVersion;
    internal bool updateRequested;
    private readonly IAutoGRAPHShell shell;
    private const string CheckNewVersionCaption = "Check new version";
    public const string MainPackageFileName = "AutoGRAPH_7.zip";
    internal const string DevExpressPackageFileName = "DevExpress.zip";
    internal const string UpdaterPackageFileName = "AutoUpdater.zip";
    internal const string UpdaterExecutableName = "AutoUpdater.exe";
    private readonly string shellFolder;
    /// <summary>
    /// Handed to every UpdateApplication this checker creates.
    /// </summary>
    private readonly ManualResetEvent downloadSignal = new ManualResetEvent(false);
    /// <summary>
    /// Manual-reset, so once SignalReady sets it, each later wait in CheckApplication returns at
    /// once and every later check reports Cancelled.
    /// </summary>
    internal ManualResetEvent readySignal = new ManualResetEvent(false);
    /// <summary>
    /// Counted in tenths of a second: CheckApplication waits waitTimeout * 100 ms, so 0 turns
    /// checking off and a negative value skips the wait.
    /// </summary>
    private readonly int waitTimeout;

    internal UpdateApplication SelectedVersion
    {
        get { return this.selectedVersion; }
        private set { this.selectedVersion = value; }
    }

    internal UpdateChecker(IAutoGRAPHShell shell)
    {
        this.shell = shell;
        // Runs before any check, because CheckApplication compares the remote list with the local
        // applications loaded here.
        this.LoadLocalApplications();
        if (!int.TryParse(AutoGRAPHShell.UI.AppConfig.GetValue(StringDecoder.DecodeString("", 0xf884)), out this.waitTimeout))
        {
            // Used when the config value is missing or isn't an integer; the default 15 gives a
            // 1500 ms wait.
            this.waitTimeout = 15;
        }
        // Drops any trailing separator, so "C:\Shell\" is stored as "C:\Shell".
        this.shellFolder = GlobalSettings.shellFolder.TrimEnd(new char[] { GlobalSettings.DSC });
    }

    private static Version GetInstalledVersion()
    {
        string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), StringDecoder.DecodeString("", 0xe2fb));
        if (!File.Exists(path))
        {
            // Falls back to the assembly version when the file isn't next to the assembly;
            // Version.Parse below throws on a malformed ProductVersion.
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
        return Version.Parse(FileVersionInfo.GetVersionInfo(path).ProductVersion);
    }

    internal void SignalReady()
    {
        this.readySignal.Set();
        // Sleep(0) gives up the rest of the time slice, so a thread blocked in CheckApplication
        // can wake up at once.
        Thread.Sleep(0);
    }

    internal UpdateResult CheckForUpdates()
    {
        UpdateApplication releaseApplication;
        UpdateResult result = this.TryLoadApplication(UpdateSourceUrl.GetReleaseUrl(), out releaseApplication);
        // The release source is stored even when it is null; it is replaced only by a beta that
        // reports a new version.
        this.SelectedVersion = releaseApplication;
        bool flag = false;
        // If the flag is missing or can't be parsed it stays false, and only the release result is
        // returned.
        bool.TryParse(AutoGRAPHShell.UI.AppConfig.GetValue(StringDecoder.DecodeString("", 0xe044)), out flag);
        if (!flag)
        {
            return result;
        }
        UpdateApplication betaApplication;
        UpdateResult betaResult = this.TryLoadApplication(UpdateSourceUrl.GetBetaUrl(), out betaApplication);
        // A beta that reports no new version, is missing, fails or is cancelled leaves the release
        // result and selection in place.
        if (betaApplication == null || betaResult == null || betaResult.Status != UpdateResultCode.NewVersionAvailable)
        {
            return result;
        }
        this.SelectedVersion = betaApplication;
        return betaResult;
    }

    private UpdateResult TryLoadApplication(string url, out UpdateApplication applicationToDownload)
    {
        applicationToDownload = null;
        if (url == null)
        {
            // A null URL counts as "no new version", not as an error, and the out value stays
            // null.
            return new UpdateResult(UpdateResultCode.NoNewVersion);
        }
        applicationToDownload = this.CreateApplication(url);
        if (applicationToDownload != null)
        {
            return this.CheckApplication(applicationToDownload);
        }
        // The out value is null here too, so callers must check it before using it.
        return new UpdateResult(UpdateResultCode.NotAvailable);
    }

    private UpdateApplication CreateApplication(string archiveFileName)
    {
        if (string.IsNullOrWhiteSpace(archiveFileName))
        {
            GlobalSettings.LogError(StringDecoder.DecodeString("", 0xea80), null, null, new object[] { archiveFileName });
            return null;
        }
        GlobalSettings.LogInfo(StringDecoder.DecodeString("", 0xf516), null, null, new object[] { archiveFileName, this.shellFolder });
        UpdateApplication application = null;
        try
        {
            application = UpdateApplication.Create(archiveFileName, this.shell, this.downloadSignal);
            if (application == null)
            {
                GlobalSettings.LogWarn(StringDecoder.DecodeString("", 0xed10), null, null, new object[] { archiveFileName });
            }
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError(StringDecoder.DecodeString("", 0xea21), exception, null, new object[] { archiveFileName, exception.Message });
        }
        return application;
    }

    private UpdateResult CheckApplication(UpdateApplication application)
    {
        if (this.waitTimeout == 0)
        {
            GlobalSettings.LogError(StringDecoder.DecodeString("", 0xeef0), null, null, new object[] { this.waitTimeout });
            // Returns null rather than a result object, so callers must allow for a null
            // UpdateResult.
            return null;
        }
        // With the default 15, this blocks for up to 1500 ms; a signal inside that window cancels
        // the check before anything is read.
        if (this.waitTimeout > 0 && this.readySignal.WaitOne(this.waitTimeout * 100))
        {
            return new UpdateResult(UpdateResultCode.Cancelled);
        }
        try
        {
            VersionApplication versionApplication = application.ReadApplication();
            // Treats a null application, null items and an empty list the same way.
            if (versionApplication?.Items == null || !versionApplication.Items.Any())
            {
                GlobalSettings.LogError(StringDecoder.DecodeString("", 0xe9f0), null, null, new object[] { StringDecoder.DecodeString("", 0xe97e) });
                return new UpdateResult(UpdateResultCode.NotAvailable);
            }
            application.ApplyPackages(versionApplication.Items);
            if (this.alternateLocalApplication != null)
            {
                foreach (VersionApplicationPackage package in this.alternateLocalApplication.Items)
                {
                    package.LinkRemotePackage(versionApplication.Items);
                }
                // Runs only after the linking above; the first source with any newer package ends
                // the check, so the local list is never consulted.
                if (versionApplication.Items.Any(package => PackageVersionExtensions.IsNewerVersionThan(package, package.remotePackage)))
                {
                    GlobalSettings.LogInfo(StringDecoder.DecodeString("", 0xe9f0), null, null, new object[] { StringDecoder.DecodeString("", 0xed8e) });
                    return new UpdateResult(UpdateResultCode.NewVersionAvailable) { Version = versionApplication };
                }
            }
            if (this.localApplication != null)
            {
                foreach (VersionApplicationPackage package in this.localApplication.Items)
                {
                    package.LinkRemotePackage(versionApplication.Items);
                }
                if (versionApplication.Items.Any(package => PackageVersionExtensions.IsNewerVersionThan(package, package.remotePackage)))
                {
                    GlobalSettings.LogInfo(StringDecoder.DecodeString("", 0xe9f0), null, null, new object[] { StringDecoder.DecodeString("", 0xe776) });
                    return new UpdateResult(UpdateResultCode.NewVersionAvailable) { Version = versionApplication };
                }
            }
            GlobalSettings.LogInfo(StringDecoder.DecodeString("", 0xe9f0), null, null, new object[] { StringDecoder.DecodeString("", 0xe544) });
            // The remote list is still returned, so callers can see what was compared.
            return new UpdateResult(UpdateResultCode.NoNewVersion) { Version = versionApplication };
        }
        catch (Exception exception)
        {
            GlobalSettings.LogError(StringDecoder.DecodeString("", 0xe9f0), exception, null, Array.Empty<object>());
            // The exception is handed back to the caller instead of being thrown.
            return new UpdateResult(UpdateResultCode.Failed) { Error = exception };
        }
    }

    private static void WriteUpdaterConfig(string fileName)
    {
        XDocument document = XDocument.Parse(StringDecoder.DecodeString("", 0xedf2));
        XElement root = document.Element(StringDecoder.DecodeString("", 0xea38));
        if (root == null)
        {
            // If the template has no such root, nothing is saved and no file is written.
            return;
        }
        root.Add(new object[]
        {
            CreateSetting(StringDecoder.DecodeString("", 0xed68), GlobalSettings.CommonFields.UpdaterSuccessfully),
            CreateSetting(StringDecoder.DecodeString("", 0xe09f), GlobalSettings.CommonFields.UpdaterRestarting),
            CreateSetting(StringDecoder.DecodeString("", 0xe6e3), GlobalSettings.CommonFields.UpdaterCantFind),
            CreateSetting(StringDecoder.DecodeString("", 0xf60d), GlobalSettings.CommonFields.UpdaterFileNotAvailable),
            CreateSetting(StringDecoder.DecodeString("", 0xebdf), GlobalSettings.commonDataFolder.TrimEnd(new char[] { GlobalSettings.DSC })),
            CreateSetting(StringDecoder.DecodeString("", 0xf1af), GlobalSettings.userDataFolder.TrimEnd(new char[] { GlobalSettings.DSC }))
        });
        // Overwrites any existing file at fileName.
        document.Save(fileName);
    }

    private static XElement CreateSetting(string key, object value)
    {
        // Builds one element with a key attribute and a value attribute; XAttribute turns the
        // value object into a string.
        return new XElement(StringDecoder.DecodeString("", 0xe355),
            new XAttribute(StringDecoder.DecodeString("", 0xe826), key),
            new XAttribute(StringDecoder.DecodeString("", 0xe214), value));
    }

    private static bool RuleAppliesToUser(AuthorizationRule rule, WindowsIdentity identity)
    {
        // Matches the account name directly first, ignoring case under the current culture, before
        // the costlier group lookups.
        if (rule.IdentityReference.Value.Equals(identity.Name, StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }
        Type accountType = typeof(NTAccount);
        foreach (IdentityReference group in identity.Groups)
        {
            string groupName;
            try
            {
                groupName = group.Translate(accountType).Value;
            }
            catch (Exception exception)
            {
                GlobalSettings.LogError(StringDecoder.DecodeString("", 0xef50), exception, null, new object[] { group.Value });
                // Rethrown after logging, so one group that can't be translated ends the whole
                // check instead of being skipped.
                throw;
            }
            if (rule.IdentityReference.Value.Equals(groupName, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    private static bool IsOlderThan(string fileName, string otherFileName)
    {
        if (!File.Exists(otherFileName))
        {
            // A missing comparison file counts as "not older"; a missing fileName makes
            // GetVersionInfo throw.
            return false;
        }
        Version otherVersion = new Version(FileVersionInfo.GetVersionInfo(otherFileName).ProductVersion);
        // Compares product versions as Version values, so 7.0.1 against 7.1.0 gives true; a null
        // or malformed version throws.
        return new Version(FileVersionInfo.GetVersionInfo(fileName).ProductVersion) < otherVersion;
    }
}
