using System;

namespace AGInterfaces
{
    /// <summary>
    /// Value of a file property in the properties registry: the file's name and content; for an
    /// executable property the path of the program (name, no content) and its arguments.
    /// </summary>
    [Serializable]
    public class RegistryPropertyBinaryData
    {
        public string name;
        public byte[] content;
        public string args;
    }
}
