using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using System.Reflection;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Device tree module; the shell and other modules query it for the current device, the
    /// selection and routes.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceSelector : IAutoGRAPHModule, AGInterfaces.IDeviceSelector
    {
        /// <summary>
        /// Получение элементов онлайн информации для устройства
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shell</param>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Массив элементов онлайн информации</returns>
        OnlineInfo[] GetOnlineInfoArray(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>
        /// Получение элементов онлайн информации для перечня устройств
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shell</param>
        /// <param name="guids">Guid-ы устройств</param>
        /// <returns>Словарь Guid-ов с их значениями перечня элементов онлайн информации</returns>
        Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IAutoGRAPHShell shellProvider, IEnumerable<Guid> guids);

        /// <summary>
        /// Получение элементов онлайн информации для дочерних нод переданной ноды
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shell</param>
        /// <param name="guid">Guid переданной ноды</param>
        /// <returns>Словарь Guid-ов с их значениями перечня элементов онлайн информации</returns>
        Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>
        /// Получить массив информации о роутах устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Массив информации о роутах</returns>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>
        /// Установить (добавить и/или отредактировать) роуты к устройству
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="guid">Guid устройства</param>
        /// <param name="routesSettings">Информация о роутах</param>
        void SetDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings);

        /// <summary>
        /// Удалить роуты из устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="guid">Guid устройства</param>
        /// <param name="routesGuids">Guid-ы удаляемых роутов</param>
        void DeleteDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids);

        /// <summary>
        /// Builds the grid band layout for the parameter groups at the given column width.
        /// </summary>
        AGBandInfo[] GetDevPrmBands(IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);

        /// <summary>
        /// Returns the stage arrays for positions startPos to endPos; findUsingValues fills in
        /// values that are absent in the file.
        /// </summary>
        Array[] GetStageArray(IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues);
        
        /// <summary>
        /// Привязать ссылку плагина к выбранному элементу по их guid-у
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shell</param>
        /// <param name="guid">Guid элемента для привязки</param>
        /// <param name="sourceType">Источник сигнала</param>
        void SetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, Guid guid, SourceType sourceType = SourceType.File);

        /// <summary>
        /// The out overload also returns the source of the current selection.
        /// </summary>
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo);

        /// <summary>
        /// Returns only the guid of the current group or device.
        /// </summary>
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider);
        
        /// <summary>
        /// Проверка режима отображения вкладки Selector
        /// </summary>
        /// <returns>Признак - From второй закладки</returns>
        bool IsDSGrouping(IAutoGRAPHShell shellProvider);
        
        /// <summary>
        /// Получить сгруппированный перечень guid-ов устройств
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="includeSubGroups">Включать подгруппы</param>
        /// <returns>Сгруппированный перечень guid-ов устройств</returns>
        IEnumerable<Guid> GetGroupedDevices(IAutoGRAPHShell shellProvider, bool includeSubGroups);
        
        /// <summary>
        /// Получить перечень выбранных устройств
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="alphabetic">Сортировать по алфавиту</param>
        /// <returns>Перечень выбранных устройств</returns>
        IEnumerable<Guid> GetSelectedDevices(IAutoGRAPHShell shellProvider, bool alphabetic);

        /// <summary>
        /// Параметризует данный элемент дерева устройств, так чтобы группа программно содержала bold и emphasized свойства видимости
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="deviceGuid">Guid устройства</param>
        void SetGroupOfCurrentDevice(IAutoGRAPHShell shellProvider, Guid deviceGuid);

        /// <summary>
        /// Notifies the selector that data is being received, so it can update its receiving
        /// indicators.
        /// </summary>
        void Receiving(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Notifies the selector of a new chat message.
        /// </summary>
        void NewMessage(IAutoGRAPHShell shellProvider);

        /// <summary>How the group or device is shown (with its online info).</summary>
        ViewProperties GetGroupOrDeviceProps(IAutoGRAPHShell shellProvider, Guid guid, OnlineInfo onlineInfo);

        /// <summary>How each child of the group is shown, by its guid.</summary>
        Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IAutoGRAPHShell shellProvider, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict);

        /// <summary>As the other overload for the selected children; also gives the geofences and property tables to show.</summary>
        Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IAutoGRAPHShell shellProvider, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict,
            HashSet<Guid> selectedGuids, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables);
    }
}
