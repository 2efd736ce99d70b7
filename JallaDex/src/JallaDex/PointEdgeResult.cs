namespace JallaDex
{
    /// <summary>How an edge stands to a ray from a point (Mathematics.EdgeType, crossing-parity test).</summary>
    internal enum PointEdgeResult
    {
        Touching,
        Crossing,
        Inessential
    }
}
