/*
 * Wraps another scheme storage and tidies the schemes directory before listing schemes. If a
 * scheme file lies directly in that directory, everything in the directory is moved into a
 * subfolder named after that file. After that, listing and every other operation, including server
 * info reads and writes, are passed unchanged to the wrapped storage. The server info methods cast
 * the wrapped storage to the server info provider interface, so that storage is expected to
 * implement it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AutoGRAPHShell;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;

/// <summary>
/// Хранилище схем, которое перед выдачей схем раскладывает содержимое каталога схем по папке схемы
/// </summary>
internal class DirectorySchemeStorage : ISchemeStorage, IServerInfoProvider
{
    private readonly FullSchemeFileNameGenerator _fileNameGenerator;
    private readonly ISchemeStorage _schemeStorage;


    public DirectorySchemeStorage(ISchemeStorage schemeStorage, FullSchemeFileNameGenerator fileNameGenerator)
    {
        if (schemeStorage == null)
        {
            throw new ArgumentNullException(nameof(schemeStorage));
        }

        if (fileNameGenerator == null)
        {
            throw new ArgumentNullException(nameof(fileNameGenerator));
        }

        // Both dependencies are required, and null arguments are rejected here rather than on
        // first use.
        _schemeStorage = schemeStorage;
        _fileNameGenerator = fileNameGenerator;
    }

    /// <see cref="ISchemeStorage.GetSchemes"/>
    public IEnumerable<AGScheme> GetSchemes()
    {
        var path = _fileNameGenerator.SchemesDir;
        // A missing directory yields an empty list without consulting the wrapped storage.
        if (!Directory.Exists(path))
            return new AGScheme[0];

        // Если в каталоге лежит файл схемы - переносим всё содержимое каталога в папку с именем схемы
        var findFirst = Directory.EnumerateFiles(path, "*.agscheme").FirstOrDefault();
        if (findFirst != null)
        {
            // The contents are captured before the subfolder is created, so a newly created
            // subfolder is not in these lists.
            var files = Directory.GetFiles(path);
            var dirs = Directory.GetDirectories(path);
            // The first scheme file the file system returns names the folder, and any other
            // top-level scheme files are moved into it as well.
            var name = Path.GetFileNameWithoutExtension(findFirst);
            var parent = Path.Combine(path, name);
            Directory.CreateDirectory(parent);
            // Skips the target folder when it already existed, since a directory cannot be moved
            // into itself; the paths are compared ignoring case.
            foreach (var dir in dirs.Where(d => !string.Equals(d, parent, StringComparison.OrdinalIgnoreCase)))
            {
                Directory.Move(dir, Path.Combine(parent, Path.GetFileName(dir)));
            }
            // Example: with Road.agscheme, notes.txt and folder maps at top level, the result is
            // Road/Road.agscheme, Road/notes.txt and Road/maps.
            foreach (var file in files)
            {
                File.Move(file, Path.Combine(parent, Path.GetFileName(file)));
            }
        }

        // Called after the move, so the wrapped storage sees the rearranged layout.
        return _schemeStorage.GetSchemes();
    }
    /// <see cref="ISchemeStorage.Exists"/>
    public bool Exists(Guid schemeId)
    {
        return _schemeStorage.Exists(schemeId);
    }

    /// <see cref="ISchemeStorage.Load"/>
    public SchemeOpeningResult Load(Guid schemeId)
    {
        return _schemeStorage.Load(schemeId);
    }

    /// <see cref="ISchemeStorage.Save(System.Guid,AutoGRAPHShell.SchemeOpeningResult)"/>
    public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
    {
        return _schemeStorage.Save(schemeId, schemeResult);
    }

    /// <see cref="ISchemeStorage.Save(System.Guid,AutoGRAPHShell.DesktopStore)"/>
    public bool Save(Guid schemeId, DesktopStore desktopStore)
    {
        return _schemeStorage.Save(schemeId, desktopStore);
    }

    /// <see cref="ISchemeStorage.Remove"/>
    public void Remove(Guid schemeId)
    {
        _schemeStorage.Remove(schemeId);
    }

    /// <see cref="IServerInfoProvider.GetServerInfo"/>
    public ServerInfo GetServerInfo(Guid schemeId) 
    {
        return (_schemeStorage as IServerInfoProvider).GetServerInfo(schemeId);
    }

    /// <see cref="IServerInfoProvider.SetServerInfo"/>
    public void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
    {
        (_schemeStorage as IServerInfoProvider).SetServerInfo(schemeId,serverInfo);
    }
}
