// Stand-in for the maker's DataLoader library: a file the program's server lists, with its owner,
// size and change time.
using System;

namespace DataLoader
{
    [Serializable]
    public class ResponseFileItem : GetFileItem
    {
        public ResponseFileItem()
        {
        }

        public ResponseFileItem(string user, string fileName)
        {
            User = user;
            FileName = fileName;
        }

        /// <summary>The folders the file lies in under the user's folder, outermost first.</summary>
        public string[] Path => System.IO.Path.GetDirectoryName(FileName ?? string.Empty)
            .Split(new[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar, '\\' }, StringSplitOptions.RemoveEmptyEntries);


        /// <summary>The server's hash of the file's content.</summary>
        public byte[] Hash { get; set; }

        /// <summary>Size of the file in bytes.</summary>
        public int Size => Length;

        /// <summary>The server's error for the file (0: none).</summary>
        public int ErrorNumber { get; set; }

    }
}
