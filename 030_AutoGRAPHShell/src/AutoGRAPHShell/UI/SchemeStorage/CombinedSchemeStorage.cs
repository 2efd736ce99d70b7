/*
 * Presents several scheme storages as one, with earlier storages taking priority. Listing goes
 * through the storages in order and drops any later scheme whose GUID was already returned.
 * Existence checks, loading, removal and server info requests go to the first storage that reports
 * the scheme as existing, while saving always goes to the first storage. The storage array is kept
 * as passed and never changed, so its order decides every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using DataLoader;
using NLog;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    /// <summary>
    /// Схлоповое хранилище схем: актуальное является склеиванием всех хранилищ,
    /// причем в указанном порядке
    /// </summary>
    public partial class CombinedSchemeStorage: ISchemeStorage, IServerInfoProvider
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Order is priority: index 0 wins on duplicate GUIDs and receives every save.
        /// </summary>
        private readonly ISchemeStorage[] _schemeStorages;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="logger">Логгер</param>
        /// <param name="schemeStorages">Субхранилища для схемы, причем чем ближе к началу, тем приоритетнее </param>
        public CombinedSchemeStorage(ILogger logger,params ISchemeStorage[] schemeStorages)
        {
            _logger = logger;
            // The array is neither copied nor checked, and an empty array makes both Save methods
            // throw, because First finds no element.
            _schemeStorages = schemeStorages;
        }

        /// <see cref="ISchemeStorage.GetSchemes"/>
        public virtual IEnumerable<AGScheme> GetSchemes()
        {
            // Tracks the GUIDs already returned; with storages [A, B] both holding scheme X, A's X
            // is yielded and B's X is only logged.
            var schemeGuids = new HashSet<Guid>();
            foreach (var schemeStorage in _schemeStorages)
            {
                // Enumeration is lazy, so each sub-storage is queried only when the caller
                // iterates this far.
                foreach (var agScheme in schemeStorage.GetSchemes())
                {
                    if (schemeGuids.Add(agScheme.GUID))
                        yield return agScheme;
                    else
                        _logger.Info("Cхема с GUID = " + agScheme.GUID.ToString());
                }
            }
        }

        /// <see cref="ISchemeStorage.Exists"/>
        public bool Exists(Guid schemeId)
        {
            return _schemeStorages.Any(s => s.Exists(schemeId));
        }

        /// <see cref="ISchemeStorage.Load"/>
        public SchemeOpeningResult Load(Guid schemeId)
        {
            foreach (var schemeStorage in _schemeStorages)
            {
                if (schemeStorage.Exists(schemeId))
                    return schemeStorage.Load(schemeId);
            }
            // Null when no storage has the scheme, which includes the case of no storages at all.
            return null;
        }

        /// <see cref="ISchemeStorage.Save(System.Guid,AutoGRAPHShell.SchemeOpeningResult)"/>
        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            // New and changed schemes both go to the highest-priority storage, even when the
            // scheme was loaded from a later one.
            return _schemeStorages.First().Save(schemeId, schemeResult);
        }

        /// <see cref="ISchemeStorage.Save(System.Guid,AutoGRAPHShell.DesktopStore)"/>
        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return _schemeStorages.First().Save(schemeId, desktopStore);
        }

        /// <see cref="ISchemeStorage.Remove"/>
        public void Remove(Guid schemeId)
        {
            foreach (var schemeStorage in _schemeStorages)
            {
                if (schemeStorage.Exists(schemeId))
                {
                    // Only the first storage holding the scheme removes it; a copy in a later
                    // storage stays and shows up in the next listing.
                    schemeStorage.Remove(schemeId);
                    return;
                }
            }
        }

        /// <see cref="IServerInfoProvider.GetServerInfo"/>
        public ServerInfo GetServerInfo(Guid schemeId)
        {
            foreach (var schemeStorage in _schemeStorages)
            {
                if (schemeStorage.Exists(schemeId))
                    return (schemeStorage as IServerInfoProvider).GetServerInfo(schemeId);
            }
            return null;
        }
    }
}
