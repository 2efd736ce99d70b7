/*
 * Reads and writes appSettings entries in the entry assembly's exe configuration file. AddOrChange
 * opens that file, adds the key when absent or overwrites its value, then saves. It logs any
 * failure instead of throwing. GetValue reopens the file on every call and returns null for a
 * missing key.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI
{
    public static class AppConfig
    {
        public static void AddOrChange(string key, string value)
        {
            try
            {
                var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
                var settings = config.AppSettings.Settings[key];

                if (settings == null)
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                else
                {
                    settings.Value = value;
                }

                config.Save();
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("[Exception!AddOrChange]", ex);
            }
            finally
            {
                // Runs even when opening or saving failed, so later
                // ConfigurationManager.AppSettings reads reload the section from disk rather than
                // a cached copy.
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
        }

        public static string GetValue(string key)
        {
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
            var settings = config.AppSettings.Settings[key];

            return settings?.Value;
        }
    }
}
