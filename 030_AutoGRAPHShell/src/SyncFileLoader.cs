/*
 * Builds the list of server files to sync: it asks a data loader for the server's file list, keeps
 * entries under known folders, and turns scheme, map and report entries into SyncFileItem objects
 * tied to their local copies. LoadFileListAsync starts the request, and OnFileListLoaded runs as
 * its continuation. For each scheme, that continuation also collects linked user, service,
 * rule-type and desktop files from the same response. Scheme entries go into a map that
 * LoadServerDates uses to fetch scheme data and set server and local modification times. The
 * fileTypeRules table, filled by the constructors, drives both the filter and the linked-file
 * search.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class SyncFileLoader
{
    internal static string DefaultRootName = @"AABBccDDeeffL0aaD3rR";

    private readonly DataLoader.IDataLoader loader;
    /// <summary>
    /// Entries whose names end with one of these pass the first filter in OnFileListLoaded. The
    /// later Select keeps only scheme, map and report entries, so a suffix-only match is still
    /// dropped there.
    /// </summary>
    private readonly string[] listSuffixes;
    /// <summary>
    /// Keyed by sync type, with one rule per type. Dictionary.Add throws on a duplicate key, so
    /// each type can be registered only once per constructor.
    /// </summary>
    private readonly Dictionary<AutoGRAPHShell.UI.Classes.SyncFileType, FileTypeRule> fileTypeRules;

    private readonly string schemesDir;
    private readonly string mapsDir;
    private readonly string reportsDir;
    private readonly string desktopsDir;

    /// <summary>
    /// Each prefix is a folder name plus GlobalSettings.DSC, lowercased. All comparisons against
    /// these prefixes ignore case anyway.
    /// </summary>
    private readonly string schemesPrefix;
    private readonly string reportsPrefix;
    private readonly string mapsPrefix;
    private readonly string desktopsPrefix;
    private readonly string errorFormat;
    private readonly System.Windows.Forms.Form ownerForm;

    /// <summary>
    /// Sets the schemes and maps folders, the error format, the suffixes and five rules (Info,
    /// Library, SchemeClassData, Security, Memory). It leaves loader, reportsDir, desktopsDir and
    /// ownerForm at null and adds no RSC rule. The first four arguments are not read.
    /// </summary>
    internal SyncFileLoader(string unused1,
        int unused2,
        string unused3,
        string unused4,
        string schemesPath,
        string infoPath,
        string libsPath,
        string memoryPath,
        string schemeClassDataPath,
        string securityPath,
        string mapsPath,
        string errorMessageFormat)
    {
        listSuffixes = new string[] {
            @"vars/"
            ,@"scheme_vars/"
            ,@"scheme_funcs/"
            ,@"products/"
            ,@"scheme_products/" };

        fileTypeRules = new Dictionary<AutoGRAPHShell.UI.Classes.SyncFileType, FileTypeRule>();

        schemesDir = schemesPath;
        mapsDir = mapsPath;

        schemesPrefix = (@"schemes" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        reportsPrefix = (@"reports" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        mapsPrefix = (@"maps" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        desktopsPrefix = (@"desktops" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Info
            , new FileTypeRule((@"info" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { "scheme_info", "product_info" }, infoPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Library
            , new FileTypeRule((@"libs" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_lib" }, libsPath));

        errorFormat = errorMessageFormat;

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.SchemeClassData
            , new FileTypeRule((@"schemeclassdata" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_class_data" }, schemeClassDataPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Security
            , new FileTypeRule((@"security" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_security" }, securityPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Memory
            , new FileTypeRule((@"memory" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_memory" }, memoryPath));
    }

    /// <summary>
    /// Stores the loader, all folders, the error format and the owner form. It registers the same
    /// five rules as the other constructor plus an RSC rule, whose prefix equals schemesPrefix and
    /// whose folder is the schemes folder.
    /// </summary>
    internal SyncFileLoader(DataLoader.IDataLoader dataLoader,
        string schemesPath,
        string infoPath,
        string libsPath,
        string memoryPath,
        string schemeClassDataPath,
        string securityPath,
        string mapsPath,
        string reportsPath,
        string desktopsPath,
        string errorMessageFormat,
        System.Windows.Forms.Form owner)
    {
        listSuffixes = new string[] {
            @"vars/"
            ,@"scheme_vars/"
            ,@"scheme_funcs/"
            ,@"products/"
            ,@"scheme_products/" };

        fileTypeRules = new Dictionary<AutoGRAPHShell.UI.Classes.SyncFileType, FileTypeRule>();

        schemesPrefix = (@"schemes" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        reportsPrefix = (@"reports" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        mapsPrefix = (@"maps" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();
        desktopsPrefix = (@"desktops" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower();

        loader = dataLoader;
        schemesDir = schemesPath;
        desktopsDir = desktopsPath;

        // Info is the only rule with two name patterns; every other rule has exactly one.
        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Info
            , new FileTypeRule((@"info" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { "scheme_info", "product_info" }
                , infoPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Library
            , new FileTypeRule((@"libs" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_lib" }
                , libsPath));

        mapsDir = mapsPath;
        reportsDir = reportsPath;
        errorFormat = errorMessageFormat;
        ownerForm = owner;

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.SchemeClassData
            , new FileTypeRule((@"schemeclassdata" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_class_data" }
                , schemeClassDataPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Security
            , new FileTypeRule((@"security" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_security" }
                , securityPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.Memory
            , new FileTypeRule((@"memory" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_memory" }
                , memoryPath));

        fileTypeRules.Add(AutoGRAPHShell.UI.Classes.SyncFileType.RSC
            , new FileTypeRule((@"schemes" + AutoGRAPHShell.Classes.GlobalSettings.DSC).ToLower()
                , new[] { @"scheme_rsc" }
                , schemesPath));
    }

    /// <summary>
    /// LocalFullName is set even when the file is missing, so LoadServerDates can test it later.
    /// Length and write time are filled only for a file that exists; otherwise they keep their
    /// earlier values.
    /// </summary>
    private void ApplyLocalFileInfo(AutoGRAPHShell.UI.Classes.SyncFileItem item
        , string path)
    {
        item.LocalFullName = path;

        if (!System.IO.File.Exists(path))
            return;

        var info = new System.IO.FileInfo(path);

        item.LocalLength = (int)info.Length;
        item.LocalDT = info.LastWriteTime;
    }

    /// <summary>
    /// The filter goes to the loader unchanged. ContinueWith runs OnFileListLoaded whether the
    /// fetch succeeds, faults or is cancelled, so that method handles failures itself.
    /// </summary>
    internal System.Threading.Tasks.Task<SyncSelectionState> LoadFileListAsync(string filter = null)
    {
        return loader.GetFileListAsync(filter)
            .ContinueWith(OnFileListLoaded);
    }

    /// <summary>
    /// Turns the loader result into a SyncSelectionState. On failure it logs, may show a message
    /// and returns an empty selection. Otherwise it filters by prefix, maps each entry to a scheme,
    /// map or report item (or null, which is dropped), then fetches server dates for the collected
    /// schemes.
    /// </summary>
    private SyncSelectionState OnFileListLoaded(System.Threading.Tasks.Task<DataLoader.GetFileListResult> task)
    {
        Exception error;

        if ((error = AutoGRAPHShell.UI.Extenders.ExceptionExtenders.TaskException(task)) != null)
        {
            AutoGRAPHShell.Classes.GlobalSettings.LogError(@"" + error.Message, error);

            // With a null owner, or one without a window handle, the comparison with true fails
            // and the error is only logged. The message shows the ErrorCode for a
            // DataLoaderException and the plain Message otherwise.
            if (ownerForm?.IsHandleCreated == true)
                DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(errorFormat
                    , error is DataLoader.DataLoaderException ? (error as DataLoader.DataLoaderException).ErrorCode.ToString() : error.Message)
                    , System.Windows.Forms.Application.ProductName
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Hand);

            // Rights is left at its default on this path.
            return new SyncSelectionState
            {
                SelectedFiles = new AutoGRAPHShell.UI.Classes.SyncFileItem[0],
            };
        }

        // Maps each scheme item to the response entry it came from. LoadServerDates needs this to
        // request data and to write results back to the right item.
        var itemMap = new Dictionary<AutoGRAPHShell.UI.Classes.SyncFileItem, DataLoader.ResponseFileItem>();
        var responseItems = task.Result.Items;
        // Keeps an entry if its name starts with any folder or rule prefix, or ends with a list
        // suffix. The comparisons use the current culture and ignore case.
        var items = responseItems
            .Where(item =>
            {
                if (item.FileName.StartsWith(schemesPrefix, System.StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(mapsPrefix, System.StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(reportsPrefix, System.StringComparison.CurrentCultureIgnoreCase)
                    || item.FileName.StartsWith(desktopsPrefix, System.StringComparison.CurrentCultureIgnoreCase)
                    || fileTypeRules.Any(rule => item.FileName.StartsWith(rule.Value.NamePrefix, System.StringComparison.CurrentCultureIgnoreCase))
                    || listSuffixes.Any(suffix => item.FileName.EndsWith(suffix, System.StringComparison.CurrentCultureIgnoreCase)))
                    return true;

                return false;
            })
            .Select(item =>
            {
                // Only names under the schemes prefix ending in .ag5 become Scheme items; any such
                // name cannot also end in .agsdk.
                if (item.FileName.StartsWith(schemesPrefix, System.StringComparison.CurrentCultureIgnoreCase)
                    && item.FileName.EndsWith(@".ag5", System.StringComparison.CurrentCultureIgnoreCase)
                    && !item.FileName.EndsWith(@".agsdk", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    var schemeItem = new AutoGRAPHShell.UI.Classes.SyncFileItem(item
                        , AutoGRAPHShell.UI.Classes.SyncFileType.Scheme);

                    if (schemeItem.NewFormat)
                    {
                        // For "schemes/abc.ag5", the name without extension is "abc", so
                        // localPrefix is schemesDir + "abc_d" and the local scheme path is
                        // schemesDir + "abc_dabc.ag5".
                        var localPrefix = schemesDir + System.IO.Path.GetFileNameWithoutExtension(item.FileName) + @"_d";

                        ApplyLocalFileInfo(schemeItem, localPrefix + System.IO.Path.GetFileName(item.FileName));

                        // Length is changed on the response entry itself, which is later passed to
                        // loader.GetFile in LoadServerDates. The fallback there resets it to 0
                        // before fetching again.
                        item.Length = 1024;

                        itemMap[schemeItem] = item;

                        // Narrows the whole response (not only filtered entries) to names
                        // containing DSC + SchemaName + DSC, so the linked-file searches below
                        // only look inside this scheme's subfolders.
                        var schemaItems = responseItems
                            .Where(c => c.FileName.Contains(AutoGRAPHShell.Classes.GlobalSettings.DSC + schemeItem.SchemaName + AutoGRAPHShell.Classes.GlobalSettings.DSC))
                            .ToList();
                        // An exact, case-sensitive match on the users path built from SchemaName
                        // and the item's FileName.
                        var userItem = schemaItems.FirstOrDefault(c => c.FileName == $@"info/security/{schemeItem.SchemaName}/users/{schemeItem.FileName}.ag5");

                        if (userItem != null)
                        {
                            var userFile = new AutoGRAPHShell.UI.Classes.SyncFileItem(userItem
                                , AutoGRAPHShell.UI.Classes.SyncFileType.Info);

                            ApplyLocalFileInfo(userFile, localPrefix + System.IO.Path.GetFileNameWithoutExtension(item.FileName) + @"_u");

                            schemeItem.LinkedFiles.Add(userFile);
                        }

                        // Security is handled on its own and links at most one services file. Each
                        // other rule links every schema entry whose name starts with that rule's
                        // enum name.
                        foreach (var rule in fileTypeRules)
                        {
                            if (rule.Key == AutoGRAPHShell.UI.Classes.SyncFileType.Security)
                            {
                                var serviceItem = schemaItems.FirstOrDefault(c => c.FileName == $@"info/security/{schemeItem.SchemaName}/services/{schemeItem.FileName}.ag5");

                                if (serviceItem == null)
                                    continue;

                                var serviceFile = new AutoGRAPHShell.UI.Classes.SyncFileItem(serviceItem, rule.Key);

                                ApplyLocalFileInfo(serviceFile, localPrefix + System.IO.Path.GetFileNameWithoutExtension(item.FileName) + @"_s");

                                schemeItem.LinkedFiles.Add(serviceFile);

                                continue;
                            }

                            // rule.Key.ToString() is the enum member name, compared
                            // case-sensitively under the current culture, not the rule's lowercase
                            // NamePrefix.
                            var ruleItems = schemaItems.Where(c => c.FileName.StartsWith(rule.Key.ToString()));

                            foreach (var ruleItem in ruleItems)
                            {
                                var linkedFile = new AutoGRAPHShell.UI.Classes.SyncFileItem(ruleItem
                                    , rule.Key);

                                // For the Memory rule and an item FileName "x", the path is
                                // localPrefix + "memory" + DSC + "x" + "b_".
                                ApplyLocalFileInfo(linkedFile, localPrefix + rule.Value.NamePrefix + linkedFile.FileName + @"b_");

                                schemeItem.LinkedFiles.Add(linkedFile);
                            }
                        }

                        // Path.Combine joins the parts with the platform's directory separator.
                        // The result is then matched exactly, case included, against response
                        // names.
                        var desktopPath = System.IO.Path.Combine(@"schemes", schemeItem.SchemaName, $@"{schemeItem.FileName}.xml");
                        var desktopItem = responseItems.FirstOrDefault(c => c.FileName == desktopPath);

                        if (desktopItem != null)
                        {
                            var desktopFile = new AutoGRAPHShell.UI.Classes.SyncFileItem(desktopItem
                                , AutoGRAPHShell.UI.Classes.SyncFileType.Desktop);

                            ApplyLocalFileInfo(desktopFile, desktopsDir + System.IO.Path.GetFileName(desktopItem.FileName));

                            schemeItem.LinkedFiles.Add(desktopFile);
                        }
                    }
                    else
                    {
                        // In the old format the local copy sits directly in schemesDir under the
                        // server file's own name.
                        ApplyLocalFileInfo(schemeItem, schemesDir + System.IO.Path.GetFileName(item.FileName));

                        item.Length = 1024;

                        itemMap[schemeItem] = item;

                        // A null from CreateLinkedItem means no linked file for that rule.
                        foreach (var rule in fileTypeRules)
                        {
                            var linkedFile = CreateLinkedItem(schemeItem, responseItems, rule.Key, rule.Value);

                            if (linkedFile != null)
                                schemeItem.LinkedFiles.Add(linkedFile);
                        }

                        // The desktop for an old-format scheme is desktopsPrefix + SchemaName +
                        // ".xml", matched ignoring case via string.Compare(..., true).
                        var desktopName = $@"{schemeItem.SchemaName}.xml";
                        var desktopItem = responseItems.FirstOrDefault(c => string.Compare(c.FileName, desktopsPrefix + desktopName, true) == 0);

                        if (desktopItem != null)
                        {
                            var desktopFile = new AutoGRAPHShell.UI.Classes.SyncFileItem(desktopItem
                                , AutoGRAPHShell.UI.Classes.SyncFileType.Desktop);

                            ApplyLocalFileInfo(desktopFile, desktopsDir + System.IO.Path.GetFileName(desktopItem.FileName));

                            schemeItem.LinkedFiles.Add(desktopFile);
                        }
                    }

                    return schemeItem;
                }

                // Maps and reports get no linked files. Only their local copy is looked up by file
                // name in their folder.
                if (item.FileName.StartsWith(mapsPrefix, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    var mapItem = new AutoGRAPHShell.UI.Classes.SyncFileItem(item
                        , AutoGRAPHShell.UI.Classes.SyncFileType.Map);

                    ApplyLocalFileInfo(mapItem, mapsDir + System.IO.Path.GetFileName(item.FileName));

                    return mapItem;
                }

                if (item.FileName.StartsWith(reportsPrefix, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    var reportItem = new AutoGRAPHShell.UI.Classes.SyncFileItem(item
                        , AutoGRAPHShell.UI.Classes.SyncFileType.Report);

                    ApplyLocalFileInfo(reportItem, reportsDir + System.IO.Path.GetFileName(item.FileName));

                    return reportItem;
                }

                // Entries matching only a rule prefix, the desktops prefix or a list suffix end
                // here and are removed by the next Where.
                return null;
            })
            .Where(item => item != null)
            .ToArray()
            ;

        // Skips the extra server request when the response had no scheme entries.
        if (itemMap.Any())
            LoadServerDates(itemMap);

        return new SyncSelectionState
        {
            SelectedFiles = items,
            Rights = task.Result.UserRights,
        };
    }

    /// <summary>
    /// Requests data for every mapped response entry in one GetFile call and reads the scheme
    /// header from each result to set ServerDT. When a header fails to parse, it refetches that
    /// entry with Length 0 and retries. It then overwrites LocalDT from the local scheme header
    /// when the local file exists.
    /// </summary>
    private void LoadServerDates(Dictionary<AutoGRAPHShell.UI.Classes.SyncFileItem, DataLoader.ResponseFileItem> itemMap)
    {
        DataLoader.GetFileItem[] files = null;

        try
        {
            // Any exception from the bulk request is logged and leaves files null, so no dates are
            // set for any item.
            files = loader.GetFile(itemMap.Values.ToArray(), null).ToArray();
        }
        catch (Exception)
        {
            AutoGRAPHShell.Classes.GlobalSettings.LogError(@"could not get files");
        }

        if (files == null)
            return;

        // Pairs files[i] with keys[i] by position. This relies on GetFile returning results in the
        // order of itemMap.Values, and on a Dictionary's Keys and Values enumerating in the same
        // order.
        var keys = itemMap.Keys.ToArray();

        {
            for (int i = 0; i < files.Length; i++)
            {
                DataLoader.GetFileItem file = files[i];
                AutoGRAPHShell.UI.Classes.SyncFileItem syncItem = keys[i];

                try
                {
                    var stream = new System.IO.MemoryStream(file.Data);

                    using (stream)
                    {
                        // The second argument, false, is passed to AGSchemeInfo with the in-memory
                        // stream. Modified is converted to local time before it is stored.
                        var schemeInfo = new AutoGRAPHShell.AGSchemeInfo(stream, false);

                        syncItem.ServerDT = schemeInfo.Modified.ToLocalTime();
                    }
                }
                catch (Exception)
                {
                    // The fallback sets the entry's Length to 0 and fetches that single entry
                    // again. A second failure is only logged, so ServerDT stays unset.
                    itemMap[syncItem].Length = 0;

                    files[i].Data = loader.GetFile(itemMap[syncItem], null);

                    try
                    {
                        var stream = new System.IO.MemoryStream(file.Data);

                        using (stream)
                        {
                            var schemeInfo = new AutoGRAPHShell.AGSchemeInfo(stream, false);

                            syncItem.ServerDT = schemeInfo.Modified.ToLocalTime();
                        }
                    }
                    catch (Exception ex)
                    {
                        AutoGRAPHShell.Classes.GlobalSettings.LogError(@"cannot get scheme files real length from server (new format /schemes folder):" + syncItem.SchemaName, ex);
                    }
                }

                // Replaces the file-system write time set by ApplyLocalFileInfo with the Modified
                // time from the local scheme header. Failures are logged per scheme and the loop
                // continues.
                try
                {
                    if (!string.IsNullOrWhiteSpace(syncItem.LocalFullName)
                        && System.IO.File.Exists(syncItem.LocalFullName))
                    {
                        var schemeInfo = new AutoGRAPHShell.AGSchemeInfo(syncItem.LocalFullName);

                        syncItem.LocalDT = schemeInfo.Modified.ToLocalTime();
                    }
                }

                catch (Exception ex)
                {
                    AutoGRAPHShell.Classes.GlobalSettings.LogError(@"cannot get local scheme files properties:" + syncItem.SchemaName, ex);
                }
            }
        }
    }

    /// <summary>
    /// Describes one linked-file type. NamePrefix is the lowercase folder name plus DSC used by the
    /// filter and local paths, NamePatterns are its name patterns, and Folder is the local folder
    /// given to the constructor.
    /// </summary>
    private class FileTypeRule
    {
        internal readonly string NamePrefix;
        internal readonly string Folder;
        internal readonly string[] NamePatterns;

        internal FileTypeRule(string namePrefix
            , string[] namePatterns
            , string folder)
        {
            NamePrefix = namePrefix;
            NamePatterns = namePatterns;
            Folder = folder;
        }
    }
}
