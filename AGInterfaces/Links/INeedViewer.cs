namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a viewer: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedViewer
    {
    }
}
