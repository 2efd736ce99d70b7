/*
 * Defines the common base for scheme storages, which also serve as the source of per-scheme server
 * info. Subclasses supply every read, write and remove operation for schemes and their server
 * info. The base checks its constructor arguments, builds one AlternateDataStreamProvider that
 * shares the logger, and offers a check that the schemes directory exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using NLog;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public abstract class SchemeStorageBase : ISchemeStorage, IServerInfoProvider
    {
        protected const string ServerInfoAdsName = "server-info";

        protected readonly ILogger Logger;
        protected readonly IFullSchemeFileNameGenerator FullSchemeFileNameGenerator;
        protected readonly AlternateDataStreamProvider AdsProvider;

        /// <summary>
        /// Both arguments are required, and a null one throws ArgumentNullException before any
        /// field is set.
        /// </summary>
        protected SchemeStorageBase(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
        {
            if (logger == null) throw new ArgumentNullException(nameof(logger));
            if (fullSchemeFileNameGenerator == null) throw new ArgumentNullException(nameof(fullSchemeFileNameGenerator));

            Logger = logger;
            // The stream provider is built after Logger is assigned, so it gets the same non-null
            // logger.
            AdsProvider = new AlternateDataStreamProvider(Logger);
            FullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
        }

        public abstract IEnumerable<AGScheme> GetSchemes();
        public abstract bool Exists(Guid schemeId);
        public abstract SchemeOpeningResult Load(Guid schemeId);
        public abstract bool Save(Guid schemeId, SchemeOpeningResult schemeResult);
        public abstract bool Save(Guid schemeId, DesktopStore desktopStore);
        public abstract void Remove(Guid schemeId);
        
        public abstract ServerInfo GetServerInfo(Guid schemeId);
        public abstract void SetServerInfo(Guid schemeId, ServerInfo serverInfo);

        /// <summary>
        /// Reads the directory from the file name generator on each call; if the directory does not
        /// exist, it logs a warning and returns false rather than throwing.
        /// </summary>
        protected bool CheckSchemesDirectory()
        {
            var schemesDir = FullSchemeFileNameGenerator.SchemesDir;
            
            if (!Directory.Exists(schemesDir))
            {
                Logger.Warn("Директория со схемами отсутствует: {0}", schemesDir);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts as true for every new instance.
        /// </summary>
        public bool UseUac { get; set; } = true;
    }
}
