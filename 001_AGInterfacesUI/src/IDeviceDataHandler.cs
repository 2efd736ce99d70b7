using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataHandler : IAutoGRAPHModule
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
    }
}
