namespace AGInterfaces
{
    /// <summary>
    /// Which way a watched value crossed its rule: into the condition (Up) or out of it (Down).
    /// </summary>
    public enum SwitchPointType
    {
        Up,
        Down,
        In = Up,
        Out = Down
    }
}
