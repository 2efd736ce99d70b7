/// <summary>
/// Mutable pair of integer X and Y coordinates with public fields.
/// </summary>
internal struct Point
{
    public int X;
    public int Y;
}
