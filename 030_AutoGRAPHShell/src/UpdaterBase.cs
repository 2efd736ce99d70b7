/*
 * Base class for update sources. The static factory picks a concrete updater by the prefix or
 * pattern of a location string and hands it the caller's completion event. Subclasses load a
 * VersionApplication, download packages and begin the update. They report through three events,
 * and the protected Raise helpers fire each event only when it has subscribers.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using NLog;

internal abstract class UpdaterBase
{
    protected string Identifier = "VersionFile.xml";

    /// <summary>
    /// Typed to VersionApplication, the same type that LoadVersionInfo returns.
    /// </summary>
    protected readonly XmlSerializer Serializer = new XmlSerializer(typeof(VersionApplication));

    protected string SourceLocation;

    protected readonly IAutoGRAPHShell Shell;

    internal ManualResetEvent CompletionEvent;

    internal Exception Failure;

    private bool isBusy;

    internal bool IsBusy
    {
        get
        {
            return isBusy;
        }
        set
        {
            isBusy = value;
        }
    }

    internal event PackageCheckHandler PackageCheck;

    internal event CompletedHandler Completed;

    internal event FailedHandler Failed;

    public static UpdaterBase Create(string location, IAutoGRAPHShell shell, ManualResetEvent completionEvent)
    {
        // Tests run in order and the first match wins. The first and second tests ignore case. The
        // third prefix test uses the default culture-sensitive, case-sensitive comparison.
        if (!location.StartsWith("\a\ubf6a\udc9c\uf6d5\uee41ﴪ\f\u000e", StringComparison.InvariantCultureIgnoreCase))
        {
            if (location.StartsWith(StringResolver.Decode("", 58426), StringComparison.InvariantCultureIgnoreCase) || location.StartsWith(StringResolver.Decode("", 58721), StringComparison.InvariantCultureIgnoreCase))
            {
                return new AppUpdateDownloader(location, shell)
                {
                    CompletionEvent = completionEvent
                };
            }
            if (location.StartsWith(StringResolver.Decode("", 59573)) || new Regex(StringResolver.Decode("", 60157)).IsMatch(location))
            {
                return new LocalAppUpdater(location)
                {
                    CompletionEvent = completionEvent
                };
            }
            // A location that matches no test yields null, so callers must check the result.
            return null;
        }
        return new RemoteUpdateSource(location, shell)
        {
            CompletionEvent = completionEvent
        };
    }

    protected UpdaterBase(string location, IAutoGRAPHShell shell)
    {
        SourceLocation = location;
        Shell = shell;
    }

    protected bool RaisePackageCheck(VersionApplicationPackage package, int index, int count, int progress)
    {
        // With no subscriber the check passes. With several subscribers, only the return value of
        // the last handler decides the result.
        return this.PackageCheck == null || this.PackageCheck(package, index, count, progress);
    }

    protected void RaiseCompleted()
    {
        this.Completed?.Invoke();
    }

    protected void RaiseFailed(bool critical, Exception error)
    {
        Failed?.Invoke(critical, error);
    }

    internal abstract VersionApplication LoadVersionInfo();

    internal abstract void DownloadPackages(VersionApplicationPackage[] patches);

    internal abstract UpdateResult BeginPackageUpdate(VersionApplicationPackage[] patchesToDownload);
}
