namespace AGInterfaces
{
    /// <summary>
    /// Asked during long work; true means the caller wants it stopped.
    /// </summary>
    public delegate bool CancellationPending();
}
