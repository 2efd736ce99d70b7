// Plain stand-in for the maker's ServerProtocol: the server told a device's billing state while files were loaded.
using System;

namespace ServerProtocol
{
    public class BillingStateEventArgs : EventArgs
    {
        public BillingStateEventArgs(string host, int serialNumber, BillingState billingState)
        {
            Host = host;
            SerialNumber = serialNumber;
            BillingState = billingState;
        }

        public string Host { get; }

        public int SerialNumber { get; }

        public BillingState BillingState { get; }
    }
}
