using System;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// Tells the module of an error (its handler writes it to the log and the panel); the prefix goes before the
    /// error's text in the module's trace.
    /// </summary>
    internal class ErrorLogger : ServerProtocol.IErrorLogger
    {
        private readonly string prefix;
        private readonly Action<Exception> onError;

        public ErrorLogger(string prefix, Action<Exception> onError)
        {
            this.prefix = prefix;
            this.onError = onError;
        }

        public void Error(Exception exception)
        {
            DebugLog.Write(prefix + exception.Message);
            onError?.Invoke(exception);
        }
    }
}
