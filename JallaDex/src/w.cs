// Stand-in for the obfuscator's runtime helper that unpacked the module's packed resources. It unpacks and
// decodes nothing: the stream is copied as it is.
using System.IO;

internal static class w
{
    internal static void kp(Stream source, Stream target)
    {
        source.CopyTo(target);
    }
}
