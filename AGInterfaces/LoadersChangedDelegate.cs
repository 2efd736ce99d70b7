namespace AGInterfaces
{
    /// <summary>
    /// A device provider is about to replace (or has replaced) its server loaders: the loaders
    /// concerned.
    /// </summary>
    public delegate void LoadersChangedDelegate(IServerLoader[] loaders);
}
