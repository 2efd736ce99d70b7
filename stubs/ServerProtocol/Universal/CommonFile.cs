// Plain stand-in for the maker's ServerProtocol: a file handed to the program's server, by name and content.
using System;
using System.Security.Cryptography;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    public class CommonFile : ICommonFile
    {
        public CommonFile(string name, byte[] content)
        {
            Name = name;
            Content = content ?? new byte[0];
            ModificationDateTime = DateTime.UtcNow;
        }

        public string Name { get; }

        public DateTime ModificationDateTime { get; set; }

        public byte[] Content { get; }

        public int Size => Content.Length;

        public byte[] Hash
        {
            get
            {
                using (var sha = SHA1.Create())
                    return sha.ComputeHash(Content);
            }
        }

        public IUgoObject Parent { get; set; }
    }
}
