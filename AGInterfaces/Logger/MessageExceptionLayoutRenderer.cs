using System;
using System.Text;
using NLog;
using NLog.LayoutRenderers;

namespace AGInterfaces.Logger
{
    /// <summary>
    /// Renders an event's message and, when the event carries one, its exception on the next line (the
    /// shell's in-memory log panel shows its lines with it).
    /// </summary>
    public class MessageExceptionLayoutRenderer : LayoutRenderer
    {
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            builder.Append(logEvent.FormattedMessage);
            if (logEvent.Exception != null)
                builder.Append(Environment.NewLine).Append(logEvent.Exception);
        }
    }
}
