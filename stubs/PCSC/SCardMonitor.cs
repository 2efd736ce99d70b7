// Plain stand-in for the PCSC library (smart-card readers through PC/SC). A card reader is a device: this machine has
// none, so a monitor started on a reader name never sees a card put in or taken out.
using System;

namespace PCSC
{
    public class SCardMonitor : ISCardMonitor
    {
        private readonly ISCardContext _context;

        public SCardMonitor(ISCardContext context, SCardScope scope, bool releaseContextOnDispose)
        {
            _context = context;
        }

        public event EventHandler<CardStatusEventArgs> CardInserted;

        public event EventHandler<CardStatusEventArgs> CardRemoved;

        public string ReaderName { get; private set; }

        public void Start(string readerName)
        {
            ReaderName = readerName;
        }

        public void Cancel()
        {
            ReaderName = null;
        }

        public void Dispose()
        {
            Cancel();
        }
    }
}
