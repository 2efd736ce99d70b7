/*
 * Holds one scheme store as a sync item that can come from up to three sources: the current server
 * copy, the server copy from the last sync, and the local copy. Synchronize reads which sources
 * are present and whether the user may write, then picks the content and sets SyncResult flags.
 * When local and server copies both exist and writing is allowed, it runs a three-way merge: each
 * store is deserialized and its modules, links, classes, layouts and top-level values are paired
 * by key. For each pair the server value wins only when the last-sync copy matches the local one;
 * otherwise the local value wins. The merged store is serialized back to bytes, and its hash
 * decides whether it must also be uploaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AGInterfaces.Utilities;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemesSynchronization;
using Polenter.Serialization;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemeStoreSync : IServerSyncItem
    {
	    /// <summary>
	    /// Serialized store bytes; kept in step with _hash through the Content setter.
	    /// </summary>
	    private byte[] _content;
        private Guid _guid;
        private string _hash;
        private SyncResult _syncResult;

        /// <summary>
        /// The three candidate sources; whichever of these is non-null sets the matching SyncType
        /// flag.
        /// </summary>
        private IServerSyncBasic _serverItem;
        private IServerSyncBasic _serverSyncItem;
        private IServerSyncBasic _localItem;

	    private SchemeItemsRights _rights;
	    public Guid Guid { get => _guid; set => _guid = value; }
        /// <summary>
        /// A scheme store has no parent: the getter always returns Guid.Empty and the setter drops
        /// the value.
        /// </summary>
        public Guid ParentGuid { get => Guid.Empty; set { } }
        /// <summary>
        /// Always reported as a group; assignments are ignored.
        /// </summary>
        public bool IsGroup { get => true; set { } }

        /// <summary>
        /// Setting content also recomputes Hash with GetSha1Hash, so Hash always describes the
        /// bytes last assigned here.
        /// </summary>
        public byte[] Content
	    {
	        get => _content; 
	        set
	        {
	            _content = value;
	            Hash = value.GetSha1Hash();
            } 
	    } 
        /// <summary>
        /// File name is the GUID string followed by FileExtension.
        /// </summary>
        public string FileName => Guid + FileExtension;
        public SectionType SectionType => SectionType.SchemeStore;
        public string Hash { get => _hash; set => _hash = value; }
        public SyncResult SyncResult { get => _syncResult; set => _syncResult = value; }

	    public SyncType SyncType
	    {
            // Builds a flag set from the non-null sources, e.g. ServerItem and LocalItem set with
            // ServerSyncItem null gives Server | Local; Synchronize switches on the exact
            // combination.
            get
		    {
		        SyncType result = SyncType.None;

                if (ServerItem != null)
                    result |= SyncType.Server;

                if (ServerSyncItem != null)
                    result |= SyncType.ServerSync;

                if (LocalItem != null)
			    {
                    result |= SyncType.Local;
			    }

		        return result;
		    }
	    }

        
        public IServerSyncBasic ServerItem
	    {
	        get => _serverItem; 
	        set
	        {
	            _serverItem = value;
            } 
	    }
        public IServerSyncBasic ServerSyncItem
	    {
	        get => _serverSyncItem; 
	        set
	        {
	            _serverSyncItem = value;
            } 
	    }
        public IServerSyncBasic LocalItem
	    {
	        get => _localItem; 
	        set
	        {
	            _localItem = value;
            } 
	    }

	    public SchemeItemsRights Rights
        {
            get => _rights;
            set => _rights = value;
        }

	    /// <summary>
	    /// Content and Hash stay null until Synchronize or a caller assigns content.
	    /// </summary>
	    public SchemeStoreSync(Guid guid)
		{
		    Guid = guid;
		}

        public SchemeStoreSync(Guid guid, byte[] content)
        {
            Guid = guid;
            Content = content;
        }

        public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer = null)
        {
            // Snapshot of the source flags and of the CanWrite bit in Rights; both decide the
            // branch below.
            var syncType = SyncType;
            var writeAccess = (Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;


            switch (syncType)
			{
                // No sources, or only the last-sync copy: nothing to save, and SyncResult keeps
                // its previous value.
                case SyncType.None:
                    return;
                // Only the server has the store, so it is taken as is and written locally.
                case SyncType.Server:
                    Content = ServerItem.Content;
                    SyncResult = SyncResult.SaveToLocal;
                    break;
                case SyncType.ServerSync:
                    return;
                // The server copy is taken whenever there is no local copy, whether or not a
                // last-sync copy exists.
                case SyncType.Server | SyncType.ServerSync:
                    Content = ServerItem.Content;
                    SyncResult = SyncResult.SaveToLocal;
                    break;
                // Local-only store is uploaded only with write rights; without them SyncResult and
                // Content keep their previous values.
                case SyncType.Local:
                    if (!writeAccess)
                        break;

                    Content = LocalItem.Content;
                    SyncResult = SyncResult.SaveToServer;
                    break;
                case SyncType.Local | SyncType.ServerSync:
                    if (!writeAccess)
                        break;

                    Content = LocalItem.Content;
                    SyncResult = SyncResult.SaveToServer;
                    break;
                // Both sides exist. Without write rights the server copy overrides local changes
                // and also becomes the new last-sync copy.
                case SyncType.Local | SyncType.Server:
                case SyncType.Local | SyncType.Server | SyncType.ServerSync:
                    if (!writeAccess)
                    {
                        Content = ServerItem.Content;
                        SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                        break;
                    }

                    // The merge result is compared with the server hash: if equal, the server
                    // already holds it and only the local and last-sync copies are written;
                    // otherwise it is uploaded as well.
                    Content = ServerSchemeStoreMergeWithLocal(globalSettings);
                    if (Hash == ServerItem.Hash)
                        SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
                    else
                        SyncResult = SyncResult.SaveToServer | SyncResult.SaveToLocal | SyncResult.SaveToSync;

                    break;
            }
		}

        /// <summary>
        /// Three-way merge. "Primary" is the current server store, "Secondary" the last-synced
        /// server store (may be absent), "Tertiary" the local store. Requires ServerItem and
        /// LocalItem to be set.
        /// </summary>
        private byte[] ServerSchemeStoreMergeWithLocal(GlobalSettings globalSettings)
        {
            SchemeStore serverSyncEditStore;
            // Each source is deserialized with the shared XML settings; a result that is not a
            // SchemeStore becomes null through the as cast.
            using (var stream = new MemoryStream(ServerItem.Content))
                serverSyncEditStore = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as SchemeStore;

            SchemeStore commonServerEditStore = null;

            // With no last-sync copy, commonServerEditStore stays null, and every top-level value
            // below falls back to the local value.
            if (ServerSyncItem != null)
            {
                using (var stream = new MemoryStream(ServerSyncItem.Content))
                    commonServerEditStore = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as SchemeStore;
            }
            
            SchemeStore localSyncEditStore;
            using (var stream = new MemoryStream(LocalItem.Content))
                localSyncEditStore = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as SchemeStore;


            // If either main store could not be read as a SchemeStore, the local bytes are
            // returned unmerged.
            if (serverSyncEditStore == null || localSyncEditStore == null)
                return LocalItem.Content;

            // Each store is turned into module bindings against the available modules; a null
            // result from CreateBindings is skipped below.
            var availFixedModules = GlobalSettingsConstructor.availableModules;
            var serverEditStoreModules = ModuleBinding.CreateBindings(serverSyncEditStore, availFixedModules);
            var commonServerEditStoreModules = ModuleBinding.CreateBindings(commonServerEditStore, availFixedModules);
            var syncEditStoreModules = ModuleBinding.CreateBindings(localSyncEditStore, availFixedModules);

            // Groups the three bindings of each module by ModuleGuid; bindings without a
            // CustomModule are ignored. Server bindings use Add, so two server modules with the
            // same ModuleGuid make it throw.
            var uniqueModulesDictionary = new Dictionary<Guid, ModuleBindingSet>();

            if (serverEditStoreModules != null)
            {
                foreach (var serverEditStoreModule in serverEditStoreModules.Where(e => e.CustomModule != null))
                    uniqueModulesDictionary.Add(serverEditStoreModule.CustomModule.ModuleGuid, new ModuleBindingSet{PrimaryBinding = serverEditStoreModule});
            }
            
            if (commonServerEditStoreModules != null)
            {
                foreach (var commonServerEditStoreModule in commonServerEditStoreModules.Where(e => e.CustomModule != null))
                {
                    if (!uniqueModulesDictionary.TryGetValue(commonServerEditStoreModule.CustomModule.ModuleGuid,
                        out var data)) uniqueModulesDictionary.Add(commonServerEditStoreModule.CustomModule.ModuleGuid,
                        new ModuleBindingSet {SecondaryBinding = commonServerEditStoreModule });
                    else data.SecondaryBinding = commonServerEditStoreModule;
                }
            }

            if (syncEditStoreModules != null)
            {
                // Local bindings fill the Tertiary slot, adding a new entry for modules that only
                // exist locally.
                foreach (var commonServerEditStoreModule in syncEditStoreModules.Where(e => e.CustomModule != null))
                {
                    if (!uniqueModulesDictionary.TryGetValue(commonServerEditStoreModule.CustomModule.ModuleGuid,
                        out var data)) uniqueModulesDictionary.Add(commonServerEditStoreModule.CustomModule.ModuleGuid,
                        new ModuleBindingSet {TertiaryBinding = commonServerEditStoreModule });
                    else data.TertiaryBinding = commonServerEditStoreModule;
                }
            }

            // For each module, the server binding is taken when the last-sync and local bindings
            // are settingsEquals-equal, otherwise the local one; null picks are dropped and the
            // rest cloned, and the clones get their links rewritten below.
            var notNullUnique = uniqueModulesDictionary.Values
                .Select(e => e.SecondaryBinding.settingsEquals(e.TertiaryBinding) ? e.PrimaryBinding : e.TertiaryBinding)
                .Where(e => e != null)
                .Select(e => e.CloneObject())
                .ToArray();

            for (var index = 0; index < notNullUnique.Length; index++)
            {
                var unique = notNullUnique[index];
                // Finds the three source bindings of this module so its links can be merged.
                if (!uniqueModulesDictionary.TryGetValue(unique.CustomModule.ModuleGuid, out var moduleData))
                    continue;

                // Links of this module grouped by ModuleInterface; the server side uses Add, so a
                // repeated interface in the server links throws.
                var idfDictionary = new Dictionary<string, LinkSet>();

                if (moduleData.PrimaryBinding?.SchemeModule.Links != null)
                {
                    foreach (var link in moduleData.PrimaryBinding.SchemeModule.Links)
                        idfDictionary.Add(link.ModuleInterface, new LinkSet { PrimaryLink = link });
                }

                if (moduleData.SecondaryBinding?.SchemeModule.Links != null)
                {
                    foreach (var link in moduleData.SecondaryBinding.SchemeModule.Links)
                    {
                        if (idfDictionary.TryGetValue(link.ModuleInterface, out var data))
                            data.SecondaryLink = link;
                        else
                            idfDictionary.Add(link.ModuleInterface, new LinkSet {SecondaryLink = link});
                    }
                }

                if(moduleData.TertiaryBinding?.SchemeModule.Links != null)
                { 
                    foreach (var link in moduleData.TertiaryBinding.SchemeModule.Links)
                    {
                        if (idfDictionary.TryGetValue(link.ModuleInterface, out var data))
                            data.TertiaryLink = link;
                        else
                            idfDictionary.Add(link.ModuleInterface, new LinkSet {TertiaryLink = link});
                    }
                }

                // Per interface, the server link wins when last-sync and local links point at the
                // same ModuleName (null == null counts), else the local link. Example: sync "A",
                // local "A", server "B" gives "B"; local "C" gives "C". FilterLinks then drops
                // nulls and links to modules outside the merged set.
                unique.SchemeModule.Links = idfDictionary.Values.Select(e =>
                    e.SecondaryLink?.ModuleName == e.TertiaryLink?.ModuleName
                        ? e.PrimaryLink
                        : e.TertiaryLink).Where(link => FilterLinks(link, notNullUnique)).ToArray();

                // An empty link list is stored as null rather than an empty array.
                if (unique.SchemeModule.Links.Length == 0)
                    unique.SchemeModule.Links = null;

                // AutoLinks go through the same grouping, pick and filter as Links.
                var idfAutoDictionary = new Dictionary<string, LinkSet>();

                if (moduleData.PrimaryBinding?.SchemeModule.AutoLinks != null)
                {
                    foreach (var link in moduleData.PrimaryBinding.SchemeModule.AutoLinks)
                        idfAutoDictionary.Add(link.ModuleInterface, new LinkSet { PrimaryLink = link });
                }

                if (moduleData.SecondaryBinding?.SchemeModule.AutoLinks != null)
                {
                    foreach (var link in moduleData.SecondaryBinding.SchemeModule.AutoLinks)
                    {
                        if (idfAutoDictionary.TryGetValue(link.ModuleInterface, out var data))
                            data.SecondaryLink = link;
                        else
                            idfAutoDictionary.Add(link.ModuleInterface, new LinkSet {SecondaryLink = link});
                    }
                }

                if (moduleData.TertiaryBinding?.SchemeModule.AutoLinks != null)
                {
                    foreach (var link in moduleData.TertiaryBinding.SchemeModule.AutoLinks)
                    {
                        if (idfAutoDictionary.TryGetValue(link.ModuleInterface, out var data))
                            data.TertiaryLink = link;
                        else
                            idfAutoDictionary.Add(link.ModuleInterface, new LinkSet {TertiaryLink = link});
                    }
                }

                unique.SchemeModule.AutoLinks = idfAutoDictionary.Values.Select(e =>
                    e.SecondaryLink?.ModuleName == e.TertiaryLink?.ModuleName ? e.PrimaryLink :
                    e.TertiaryLink).Where(link => FilterAutoLinks(link, notNullUnique)).ToArray();

                if (unique.SchemeModule.AutoLinks.Length == 0)
                    unique.SchemeModule.AutoLinks = null;

            }

            // Class settings are grouped by Key and picked with the same
            // server-unless-local-changed rule, dropping nulls.
            var uniqueClassesDictionary = new Dictionary<string, ModuleClassSet>();

            if(serverSyncEditStore != null)
            {
                foreach (var serverEditStoreClass in serverSyncEditStore.ClassesSettings)
                    uniqueClassesDictionary.Add(serverEditStoreClass.Key, new ModuleClassSet { PrimaryClass = serverEditStoreClass });
            }

            if (commonServerEditStore != null)
            {
                foreach (var commmonServerEditStoreClass in commonServerEditStore.ClassesSettings)
                {
                    if (!uniqueClassesDictionary.TryGetValue(commmonServerEditStoreClass.Key,
                        out var data))
                        uniqueClassesDictionary.Add(commmonServerEditStoreClass.Key,
                            new ModuleClassSet {SecondaryClass = commmonServerEditStoreClass });
                    else
                        data.SecondaryClass = commmonServerEditStoreClass;
                }
            }

            if(localSyncEditStore != null)
            {
                foreach (var localEditStoreClass in localSyncEditStore.ClassesSettings)
                {
                    if (!uniqueClassesDictionary.TryGetValue(localEditStoreClass.Key,
                        out var data))
                        uniqueClassesDictionary.Add(localEditStoreClass.Key,
                            new ModuleClassSet { TertiaryClass = localEditStoreClass });
                    else
                        data.TertiaryClass = localEditStoreClass;
                }
            }

            var uniqueClasses = uniqueClassesDictionary.Values.Select(e =>
                e.SecondaryClass.settingsEquals(e.TertiaryClass) ? e.PrimaryClass :
                e.TertiaryClass).Where(e => e != null).ToArray();

            // Layouts are keyed by LayoutCaption using StoreMultiCaption as the equality comparer,
            // so captions it treats as equal share one entry.
            var captionComparer = new StoreMultiCaption();
            var layoutCaptionLayoutDictionary = new Dictionary<StoreMultiCaption, LayoutSet>(captionComparer);

            if (serverSyncEditStore != null)
            {
                foreach (var localEditStoreLayout in serverSyncEditStore.LayoutList)
                    layoutCaptionLayoutDictionary.Add(localEditStoreLayout.LayoutCaption, new LayoutSet { PrimaryLayout = localEditStoreLayout });
            }

            if (commonServerEditStore != null)
            {
                foreach (var localEditStoreLayout in commonServerEditStore.LayoutList)
                {
                    if (!layoutCaptionLayoutDictionary.TryGetValue(localEditStoreLayout.LayoutCaption,
                        out var data))
                        layoutCaptionLayoutDictionary.Add(localEditStoreLayout.LayoutCaption,
                            new LayoutSet {SecondaryLayout = localEditStoreLayout });
                    else
                        data.SecondaryLayout = localEditStoreLayout;
                }
            }

            if (localSyncEditStore != null)
            {
                foreach (var localEditStoreLayout in localSyncEditStore.LayoutList)
                {
                    if (!layoutCaptionLayoutDictionary.TryGetValue(localEditStoreLayout.LayoutCaption,
                        out var data))
                        layoutCaptionLayoutDictionary.Add(localEditStoreLayout.LayoutCaption,
                            new LayoutSet { TertiaryLayout = localEditStoreLayout });
                    else
                        data.TertiaryLayout = localEditStoreLayout;
                }
            }

            // Same rule for layouts: the server layout when the last-sync and local layouts are
            // settingsEquals-equal, otherwise the local one.
            var uniqueLayouts =
                layoutCaptionLayoutDictionary.Values.Select(e =>
                    e.SecondaryLayout.settingsEquals(e.TertiaryLayout)
                        ? e.PrimaryLayout
                        : e.TertiaryLayout).Where(e => e != null).ToList();

            // Top-level values take the server value only when a last-sync copy exists and equals
            // the local value; otherwise the local value. Example: sync Modified T1, local T1,
            // server T2 gives T2; local T3 gives T3. GUID always comes from local, and
            // CreatedByVersion from the running assembly.
            var resultStore = new SchemeStore
            {
                GUID = localSyncEditStore.GUID,
                Created = commonServerEditStore == null || commonServerEditStore.Created != localSyncEditStore.Created ? 
                        localSyncEditStore.Created : serverSyncEditStore.Created,
                Modified = commonServerEditStore == null || commonServerEditStore.Modified != localSyncEditStore.Modified ?
                        localSyncEditStore.Modified : serverSyncEditStore.Modified,
                CreatedByVersion =  Assembly.GetExecutingAssembly()?.GetName()?.Version.ToString(),
                ForceUpdate = commonServerEditStore != null && commonServerEditStore.ForceUpdate == localSyncEditStore.ForceUpdate 
                            ? serverSyncEditStore.ForceUpdate : localSyncEditStore.ForceUpdate,

                ModulesSettings = notNullUnique.Select(e => e.SchemeModule).ToArray(),
                Modules = notNullUnique.Select(e => e.CustomModule).Concat(notNullUnique.SelectMany(e => e.CustomModules)).ToArray(),
                ClassesSettings = uniqueClasses,
                LayoutList = uniqueLayouts,

                Caption = commonServerEditStore == null || !captionComparer.Equals(commonServerEditStore.Caption, localSyncEditStore.Caption) ?
                            localSyncEditStore.Caption : serverSyncEditStore.Caption,
                Settings = commonServerEditStore == null || !commonServerEditStore.Settings.settingsEquals(localSyncEditStore.Settings) ? 
                        localSyncEditStore.Settings : serverSyncEditStore.Settings,
                ClassicDesktopIsOn = commonServerEditStore != null && commonServerEditStore.ClassicDesktopIsOn == localSyncEditStore.ClassicDesktopIsOn
                    ? serverSyncEditStore.ClassicDesktopIsOn : localSyncEditStore.ClassicDesktopIsOn,
                ClassicDesktop = commonServerEditStore == null || !commonServerEditStore.ClassicDesktop.settingsEquals(localSyncEditStore.ClassicDesktop) 
                    ? localSyncEditStore.ClassicDesktop : serverSyncEditStore.ClassicDesktop,
                LayoutString = commonServerEditStore == null || commonServerEditStore.LayoutString != localSyncEditStore.LayoutString
                    ? localSyncEditStore.LayoutString : serverSyncEditStore.LayoutString,
                MaximizeLayoutString = commonServerEditStore == null || commonServerEditStore.MaximizeLayoutString != localSyncEditStore.MaximizeLayoutString
                    ? localSyncEditStore.MaximizeLayoutString : serverSyncEditStore.MaximizeLayoutString,
                LayoutCaption = commonServerEditStore == null || !captionComparer.Equals(commonServerEditStore.LayoutCaption, localSyncEditStore.LayoutCaption)
                    ? localSyncEditStore.LayoutCaption : serverSyncEditStore.LayoutCaption
            };

            // Serialized with the same settings used for reading; the caller stores these bytes
            // through Content, which rehashes them for the server comparison.
            using (var stream = new MemoryStream())
			{
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(resultStore, stream);
                return stream.ToArray();
			}

        }

        /// <summary>
        /// Keeps a link only if it is non-null and its target ModuleName matches the CustomModule
        /// name of some module in the merged set.
        /// </summary>
        private static bool FilterLinks(SchemeStoreLinkTo e, ModuleBinding[] modules)
        {
            var moduleData = e;

            return moduleData != null && modules.FindIndex(module => module.CustomModule.ModuleName == moduleData.ModuleName) >= 0;
        }

        /// <summary>
        /// Same test as FilterLinks, applied to auto-links.
        /// </summary>
        private static bool FilterAutoLinks(SchemeStoreLinkTo e, ModuleBinding[] modules)
        {
            return e != null && modules.FindIndex(module => module.CustomModule.ModuleName == e.ModuleName) >= 0;
        }
    }
}
