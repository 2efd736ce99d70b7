/*
 * Presents several scheme storages as one. Reads are merged across all storages in the order
 * given, with earlier storages taking precedence. Both Save overloads go only to the first
 * storage. Server info goes to the first storage that reports the scheme as existing.
 */
using DataLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces.Diagnostics.ExceptionManager;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using NLog;
using ServerProtocol.Universal;
using AutoGRAPHShell.UI.Modules.DocumentsHandling.DocumentsCenter.Panels.FullscreenPanel;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public class CombinedSchemeStorage : ISchemeStorage, IServerInfoProvider
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Array order matters: index 0 is the only write target and wins when ids collide on read.
        /// </summary>
        private readonly ISchemeStorage[] _schemeStorages;
        
        public CombinedSchemeStorage(ILogger logger, params ISchemeStorage[] schemeStorages)
        {
            _logger = logger;
            _schemeStorages = schemeStorages;
        }

        /// <summary>
        /// A lazy iterator: a storage is queried only when enumeration reaches it, and the id set
        /// starts empty on each new enumeration.
        /// </summary>
        public virtual IEnumerable<AGScheme> GetSchemes()
        {
            var uniqueIds = new HashSet<Guid>();
            foreach (var schemeStorage in _schemeStorages)
                using (var schemeStoragesSchemes = schemeStorage.GetSchemes().GetEnumerator())
                    while (schemeStoragesSchemes.MoveNext())
                    {
                        // HashSet.Add returns false for an id already yielded. If storages A and B
                        // both hold id X, A's copy is returned and B's is only logged.
                        if (uniqueIds.Add(schemeStoragesSchemes.Current.GUID))
                            yield return schemeStoragesSchemes.Current;
                        else
                            _logger.Info("mnogotochie" + schemeStoragesSchemes.Current.GUID);
                    }
        }

        public bool Exists(Guid schemeId)
        {
            // Any stops at the first storage that reports the scheme.
            return _schemeStorages.Any(sr => sr.Exists(schemeId));
        }

        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            // First throws InvalidOperationException when no storages were passed.
            return _schemeStorages.First().Save(schemeId, schemeResult);
        }

        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return _schemeStorages.First().Save(schemeId, desktopStore);
        }

        public void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            // The matching storage is cast to IServerInfoProvider, which throws
            // InvalidCastException if it does not implement it. When no storage has the scheme,
            // nothing happens.
            foreach (var schemeStorage in _schemeStorages)
                if (schemeStorage.Exists(schemeId))
                {
                    ((IServerInfoProvider)schemeStorage).SetServerInfo(schemeId, serverInfo);
                    return;
                }
        }
    }
}
