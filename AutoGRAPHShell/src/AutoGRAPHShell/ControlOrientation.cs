namespace AutoGRAPHShell
{
    /// <summary>How the classic desktop lays out a pair of panels: one above the other, or side by side.</summary>
    public enum ControlOrientation
    {
        Portrait,
        Landscape
    }
}
