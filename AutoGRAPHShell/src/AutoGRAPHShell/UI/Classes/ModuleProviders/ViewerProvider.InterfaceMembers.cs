using System;
using System.Collections.Generic;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Класс управления данными в ядре программы.
    /// </summary>
    public partial class ViewerProvider :
        AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider,
        IViewerProvider
    {
        #region IViewerProvider Members

        #region Работа с данными из группы поездки

        #region Методы получения информации

        /// <summary>
        /// Метод получения массива информации о поездках выбранных объектов видимости из активного модуля.
        /// </summary>
        /// <param name="toDate">Дата окончания искомых поездок в выходном массиве.</param>
        /// <param name="visObjectArray">Выбранные для добавления объекты видимости.</param>
        /// <param name="includeSelfIntersection">
        /// Флаг, определяющий необходимость включения в выходной массив поездок, 
        /// начинающихся (заканчивающихся) в указанной параметром toDate дате и 
        /// пересекающих ее (начало или конец поездки находится в суточном интервале,
        /// определяемом значением параметра toDate).
        /// true - искомые поездки включаются,
        /// false - искомые поездки не включаются.
        /// </param>
        /// <returns>
        /// Массив найденой информации о поездках. null - искомые поездки отсутствуют.
        /// </returns>
        SortedDictionary<string, object> IViewerProvider.GetMultitripParams(
            DateTime toDate,
            TrackPoint[] visObjectArray,
            bool includeSelfIntersection) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.ITripsSelector)iModule.Module).GetMultitripParams((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), toDate, visObjectArray, includeSelfIntersection) : null);

        #region Методы получения информации о статусах объектов

        /// <summary>
        /// Метод получения информации о статусах выбранных объектов видимости
        /// из модуля, реализующего интерфейс выбора поездок.
        /// </summary>
        /// <param name="includeChildren">
        /// Флаг, определяющий необходимость включения в состав выходного массива информации о статусах объектов
        /// видимости из выбранных групп объектов видимости. true - включается, false - не включается.
        /// </param>
        /// <param name="cancellator">Объект, используемый для отмены запроса.</param>
        /// <returns>
        /// Список полученных после запроса информации о статусах объектов видимости.
        /// null - информация отсутствует.
        /// </returns>
        SortedDictionary<string, DevSwitchPrmStatusInfo> IViewerProvider.GetStatuses(
            bool includeChildren,
            IDisposable cancellator) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule module) ?
                ((AGInterfaces.UI.ITripsSelector)module.Module).GetStatuses((AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider(Shell), includeChildren, cancellator) : null);

        /// <summary>
        /// Метод получения информации о статусах выбранных объектов видимости на заданную дату
        /// из модуля, реализующего интерфейс выбора поездок.
        /// </summary>
        /// <param name="date">Дата, на которую требуется вычислить статус.</param>
        /// <param name="includeChildren">
        /// Флаг, определяющий необходимость включения в состав выходного массива информации о статусах объектов
        /// видимости из выбранных групп объектов видимости. true - включается, false - не включается.
        /// </param>
        /// <param name="cancellator">Объект, используемый для отмены запроса.</param>
        /// <returns>
        /// Массив полученных после запроса информации о статусах объектов видимости.
        /// null - информация отсутствует.
        /// </returns>
        SortedDictionary<string, DevSwitchPrmStatusInfo> IViewerProvider.GetStatuses(
            DateTime date,
            bool includeChildren,
            IDisposable cancellator) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule module) ?
                ((AGInterfaces.UI.ITripsSelector)module.Module).GetStatuses((AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider(Shell), date, includeChildren, cancellator) : null);

        #endregion

        /// <summary>
        /// Метод получения информации об исходных данных для нужд формирования выходных отчетов.
        /// </summary>
        /// <param name="date">Дата, на которую запрошена информация.</param>
        /// <returns>Информация об исходных данных для нужд формирования выходных отчетов.</returns>
        SourceInfo IViewerProvider.GetSourceInfo(DateTime date) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule module) ?
                ((AGInterfaces.UI.ITripsSelector)module.Module).GetSourceInfo((AGInterfaces.UI.IAutoGRAPHShell)module.CreateShellProvider(Shell), date) : null);

        /// <summary>
        /// Метод получения упорядоченных массивов исходных данных и маршрутов устройства для нужд формирования выходных отчетов.
        /// </summary>
        /// <param name="moduleGuid">Идентификатор модуля базы данных, из которого запрашиваются данные.</param>
        /// <param name="deviceGuid">Идентификатор устройства, по которому требуется получить исходные данные.</param>
        /// <param name="sourceType">Тип запрашиваемых исходных данных.</param>
        /// <param name="rowsCount">
        /// Число записей, по которому отбираются исходные данные. 0 - число определяется по границам записей устройства.
        /// </param>
        /// <param name="span">Период, в который записываются границы записей устройства.</param>
        /// <param name="orderedChildren">Массив отобранной информации об исходных данных. null - данные отсутствуют.</param>
        /// <param name="orderedRoutes">Массив отобранной информации о маршрутах. null - данные отсутствуют.</param>
        void IViewerProvider.GetOrderedSourcesAndRoutesInfo(
            Guid moduleGuid,
            Guid deviceGuid,
            SourceType sourceType,
            int rowsCount,
            ReportTimeSpan span,
            out SourceInfo[] orderedChildren,
            out SourceInfo[] orderedRoutes)
        {
            // Both outputs start as null, so every early exit below reports "no data" without
            // further assignments.
            orderedChildren = orderedRoutes = null;

            // Two links are needed: the device selector must link to a data handler. If either is
            // missing, both outputs stay null.
            if (InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule deviceSelector &&
                deviceSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler)) is AutoGRAPHShell.InstalledModule dataHandler)
            {
                // The database module is looked up by GUID among the modules linked to the data
                // handler. It must also implement IDeviceDataBase; if no module matches, nothing
                // is returned.
                if (dataHandler.GetLinkedModules(typeof(IDeviceDataHandler)).
                    FirstOrDefault((module) => module.GUID == moduleGuid) is AutoGRAPHShell.InstalledModule dataBase &&
                    dataBase.Module is IDeviceDataBase)
                {
                    // These dictionaries are filled by the call below rather than returned by it.
                    // They must exist before the call.
                    Dictionary<Guid, int> propCounts = new Dictionary<Guid, int>();
                    Dictionary<Guid, SourceInfo[]> childrenInfo = new Dictionary<Guid, SourceInfo[]>();
                    Dictionary<Guid, SourceInfo[]> routesInfos = new Dictionary<Guid, SourceInfo[]>();

                    // The extender fills the three dictionaries keyed by device. Only the one
                    // requested device is passed, so at most its own entries are expected.
                    IAutoGRAPHShellExtenders.GetOrderedSourcesAndRoutesInfo(
                        dataBase.CreateShellProvider(Shell), dataBase, new Guid[] { deviceGuid }, sourceType, propCounts, childrenInfo, routesInfos);

                    // Results are produced only if the extender registered a property count for
                    // the device and returned a non-empty source array. Otherwise both out arrays
                    // stay null. The count itself is not read here, only its presence.
                    if (propCounts.TryGetValue(deviceGuid, out _) &&
                        childrenInfo.TryGetValue(deviceGuid, out SourceInfo[] sourcesInfo) && sourcesInfo.Length != 0)
                    {
                        // A missing route entry is not an error. An empty array stands in, so the
                        // routes output becomes a selection from nothing rather than null.
                        if (!routesInfos.TryGetValue(deviceGuid, out SourceInfo[] routesInfo))
                        {
                            // Created empty so that route selection below always has a non-null
                            // input.
                            routesInfo = new SourceInfo[0];
                        }
                        // A row count of 0 means "take it from the device's record limits". Any
                        // non-zero value from the caller is used unchanged.
                        if (rowsCount == 0)
                        {
                            // The span from the caller is overwritten by the span the data handler
                            // reports for this device. Both limits are computed in the device's
                            // own time zone from the shell.
                            span =
                                ((IDeviceDataHandler)dataHandler.Module).GetEntriesLimits(dataHandler.CreateShellProvider(Shell),
                                deviceGuid, Shell.GetDeviceTimeZone(deviceGuid), out int beginLimit, out int endLimit);

                            // An empty span from the entry limits means the device's records are
                            // counted by entries, not time. In that case one of the returned
                            // limits is used as the row count.
                            if (span == ReportTimeSpan.Empty)
                            {
                                // Only the format of the last source entry decides which limit
                                // becomes the row count. Format types not listed here leave
                                // rowsCount at 0, and that 0 is then passed on to the selection
                                // below.
                                switch (sourcesInfo.Last().binFormatType)
                                {
                                    // For this format the end limit is used as the row count.
                                    case BinFormatType.AFFruits:
                                        {
                                            rowsCount = endLimit;

                                            break;
                                        }
                                    // These two formats share one branch and both use the begin
                                    // limit as the row count.
                                    case BinFormatType.AFBatch:
                                    case BinFormatType.ANTARES:
                                        {
                                            rowsCount = beginLimit;

                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // When the limits give a real time span, the row count is set to
                                // this fixed large value instead of a per-device limit.
                                rowsCount = 100000000;
                            }
                        }

                        // The source array is narrowed to the resolved row count. The order comes
                        // from the shell extender that filled the dictionaries.
                        orderedChildren = IAutoGRAPHShellExtenders.GetNeededSourceInfoArray(sourcesInfo, rowsCount);
                        // Routes are always selected with the fixed large count, whatever
                        // rowsCount was resolved to for the sources.
                        orderedRoutes = IAutoGRAPHShellExtenders.GetNeededSourceInfoArray(routesInfo, 100000000);
                    }
                }
            }
        }

        /// <summary>
        /// Метод получения информации о свойствах объектов видимости по массивам данных.
        /// </summary>
        /// <param name="datArr">Массивы данных, по которым формируется информация.</param>
        /// <returns>Информация о свойствах объектов видимости.</returns>
        OnlineInfo IViewerProvider.GetOnlineInfo(DataArrays datArr) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.ITripsSelector)iModule.Module).GetDataArrays(datArr) : null);

        /// <summary>
        /// Метод получения массива информации о свойствах объекта видимости.
        /// </summary>
        /// <param name="nodeId">Идентификатор объекта видимости.</param>
        /// <returns>Массив информации о свойствах объекта видимости.</returns>
        OnlineInfo[] IViewerProvider.GetDeviceOnlineInfoArray(Guid nodeId) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).GetOnlineInfoArray((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeId) : null);

        /// <summary>
        /// Метод получения массивов информации о свойствах дочерних объектов видимости.
        /// </summary>
        /// <param name="nodeId">Идентификатор родительского объекта.</param>
        /// <returns>Массивы информации о свойствах дочерних объектов видимости.</returns>
        Dictionary<Guid, OnlineInfo[]> IViewerProvider.GetDeviceChildrenOnlineInfoArrays(Guid nodeId) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).GetChildrenOnlineInfoArrays((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeId) : null);

        /// <summary>
        /// Метод получения массива DevPrmsGroupInfo для выбранных поездок.
        /// </summary>
        /// <param name="devPrmsType">Тип запрашиваемого DevPrmsGroupInfo.</param>
        /// <param name="binImagesSize">Размеры выходных изображений для бинарных параметров.</param>
        /// <returns>
        /// Массив заполненных DevPrmsGroupInfo для объектов видимости, включенных в выбранные трипы.
        /// null - получить DevPrmsGroupInfo не удалось.
        /// </returns>
        DevPrmsGroupInfo[] IViewerProvider.GetDevPrmsGroupInfoArray(DevPrmsType devPrmsType, ImagesSize binImagesSize) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.ITripsSelector)iModule.Module).GetDevPrmsGroupInfoArray((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), devPrmsType, binImagesSize) : null);

        /// <summary>
        /// Метод получения массива DevPrmsRouteInfo для объекта видимости.
        /// </summary>
        /// <param name="nodeId">Идентификатор объекта видимости.</param>
        /// <returns>Массив DevPrmsRouteInfo. null - получить информацию не удалось.</returns>
        DevPrmsRouteInfo[] IViewerProvider.GetDevPrmsRouteInfoArray(Guid nodeId) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).GetDevPrmsRouteInfoArray((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeId) : null);

        #endregion

        #region Методы сохранения информации

        /// <summary>
        /// Метод сохранения массива DevPrmsRouteInfo для выбранных поездок.
        /// </summary>
        /// <param name="devPrmsRouteInfos">Сохраняемый массив DevPrmsRouteInfo.</param>
        void IViewerProvider.SaveTripDevPrmsRouteInfos(DevPrmsRouteInfo[] devPrmsRouteInfos)
        {
            // With no trips selector installed, the save is skipped without any signal to the
            // caller.
            if(InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule iModule)
            {
                ((AGInterfaces.UI.ITripsSelector)iModule.Module).SetDevPrmsRoutes((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), devPrmsRouteInfos);
            }
        }

        /// <summary>
        /// Метод сохранения массива DevPrmsRouteInfo для объекта видимости.
        /// </summary>
        /// <param name="nodeId">Идентификатор объекта видимости.</param>
        /// <param name="devPrmsRouteInfos">Сохраняемый массив DevPrmsRouteInfo.</param>
        void IViewerProvider.SaveDeviceDevPrmsRouteInfos(Guid nodeId, DevPrmsRouteInfo[] devPrmsRouteInfos)
        {
            // With no device selector installed, the save is skipped without any signal to the
            // caller.
            if (InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule)
            {
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).SetDevPrmsRoutes((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeId, devPrmsRouteInfos);
            }
        }

        /// <summary>
        /// Метод удаления маршрутов выбранных поездок.
        /// </summary>
        /// <param name="nodeIds">Идентификаторы удаляемых маршрутов.</param>
        void IViewerProvider.DeleteTripDevPrmsRouteInfos(Guid[] nodeIds)
        {
            // With no trips selector installed, the deletion is skipped without any signal to the
            // caller.
            if (InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.ITripsSelector)) is AutoGRAPHShell.InstalledModule iModule)
            {
                ((AGInterfaces.UI.ITripsSelector)iModule.Module).DeleteDevPrmsRoutes((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeIds);
            }
        }

        /// <summary>
        /// Метод удаления маршрутов объекта видимости.
        /// </summary>
        /// <param name="nodeId">Идентификатор объекта видимости.</param>
        /// <param name="nodeIds">Идентификаторы удаляемых маршрутов.</param>
        void IViewerProvider.DeleteDeviceDevPrmsRouteInfos(Guid nodeId, Guid[] nodeIds)
        {
            // With no device selector installed, the deletion is skipped without any signal to the
            // caller.
            if (InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule)
            {
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).DeleteDevPrmsRoutes((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), nodeId, nodeIds);
            }
        }
        #endregion

        #region Методы  работы с отчетами

        /// <summary>
        /// Метод формирования данных необходимых построения детальных полос для выбранных устройств.
        /// </summary>
        /// <param name="devPrmsGroupInfoArray">Массив заполненных DevPrmsGroupInfo для выводимых полос.</param>
        /// <param name="binsSize">Масштаб бинарных данных выводимых полос.</param>
        AGBandInfo[] IViewerProvider.GetDevPrmBands(
            DevPrmsGroupInfo[] devPrmsGroupInfoArray,
            float binsSize) =>
            ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                ((AGInterfaces.UI.IDeviceSelector)iModule.Module).GetDevPrmBands((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(Shell), devPrmsGroupInfoArray, binsSize) : null);

        #endregion

        #region Методы получения информации для показа в окнах свойств

        /// <summary>
        /// Метод получения свойств отдельного устройства или объекта видимости.
        /// </summary>
        /// <param name="elementType">Тип объекта, для которого запрашиваются свойства</param>
        /// <param name="nodeId">Идентификатор объекта, для которого запрашиваются свойства</param>
        /// <param name="onlineInfo">Дополнительная информация об объекте</param>
        /// <returns>Список свойств объекта</returns>
        ViewProperties IViewerProvider.GetGroupOrDeviceProps(
            ElementType elementType, Guid nodeId, OnlineInfo onlineInfo
            ) => elementType switch
            {
                ElementType.Group =>
                    ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                        ((IDeviceSelector)iModule.Module).GetGroupOrDeviceProps(iModule.CreateShellProvider(Shell), nodeId, onlineInfo) : null),
                ElementType.GeoFence =>
                    ((InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector)) is AutoGRAPHShell.InstalledModule gModule) ?
                        ((AGInterfaces.UI.IGeoFenceSelector)gModule.Module).GetGroupOrGeoFenceProps((AGInterfaces.UI.IAutoGRAPHShell)gModule.CreateShellProvider(Shell), nodeId) : null),
                _ => null,
            };

        /// <summary>
        /// Метод получения свойств дочерних объектов группы.
        /// </summary>
        /// <param name="elementType">Тип объекта, для которого запрашиваются свойств</param>
        /// <param name="nodeId">Идентификатор объекта, для которого запрашиваются свойства</param>
        /// <param name="onlineInfoDictionary">Дополнительная информация о дочерних объектах</param>
        /// <returns>Список свойств объекта</returns>
        Dictionary<Guid, ViewProperties> IViewerProvider.GetGroupChildrenProps(
            ElementType elementType, Guid nodeId, Dictionary<Guid, OnlineInfo> onlineInfoDictionary
            ) => elementType switch
            {
                ElementType.Group =>
                    ((InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) is AutoGRAPHShell.InstalledModule iModule) ?
                        ((IDeviceSelector)iModule.Module).GetGroupChildrenProps(iModule.CreateShellProvider(Shell), nodeId, onlineInfoDictionary) : null),
                ElementType.GeoFence =>
                    ((InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector)) is AutoGRAPHShell.InstalledModule gModule) ?
                        ((AGInterfaces.UI.IGeoFenceSelector)gModule.Module).GetGroupChildrenProps((AGInterfaces.UI.IAutoGRAPHShell)gModule.CreateShellProvider(Shell), nodeId) : null),
                _ => null,
            };

        #endregion

        #endregion

        #endregion
    }
}
