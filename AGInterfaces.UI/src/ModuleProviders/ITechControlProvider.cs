using System;
using System.Threading;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// UI variant of the tech control provider.
    /// </summary>
    public interface ITechControlProvider : AGInterfaces.ModuleProviders.ITechControlProvider
    {
        /// <summary>
        /// Получить перечень параметров
        /// </summary>
        /// <param name="guid">Guid группы или устройства</param>
        /// <returns>Перечень параметров</returns>
        DevPrmInfo[] GetParameters(Guid guid);

        /// <summary>
        /// Получить значения параметров
        /// </summary>
        /// <param name="guid">Guid группы или устройства</param>
        /// <param name="prevSourceInfo">Информация о предыдущем источнике</param>
        /// <param name="currSourceInfo">Информация о текущем источнике</param>
        /// <param name="nextSourceInfo">Информация о следующем источнике</param>
        /// <param name="startDateTime">Дата-время начала</param>
        /// <param name="endDateTime">Дата-время окончания</param>
        /// <returns>Значения параметров</returns>
        TechControlPrmsInfo GetParameterValues(Guid guid, SourceInfo prevSourceInfo, SourceInfo currSourceInfo, SourceInfo nextSourceInfo,
            DateTime? startDateTime, DateTime? endDateTime,
            CancellationToken cancellationToken, ReportProgress reportProgress);
    }
}
