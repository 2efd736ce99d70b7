namespace AGInterfaces.Links
{
    /// <summary>
    /// A module that works with a trips selector: the shell offers to link it to one (see PropertyLinkInfo).
    /// </summary>
    public interface INeedTripsSelector
    {
    }
}
