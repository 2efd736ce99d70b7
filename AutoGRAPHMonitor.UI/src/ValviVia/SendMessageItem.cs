using System.Collections.Generic;

namespace ValviVia
{
    /// <summary>
    /// A message for the message gate to send: the channel, the recipients, the subject and text, and the headers that
    /// go with it.
    /// </summary>
    public class SendMessageItem
    {
        public SendMessageItem(ChannelType channel, string[] targets, string subject, string message)
        {
            Channel = channel;
            Targets = targets;
            Subject = subject;
            Message = message;
        }

        public ChannelType Channel { get; set; }

        public string[] Targets { get; set; }

        public string Subject { get; set; }

        public string Message { get; set; }

        public List<SendMessageHeader> Headers { get; set; } = new List<SendMessageHeader>();

        /// <summary>Adds the headers (name, value) to the message.</summary>
        public SendMessageItem WithHeaders(Dictionary<string, string> headers)
        {
            if (headers != null)
                foreach (var header in headers)
                    Headers.Add(new SendMessageHeader(header.Key, header.Value));
            return this;
        }
    }
}
