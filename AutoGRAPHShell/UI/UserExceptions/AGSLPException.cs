using System;

namespace AutoGRAPHShell.UI.UserExceptions
{
    /// <summary>
    /// A failure meant for the user: the constructor window logs it and shows its message instead of
    /// letting it reach the caller (see ConstructorForm.RunAsync).
    /// </summary>
    [Serializable]
    public class AGSLPException : Exception
    {
        public AGSLPException(string message) : base(message)
        {
        }

        public AGSLPException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
