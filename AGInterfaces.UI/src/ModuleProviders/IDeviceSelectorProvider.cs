using System;
using System.Collections.Generic;

using DevExpress.XtraTreeList.Nodes;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Провайдер для передачи данных от плагина в поставщик данных
    /// </summary>
    public interface IDeviceSelectorProvider : AGInterfaces.ModuleProviders.IDeviceSelectorProvider
    {
        /// <summary>
        /// Удалить роуты из устройства
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <param name="routesGuids">Guid-ы удаляемых роутов</param>
        void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids);

        /// <summary>
        /// Получить элементы онлайн информации для дочерних нод переданной ноды
        /// </summary>
        /// <param name="guid">Guid переданной ноды</param>
        /// <returns>Словарь Guid-ов с их значениями перечня элементов онлайн информации</returns>
        Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid);

        /// <summary>
        /// Получить узлы текущей информации о метке
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <param name="type">Тип устройства</param>
        /// <param name="imagesSize">Размер изображений чекбоксов</param>
        /// <returns>Массив узлов</returns>
        DevPrmTreeListNode[] GetDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>The parameter groups of the device (from the device data handler the selector links to).</summary>
        DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// Получить массив устройств на приём
        /// </summary>
        /// <returns>Массив guid устройств на приём</returns>
        HashSet<Guid> GetReceivingArray();

        /// <summary>
        /// Получить массив описаний типов роутов
        /// </summary>
        /// <returns>Массив описаний типов роутов</returns>
        LookUpEditItem[] GetRouteTypeDescriptions();

        /// <summary>
        /// Получить массив информации источников для указанного устройства
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Массив информации источников для указанного устройства</returns>
        SourceInfo[] GetSourcesInfo(Guid guid);

        /// <summary>
        /// Получить элементы онлайн информации для устройства
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Массив элементов онлайн информации</returns>
        OnlineInfo[] GetOnlineInfoArray(Guid guid);

        /// <summary>
        /// Получить элементы онлайн информации для перечня устройств
        /// </summary>
        /// <param name="guids">Guid-ы устройств</param>
        /// <returns>Словарь Guid-ов с их значениями перечня элементов онлайн информации</returns>
        Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<Guid> guids);

        /// <summary>
        /// Получить иконки состояний плагина
        /// </summary>
        /// <param name="imagesSize">Информирование о размере иконок</param>
        /// <returns>Иконки состояний плагина</returns>
        object GetStatusImages(ImagesSize imagesSize);

        /// <summary>
        /// Получить массив устройств в которых хотя бы один параметр Can Be Registered равен true
        /// </summary>
        /// <returns>Массив guid устройств в которых хотя бы один параметр Can Be Registered равен true</returns>
        HashSet<Guid> GetMessageArray();

        /// <summary>
        /// True when area calculation is enabled for the device.
        /// </summary>
        bool IsEnableAreaCalculation(Guid guid);

        /// <summary>
        /// Запросить информацию о состоянии линка для устройств
        /// </summary>
        /// <param name="elements">Устройства</param>
        void RequestDataForElements(GroupOrElementInfo[] elements);

        /// <summary>
        /// Установить (добавить и/или отредактировать) роуты к устройству
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <param name="routesSettings">Информация о роутах</param>
        void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings);

        /// <summary>
        /// Установить роут
        /// </summary>
        /// <param name="deviceGuid">Guid устройства</param>
        /// <param name="status">Новый статус</param>
        void SetRouteStatus(Guid deviceGuid, int status);

        /// <summary>The bands of a grid of the parameter groups, fitted to columnsWidth, from the device data handler the selector links to.</summary>
        AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);
    }
}
