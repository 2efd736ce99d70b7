/*
 * Fetches the application update packages that a version file lists, either by copying them from
 * the local file system or by downloading them over HTTP through the shell's proxy settings. Both
 * updaters deserialize the version file with the base Serializer. In BeginPackageUpdate, each puts
 * every package in the system temp directory, records the path in LocalFileName and reports
 * progress through the base Raise methods. The downloader can also probe packages with HEAD
 * requests to fill in their size and modification time. Its download loop is synchronous: each
 * asynchronous WebClient transfer blocks on CompletionEvent until the completion handler sets it,
 * and errors come back through the shared Failure field.
 */
using AG.Common;
using AG.Common.Protocol.Transactional;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using AutoGRAPHShell.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;

/// <summary>
/// Updater that reads the version file and its packages from disk, built with no shell.
/// </summary>
internal sealed class LocalAppUpdater : UpdaterBase
{
    internal LocalAppUpdater(string filename)
        : base(filename, null)
    {
    }

    /// <summary>
    /// Returns null when the version file does not exist; otherwise the whole file is read into
    /// memory and deserialized, and content that is not a VersionApplication also yields null
    /// through the as cast.
    /// </summary>
    internal override VersionApplication LoadVersionInfo()
    {
        if (!File.Exists(this.SourceLocation))
            return null;

        return this.Serializer.Deserialize(new MemoryStream(File.ReadAllBytes(this.SourceLocation))) as VersionApplication;
    }

    private string fixPath(string zipFilePath)
    {
        if (Path.IsPathRooted(zipFilePath))
            return zipFilePath;

        zipFilePath = Path.Combine(Path.GetDirectoryName(this.SourceLocation), zipFilePath);

        return zipFilePath;
    }

    /// <summary>
    /// Copies the packages in order and stops at the first failure, returning the packages copied
    /// so far with a false flag and the exception.
    /// </summary>
    internal override UpdateResult BeginPackageUpdate(VersionApplicationPackage[] packages)
    {
        this.RaiseCompleted();

        string tempPath = Path.GetTempPath();
        this.Failure = null;
        List<VersionApplicationPackage> updatedPackages = new List<VersionApplicationPackage>();

        foreach (VersionApplicationPackage package in packages) {

            try {
                string sourceLocation = this.fixPath(package.href);

                // Only the file name of href is kept, so packages with the same name in different
                // folders overwrite each other in the temp directory.
                string destinationLocation = Path.Combine(tempPath, Path.GetFileName(package.href));

                System.Diagnostics.Trace.WriteLine(string.Format("Copying '{0}' to '{1}'", sourceLocation, destinationLocation)
                    , "Zip copy to temp");

                // Progress is reported as complete, with the declared Length as both counts,
                // because the copy itself gives no intermediate progress.
                File.Copy(sourceLocation, destinationLocation, true);

                this.RaisePackageCheck(package, package.Length, package.Length, 100);

                package.LocalFileName = destinationLocation;
                updatedPackages.Add(package);
            } catch (Exception ex) {
                this.Failure = ex;

                this.RaiseFailed(false, ex);

                return new UpdateResult(updatedPackages, false, ex);
            }
        }
        this.RaiseFailed(true, null);

        return new UpdateResult(updatedPackages, true, null);
    }
}

internal sealed class AppUpdateDownloader : UpdaterBase
{

    /// <summary>
    /// A single WebClient serves every transfer of this instance, so only one DownloadFileAsync may
    /// run at a time; BeginPackageUpdate keeps to this by waiting for each download to finish.
    /// </summary>
    private readonly WebClient remoteProvider;

    internal AppUpdateDownloader(string filename, AGInterfaces.IAutoGRAPHShell shell)
        : base(filename, shell)
    {
        // The cast requires the shell passed in to also implement the UI shell interface; its
        // proxy provider configures the client for the AGPans target.
        this.remoteProvider = ((AGInterfaces.UI.IAutoGRAPHShell)this.Shell).ProxyProvider.CreateWebClient(ProxyTarget.AGPans);

        this.remoteProvider.DownloadProgressChanged += this.remoteProvider_DownloadProgressChanged;
        this.remoteProvider.DownloadFileCompleted += this.remoteProvider_DownloadFileCompleted;
    }

    /// <summary>
    /// Passes each progress report to RaisePackageCheck; when that returns false, the transfer is
    /// cancelled and Failure becomes a "Download cancelled" exception wrapping any earlier failure.
    /// </summary>
    private void remoteProvider_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {

        if (this.RaisePackageCheck(e.UserState as VersionApplicationPackage, (int)e.BytesReceived, (int)e.TotalBytesToReceive, e.ProgressPercentage))
        {
            return;
        }

        this.Failure = new Exception("Download cancelled", this.Failure);

        GlobalSettings.LogWarn(this.Identifier, this.Failure, null, this.Failure.Message);

        this.remoteProvider.CancelAsync();
    }

    /// <summary>
    /// Downloads the version file synchronously through the shared client and deserializes it;
    /// content that is not a VersionApplication gives null.
    /// </summary>
    internal override VersionApplication LoadVersionInfo()
    {
        return this.Serializer.Deserialize(new MemoryStream(this.remoteProvider.DownloadData(this.SourceLocation))) as VersionApplication;
    }

    /// <summary>
    /// Builds a package URL from href: an href with the full node id scheme is used as it is, one
    /// with the abbreviated prefix is appended to the version file's scheme and server, and any
    /// other is taken relative to the version file's folder.
    /// </summary>
    private Uri resolve(string href)
    {
        if (href.StartsWith(Constants.NodeIdScheme))
        {
            return new Uri(href);
        }

        Uri VersionFileUri = new Uri(this.SourceLocation);

        string VersionFileServer = VersionFileUri.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);

