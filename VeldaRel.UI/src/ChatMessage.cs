/*
 * Base message with id, time, text and owning chat, which the four subclasses specialize.
 */
using System;

namespace VeldaRel.UI {
    public class ChatMessage
    {
        public virtual Guid Id { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual string Text { get; set; }
        public virtual ChatHistory Chat { get; set; }
    }
}
