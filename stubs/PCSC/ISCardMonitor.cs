// Plain stand-in for the PCSC library (smart-card readers through PC/SC): watches a reader for cards.
using System;

namespace PCSC
{
    public interface ISCardMonitor : IDisposable
    {
        event EventHandler<CardStatusEventArgs> CardInserted;

        event EventHandler<CardStatusEventArgs> CardRemoved;

        void Start(string readerName);

        void Cancel();
    }
}
