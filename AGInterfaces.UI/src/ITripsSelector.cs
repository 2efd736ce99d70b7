using System;
using System.Collections.Generic;
using System.Reflection;


namespace AGInterfaces.UI
{
    /// <summary>
    /// Trips module: current track, player position, parameters and routes. All time values here
    /// are universal time.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITripsSelector : IAutoGRAPHModule, AGInterfaces.ITripsSelector
    {
        /// <summary>
        /// Получить текущий guid группы или устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Guid группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider);
        /// <summary>
        /// Получить текущий guid группы или устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="geoFenceInfo">Информация о геозонах</param>
        /// <param name="visibleGFTables">Таблица видимых геозон</param>
        /// <returns>Guid группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo,
            out Dictionary<PropertyTable, bool> visibleGFTables);
        /// <summary>
        /// Получить текущий guid группы или устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="sourceInfo">SourceInfo</param>
        /// <returns>Guid группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo);

        /// <summary>
        /// Получить кортеж из массива с данными, привязанного к группе или устройству и агрегатного массива
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Кортеж массивов с информацией об источнике</returns>
        Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить массив групповых параметров
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="type">Тип устройства</param>
        /// <param name="imagesSize">Размер изображений чекбоксов</param>
        /// <returns>Массив групповых параметров</returns>
        DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IAutoGRAPHShell shellProvider, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// Получить массив информации о роутах текущего устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Массив информации о роутах</returns>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Установить (добавить и/или отредактировать) роуты к текущему устройству
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="routesSettings">Информация о роутах</param>
        void SetDevPrmsRoutes(IAutoGRAPHShell shellProvider, DevPrmsRouteInfo[] routesSettings);

