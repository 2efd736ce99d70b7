using System;

namespace AGInterfaces
{
    /// <summary>
    /// The shell's log as modules and the shell's own parts write to it (the first commit's name for it;
    /// AGInterfaces.Logger.IAGLogger is the same log and derives from it). The message may hold {0}-style
    /// places filled from args.
    /// </summary>
    public interface ILoggerProvider
    {
        void LogTrace(string message, params object[] args);
        void LogDebug(string message, params object[] args);
        void LogInfo(string message, params object[] args);
        void LogWarn(string message, params object[] args);
        void LogError(string message, params object[] args);
        void LogError(string message, Exception exception);
        void LogFatal(string message, params object[] args);
        void LogFatal(string message, Exception exception);
    }
}
