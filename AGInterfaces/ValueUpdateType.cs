using System;

namespace AGInterfaces
{
    /// <summary>
    /// How a value of a parameter came about at one record (flags).
    /// </summary>
    [Flags]
    public enum ValueUpdateType
    {
        None = 0,
        Setted = 1,
        NoFileBegin = 2,
        Maintenance = 4,
        Monitor = 8,
        utTimeOut = 16,
        utServerUpAndPackNdx = 32,
        StartOfInterval = 64,
        EndOfInterval = 128
    }
}
