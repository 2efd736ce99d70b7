using System;

namespace AGInterfaces
{
    /// <summary>
    /// An object shown as a node of a tree that the user may copy, cut and paste: its key, the key of
    /// the directory it is in, and whether it is a directory or may not be changed.
    /// </summary>
    public interface ITreeDataObject
    {
        Guid ID { get; set; }

        Guid ParentID { get; set; }

        bool IsDirectory { get; }

        bool IsReadOnly { get; }
    }
}
