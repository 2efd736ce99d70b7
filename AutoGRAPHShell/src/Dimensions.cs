/// <summary>
/// Plain mutable pair of integer width and height, both zero by default.
/// </summary>
internal struct Dimensions
{
    public int Width;
    public int Height;
}
