namespace AGInterfaces
{
    /// <summary>
    /// Settings of a module that merge themselves when a scheme is synchronized with the server, instead of
    /// one copy being taken whole.
    /// </summary>
    public interface IMergeSettings
    {
        /// <summary>
        /// The settings to keep from the server's copy, the copy last synchronized (null when there is none)
        /// and the local copy.
        /// </summary>
        IAutoGRAPHSettings Merge(IAutoGRAPHSettings server, IAutoGRAPHSettings sync, IAutoGRAPHSettings local);
    }
}
