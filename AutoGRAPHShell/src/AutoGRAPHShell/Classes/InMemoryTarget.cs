using System.ComponentModel;
using NLog;
using NLog.Targets;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// NLog target that keeps every logged message of this run in memory, for the event log window.
    /// </summary>
    [Target("InMemoryTarget")]
    public class InMemoryTarget : TargetWithLayout
    {
        private static readonly BindingList<LogMessage> messages = new BindingList<LogMessage>();

        /// <summary>The messages logged so far, oldest first.</summary>
        public static IBindingList Messages => messages;

        protected override void Write(LogEventInfo logEvent)
        {
            LogMessage message = new LogMessage(logEvent.TimeStamp, logEvent.Level.Name, logEvent.Level, Layout.Render(logEvent));
            lock (messages)
                messages.Add(message);
        }
    }
}
