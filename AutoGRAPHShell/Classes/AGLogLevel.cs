namespace AGInterfaces
{
    /// <summary>
    /// Level of the shell's log, from the most detailed to none. UnknownVisible marks a text that
    /// names no level.
    /// </summary>
    public enum AGLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        Off,
        UnknownVisible
    }
}
