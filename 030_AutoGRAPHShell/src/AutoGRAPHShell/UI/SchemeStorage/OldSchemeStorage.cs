/*
 * Reads schemes kept in the older file layout, where each scheme is an XML file in the schemes
 * directory with its devices, geofences, drivers, implements, tasks, desktop and security data in
 * separate files. GetSchemes scans the directory, builds lightweight AGScheme metadata from each
 * file and caches it, and Exists relies on that cache for ten seconds after a complete scan. Load,
 * Remove and the server info methods first find the scheme's metadata by GUID through a fresh
 * scan, then use its Old*FileName paths to read, delete or annotate the files. Each part is loaded
 * separately, so one failing file leaves only that part null. Saving is not supported in this
 * format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AGInterfaces;
using DataLoader;
using KML;
using NLog;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public class OldSchemeStorage : SchemeStorageBase
    {
        #region Properties

        /// <summary>
        /// Loader for the scheme, desktop, KML, AGD and security files; it is supplied by the
        /// constructor and never replaced.
        /// </summary>
        protected readonly IStorage Storage;

        /// <summary>
        /// Security files share the .xml extension with scheme files, so EnumSchemeFiles excludes
        /// names ending in this suffix.
        /// </summary>
        protected const string SecurityFileSuffix = ".security.xml";

        #endregion

        #region CustomDirAgScheme

        /// <summary>
        /// Scheme metadata whose SchemesFolder and DesktopsFolder come from constructor arguments
        /// instead of the base class defaults.
        /// </summary>
        protected class CustomDirAgScheme : AGScheme
        {
            #region Fields

            private readonly string schemesFolder;
            private readonly string desktopsFolder;

            #endregion

            #region Constructor

            public CustomDirAgScheme(string schemesFolder, string desktopsFolder, string name, Guid id)
            {
                this.schemesFolder = schemesFolder;
                this.desktopsFolder = desktopsFolder;
                Name = name;
                GUID = id;
            }

            #endregion

            #region AGScheme members

            protected override string SchemesFolder { get { return this.schemesFolder; } }

            protected override string DesktopsFolder { get { return this.desktopsFolder; } }

            #endregion
        }

        #endregion

        #region Fields

        /// <summary>
        /// Window after a complete scan during which Exists answers from metadataCache without
        /// rereading files.
        /// </summary>
        private readonly TimeSpan metadataCacheLifetime = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Also the lock object that serialises GetSchemes and the cached branch of Exists.
        /// </summary>
        private readonly List<AGScheme> metadataCache = new List<AGScheme>();
        /// <summary>
        /// DateTime.MinValue means no complete scan has finished yet, so the next Exists call
        /// always rescans.
        /// </summary>
        private DateTime lastMetadataCacheUpdate = DateTime.MinValue;

        #endregion

        public OldSchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
            : base(logger, fullSchemeFileNameGenerator)
        {
            Storage = storage;
        }

        #region Getting scheme info

        /// <summary>
        /// Lazy iterator: the lock is taken on the first MoveNext and held between yields until
        /// enumeration ends or the enumerator is disposed, so other threads calling GetSchemes or
        /// Exists wait for the current consumer.
        /// </summary>
        public override IEnumerable<AGScheme> GetSchemes()
        {
            lock (metadataCache)
            {
                // The cache counts as fresh only once every scheme file was read
                lastMetadataCacheUpdate = DateTime.MinValue;
                metadataCache.Clear();
                // We get a list of scheme files and load their metadata
                var schemeFilesList = EnumSchemeFiles(FullSchemeFileNameGenerator.SchemesDir);
                foreach (var filename in schemeFilesList)
                {
                    Logger.Debug("Attempting to cache " + Path.GetFileName(filename));

                    AGScheme scheme;
                    try
                    {
                        // Attempt to load metadata information
                        scheme = LoadMetadataInternal(filename);
                        if (scheme.Created == DateTime.MinValue)
                            // We could not retrieve correct metada
                            continue;

                        // The first file read with a given GUID wins; later files carrying the
                        // same GUID are logged and left out of both the cache and the results.
                        var existedScheme = metadataCache.FirstOrDefault(x => x.GUID == scheme.GUID);
                        if (existedScheme != null)
                        {
                            Logger.Error("Duplicate scheme's guid detected:\r\n  {0}\r\n  {1}", scheme.Name, existedScheme.Name);
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, filename);
                        continue;
                    }

                    metadataCache.Add(scheme);
                    // Schemes are yielded as they are read, so a caller stopping early, as
                    // FirstOrDefault does, sees only a prefix, and the timestamp below is not set.
                    yield return scheme;
                }
                lastMetadataCacheUpdate = DateTime.Now;
            }
        }

        /// <summary>
        /// Answers from the cache only while it is fresh; otherwise it performs a full scan.
        /// </summary>
        public override bool Exists(Guid schemeId)
        {
            // With the ten-second lifetime, a scan that finished 12 s ago triggers a rescan and
            // one from 3 s ago uses the cache; ToList forces the whole enumeration so
            // lastMetadataCacheUpdate gets set.
            if (DateTime.Now - lastMetadataCacheUpdate > metadataCacheLifetime)
                return GetSchemes().ToList().Any(x => x.GUID == schemeId);

            lock (metadataCache)
            {
                return metadataCache.Any(x => x.GUID == schemeId);
            }
        }

        /// <summary>
        /// The scheme name is the file name without extension, so "Fleet.xml" becomes "Fleet"; the
        /// GUID, timestamps and captions come from AGSchemeInfo read from the file.
        /// </summary>
        private AGScheme LoadMetadataInternal(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            var info = new AGSchemeInfo(fileName);
            var scheme = GetAgScheme(name, info);
            scheme.SetTimeAttributes(info);
            UpdateSchemeMultiCaption(scheme, info);

            return scheme;
        }

        private void UpdateSchemeMultiCaption(CustomDirAgScheme scheme, AGSchemeInfo info)
        {
            scheme.UseIndividualCaption = info.UseIndividualCaption;
            // Old-format schemes never use the default sub-caption, whatever the file contains.
            scheme.UseDefaultSubCaption = false;
            // An empty individual caption in the file leaves the scheme's existing value in place.
            if (!String.IsNullOrEmpty(info.IndividualCaption))
                scheme.IndividualCaption = info.IndividualCaption;
            if (info.LocalizedCaptions == null)
                return;

            foreach (var pair in info.LocalizedCaptions)
            {
                // Keys are normalised before checking, so " en " becomes "EN", while "eng" is
                // skipped for its length and codes that getCultureInfoByTwoLetter cannot resolve
                // are skipped too.
                var cultureStr = pair.Key.Trim().ToUpper();
                if (cultureStr.Length != 2)
                    continue;

                if (cultureStr.getCultureInfoByTwoLetter() == null)
                    continue;

                // If two keys normalise to the same code, such as "en" and "EN ", the first one's
                // caption is kept and the later one is ignored instead of making Add throw.
                if (scheme.TranslateTable != null && scheme.TranslateTable.Any(x => x.Key == cultureStr))
                    continue;

                if (scheme.TranslateTable == null)
                    scheme.TranslateTable = new SortedDictionary<String, String>();
                scheme.TranslateTable.Add(cultureStr, pair.Value);
            }
        }

        /// <summary>
        /// Builds old-format metadata rooted in the generator's schemes and desktop directories;
        /// derived classes can override it to root schemes elsewhere.
        /// </summary>
        protected virtual CustomDirAgScheme GetAgScheme(string name, AGSchemeInfo schemeInfo)
        {
            return new CustomDirAgScheme(FullSchemeFileNameGenerator.SchemesDir, FullSchemeFileNameGenerator.DesktopDir,
                name, schemeInfo.GUID) { NewFormat = false };
        }

        #endregion

        #region Getting scheme

        /// <summary>
        /// Returns null when no readable scheme has this GUID; otherwise each part is loaded on its
        /// own and any part that fails is left null in the result.
        /// </summary>
        public override SchemeOpeningResult Load(Guid schemeId)
        {
            // We look at metadata because it's very fast
            var metadata = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);

            if (metadata == null)
                return null;

            var result = new SchemeOpeningResult();
            result.SchemeStore = LoadSchemeInternal(metadata);
            result.DesktopViewStore = LoadDesktopViewStoreInternal(metadata);
            LoadElementStores(metadata, result);
            result.SecurityStore = LoadSecurityStoreInternal(metadata);
            return result;
        }

        /// <summary>
        /// Returns null when the scheme file cannot be loaded; otherwise it replaces the stored
        /// caption with one built from the directory metadata.
        /// </summary>
        private SchemeStore LoadSchemeInternal(AGScheme metadata)
        {
            SchemeStore scheme;
            try
            {
                scheme = Storage.Load<SchemeStore>(metadata.Name, metadata.OldSchemeFileName, true);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "LoadSchemeInternal");
                return null;
            }

            // A blank or whitespace individual caption such as "  " falls back to DefaultCaption.
            var caption = String.IsNullOrWhiteSpace(metadata.IndividualCaption)
                ? metadata.DefaultCaption
                : metadata.IndividualCaption;
            scheme.Caption = new StoreMultiCaption
            {
                IndividualCaption = caption,
                TranslateTable = metadata.TranslateTable,
                UseIndividualCaption = metadata.UseIndividualCaption,
                UseDefaultSubCaption = metadata.UseDefaultSubCaption
            };
            return scheme;
        }

        /// <summary>
        /// The desktop file is optional, so a failure is only a warning and the result holds null.
        /// </summary>
        private DesktopStore LoadDesktopViewStoreInternal(AGScheme metadata)
        {
            try
            {
                return Storage.Load<DesktopStore>(metadata.Name, metadata.OldDesktopFileName, true);
            }
            catch (Exception ex)
            {
                Logger.Warn("Cannot load desktop's view file, saved desktop will be ignored. Reason: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Devices, drivers, implements and tasks come from AGD files and share one loadingResult,
        /// which gathers their recompiling flags; geofences come from a KML file.
        /// </summary>
        private void LoadElementStores(AGScheme metadata, SchemeOpeningResult result)
        {
            var loadingResult = new SchemeLoadingResult();
            var elements = LoadGroupsStore(metadata.OldDevicesFileName, "Loading devices", loadingResult);
            result.DevicesStore = elements;
            try
            {
                // A KML failure is logged and leaves GeoFencesStore unset without stopping the
                // loads that follow.
                var geofences = Storage.KMLLoad(metadata.Name, metadata.OldGeoFencesFileName);
                var groupsElements = geofences.Items;
                result.GeoFencesStore = LoadGroupsStore(groupsElements, geofences);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "Loading geofences");
            }
            result.DriversStore = LoadGroupsStore(metadata.OldDriversFileName, "Loading drivers", loadingResult);
            result.ImplementsStore = LoadGroupsStore(metadata.OldImplementsFileName, "Loading implements", loadingResult);
            result.TasksStore = LoadGroupsStore(metadata.OldTasksFileName, "Loading tasks", loadingResult);
        }

        /// <summary>
        /// Flattens the KML tree and sorts each entry by runtime type, since ElementStore derives
        /// from GroupStore; folders end up in Groups and all other items in Elements.
        /// </summary>
        private ElementsStore LoadGroupsStore(List<KMLBaseObject> items, KMLFile kmlFile)
        {
            var groups = new List<GroupStore>();
            var elements = new List<ElementStore>();
            // One serializer and one MemoryStream are reused for every item in the whole tree
            // instead of being created per item.
            var settingsSerializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
            foreach (var store in LoadGroupsStore(items, kmlFile, Guid.Empty, settingsSerializer, new MemoryStream()))
            {
                var elemStore = store as ElementStore;
                if (elemStore != null)
                    elements.Add(elemStore);
                else
                    groups.Add(store);
            }
            return new ElementsStore
            {
                Groups = groups.ToArray(groups.Count),
                Elements = elements.ToArray(elements.Count)
            };
        }

        /// <summary>
        /// Depth-first walk: each item is yielded before its children, and every child gets its
        /// folder's GUID as ParentGUID, so folder A holding element B yields A with Guid.Empty,
        /// then B with A's GUID.
        /// </summary>
        private IEnumerable<GroupStore> LoadGroupsStore(IEnumerable<KMLBaseObject> items, KMLFile kmlFile,
            Guid parentGuid, Polenter.Serialization.SharpSerializer settingsSerializer, MemoryStream stream)
        {
            if (items == null)
                yield break;

            foreach (var item in items)
            {
                GroupSettingsStore settings = null;
                if (item.Metadata != null)
                {
                    byte[] storeBytes;
                    KMLMetaItem requiredMetaItem;
                    // Only the metadata entry keyed "Settings" is read; items without it keep null
                    // settings and get no settings copied.
                    if (item.Metadata.TryGetValue("Settings", out requiredMetaItem))
                    {
                        // Shell writes MetaItem value in incorrect way.
                        // It writes UTF-8 string decoded in Windows-1252 as string
                        storeBytes = Encoding.UTF8.GetBytes(requiredMetaItem.Value);
                        // But in case last shell's fix we can't be sure that decoding is correct
                        // So we decode string here and cut out additional bytes if it needed
                        if (storeBytes.Length > 2 && storeBytes[0] == 0xD0 && storeBytes[1] == 0xBF)
                            storeBytes = Encoding.Default.GetBytes(requiredMetaItem.Value);

                        // Truncating first stops bytes left from a longer previous item from
                        // trailing after the current payload.
                        stream.SetLength(0);
                        stream.Write(storeBytes, 0, storeBytes.Length);
                        stream.Position = 0;
                        try
                        {
                            // A failed or non-matching deserialisation only logs a trace and
                            // leaves settings null, so the item still loads without settings.
                            settings = settingsSerializer.Deserialize(stream) as GroupSettingsStore;
                        }
                        catch (Exception ex)
                        {
                            Logger.Trace("Cannot deserialize settings of element " + ex.Message, "LoadGroupsStore");
                        }
                    }
                }
                // Only geo objects look up a style by StyleID; every other item gets a null style.
                var kmlStyle = item is KMLGeoObject ? kmlFile[((KMLGeoObject)item).StyleID] : null;

                var group = GetGroupStore(item, kmlStyle, settings, parentGuid);
                yield return group;

                // Only folders have children to descend into.
                if (!(item is KMLFolder))
                    continue;

                // An iterator is necessary to write a required recursion here
                foreach (var store in LoadGroupsStore(((KMLFolder)item).Items, kmlFile, group.GUID, settingsSerializer, stream))
                {
                    yield return store;
                }
            }
        }

        /// <summary>
        /// Folders become plain GroupStore objects and all other items become ElementStore objects
        /// built from the KML item and its style.
        /// </summary>
        private static GroupStore GetGroupStore(KMLBaseObject item, KMLStyle style, GroupSettingsStore settings, Guid parentGUID)
        {
            ElementStore elem = null;
            GroupStore group;
            if (item is KMLFolder)
                group = new GroupStore();
            else
            {
                elem = new ElementStore(item, style);
                if (settings != null)
                {
                    // Settings of a non-folder item are cast to ElementSettingsStore, so this
                    // branch expects that type whenever settings are present.
                    elem.ElmComSettings = ((ElementSettingsStore)settings).ElmComSettings;
                    elem.ElmIndSettings = ((ElementSettingsStore)settings).ElmIndSettings;
                }
                group = elem;
            }
            group.GUID = item.ID;
            group.Name = item.Name;
            if (settings != null)
            {
                group.GrpComSettings = settings.GrpComSettings;
                group.GrpIndSettings = settings.GrpIndSettings;
            }

            // TransferKml runs for element items only, after GUID, Name and the group settings
            // have been set.
            elem?.TransferKml();
            group.ParentGUID = parentGUID;
            return group;
        }

        /// <summary>
        /// Returns null both for a missing file and for a load that throws; the profile string
        /// labels the fatal log entry.
        /// </summary>
        private ElementsStore LoadGroupsStore(string filePath, string profile, SchemeLoadingResult schemeResult)
        {
            if (!File.Exists(filePath))
                return null;
            try
            {
                var schemeRecompiling = false;
                var warnings = new List<string>();
                try
                {
                    using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Storage receives an empty name and the opened stream rather than a
                        // scheme name and file name.
                        return Storage.AGDLoad<ElementsStore>(string.Empty,
                            stream, null, ref schemeRecompiling, warnings);
                    }
                }
                finally
                {
                    // Such manipulation are necessary just because schemeRecompiling is passed by reference
                    schemeResult.Recompiling |= schemeRecompiling;
                    foreach (var warning in warnings)
                    {
                        Logger.Warn(warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, profile);
                return null;
            }
        }

        /// <summary>
        /// Failure is logged as fatal but returns null, so the scheme still opens without security
        /// data.
        /// </summary>
        private SecurityStore LoadSecurityStoreInternal(AGScheme metadata)
        {
            SecurityStore store = null;
            try
            {
                store = Storage.Load<SecurityStore>(metadata.Name, metadata.OldSecurityFileName, true);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "LoadSecurityStoreInternal");
            }
            return store;
        }

        #endregion

        #region Save scheme

        /// <summary>
        /// Always throws NotSupportedException; this storage cannot write old-format schemes.
        /// </summary>
        public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            // Old shell managed settings files directly
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException, like the other Save overload.
        /// </summary>
        public override bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            // Old shell managed settings files directly
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Does nothing for an unknown GUID; otherwise deletes the scheme's nine files, including
        /// the devices backup.
        /// </summary>
        public override void Remove(Guid schemeId)
        {
            var scheme = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);

            if (scheme == null)
                return;

            Logger.Info(String.Format("Removing scheme {0} ({1})",
                scheme?.GUID, scheme?.Caption));

            var files = new List<String>
            {
                scheme.OldSchemeFileName,
                scheme.OldDevicesFileName,
                scheme.OldDevicesFileName + ".backup",
                scheme.OldGeoFencesFileName,
                scheme.OldDriversFileName,
                scheme.OldImplementsFileName,
                scheme.OldTasksFileName,
                scheme.OldDesktopFileName,
                scheme.OldSecurityFileName,
            };

            // UseUac is read once, so every file in this call is handled the same way.
            var useUac = UseUac;
            foreach (var filename in files)
            {
                try
                {
                    // File.Delete does not throw for a missing file, so schemes lacking some parts
                    // still get removed; other errors stop the loop and leave later files in
                    // place.
                    File.Delete(filename);
                }
                catch (UnauthorizedAccessException)
                {
                    // Access-denied files go through UACOperations when UAC is allowed, and the
                    // exception is rethrown otherwise.
                    if (useUac)
                        UACOperations.Delete(new[] { filename });
                    else
                        throw;
                }
            }
        }

        /// <summary>
        /// Yields nothing when CheckSchemesDirectory fails; otherwise only top-level .xml files, so
        /// "Main.xml" is listed and "Main.security.xml" is not.
        /// </summary>
        protected virtual IEnumerable<string> EnumSchemeFiles(string schemesDir)
        {
            if (!CheckSchemesDirectory())
                yield break;

            var files = new DirectoryInfo(schemesDir).GetFiles("*.xml", SearchOption.TopDirectoryOnly)
                .Where(e => !e.Name.EndsWith(SecurityFileSuffix, StringComparison.InvariantCultureIgnoreCase))
                .Select(e => e.FullName);

            foreach (var file in files)
                yield return file;
        }

        /// <summary>
        /// Returns null for an unknown GUID; otherwise reads the ServerInfo value stored under the
        /// "ServerInfo" key on the scheme file.
        /// </summary>
        public override ServerInfo GetServerInfo(Guid schemeId)
        {
            var scheme = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);

            if (scheme == null)
                return null;

            return AdsProvider.Get<ServerInfo>(new FileInfo(scheme.OldSchemeFileName), "ServerInfo");
        }

        /// <summary>
        /// Does nothing for an unknown GUID; otherwise writes the value under the same key that
        /// GetServerInfo reads.
        /// </summary>
        public override void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            var scheme = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);

            if (scheme == null)
                return;

            AdsProvider.Set(new FileInfo(scheme.OldSchemeFileName), "ServerInfo", serverInfo);
        }
    }
}
