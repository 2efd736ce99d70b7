/// <summary>
/// Plain field holders: Measurement starts with every value zero or false, and SequenceNumber
/// carries one int given at construction.
/// </summary>
internal class Measurement
{
    public Measurement()
    {
    }

    internal double Width = 0.0;

    internal double Height = 0.0;

    internal int Count = 0;

    internal bool IsEnabled = false;

    internal double Weight = 0.0;

    internal bool IsVisible = false;

    internal bool IsActive = false;
}

internal class SequenceNumber
{
    internal SequenceNumber(int e)
    {
        this.Value = e;
    }

    /// <summary>
    /// Not readonly, so callers can change it after construction.
    /// </summary>
    internal int Value;
}
