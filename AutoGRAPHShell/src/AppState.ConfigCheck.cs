using System;
using System.IO;

internal static partial class AppState
{
    private static bool IsConfigMarkerPresent()
    {
        string configurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        if (!File.Exists(configurationFile))
        {
            return false;
        }
        return File.ReadAllText(configurationFile) == StringDecoder.ResolveString("", 62765);
    }
}
