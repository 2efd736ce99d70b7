using System;
using System.IO;

internal static partial class AppStartup
{
    static bool ConfigFileMatchesExpected()
    {
        string curConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        if (File.Exists(curConfig))
            return File.ReadAllText(curConfig) == StringResolver.Decode("", 63192);
        return false;
    }
}
