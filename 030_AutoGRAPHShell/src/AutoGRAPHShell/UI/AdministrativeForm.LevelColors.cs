/*
 * Helpers for the administrative form and module loading. A static constructor fills three
 * parallel color and pen arrays once. A role check compares a user against the form's options
 * store, and a holder carries a module control with its per-sheet security levels. Application
 * settings are read and written in the executable's own config file. Other helpers flatten device
 * ids, order file paths by name and then extension, and describe a module source by kind and GUID.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TKCommon;
using TKCommon.Parsers;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        /// <summary>
        /// Runs once before the type is first used. Every array keeps the order red, orange, then
        /// green or lime, so index i means the same level in each: auv colors have alpha 40, auw
        /// pens alpha 20, and aux pens are opaque.
        /// </summary>
        static AdministrativeForm()
        {
            auv = new[] { Color.FromArgb(40, Color.Red), Color.FromArgb(40, Color.Orange), Color.FromArgb(40, Color.Green), };
            auw = new[] { new Pen(Color.FromArgb(20, Color.Red)), new Pen(Color.FromArgb(20, Color.Orange)), new Pen(Color.FromArgb(20, Color.Lime)), };
            aux = new[] { new Pen(Color.Red), new Pen(Color.Orange), new Pen(Color.Lime), };
        }

        bool IsCurrentRole(AdministrativeEntry user)
        {
            // The cast throws if OptionsStore is not an AdministrativeFormStore, and the string
            // match is exact and case-sensitive.
            return user.role == ((AdministrativeFormStore)this.OptionsStore).roleName;
        }
    }
}

internal sealed class ModuleLoadState
{
    public SortedDictionary<AutoGRAPHShell.SettingsSheetInfo, SecurityLevel> securities;
    public ModuleControl mainControl;
    public string moduleName;
    public string caption;

    /// <summary>
    /// Only securities and the control are set here, so moduleName and caption stay null until
    /// assigned.
    /// </summary>
    public ModuleLoadState(SortedDictionary<AutoGRAPHShell.SettingsSheetInfo, SecurityLevel> securities, ModuleControl mainControl)
    {
        this.securities = securities;
        this.mainControl = mainControl;
    }
}

namespace AutoGRAPHShell.UI {
    public static class AppConfig {
        /// <summary>
        /// Изменяет атрибуты в файле конфигурации
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="value">значение</param>
        public static void AddOrChange(string key, string value) {
            // Any failure to open or save is logged and swallowed, so callers get no sign that the
            // value was not stored.
            try {
                var configFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
                var settings = configFile.AppSettings.Settings;
                var settingsFile = settings[key];
                // The indexer gives null for an absent key, which is when a new entry is added
                // instead of overwritten.
                if (settingsFile == null) {
                    configFile.AppSettings.Settings.Add(key, value);
                } else {
                    settingsFile.Value = value;
                }
                configFile.Save();
            } catch (Exception ex) {
                GlobalSettings.LogError("", ex);
            } finally {
                // Done in finally so later ConfigurationManager reads of appSettings reload from
                // disk, even after a failed save.
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
        /// <summary>
        /// Возвращает значение по переданному ключу
        /// </summary>
        /// <param name="key">ключ</param>
        /// <returns>значение</returns>
        public static string GetValue(string key) {
            // Unlike AddOrChange, errors here propagate, and a missing key yields null.
            var configFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
            var settings = configFile.AppSettings.Settings;
            var settingsFile = settings[key];
            return settingsFile?.Value;
        }
    }

    public static class DevList {
        public static int[] createDevList(IDeviceAccessInfo devAccessInfo)
        {
            var devList = devAccessInfo.GetDeviceList();
            // Merges every id list into one and drops repeats, so values [3,5] and [5,7] give 3, 5
            // and 7 once each.
            int[] arrayDevList = devList.SelectMany(e => e.Value).Distinct().ToArray();
            return arrayDevList;
        }
    }

    public sealed class FileNamesComparer : IComparer<string>
    {
        #region Implementation of IComparer<in string>
        public int Compare(string x, string y)
        {
            // Directories are ignored and case does not matter. For "a.txt" against "A.log" the
            // names tie, so the extensions decide and ".log" sorts first.
            int res = string.Compare(Path.GetFileNameWithoutExtension(x), Path.GetFileNameWithoutExtension(y), true);

            if (res == 0)
                res = string.Compare(Path.GetExtension(x), Path.GetExtension(y), true);

            return res;
        }

        #endregion
    }

    /// <summary>
    /// Структура хранения информации о источнике модулей и их GUID
    /// </summary>
    public struct SourceModuleInfo
    {
        /// <summary>
        /// Техническое значение, используется при отсутствии информации о источнике модулей и их GUID
        /// </summary>
        public static readonly SourceModuleInfo Empty = new SourceModuleInfo();

        /// <summary>
        /// Тип источника модулей
        /// </summary>
        public Type type;

        /// <summary>
        /// GUID информации о модуле
        /// </summary>
        public Guid guid;

        /// <summary>
        /// Определяет источник информации о модуле
        /// </summary>
        public SourceModuleInfo(Type type, Guid guid)
        {
            this.type = type;
            this.guid = guid;
        }

        /// <summary>
        /// Источник модулей
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// AutoSelect is the zero value, so Empty and any default instance have this type and
            /// Guid.Empty.
            /// </summary>
            AutoSelect,
            DataBase,
            TripsSelector
        }
    }
}
