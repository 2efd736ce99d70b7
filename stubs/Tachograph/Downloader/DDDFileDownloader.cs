// Plain stand-in for the maker's Tacho library: reads a driver card in a PC/SC reader into a DDD file. The card
// downloader is the maker's and is not rebuilt; readers are listed through PCSC, which finds none on this machine,
// and reading a card ends with "no card in the reader".
using System;
using PCSC;

namespace Tacho.Downloader
{
    public class DDDFileDownloader
    {
        public DDDFileDownloader(string readerName)
        {
            ReaderName = readerName;
        }

        public string ReaderName { get; }

        public event FileDownloaderProgress OnFileDownloaderProgress;

        /// <summary>The names of the card readers attached to this machine.</summary>
        public static string[] EnumReaders()
        {
            using (var context = new SCardContext())
            {
                context.Establish(SCardScope.System);
                return context.GetReaders();
            }
        }

        public DDDFileDownloadResult Read(GetPinDelegate getPin)
        {
            if (Array.IndexOf(EnumReaders(), ReaderName) < 0)
                return new DDDFileDownloadResult(null, "The card reader " + ReaderName + " is not attached.");
            OnFileDownloaderProgress?.Invoke(0, 0);
            return new DDDFileDownloadResult(null, "No card in the reader " + ReaderName + ".");
        }
    }
}
