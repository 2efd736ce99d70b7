namespace AGInterfaces
{
    /// <summary>
    /// Marks a settings sheet whose look-up lists (parameters, properties, directories) are
    /// also offered to the web view of the settings. It adds no members.
    /// </summary>
    public interface IWebLookups
    {
    }
}
