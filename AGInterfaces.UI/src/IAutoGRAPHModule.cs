using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Модуль системы. Загружается сервером приложений.
    /// </summary>
    public interface IAutoGRAPHModule : AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>
        /// метод для запроса ссылок на объекты, отображаемые окнами дочерних модулей
        /// </summary>
        /// <param name="shellProvider">сервер</param>
        /// <param name="type">тип запрашиваемых настроек</param>
        /// <param name="element">элемент объектной модели, для которого запрашивается окно настроек</param>
        /// <param name="flags"> флаги, указывающие, какого вида модули необходимо возвращать</param>
        /// <param name="modComSettingsObject">объект общих настроек модуля</param>
        /// <param name="modIndSettingsObject">объект индивидуальных настроек модуля</param>
        /// <param name="grpComSettingsObject">объект общих настроек группы</param>
        /// <param name="elmComSettingsObject">объект общих настроек элемента</param>
        /// <returns>ссылки на дочерние модули</returns>
        ModuleControl[] GetModuleControls(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject);

        /// <summary>
        /// метод для запроса ссылки на объект, отображаемые панелью лога
        /// </summary>
        /// <param name="shellProvider">сервер</param>
        /// <param name="serverLog">лог сервера</param>
        /// <param name="hostSetting">идентификационная информация системы</param>
        /// <param name="senderGuid">GUID пользователя или задачи</param>
        void ServerLog(IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid);
    }
}
