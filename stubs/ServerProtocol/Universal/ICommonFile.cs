// Plain stand-in for the maker's ServerProtocol: a file the program's server keeps for a device or user.
using System;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public interface ICommonFile
    {
        string Name { get; }

        DateTime ModificationDateTime { get; }

        byte[] Content { get; }

        int Size { get; }

        byte[] Hash { get; }

        /// <summary>What the file belongs to (null when nothing).</summary>
        IUgoObject Parent { get; }
    }
}
