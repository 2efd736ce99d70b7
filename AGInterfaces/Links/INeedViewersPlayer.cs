namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a viewers player: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedViewersPlayer
    {
    }
}
