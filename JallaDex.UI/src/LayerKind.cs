/// <summary>How a map layer list changed.</summary>
internal enum LayerKind
{
    Added,
    Removed
}
