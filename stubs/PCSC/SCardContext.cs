// Plain stand-in for the PCSC library (smart-card readers through PC/SC). A card reader is a device: this machine has
// none, so the context lists no reader.
namespace PCSC
{
    public class SCardContext : ISCardContext
    {
        public bool IsValid { get; private set; }

        public void Establish(SCardScope scope)
        {
            IsValid = true;
        }

        public string[] GetReaders()
        {
            return new string[0];
        }

        public void Cancel()
        {
        }

        public void Release()
        {
            IsValid = false;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
