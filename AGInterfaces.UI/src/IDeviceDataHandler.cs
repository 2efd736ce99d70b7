using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataHandler : IAutoGRAPHModule, AGInterfaces.IDeviceDataHandler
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
        /// Получить иконки состояний плагина
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shell</param>
        /// <param name="imagesSize">Информирование о размере иконок</param>
        /// <returns>Иконки состояний плагина</returns>
        object GetStatusImages(IAutoGRAPHShell shellProvider, ImagesSize imagesSize);

        /// <summary>The tasks of the device as element nodes.</summary>
        GroupOrElementInfo[] GetDevPrmsTaskInfoArray(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>The device's parameters of the kind, grouped, with images of the size.</summary>
        DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>Adds the records of the arrays (and the stages) to the classic data table given as table.</summary>
        void AddClassicDataEntries2(IAutoGRAPHShell shellProvider, object table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus);

        /// <summary>The kinds of geofences the handler knows, for a lookup list.</summary>
        AGInterfaces.LookUpEditItem[] GetGFTypeDescriptions(IAutoGRAPHShell shellProvider);

        /// <summary>The name of the parameter of the arrays that has the alias; null when none has.</summary>
        string GetParameterNameByAlias(DataArrays arrays, string alias);
    }
}
