/*
 * Extends SchemesSynchronizer with two lazily cached checks against the scheme loader: a
 * synchronize status string and a full-access flag. Each is computed on first read and then
 * reused. A change in loader state shows up only after RefreshSynchronizeState recomputes both.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.TSDForms;
using AutoGRAPHShell.Utilities;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class SchemesSynchronizerForForm:SchemesSynchronizer
    {
        private string _syncUnavailableMessage;
        private readonly ISchemeLoader _schemeLoader;
        private bool? _isNecessaryToBeSynchronized;

        /// <summary>
        /// Caching relies on ??, so a null result from IsSynchronizeAvailable is not kept and the
        /// check runs again on the next read.
        /// </summary>
        internal string SynchronizeStatus => _syncUnavailableMessage = _syncUnavailableMessage ?? IsSynchronizeAvailable(_schemeLoader);
        /// <summary>
        /// Being a nullable bool, a false result is cached just like true.
        /// </summary>
        internal bool CanSynchronize => _isNecessaryToBeSynchronized ?? (_isNecessaryToBeSynchronized = HasFullAccess(_schemeLoader)).Value;

        public SchemesSynchronizerForForm(ServerProtocol.Universal.Version5.SchemeItems.SchemeInfo schemeInfo, GlobalSettings globalSettings,
            ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader) : base(schemeInfo, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        public SchemesSynchronizerForForm(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader):base(agScheme, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        internal void RefreshSynchronizeState()
        {
            _syncUnavailableMessage = IsSynchronizeAvailable(_schemeLoader);
            _isNecessaryToBeSynchronized = HasFullAccess(_schemeLoader);
        }
    }
}
