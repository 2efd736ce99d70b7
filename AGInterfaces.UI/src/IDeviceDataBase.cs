using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataBase : IAutoGRAPHModule, AGInterfaces.IDeviceDataBase
    {
        /// <summary>
        /// Стереть объект с сервера
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="guid">Guid объекта для стирания</param>
        /// <param name="fileEntries">Объекты для сохранения</param>
        /// <returns>True - объект сохранен</returns>
        bool EraseItem(IAutoGRAPHShell shellProvider, Guid guid, Dictionary<string, int[]> fileEntries);

        /// <summary>
        /// Разделить файл на два файла
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="guid">Guid файла</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="pos">Позиция разделения</param>
        /// <param name="newFileName1">Новое имя файла(TableS)</param>
        /// <param name="newFileName2">Новое имя файла(TableE)</param>
        /// <returns>True - файл создан</returns>
        bool SplitFile(IAutoGRAPHShell shellProvider, Guid guid, string fileName, int pos,
            string newFileName1, string newFileName2);

        /// <summary>
        /// Checks whether the named file exists for the device with this guid.
        /// </summary>
        bool FileExists(IAutoGRAPHShell shellProvider, Guid guid, string fileName);

        /// <summary>
        /// Writes the selected entries, keyed by file name, into the named file for the device.
        /// </summary>
        bool SaveEntriesToFile(IAutoGRAPHShell shellProvider, Guid guid, Dictionary<string, int[]> fileEntries,
            string fileName);

        /// <summary>
        /// Returns every server role; the SortedDictionary keeps them ordered by role name.
        /// </summary>
        SortedDictionary<string, ServerSecurityInfo> GetAllRoles();
        /// <summary>
        /// Looks up security info by the device serial number.
        /// </summary>
        ServerSecurityInfo GetSecurityInfo(int serialNo);

        /// <summary>
        /// Notifies the module that data sources changed, so it can reload them.
        /// </summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType);

        /// <summary>
        /// Rereads the device access rights after they change.
        /// </summary>
        void UpdateDeviceAccess(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить массив серийных номеров всех устройств
        /// </summary>
        /// <returns>Массив серийных номеров всех устройств</returns>
        int[] GetSNArray();
    }
}
