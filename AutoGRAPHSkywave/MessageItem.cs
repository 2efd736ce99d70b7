using System;

namespace AutoGRAPHSkywave
{
    /// <summary>
    /// A message a group may send: its category (0 ship, 1 aircraft, other: EPIRB), priority (0 distress, 2 safety,
    /// other: urgent), alert code and text.
    /// </summary>
    public sealed class MessageItem
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public int Category { get; set; }

        public int Priority { get; set; }

        public string AlertCode { get; set; }

        public string Content { get; set; }

        public int InfoType { get; set; }

        public MessageItem()
        {
            ID = Guid.NewGuid();
        }
    }
}
