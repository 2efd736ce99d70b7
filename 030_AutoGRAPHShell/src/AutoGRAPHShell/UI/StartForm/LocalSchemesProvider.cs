/*
 * Exposes the registry's included schemes and the recently used scheme ids as read-only views, and
 * asks the registry to rebuild its local scheme list.
 */
using System;
using System.Collections.ObjectModel;

namespace AutoGRAPHShell.UI.StartForm
{
    public class LocalSchemesProvider
    {
        readonly ReadOnlyCollection<AGScheme> _readOnlySchemes;
        readonly ReadOnlyCollection<Guid> _readOnlyRecentlyUsedSchemesIds;

        public LocalSchemesProvider()
        {
            // The views wrap the lists held when this provider is built, without copying them.
            _readOnlySchemes = new ReadOnlyCollection<AGScheme>(global::AppStartup.ModuleRegistry.includedSchemes);
            _readOnlyRecentlyUsedSchemesIds = new ReadOnlyCollection<Guid>(global::AppStartup.ImageResources.RecentlyUsedSchemes);
        }

        public ReadOnlyCollection<AGScheme> Schemes { get { return _readOnlySchemes; } }
        public ReadOnlyCollection<Guid> RecentlyUsedSchemesIds { get { return _readOnlyRecentlyUsedSchemesIds; } }

        public void Update()
        {
            // Refreshes the registry's list and does not rebuild this provider's views.
            global::AppStartup.ModuleRegistry.RefreshLocalSchemesList();
        }
    }

}