        if (href.StartsWith(Constants.NodeIDSchemeAbbreviated))
        {
            return new Uri(VersionFileServer + href);
        }

        String VersionFilesAllButLastSegment = VersionFileUri.Segments.Length > 1 ?
            VersionFileUri.Segments.Take(VersionFileUri.Segments.Length - 1).Aggregate((v1, v2) => v1 + v2)
            : "";

        return new Uri(VersionFileServer + VersionFilesAllButLastSegment + href);
    }

    /// <summary>
    /// Sends a HEAD request for every package at once, then blocks until each request's wait handle
    /// is signalled.
    /// </summary>
    internal override void DownloadPackages(VersionApplicationPackage[] packages)
    {
        List<WaitHandle> waitHandles = new List<WaitHandle>();

        for (int i = 0; i < packages.Length; i++)
        {
            var package = packages[i];

            HttpWebRequest httpWebRequest = ((AGInterfaces.UI.IAutoGRAPHShell)this.Shell).ProxyProvider.CreateWebRequest(ProxyTarget.AGPans, this.resolve(package.href));

            httpWebRequest.Method = "HEAD";

            waitHandles.Add(httpWebRequest.BeginGetResponse((ar) =>
            {
                // The request and its package travel together as the async state, so the callback
                // updates the right package.
                var webRequest = ar.AsyncState as Tuple<HttpWebRequest, VersionApplicationPackage>;

                HttpWebResponse response = null;

                try
                {
                    response = webRequest.Item1.EndGetResponse(ar) as HttpWebResponse;

                    // A header value that is present is parsed with DateTime.Parse, so a malformed
                    // value lands in the catch below.
                    var lastModfied = response.Headers["LastModified"];

                    if (!string.IsNullOrEmpty(lastModfied))
                    {
                        webRequest.Item2.LastModified = DateTime.Parse(lastModfied);
                    }
                    webRequest.Item2.Length = (int)response.ContentLength;
                }
                catch (Exception e)
                {
                    // Any exception in the callback is stored on the package rather than thrown,
                    // so one bad package does not stop the others.
                    webRequest.Item2.RemoteFileError = e;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }, new Tuple<HttpWebRequest, VersionApplicationPackage>(httpWebRequest, package)).AsyncWaitHandle);
        }
        foreach (var wh in waitHandles)
        {
            wh.WaitOne();
        }
    }

    /// <summary>
    /// Downloads the packages one at a time into the temp directory and stops at the first failure,
    /// returning the packages done so far.
    /// </summary>
    internal override UpdateResult BeginPackageUpdate(VersionApplicationPackage[] packages)
    {
        this.RaiseCompleted();

        string tempPath = Path.GetTempPath();
        List<VersionApplicationPackage> updatedPackages = new List<VersionApplicationPackage>();

        // Packages whose Progress is already 100 are skipped, so they keep whatever LocalFileName
        // they had before.
        foreach (VersionApplicationPackage package in packages.Where(p => p.Progress != 100)) {

            try {
                Uri resolvedUrl = this.resolve(package.href);

                string destination = Path.Combine(tempPath, Path.GetFileName(package.href));

                // The event and Failure are reset before each transfer, so a previous package's
                // completion or error cannot be read as this one's.
                this.CompletionEvent.Reset();
                this.Failure = null;

                GlobalSettings.LogInfo(this.Identifier, null, null, package.href);

                this.remoteProvider.DownloadFileAsync(resolvedUrl, destination, package);

                // Blocks until remoteProvider_DownloadFileCompleted sets the event, after which
                // Failure holds that handler's error or null.
                this.CompletionEvent.WaitOne();

                if (this.Failure != null)
                {
                    throw this.Failure;
                }

                package.LocalFileName = destination;

                this.RaisePackageCheck(package, package.Length, package.Length, 100);

                updatedPackages.Add(package);
            } catch (Exception ex) {
                this.Failure = ex;

                GlobalSettings.LogError(this.Identifier, ex, null, ex.Message);

                this.RaiseFailed(false, ex);

                return new UpdateResult(updatedPackages, false, ex);
            }
        }

        VersionApplicationPackage[] VersionApplicationPackages = packages;

        // Checks every package, skipped ones included, so a package marked complete but lacking a
        // local file still fails the update.
        if (VersionApplicationPackages.Any(package => string.IsNullOrEmpty(package.LocalFileName)))
        {
            Exception exception0 = new Exception("Some downloads were incomplete");

            this.RaiseFailed(false, exception0);

            return new UpdateResult(updatedPackages, false, exception0);
        }

        this.RaiseFailed(true, null);

        return new UpdateResult(updatedPackages, true, null);
    }

    private void remoteProvider_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // Overwrites Failure with the transfer's error, which is null on success, before the
        // waiting loop reads it.
        this.Failure = e.Error;

        if (e.Error != null)
        {
            VersionApplicationPackage package;

            if ((package = (e.UserState as VersionApplicationPackage)) != null)
            {
                // A cancellation reported as a WebException with status RequestCanceled is not
                // recorded on the package; any other error is.
                if ((!(e.Error is WebException)) || ((e.Error as WebException).Status != WebExceptionStatus.RequestCanceled))
                {
                    package.RemoteFileError = e.Error;
                }
            }
        }
        // Releases BeginPackageUpdate, which waits on this event after starting each download.
        this.CompletionEvent.Set();
    }
}
