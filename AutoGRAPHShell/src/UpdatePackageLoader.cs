/*
 * Reads an update manifest and its package files through an IDataLoader built from a source
 * string, and writes the downloaded packages into the temp directory. The constructor matches the
 * source against a server pattern, falls back to a local pattern, and derives the manifest path
 * and its directory. ReadApplication deserializes the manifest and prefixes each package href with
 * that directory. ApplyPackages then finds each href in the remote file list to fill in its length
 * and modification time. StagePackages downloads all packages and blocks until a continuation has
 * stored the StageResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;

sealed class UpdatePackageLoader : UpdateApplication
{
    private readonly IDataLoader dataLoader;
    private readonly string remoteFileName;
    private readonly string userName;
    private readonly string remoteDirectory;
    /// <summary>
    /// Tried first in the constructor; groups 1 to 4 feed DataLoaderFactory.Create and group 5
    /// gives the manifest path.
    /// </summary>
    private readonly Regex serverPattern = new Regex(StringDecoder.DecodeString("", 62961), RegexOptions.None);
    /// <summary>
    /// Fallback pattern; only group 3, the manifest path, is read, and no data loader is created on
    /// this branch.
    /// </summary>
    private readonly Regex localPattern = new Regex(StringDecoder.DecodeString("", 62460), RegexOptions.None);

    internal UpdatePackageLoader(string source, AGInterfaces.IAutoGRAPHShell shell) : base(source, shell)
    {
        var match = serverPattern.Match(source);
        if (!match.Success)
        {
            match = localPattern.Match(source);
            if (!match.Success)
            {
                // Neither pattern matched, so construction fails.
                throw new InvalidDataException(StringDecoder.DecodeString("", 58029));
            }
            // Forward slashes become GlobalSettings.DSC so that Path.GetDirectoryName can split
            // the path.
            remoteFileName = match.Groups[3].Value.Replace('/', GlobalSettings.DSC);
            IsRunning = true;
        }
        else
        {
            remoteFileName = match.Groups[5].Value.Replace('/', GlobalSettings.DSC);
            // int.Parse throws FormatException if group 4 is not numeric; userName is assigned
            // inline from group 1 and reused by every later GetFile and GetFileList call.
            dataLoader = DataLoaderFactory.Create(ServerVersion.AutoGRAPH, match.Groups[3].Value,
                int.Parse(match.Groups[4].Value), userName = match.Groups[1].Value, match.Groups[2].Value, false);
        }
        // Null or empty when the manifest path has no directory part, in which case
        // ReadApplication leaves the hrefs unchanged.
        remoteDirectory = System.IO.Path.GetDirectoryName(remoteFileName);
    }

    internal override VersionApplication ReadApplication()
    {
        // A null or empty download, or content that does not deserialize to a VersionApplication,
        // makes the method return null.
        var data = dataLoader.GetFile(userName, remoteFileName, 0, null);
        if (data == null || data.Length <= 0)
        {
            return null;
        }
        VersionApplication application = ManifestSerializer.Deserialize(new MemoryStream(data)) as VersionApplication;
        if (application == null)
        {
            return null;
        }
        // For example, manifest "updates\app.xml" gives directory "updates", so href "a.zip"
        // becomes "updates\a.zip", and ApplyPackages must find that same full name in the remote
        // list.
        if (string.IsNullOrEmpty(remoteDirectory))
        {
            return application;
        }
        VersionApplicationPackage[] packages = application.Items;
        for (int index = 0; index < packages.Length; index++)
        {
            VersionApplicationPackage package = packages[index];
            package.href = CombinePath(package.href, remoteDirectory);
        }
        return application;
    }

    /// <summary>
    /// Path.Combine returns fileName alone when it is already rooted.
    /// </summary>
    private string CombinePath(string fileName, string directory)
    {
        if (string.IsNullOrEmpty(directory))
        {
            return fileName;
        }
        return System.IO.Path.Combine(directory, fileName);
    }

    internal override void ApplyPackages(VersionApplicationPackage[] packages)
    {
        // A single list request serves every package, and each href is compared to the remote
        // names case-insensitively.
        ResponseFileItem[] remoteFiles = dataLoader.GetFileList(userName).Items;
        for (int index = 0; index < packages.Length; index++)
        {
            // A fresh matcher for each package, because the FirstOrDefault delegate reads the
            // matcher's Package field.
            PackageMatcher matcher = new PackageMatcher();
            matcher.Package = packages[index];
            ResponseFileItem remoteFile = remoteFiles.FirstOrDefault(matcher.IsMatchingFile);
            if (remoteFile == null)
            {
                // A missing remote file is recorded on the package instead of thrown, and the
                // other packages are still processed.
                matcher.Package.RemoteFileError = new FileNotFoundException();
                continue;
            }
            matcher.Package.Length = remoteFile.Length;
            matcher.Package.LastModified = remoteFile.Modified;
        }
    }

    private bool OnFileProgress(string fileName, int fileIndex, int received, int total, object tag)
    {
        // The percentage is computed in double, so 512 of 2048 received gives 25; if the handler
        // returns false, the existing Error is wrapped as the inner exception and false goes back
        // to the loader.
        if (RaisePackageChecking(tag as VersionApplicationPackage, received, total, (int) ((double) received/total*100)))
        {
            return true;
        }
        Error = new Exception(StringDecoder.DecodeString("", 59373), Error);
        return false;
    }

    internal override StageResult StagePackages(VersionApplicationPackage[] packages)
    {
        // The context holds the packages and receives the result. Wait keeps the caller blocked
        // until OnPackagesDownloaded has set context.Result.
        DownloadContext context = new DownloadContext();
        context.Owner = this;
        context.Packages = packages;
        RaiseCompleted();
        context.Result = null;
        dataLoader.GetFileAsync(context.Packages.Select(context.ToRequestItem).ToArray(), OnFileProgress)
            .ContinueWith(context.OnPackagesDownloaded)
            .Wait();
        return context.Result;
    }

    private sealed class PackageMatcher
    {
        public VersionApplicationPackage Package;

        public PackageMatcher()
        {
        }

        internal bool IsMatchingFile(ResponseFileItem e)
        {
            return string.Compare(e.FileName, Package.href, true) == 0;
        }
    }

    private sealed class DownloadContext
    {
        public UpdatePackageLoader Owner;
        public StageResult Result;
        public VersionApplicationPackage[] Packages;

        public DownloadContext()
        {
        }

        internal ResponseFileItem ToRequestItem(VersionApplicationPackage e)
        {
            // OnPackagesDownloaded reads the package back from each downloaded item's Tag.
            ResponseFileItem f = new ResponseFileItem(Owner.userName, e.href);
            f.Tag = e;
            return f;
        }

        internal void OnPackagesDownloaded(Task<IEnumerable<GetFileItem>> e)
        {
            // A cancelled or faulted download stages nothing; the first inner exception of the
            // AggregateException is reported when present.
            if (e.IsCanceled || e.IsFaulted)
            {
                Result = new StageResult(new List<VersionApplicationPackage>(), false, (e.Exception != null
                    ? e.Exception.InnerException ?? e.Exception
                    : null));
                return;
            }
            string tempPath = System.IO.Path.GetTempPath();
            List<VersionApplicationPackage> staged = new List<VersionApplicationPackage>();
            using (var enumerator = e.Result.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GetFileItem item = enumerator.Current;
                    try
                    {
                        // Only the final name segment is kept, so each file lands directly in the
                        // temp directory.
                        string localFileName = System.IO.Path.Combine(tempPath, System.IO.Path.GetFileName(item.FileName));
                        File.WriteAllBytes(localFileName, item.Data);
                        // Releases the downloaded buffer once it is on disk.
                        item.Data = null;
                        GlobalSettings.LogInfo(Owner.Caption, null, null, item.FileName);
                        VersionApplicationPackage package = item.Tag as VersionApplicationPackage;
                        package.LocalFileName = localFileName;
                        // Reports 100 percent using the Length filled in by ApplyPackages.
                        Owner.RaisePackageChecking(package, package.Length, package.Length, 100);
                        staged.Add(item.Tag as VersionApplicationPackage);
                    }
                    catch (Exception ex)
                    {
                        Owner.Error = ex;
                        GlobalSettings.LogError(Owner.Caption, ex, null, ex.Message);
                        Owner.RaiseFailed(false, ex);
                        Result = new StageResult(staged, false, ex);
                        return;
                    }
                }
            }

            VersionApplicationPackage[] packages = Packages;
            // The predicate is created once and cached in a static field. The check fails if any
            // requested package still lacks a LocalFileName, for example one the loader never
            // returned.
            Func<VersionApplicationPackage, bool> filter = PredicateCache.MissingLocalFileFilter;
            if (filter == null)
            {
                filter = PredicateCache.Instance.HasNoLocalFile;
                PredicateCache.MissingLocalFileFilter = filter;
            }

            if (packages.Any(filter))
            {
                Exception error = new Exception(StringDecoder.DecodeString("", 61462));
                Owner.RaiseFailed(false, error);
                Result = new StageResult(staged, false, error);
                return;
            }

            // Success is also reported through RaiseFailed, with true and no error.
            Owner.RaiseFailed(true, null);
            Result = new StageResult(staged, true, null);
        }
    }

    [Serializable]
    private sealed class PredicateCache
    {
        /// <summary>
        /// Set lazily by OnPackagesDownloaded on first use.
        /// </summary>
        public static Func<VersionApplicationPackage, bool> MissingLocalFileFilter;
        public static readonly PredicateCache Instance = new PredicateCache();

        public PredicateCache()
        {
        }

        internal bool HasNoLocalFile(VersionApplicationPackage e)
        {
            return string.IsNullOrEmpty(e.LocalFileName);
        }
    }
}
