namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How a condition joins the ones before it: not at all (the first one), and, or.</summary>
    public enum Operators
    {
        None,
        And,
        Or
    }
}
