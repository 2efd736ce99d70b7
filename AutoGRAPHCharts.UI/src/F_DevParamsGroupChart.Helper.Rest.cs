/// <summary>
/// How the status bands of a layout are filled: with a vertical gradient (the default) or flat.
/// </summary>
internal sealed partial class ChartElementLayout
{
    internal bool UseGradient = true;
}
