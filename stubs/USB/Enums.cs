// Stand-in for the maker's USB library: answers and outcomes of a reader's events.
namespace USB
{
    /// <summary>How a download ended.</summary>
    public enum CompleteReason
    {
        Success,
        Breaked,
        Error
    }

    /// <summary>What the handler of a page tells the reader to do next.</summary>
    public enum DataAction
    {
        Continue,
        Abort
    }

    /// <summary>Whether a reader starts downloading as soon as a device is found.</summary>
    public enum AutoDownload
    {
        Start,
        Wait
    }
}
