using System.Collections.Generic;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Провайдер для поставщика данных об устройствах
    ///  </summary>
    public interface IDeviceDataBaseProvider
    {
        /// <summary>
        /// Получить результаты аутентификации
        /// </summary>
        /// <returns>Перечень результатов аутентификации</returns>
        Dictionary<AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint, ServerAuthenticateResult>[] GetAuthenticateResults();

        /// <summary>
        /// Возвращает перечень устройств с описанием информации о доступе к ним в рамках шары
        /// </summary>
        /// <returns>перечень информации о доступах</returns>
        IDeviceAccessInfo[] GetDevAccessInfo();

        /// <summary>
        /// Уведомить плагин о том, что необходимо обновить источник
        /// </summary>
        /// <param name="changeType">Тип изменения</param>
        void InvalidSources(SourceChangeType changeType);
    }
}
