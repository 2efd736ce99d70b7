using System;

namespace AutoGRAPHSkywave
{
    /// <summary>The gateway's code and text for a message, and its time.</summary>
    public class MessageStatus
    {
        public int Code { get; set; }

        public string Description { get; set; }

        public DateTime DateTime { get; set; }
    }
}
