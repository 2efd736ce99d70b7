using System;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// A message of the module's log: its level, when it appeared and its text, made from the format string a translator
    /// sets (the message's own arguments fill it in).
    /// </summary>
    public abstract class LogMessageEventArgsBase : EventArgs
    {
        protected LogMessageEventArgsBase()
        {
            Level = MessageLevel.Information;
            Time = DateTime.Now;
        }

        public MessageLevel Level { get; protected set; }

        public DateTime Time { get; }

        /// <summary>The format string the translator set; null until then.</summary>
        protected string FormatString { get; private set; }

        public void SetTranslatedFormatString(string formatString)
        {
            FormatString = formatString;
        }

        /// <summary>The text of the message (the format string filled in; the type's name when no translator set one).</summary>
        public string Message => FormatString == null ? GetType().Name : GetMessage();

        protected virtual string GetMessage()
        {
            return FormatString;
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
