namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>AGMapType</c>, 
    /// указывающее какая карта открыта и готова к работе
    /// </summary>
 public enum AGMapType
 {
    /// <summary> 
    /// <para> загружается </para>
    /// </summary>
  Loading,
    /// <summary> 
    /// <para> ошибка загрузки </para>
    /// </summary>
  LoadError,
    /// <summary> 
    /// <para> карта не открыта </para>
    /// </summary>
  NoOpenMap,
    /// <summary> 
    /// <para> открыта векторная AGMap </para>
    /// </summary>
  AGVectorMap,
    /// <summary> 
    /// <para> открыта векторная Интернет карта </para>
    /// </summary>
  AGInternetMap,
    /// <summary> 
    /// <para> открыта векторная растровая карта </para>
    /// </summary>
  AGRasterMap,
  // members the map panel (015) uses
  AGRasterMapFile,
  AGRoadMapFile,
  AGVectorMapFile,
  Delete,
  ERROR,
  FMW,
  // an internet map open (the panel names 014's AGInternetMap so); the members after it keep their values
  INTERNET = AGInternetMap,
  Internet = FMW + 2,
  InternetMap,
  InternetMapFile,
  MTW,
  Map3Vector,
  MapTypes,
  MixOfSchemeAndHybrid,
  NOTLOADED,
  NetContinent,
  None,
  RASTER,
  Raster,
  RasterMap,
  SQLiteRasterMap,
  SQLiteVectorMap,
  TIF,
  VECTOR,
  Vector,
  VectorMap,
  typeMapAddress,
  typeMapInternet,
  typeMapMaps3D,
  typeMapRaster,
  typeMapVectorMaps,
  // an internet (tile) map as 015 reads it: 014's internet map
  RemoteMap = AGInternetMap
 }

}
