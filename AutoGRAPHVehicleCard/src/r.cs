// Stand-in for the obfuscator's runtime helper that unpacked the module's packed resources
// (string table, embedded assemblies). It unpacks and decodes nothing: the stream is copied into
// memory as it is, and a missing resource stays missing (null).
using System.IO;

internal static class r
{
    internal static MemoryStream cl(Stream stream)
    {
        if (stream == null)
            return null;
        MemoryStream memoryStream = new MemoryStream();
        stream.CopyTo(memoryStream);
        memoryStream.Position = 0;
        return memoryStream;
    }
}
