using System;
using System.Diagnostics;
using System.Linq;

namespace AGInterfaces.Logger
{
    /// <summary>
    /// Measures the time since it was made (or last restarted) and writes it to a log: the elapsed
    /// milliseconds are the last argument of each message's format.
    /// </summary>
    public class TimeLogger
    {
        private readonly NLog.ILogger logger;

        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public TimeLogger(NLog.ILogger logger)
        {
            this.logger = logger;
        }

        public void Restart()
        {
            stopwatch.Restart();
        }

        public void Debug(string format, params object[] args)
        {
            logger.Debug(string.Format(format, args.Concat(new object[] { stopwatch.ElapsedMilliseconds }).ToArray()));
        }
    }
}
