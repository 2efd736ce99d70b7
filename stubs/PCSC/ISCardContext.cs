// Plain stand-in for the PCSC library (smart-card readers through PC/SC): a connection to the card-reader service.
using System;

namespace PCSC
{
    public interface ISCardContext : IDisposable
    {
        void Establish(SCardScope scope);

        /// <summary>The names of the readers attached to this machine.</summary>
        string[] GetReaders();

        void Cancel();

        void Release();
    }
}
