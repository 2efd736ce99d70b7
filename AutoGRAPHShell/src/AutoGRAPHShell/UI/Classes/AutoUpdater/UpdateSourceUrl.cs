/*
 * Builds the address of the update manifest for the release or beta channel. Each getter uses the
 * first line of an override file next to the executable, or a built-in base address when that file
 * is absent, and appends "/version.xml". An override file that exists but is empty, blank or
 * unreadable yields null instead of the built-in address, so callers must handle null.
 */
using AutoGRAPHShell.Classes;
using System;
using System.IO;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes.AutoUpdater
{
    /// <summary>
    /// Определение url-адреса сервера обновлений
    /// </summary>
    public static class UpdateSourceUrl
    {
        /// <summary>
        /// Имя основного файла обновления
        /// </summary>
        private const string UPDATE_FILE = "version.xml";

        /// <summary>
        /// url сервера обновлений для релиза
        /// </summary>
        private const string UPDATE_URL = "https://updates.example/soft/AGPro7.2";

        /// <summary>
        /// Base address for the beta channel, used when its override file is absent.
        /// </summary>
        private const string UPDATE_BETA_URL = "https://updates.example/soft/AGPro7.2Beta";

        /// <summary>
        /// Файл адреса url сервера обновлений для Релиза
        /// </summary>
        private const string URL_FILE = "UpdateUrlRelease.txt";

        private const string URL_BETA_FILE = "UpdateUrlBeta.txt";

        /// <summary>
        /// Определить url-адрес файла обновления
        /// </summary>
        public static string GetReleaseUrl()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, URL_FILE);

            // Only the existence check picks the source: an existing file that fails to read gives
            // null here, not the default.
            var prefix = File.Exists(file) ? ReadFileLine(file) : UPDATE_URL;

            // Example: an override line " srv/upd " is trimmed to "srv/upd" and becomes
            // "srv/upd/version.xml".
            return String.IsNullOrWhiteSpace(prefix)
                ? null
                : prefix + "/" + UPDATE_FILE;
        }

        /// <summary>
        /// Same steps as GetReleaseUrl, using the beta override file and beta base address.
        /// </summary>
        public static string GetBetaUrl()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, URL_BETA_FILE);

            var prefix = File.Exists(file) ? ReadFileLine(file) : UPDATE_BETA_URL;

            return String.IsNullOrWhiteSpace(prefix)
                ? null
                : prefix + "/" + UPDATE_FILE;
        }

        private static string ReadFileLine(string file)
        {
            string text;

            try {
                // An empty file makes FirstOrDefault return null. ReadLines reads lazily, so I/O
                // errors are raised inside this try.
                text = File.ReadLines(file).FirstOrDefault()?.Trim();
            } catch (Exception ex) {
                GlobalSettings.LogError($"Ошибка чтения файла: {ex.Message}");

                return null;
            }

            return text;
        }
    }
}
