using System;
using AGInterfaces.Logger;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The log as modules and the scheme controller write to it: into the NLog logger given, or, without one,
    /// into the shell's own log (GlobalSettings.Log*).
    /// </summary>
    public class LoggerProvider : IAGLogger
    {
        private readonly NLog.ILogger logger;

        public LoggerProvider(NLog.ILogger logger)
        {
            this.logger = logger;
        }

        public void LogTrace(string message, params object[] args)
        {
            if (logger != null)
                logger.Trace(message, args);
            else
                GlobalSettings.LogDebug(message, args);
        }

        public void LogDebug(string message, params object[] args)
        {
            if (logger != null)
                logger.Debug(message, args);
            else
                GlobalSettings.LogDebug(message, args);
        }

        public void LogInfo(string message, params object[] args)
        {
            if (logger != null)
                logger.Info(message, args);
            else
                GlobalSettings.LogInfo(message, args);
        }

        public void LogWarn(string message, params object[] args)
        {
            if (logger != null)
                logger.Warn(message, args);
            else
                GlobalSettings.LogWarn(message, args);
        }

        public void LogError(string message, params object[] args)
        {
            if (logger != null)
                logger.Error(message, args);
            else
                GlobalSettings.LogError(message, args);
        }

        public void LogError(string message, Exception exception)
        {
            if (logger != null)
                logger.Error(exception, message);
            else
                GlobalSettings.LogError(message, exception);
        }

        public void LogFatal(string message, params object[] args)
        {
            if (logger != null)
                logger.Fatal(message, args);
            else
                GlobalSettings.LogFatal(args.Length == 0 ? message : string.Format(message, args), null);
        }

        public void LogFatal(string message, Exception exception)
        {
            if (logger != null)
                logger.Fatal(exception, message);
            else
                GlobalSettings.LogFatal(message, exception);
        }
    }
}
