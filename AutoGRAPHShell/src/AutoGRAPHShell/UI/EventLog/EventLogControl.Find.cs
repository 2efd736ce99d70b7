using System;
using System.Collections;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.EventLog
{
    public partial class EventLogControl
    {
        /// <summary>
        /// The first message at or after the time of day in a list that is not typed (the live log's binding
        /// list); items that are no log messages are passed over. -1 when there is none.
        /// </summary>
        private static int FindMessageIndex(IList messages, TimeSpan time)
        {
            for (int index = 0; index < messages.Count; ++index)
            {
                LogMessage message = messages[index] as LogMessage;
                if (message != null && message.DT.TimeOfDay >= time)
                    return index;
            }
            return -1;
        }
    }
}
