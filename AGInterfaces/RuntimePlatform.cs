using System;
using System.IO;

namespace AGInterfaces
{
    public enum RuntimePlatformKind
    {
        Windows,
        Linux,
        OSX
    }

    /// <summary>The operating system the program runs on.</summary>
    public static class RuntimePlatform
    {
        public static RuntimePlatformKind Kind
        {
            get
            {
                if (Environment.OSVersion.Platform != PlatformID.Unix && Environment.OSVersion.Platform != PlatformID.MacOSX)
                    return RuntimePlatformKind.Windows;
                return Environment.OSVersion.Platform == PlatformID.MacOSX || Directory.Exists("/System/Library/CoreServices")
                    ? RuntimePlatformKind.OSX : RuntimePlatformKind.Linux;
            }
        }
    }
}
