/*
 * Event arguments that carry one IDataLoader, stored as given in the constructor with no null
 * check and exposed read-only, so every handler sees the loader the raiser passed in.
 */
namespace AutoGRAPHShell.UI.Controls {
    using System;

    using ServerProtocol.Universal;

    public class AuthenticatedEventArgs : EventArgs {
        #region Properties

        private readonly IDataLoader dataLoader;
        public IDataLoader DataLoader {
            get {
                return this.dataLoader;
            }
        }

        #endregion

        public AuthenticatedEventArgs(IDataLoader dataLoader) {
            this.dataLoader = dataLoader;
        }
    }
}
