using System;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// One line of the program's log as the event log window shows it.
    /// </summary>
    public class LogMessage
    {
        public LogMessage(DateTime dt, string level, NLog.LogLevel levelInternal, string message)
        {
            DT = dt;
            Level = level;
            LevelInternal = levelInternal;
            Message = message;
        }

        public DateTime DT { get; set; }

        public string Level { get; set; }

        public NLog.LogLevel LevelInternal { get; set; }

        public string Message { get; set; }
    }
}
