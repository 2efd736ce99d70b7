namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Outcome of an operation done with raised rights. The callers spell success three ways
    /// (Ok, OK, Success); all three are the same value, which is also the exit code of the raised
    /// process.
    /// </summary>
    public enum UACResult
    {
        Ok = 0,
        OK = Ok,
        Success = Ok,
        Error = 1,
        Cancelled = 2
    }
}
