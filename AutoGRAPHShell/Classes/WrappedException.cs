using System;

namespace AutoGRAPHShell
{
    /// <summary>
    /// An error of the scheme storage while a scheme is opened, wrapped so that the caller can tell it from
    /// the other errors of the opening and open the default scheme instead.
    /// </summary>
    public class WrappedException : Exception
    {
        public WrappedException(Exception innerException)
            : base(innerException?.Message, innerException)
        {
        }
    }
}