        /// <summary>
        /// Удалить роуты из текущего устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="routesGuids">Guid-ы роутов для удаления</param>
        void DeleteDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid[] routesGuids);

        /// <summary>
        /// Получить перечень сигналов
        /// </summary>
        /// <returns>Перечень сигналов</returns>
        OnlineInfo GetDataArrays(DataArrays arrays);

        /// <summary>
        /// Получить массив информации по графикам
        /// </summary>
        /// <returns>Массив информации по графикам</returns>
        DevPrmsGroupChartInfo[] GetCharts();

        /// <summary>
        /// Установить нулевую метку
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="fileID">fileID</param>
        /// <param name="udt">Универсальное дата-время</param>
        /// <param name="forceNextTrip">Принудительно проигрывать следующий трек в кассетном плеере</param>
        void SetZeroEntry(IAutoGRAPHShell shellProvider, int fileID, DateTime udt, bool forceNextTrip, bool playerSync);

        /// <summary>
        /// Установить текущую метку
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="fileID">fileID</param>
        /// <param name="udt">Универсальное дата-время</param>
        /// <param name="forceNextTrip">Принудительно проигрывать следующий трек в кассетном плеере</param>
        void SetCurrentEntry(IAutoGRAPHShell shellProvider, int fileID, DateTime udt, bool forceNextTrip, bool playerSync);

        /// <summary>
        /// Получить текущий период времени и пояс
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="type">Тип периода</param>
        /// <returns>Текущий период времени и пояс</returns>
        ReportTimeSpanAndZone GetCurrentTimeSpanAndZone(IAutoGRAPHShell shellProvider, TimeSpanType type);

        /// <summary>
        /// Получить информацию о текущем треке
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Информация о текущем треке</returns>
        TripInfo GetCurrentTripInfo(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить информацию о текущем multitrip-е
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Информация о текущем multitrip-е</returns>
        Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить позицию начала периода времени
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Позиция начала выбранного периода времени</returns>
        PositionType GetStartPosition(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить массив данных для перечня сигналов для текущего трека
        /// </summary>
        /// <param name="name">
        /// Atributes[0] - имя файла, с которым связан древовидный список
        /// Atributes[1] - содержит G + счетчик обращений к данной функции
        /// Atributes[2] - хранит алиас источника сигнала
        /// Atributes[3] - хранит имя источника сигнала
        /// Atributes[4] - хранит guid источника сигнала
        /// Atributes[5] - хранит тип источника сигнала
        /// Atributes[6] - универсальное дата-время начала многофайлового трека
        /// Atributes[7] - статус многофайловости (#num# - многофайловый трек, нет узла - однофайловый трек)
        /// </param>
        /// <returns>Массив данных для перечня сигналов для текущего трека</returns>
        StageDataArrays GetCurrentTripStages(string name);

        /// <summary>
        /// Получить дату-время по пройденной дистанции
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dist">Дистанция</param>
        /// <param name="type">Тип позиции</param>
        /// <returns>Дата-время по пройденной дистанции</returns>
        DateTime GetDateTimeByDist(IAutoGRAPHShell shellProvider, double dist, PositionType type);

        /// <summary>
        /// Получить дистанцию по заданному моменту времени
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dt">Момент времени</param>
        /// <param name="type">Тип позиции</param>
        /// <returns>Дистанция по дате-времени</returns>
        double GetDistByDateTime(IAutoGRAPHShell shellProvider, DateTime dt, PositionType type);

        /// <summary>
        /// Получить данные для построения графика
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="ordinateName">Название данных по ординате</param>
        /// <param name="abscissType">Тип данных по абсциссе</param>
        /// <returns>Данные для построения графика</returns>
        GraphArrays GetCurrentTripGraph(IAutoGRAPHShell shellProvider, string ordinateName, AbscissType abscissType);
        /// <summary>
        /// Overload where the abscissa is given by parameter name rather than by AbscissType.
        /// </summary>
        GraphArrays GetCurrentTripGraph(IAutoGRAPHShell shellProvider, string ordinateName, string abscissName);

        /// <summary>
        /// Получить параметры на текущую метку устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="allAsInstant">Параметры, созданные по instant</param>
        /// <param name="aga2Obj">Параметры, существующие только в aga2</param>
        /// <returns>Перечень параметров</returns>
        SortedDictionary<string, object> GetParams(IAutoGRAPHShell shellProvider, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// Получить параметры на заданное время устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dateTime">Дата и время</param>
        /// <param name="allAsInstant">Параметры, созданные по instant</param>
        /// <param name="aga2Obj">Параметры, существующие только в aga2</param>
        /// <returns>Перечень параметров</returns>
        SortedDictionary<string, object> GetParams(IAutoGRAPHShell shellProvider, DateTime dateTime, bool allAsInstant = false, IDisposable aga2Obj = null);
        
        /// <summary>
        /// Получить параметры на интервал дат/времени
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="startDateTime">Начало дата/время</param>
        /// <param name="endDateTime">Конец дата/время</param>
        /// <param name="findUsingValues">Искать ли использующиеся значения для отсутствующих в файле</param>
        /// <param name="aga2Obj">планировщик для вычисления</param>
        /// <returns>Параметры</returns>
        Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(IAutoGRAPHShell shellProvider,
            DateTime startDateTime, DateTime endDateTime, bool findUsingValues = true, IDisposable aga2Obj = null);

        /// <summary>
        /// True while the module is loading or computing; callers should wait before reading data.
        /// </summary>
        bool TripsSelectorIsBusy(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить параметры в дату-время для Aggregate multitracks
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dateTime">Дата-Время</param>
        /// <param name="points">Точки</param>
        /// <param name="allAsInstant">Параметры, созданные по instant</param>
        /// <returns>Перечень параметров</returns>
        SortedDictionary<string, object> GetMultitripParams(IAutoGRAPHShell shellProvider, DateTime dateTime,
            TrackPoint[] points, bool allAsInstant = false);


        /// <summary>
        /// Получить статусы текущей метки устройства
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="allAsInstant">Параметры, созданные по instant</param>
        /// <param name="aga2Obj">Параметры, существующие только в aga2</param>
        /// <returns>Перечень статусов</returns>
        SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(IAutoGRAPHShell shellProvider, bool allAsInstant = false, IDisposable aga2Obj = null);


        /// <summary>
        /// Получить статусы устройства на заданное время
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dateTime">Дата и время</param>
        /// <param name="allAsInstant">Параметры, созданные по instant</param>
        /// <param name="aga2Obj">Параметры, существующие только в aga2</param>
        /// <returns>Перечень статусов</returns>
        SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(IAutoGRAPHShell shellProvider, DateTime dateTime, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// Получить информацию об источнике текущей метки
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Информация об источнике</returns>
        SourceInfo GetSourceInfo(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить информацию об источнике на заданное время
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <param name="dateTime">Дата и время</param>
        /// <returns>Информация об источнике</returns>
        SourceInfo GetSourceInfo(IAutoGRAPHShell shellProvider, DateTime dateTime);

        /// <summary>
        /// Получить начало источника
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Начало источника</returns>
        DateTime GetZeroUDT(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить текущую дату-время
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Текущая дата-время</returns>
        DateTime GetCurrentUDT(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить fileID текущего трека
        /// </summary>
        /// <param name="autoGRAPHShell">Shell</param>
        /// <returns>fileID</returns>
        /// <remarks>0 - незагруженный трек </remarks>
        int GetCurrentFileID(IAutoGRAPHShell autoGRAPHShell);

        /// <summary>
        /// Получить выбранные пользователем границы дата/время или null
        /// </summary>
        ReportTimeSpan GetSelectedUDT(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Получить выбранные геозоны
        /// </summary>
        /// <param name="shellProvider">Shell</param>
        /// <returns>Выбранные геозоны</returns>
        Guid[] GetSelectedGeoFences(IAutoGRAPHShell shellProvider);
    }

    /// <summary>
    /// Starts or clears the track computation for a device and source over the time span.
    /// </summary>
    public interface ITripsSelectorComputing
    {
        /// <summary>
        /// Computes for the device and source within reportTimeSpan.
        /// </summary>
        void StartComputing(IAutoGRAPHShell shellProvider, Guid deviceGuid, SourceInfo sourceInfo,
            ReportTimeSpan reportTimeSpan);

        /// <summary>
        /// Drops the computed track data.
        /// </summary>
        void ClearData(IAutoGRAPHShell shellProvider);
    }
}
