/*
 * A sent text message that also records whether and when it was read.
 */
using System;

namespace VeldaRel.UI {
    public class SentMessage : ChatMessage
    {
        public virtual bool IsReaded { get; set; }
        public virtual DateTime ReadingTime { get; set; }
    }
}
