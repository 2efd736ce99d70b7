namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// How a window shows its optional part: the caption editors are Simplified or Full (Shrinked or
    /// Expanded), the translator's search panel is shown OnShow or AlwaysOpen.
    /// </summary>
    public enum FormViewMode
    {
        Simplified,
        Full,
        Shrinked,
        Expanded,
        OnShow,
        AlwaysOpen
    }
}
