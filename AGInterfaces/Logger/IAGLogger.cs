using System;

namespace AGInterfaces.Logger
{
    /// <summary>
    /// Log of the shell as modules see it. The message may hold {0}-style places filled from args.
    /// </summary>
    public interface IAGLogger : ILoggerProvider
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
