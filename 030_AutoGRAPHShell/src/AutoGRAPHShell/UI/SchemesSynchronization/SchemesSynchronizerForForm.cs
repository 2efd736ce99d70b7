/*
 * Adds a scheme loader to the base scheme synchronizer and uses it for two checks: an availability
 * message and a full-access flag. Each is computed on first read and then cached.
 * RefreshAvailability recomputes both together, replacing whatever was cached.
 */
using AutoGRAPHShell.Classes;
using ServerProtocol.Universal;
using Version5 = ServerProtocol.Universal.Version5;
using Version5Shared = ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class SchemesSynchronizerForForm : SchemesSynchronizer
    {
        private readonly ISchemeLoader _schemeLoader;

        public SchemesSynchronizerForForm(SchemeInfo schemeInfo, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader) : base(schemeInfo, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        public SchemesSynchronizerForForm(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader) : base(agScheme, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        #region Properties
        /// <summary>
        /// Null means "not computed yet", so if IsSynchronizeAvailable itself returns null, that
        /// result is not kept and the check runs again on the next read.
        /// </summary>
        string _availabilityMessage;
        internal string AvailabilityMessage
        {
            get
            {
                if (_availabilityMessage == null)
                    _availabilityMessage = IsSynchronizeAvailable(_schemeLoader);
                return _availabilityMessage;
            }
        }

        /// <summary>
        /// The nullable type lets false be cached as a real answer, unlike the string above.
        /// </summary>
        bool? _isSynchronizeSupported;
        internal bool IsSynchronizeSupported
        {
            get
            {
                _isSynchronizeSupported = _isSynchronizeSupported ?? HasFullAccess(_schemeLoader);
                return _isSynchronizeSupported.Value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Recomputes both values right away, whether or not they were read before, so the next
        /// reads of either property see fresh results.
        /// </summary>
        internal void RefreshAvailability()
        {
            _availabilityMessage = IsSynchronizeAvailable(_schemeLoader);
            _isSynchronizeSupported = HasFullAccess(_schemeLoader);
        }
        #endregion
    }
}
