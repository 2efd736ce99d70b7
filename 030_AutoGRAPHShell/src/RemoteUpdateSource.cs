/*
 * Fetches an application version manifest and its update packages from a remote server through an
 * IDataLoader connection. The constructor parses the update URL with one of two patterns: the
 * server form opens the connection and records the CRM server, while the local-file form records
 * only the path and sets IsBusy. LoadVersionInfo downloads and deserializes the manifest and
 * prefixes each item's href with the manifest's directory. BeginPackageUpdate downloads the given
 * packages in one batch and blocks until a continuation has saved each one to the temp folder and
 * reported the outcome.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using DataLoader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

internal sealed class RemoteUpdateSource : UpdaterBase
{
    private readonly Regex _urlRegex = new Regex(StringResolver.Decode("", 59841), RegexOptions.None);
    private readonly Regex _urlLocalFileRegex = new Regex(StringResolver.Decode("", 63455), RegexOptions.None);
    private readonly IDataLoader _connect; // Подключение к серверу
    private readonly string _filePath; // Путь к файлу обновления
    private readonly string _dstDirectory; // Путь куда устанавливать файлы
    private readonly string _CRMServer; // CRM сервер

    /// <summary>
    /// Server URL groups: 1 is the CRM server, 2 the data argument, 3 the host, 4 the port and 5
    /// the file path. For the local-file pattern, group 3 is the path. Forward slashes become the
    /// platform separator, and a non-numeric port makes int.Parse throw.
    /// </summary>
    internal RemoteUpdateSource(string updaterUrl, IAutoGRAPHShell autoGraph) : base(updaterUrl, autoGraph)
    {
        var match = _urlRegex.Match(updaterUrl);
        if (!match.Success)
        {
            match = _urlLocalFileRegex.Match(updaterUrl);
            if (!match.Success)
                throw new InvalidDataException(StringResolver.Decode("", 58881));

            _filePath = match.Groups[3].Value.Replace(
                '/', AutoGRAPHShell.Classes.GlobalSettings.DSC);

            IsBusy = true;
        }
        else
        {
            _filePath = match.Groups[5].Value.Replace(
                '/', AutoGRAPHShell.Classes.GlobalSettings.DSC);

            _connect = DataLoaderFactory.Create(ServerVersion.V3,
                match.Groups[3].Value, // server
                int.Parse(match.Groups[4].Value), // port
                _CRMServer = match.Groups[1].Value, // crm server
                match.Groups[2].Value, // data
                false);

        }
        // For example, a path "upd/ver.xml" gives "upd", and a bare "ver.xml" gives an empty
        // directory, so hrefs then stay unchanged.
        _dstDirectory = Path.GetDirectoryName(_filePath);
    }

    internal override VersionApplication LoadVersionInfo()
    {
        var data = _connect.GetFile(_CRMServer, _filePath, 0, null);
        // A missing or empty download yields null rather than an exception.
        if (data == null || data.Length <= 0)
            return null;

        // A manifest of another type also yields null through the as cast.
        var result = Serializer.Deserialize(new MemoryStream(data)) as VersionApplication;
        if (result == null)
            return null;

        // Each href is rebased, so a later package request resolves relative to the manifest's
        // folder.
        if (!string.IsNullOrEmpty(_dstDirectory))
        {
            foreach (var item in result.Items)
                item.href = GetDstFile(item.href, _dstDirectory);
        }
        return result;

        string GetDstFile(string fileName, string directory)
        {
            if (string.IsNullOrEmpty(directory))
                return fileName;
            return Path.Combine(directory, fileName);
        }
    }

    private bool FileProgressCallback(string fileName, int packageLoaded, int fileSize, int progress, object tag)
    {
        // Вызывается многопоточно для каждого пакета файла
        // Возвращаем false для отмены обвновления
        var item = tag as VersionApplicationPackage;
        // Returning true lets the download continue; the tag carries the package this chunk
        // belongs to.
        if (RaisePackageCheck(item, fileSize, progress, (int) (((double) fileSize / progress) * 100)))
            return true;

        // Обновление прервали
        Failure = new Exception(StringResolver.Decode("", 60611), Failure);
        return false;

    }

    internal override UpdateResult BeginPackageUpdate(VersionApplicationPackage[] items)
    {
        RaiseCompleted();
        // The continuation assigns result, and Wait at the end blocks until it has run, so the
        // value is set before it is returned.
        UpdateResult result = null;
        // Загружаем файлы
        _connect.GetFileAsync(
            items.Select(p => new ResponseFileItem(_CRMServer, p.href)
            {
                Tag = p
            }).ToArray(),
            FileProgressCallback).ContinueWith(task =>
        {
            // Сохраняем файлы
            if (task.IsCanceled || task.IsFaulted)
            {
                // Cancellation or a fault yields an empty list, with the AggregateException
                // unwrapped to its first inner exception where one exists.
                result = new UpdateResult(new List<VersionApplicationPackage>(),
                    false,
                    task.Exception?.InnerException ?? task.Exception);
                return;
            }

            var tempPath = Path.GetTempPath();

            var list = new List<VersionApplicationPackage>();
            foreach (var f in task.Result)
            {
                try
                {
                    // Only the file name is kept, so every package lands in the one flat temp
                    // folder.
                    var fileName = Path.Combine(tempPath, Path.GetFileName(f.FileName));
                    File.WriteAllBytes(fileName, f.Data);
                    // Releases the downloaded bytes once they are on disk.
                    f.Data = null;
                    AutoGRAPHShell.Classes.GlobalSettings.LogInfo(Identifier, null, null, f.FileName);
                    var item = f.Tag as VersionApplicationPackage;
                    item.LocalFileName = fileName;
                    RaisePackageCheck(item, item.Length, item.Length, 100);
                    list.Add(f.Tag as VersionApplicationPackage);
                }
                catch (Exception e)
                {
                    // The first failed write stops the loop, and the result keeps only the
                    // packages saved so far.
                    Failure = e;
                    AutoGRAPHShell.Classes.GlobalSettings.LogError(Identifier, e, null, e.Message);
                    RaiseFailed(false, e);
                    result = new UpdateResult(list, false, e);
                    return;
                }
            }

            // A requested package with no LocalFileName was not among the returned files.
            if (items.Any(p => string.IsNullOrEmpty(p.LocalFileName)))
            {
                var ex = new Exception(StringResolver.Decode("", 59738));
                RaiseFailed(false, ex);
                result = new UpdateResult(list, false, ex);
                return;
            }

            // RaiseFailed with true and no exception reports a successful batch.
            RaiseFailed(true, null);
            result = new UpdateResult(list, true, null);
        }).Wait();
        return result;
    }
}
