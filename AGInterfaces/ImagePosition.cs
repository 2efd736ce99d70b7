namespace AGInterfaces
{
    /// <summary>Where a parameter's image is drawn relative to its value: hidden (default), before, behind, above or below.</summary>
    public enum ImagePosition
    {
        Hide,
        Before,
        Behind,
        Above,
        Below
    }
}
