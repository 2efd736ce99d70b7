/*
 * Declares the members through which a viewer queries and changes shared state: selected groups,
 * devices and geo-fences, the current and zero entries, parameter and status snapshots, online
 * info, routes and stored file entries. Only signatures are given, so call order, threading and
 * null handling are left to each implementation. Several members are overloaded, often adding out
 * parameters or a DateTime to a base form.
 */
#region

using System;
using System.Collections.Generic;
using AGInterfaces;
using DataLoader;

#endregion

namespace AGInterfaces.UI.ModuleProviders
{
  public interface IViewerProvider
  {
    StageDataArrays GetCurrentTripStages(string name);
    /// <summary>
    /// The table is typed as object, so the compiler does not check what kind of table callers
    /// pass.
    /// </summary>
    void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr);
    /// <summary>
    /// Same operation as the next overload, except that it also takes a Guid to name the owner of
    /// the routes.
    /// </summary>
    void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids);
    void DeleteDevPrmsRoutes(Guid[] routesGuids);
    /// <summary>
    /// Files are addressed by a database Guid plus an item Guid; fileEntries maps string keys to
    /// arrays of int entry indexes, the same shape SaveEntriesToFile takes.
    /// </summary>
    bool EraseItem(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries);
    bool FileExists(Guid dataBaseGuid, Guid guid, string fileName);
    DevPrmsGroupChartInfo[] GetCharts();
    Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid);
    Guid GetCurrentDSGroupOrDevice();
    /// <summary>
    /// Same Guid as the parameterless overload, with the source description of that selection
    /// returned through the out parameter.
    /// </summary>
    Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
    Guid GetCurrentGSGroupOrGeoFence();
    Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo();
    /// <summary>
    /// Pairs with GetDistByDateTime to convert between distance and time for one PositionType.
    /// </summary>
    DateTime GetDateTimeByDist(double dist, PositionType type);
    double GetDistByDateTime(DateTime dt, PositionType type);
    /// <summary>
    /// Two forms that differ only in how the abscissa is chosen: by AbscissType value or by name.
    /// </summary>
    GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType);
    GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName);
    TripInfo GetCurrentTripInfo();
    Guid GetCurrentTSGroupOrDevice();
    /// <summary>
    /// Besides the Guid, fills two dictionaries whose bool values flag geo-fence entries and
    /// property tables.
    /// </summary>
    Guid GetCurrentTSGroupOrDevice(out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables);
    Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo);
    DateTime GetZeroUDT();
    DateTime GetCurrentUDT();
    int GetCurrentFileID();
    ReportTimeSpan GetSelectedUDT();
    OnlineInfo GetDataArrays(DataArrays arrays);
    Guid[] GetDataBaseGuidArray();
    AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);
    DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize);
    DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray();
    DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid);
    Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid,
      Dictionary<Guid, OnlineInfo> onlineInfoDict);
    Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict,
      HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo,
      out Dictionary<PropertyTable, bool> visibleGFTables);
    IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups);
    ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo);
    SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant = false);
    /// <summary>
    /// Takes a CancellationToken and a ReportProgress callback, so implementations can be
    /// long-running and cancellable; entriesLimit and both ImagesSize values shape the returned
    /// info.
    /// </summary>
    Dictionary<Guid, OnlineInfo> GetOnlineInfo(Guid dataBaseGuid, SourceType sourceType,
      Dictionary<Guid, OnlineInfo> curOnlineInfoDict, Dictionary<Guid, DataArrays> arraysDict, bool fullUpdate,
      int entriesLimit, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
      System.Threading.CancellationToken cancellationToken, ReportProgress reportProgress, bool preloadCasheFiles);
    OnlineInfo[] GetOnlineInfoArray(Guid guid);
    /// <summary>
    /// Optional-parameter defaults in C# are compiled into each caller, so changing allAsInstant or
    /// aga2Obj defaults here means recompiling callers.
    /// </summary>
    SortedDictionary<string, object> GetParams(bool allAsInstant = false, IDisposable aga2Obj = null);
    SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant = false, IDisposable aga2Obj = null);
    /// <summary>
    /// Range form returning both parameters and switch statuses in one Tuple; findUsingValues
    /// defaults to true, unlike the bool defaults of the other overloads.
    /// </summary>
    Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime,
      DateTime endDateTime, bool findUsingValues = true, IDisposable aga2Obj = null);
    bool TripsSelectorIsBusy();
    string[] GetPhotoFolders();
    IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic);
    IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic);
    SourceInfo GetSourceInfo();
    SourceInfo GetSourceInfo(DateTime dateTime);
    Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray();
    /// <summary>
    /// Returns two SourceInfo arrays plus a ReportTimeSpan, whereas the parameterless overload
    /// returns only the two arrays.
    /// </summary>
    Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid,
      SourceType sourceType, int entriesLimit);
    SourceInfo[] GetSourcesInfo(Guid guid);
    PositionType GetStartPosition();
    SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant = false, IDisposable aga2Obj = null);
    SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool allAsInstant = false,
      IDisposable aga2Obj = null);
    ReportTimeSpan GetTimeSpan();
    Guid GetTripsSelectorGuid();
    bool IsDSGrouping();
    bool IsDSPresent();
    bool IsGSPresent();
    void NewMessage();
    bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries, string fileName);
    /// <summary>
    /// The sourceType argument is optional and defaults to SourceType.Undefined.
    /// </summary>
    void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType = SourceType.Undefined);
    /// <summary>
    /// Zero and current entries are both set by file ID, UDT and PositionType, matching GetZeroUDT
    /// and GetCurrentUDT.
    /// </summary>
    void SetZeroEntry(int fileID, DateTime udt, PositionType type);
    void SetCurrentEntry(int fileID, DateTime udt, PositionType type);
    void SetCurrentGSGroupOrGeoFence(Guid guid);
    void SetDevPrmsRoutes(DevPrmsRouteInfo[] routesSettings);
    void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings);
    void SetDSGroupOfCurrentDevice(Guid deviceGuid);
    bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2);
  }
}
