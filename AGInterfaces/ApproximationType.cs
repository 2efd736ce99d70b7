namespace AGInterfaces
{
    /// <summary>How a tare table's output is worked out between its points.</summary>
    public enum ApproximationType
    {
        Linear,
        Spline
    }
}
