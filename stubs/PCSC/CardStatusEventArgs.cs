// Plain stand-in for the PCSC library (smart-card readers through PC/SC): a card was put in or taken out of a reader.
using System;

namespace PCSC
{
    public class CardStatusEventArgs : EventArgs
    {
        public CardStatusEventArgs(string readerName)
        {
            ReaderName = readerName;
        }

        public string ReaderName { get; }
    }
}
