using System;

namespace AutoGRAPHSkywave
{
    /// <summary>A message sent (or refused) as the panel's log keeps it.</summary>
    public class LogItem
    {
        public Guid DeviceID { get; set; }

        public string DeviceName { get; set; }

        /// <summary>The gateway's time for a sent message, this machine's for a refused one.</summary>
        public DateTime DT { get; set; }

        public bool IsDelivery { get; set; }

        /// <summary>The gateway's report on the sent message.</summary>
        public ForwardMessage msg { get; set; }

        public string MsgType { get; set; }

        public Guid MsgTypeID { get; set; }

        /// <summary>The gateway's refusal (code and text).</summary>
        public string Result { get; set; }

        public bool isOK { get; set; }
    }
}
