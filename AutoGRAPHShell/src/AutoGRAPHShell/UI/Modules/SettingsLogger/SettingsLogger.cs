using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Properties;

namespace AutoGRAPHShell.UI.Modules.SettingsLogger
{
    /// <summary>
    /// Registered under the name SettingsLogger; the final argument is false. The module keeps no
    /// state, so every member below either returns a constant or does nothing.
    /// </summary>
    [ModuleInfoAttribute("Settings logger", "", "", "SettingsLogger", false)]
    public sealed class SettingsLogger : AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IWebProvider
    {
        /// <summary>
        /// Nothing is kept from the shell, so initializing more than once is harmless.
        /// </summary>
        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell shellProvider) { }

        /// <summary>
        /// Returns null rather than an empty array, so callers must check for null before
        /// iterating.
        /// </summary>
        IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element) => null;

        /// <summary>
        /// Поддержыввет ли модуль обработку настроек
        /// </summary>
        /// <param name="type"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        bool IWebProvider.IsSupportSettings(SettingsType type, ElementType element)
        {
            // Only two combinations are accepted: logger settings on the module itself, and common
            // settings on a group or a single element. Every other pairing, including logger
            // settings on a group or element, is rejected.
            if (type == SettingsType.Logger && element == ElementType.Module)
                return true;
            if (type == SettingsType.Common && (element == ElementType.Group || element == ElementType.Element))
                return true;
            return false;
        }

        /// <summary>
        /// Server log events are ignored; nothing is written back to the shell.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog sl, HostSetting currHost, Guid subscribeToken) { }

        /// <summary>
        /// Получает список контролов для настроек модуля для предоставления пользователю
        /// </summary>
        /// <param name="type">тип настроек</param>
        /// <param name="element">для какого типа настроек</param>
        /// <param name="flags"></param>
        /// <param name="modComSettingsObject"></param>
        /// <param name="modIndSettingsObject"></param>
        /// <param name="grpComSettingsObject"></param>
        /// <param name="elmComSettingsObject"></param>
        /// <returns></returns>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject) => null;

        /// <summary>
        /// Вызывается при сохранении настроек для принудительного обновления
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="type"></param>
        /// <param name="element"></param>
        /// <param name="prev"></param>
        /// <param name="subscribeToken"></param>
        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, PrevSettingsDelegates prev, Guid subscribeToken) { }

        /// <summary>
        /// Рекомендует имя для класса с настройками объекта данного типа
        /// </summary>
        /// <param name="ofType"></param>
        /// <returns></returns>
        Tuple<string, string> AGInterfaces.IAutoGRAPHModule.RecommendedClassName(Type ofType) => null;

        /// <summary>
        /// Производит проверку валидности объекта настроек
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="settingsObject"></param>
        /// <param name="validateMessages"></param>
        /// <param name="subscribeToken"></param>
        /// <returns>возвращает true если объект можно привести</returns>
        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settingsObject, List<string> validateMessages, Guid subscribeToken)
            => new SettingsValidateResult(false, settingsObject);

        /// <summary>
        /// None of the ref arguments are assigned, so whatever the caller passed in for the found
        /// and new values comes back unchanged.
        /// </summary>
        void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType elementType, string elementName, Dictionary<string, string> data, object currGroupCommon, object currElementCommon, ref object founddg, ref object foundde, ref object newValuedg, ref object newValuede, int groupDuplicateFlags) { }

        /// <summary>
        /// There are no resources to release, so Close may be called any number of times.
        /// </summary>
        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell shellProvider) { }

        /// <summary>
        /// Возвращает список настроек, влияющих на расчеты
        /// </summary>
        /// <returns></returns>
        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid subscribeToken)
        {
            // Yields an empty sequence rather than null, so callers can enumerate the result
            // without a null check.
            yield break;
        }
    }
}
