/*
 * Holds one chat between a user and a device; the message list is created empty on first read, so
 * AddMessage works on a new object without setup.
 */
using System;
using System.Collections.Generic;

namespace VeldaRel.UI {
    public class ChatHistory {
        private IList<ChatMessage> messages;

        public virtual Guid Id { get; protected set; }
        public virtual User User { get; set; }
        public virtual Device Device { get; set; }
        public virtual IList<ChatMessage> Messages {
            get { return messages ?? (messages = new List<ChatMessage>()); }
            set { messages = value; }
        }

        public virtual void AddMessage(ChatMessage message) {
            Messages.Add(message);
        }
    }
}
