using System;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Feeds data and change events to the OLE server.
    /// </summary>
    public interface IOleServerProvider
    {
        /// <summary>
        /// Adds the data entries to a table passed as object; filterByStatus filters them by
        /// status.
        /// </summary>
        void AddClassicDataEntries(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus);

        /// <summary>
        /// Получить элементы онлайн информации для устройства
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Массив элементов онлайн информации</returns>
        OnlineInfo[] GetOnlineInfoArray(Guid guid);
        /// <summary>
        /// Получить имя параметра по алиасу
        /// </summary>
        /// <param name="arrays">Таблица параметров</param>
        /// <param name="alias">Алиас параметра</param>
        /// <returns>Имя параметра</returns>
        string GetParameterNameByAlias(DataArrays arrays, string alias);
        /// <summary>
        /// The On* methods notify OLE clients of changes: vehicle lists, parameters, computing
        /// finished, field computing finished, and online data received.
        /// </summary>
        void OnChangeCarsLists();
        void OnChangeParameters();
        void OnEndComputing();
        void OnEndFieldsComputing();
        void OnReceiveOnlineData();
    }
}
