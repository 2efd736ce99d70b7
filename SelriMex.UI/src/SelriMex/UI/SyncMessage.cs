using System;
using System.Drawing;

namespace SelriMex.UI
{
    /// <summary>One line of the sync's message list: when it came, its text and its colour (the grid shows time and message).</summary>
    public sealed class SyncMessage
    {
        public DateTime time;
        public string message;
        public Color color;

        public SyncMessage(DateTime time, string message, Color color)
        {
            this.time = time;
            this.message = message;
            this.color = color;
        }
    }
}
