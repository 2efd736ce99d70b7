namespace AGInterfaces
{
    /// <summary>
    /// Draws the hint shown over a stage of a trip (the shell registers one per request, built on the
    /// data viewer's formatters). Nothing in the tree calls its members yet.
    /// </summary>
    public interface IStageHintRenderer
    {
    }
}
