/*
 * Reports whether the current AppDomain's configuration file exists and its whole text exactly
 * equals DefaultAppConfig.
 */
using System;
using System.IO;

internal static partial class AppState
{
    static bool ConfigFileMatchesExpected()
    {
        string curConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        if (File.Exists(curConfig))
            return File.ReadAllText(curConfig) == DefaultAppConfig;
        return false;
    }
}
