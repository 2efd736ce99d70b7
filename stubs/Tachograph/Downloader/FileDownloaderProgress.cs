// Plain stand-in for the maker's Tacho library: how far reading a card has come.
namespace Tacho.Downloader
{
    public delegate void FileDownloaderProgress(int current, int total);
}
