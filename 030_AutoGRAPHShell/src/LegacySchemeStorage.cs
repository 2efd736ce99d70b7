/*
 * Adapts the inherited scheme storage so that scheme files are listed, and scheme objects built,
 * from subfolders whose names come from StringResolver.Decode, placed beneath the given base path
 * and beneath the generator's scheme and desktop directories.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using NLog;
using System.Collections.Generic;
using System.IO;

internal class LegacySchemeStorage : OldSchemeStorage
{
    protected const string SchemesFolderName = "Schemes";
    protected const string DesktopsFolderName = "Desktops";

    public LegacySchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
        : base(logger, storage, fullSchemeFileNameGenerator)
    {
    }

    /// <summary>
    /// Listing is handed to the base method unchanged, except that the decoded subfolder is joined
    /// onto basePath first.
    /// </summary>
    protected override IEnumerable<string> EnumSchemeFiles(string basePath)
    {
        return base.EnumSchemeFiles(Path.Combine(basePath, StringResolver.Decode("", 63667)));
    }

    protected override OldSchemeStorage.CustomDirAgScheme GetAgScheme(string fileName, AGSchemeInfo info)
    {
        string schemesDir = Path.Combine(FullSchemeFileNameGenerator.SchemesDir, StringResolver.Decode("", 62137));
        string desktopsDir = Path.Combine(FullSchemeFileNameGenerator.DesktopDir, StringResolver.Decode("", 57955));
        // Every scheme returned here has NewFormat set to false, and info supplies only its GUID.
        return new OldSchemeStorage.CustomDirAgScheme(schemesDir, desktopsDir, fileName, info.GUID)
        { NewFormat = false };
    }
}
