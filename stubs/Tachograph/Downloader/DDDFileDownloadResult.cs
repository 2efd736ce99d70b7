// Plain stand-in for the maker's Tacho library: what reading a driver card gave (the DDD file, or why not).
using Tachograph;

namespace Tacho.Downloader
{
    public class DDDFileDownloadResult
    {
        public DDDFileDownloadResult(DDDFile file, string error)
        {
            File = file;
            Error = error;
        }

        public DDDFile File { get; }

        public string Error { get; }

        public bool Success => File != null;
    }
}
