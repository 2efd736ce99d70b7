using NLog;

/// <summary>
/// The module's debug trace: messages go to the module's log (NLog, "RennoNo.UI") at Trace level; a message whose flag
/// says so is not written.
/// </summary>
internal static class DebugLog
{
    /// <summary>Format of a traced method call: the type, the method and its arguments.</summary>
    internal const string MethodCallFormat = "{0}.{1}({2})";

    /// <summary>Format of a debug message.</summary>
    internal const string DebugMessageFormat = "{0}";

    private static readonly Logger Log = LogManager.GetLogger("RennoNo.UI");

    internal static void Write(string message)
    {
        Log.Trace(message);
    }

    /// <summary>Writes the message unless the flag says not to log (true: do not log).</summary>
    internal static void Write(bool doNotLog, string message)
    {
        if (!doNotLog)
            Log.Trace(message);
    }

    internal static void WriteDebugOrFail(bool doNotLog, string message)
    {
        Write(doNotLog, message);
    }

    internal static void TraceMethodCall(bool doNotLog, string message)
    {
        Write(doNotLog, message);
    }

    /// <summary>A message about the thread's work, with the thread's id.</summary>
    internal static void ThreadPin(bool doNotLog, string message)
    {
        Write(doNotLog, "[" + System.Threading.Thread.CurrentThread.ManagedThreadId + "] " + message);
    }
}
