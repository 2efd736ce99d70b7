/*
 * Event data that carries an IDataLoader handed in at construction and exposes it read-only
 * through DataLoader; the value is stored as given, with no null check.
 */
using System;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.Controls
{
    public class AuthenticatedEventArgs : EventArgs
    {
        #region Auto Properties

        private readonly IDataLoader _dataLoader;
        public IDataLoader DataLoader {
            get {
                return _dataLoader;
            }
        }

        #endregion

        public AuthenticatedEventArgs(IDataLoader dataLoader)
        {
            _dataLoader = dataLoader;
        }
    }
}
