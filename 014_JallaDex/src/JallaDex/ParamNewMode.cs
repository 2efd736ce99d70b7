namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>ParamNewMode</c>, 
    /// определяющее режим определени нового примитива
    /// </summary>
 public enum ParamNewMode
 {
     /// <summary> <para>полигон</para></summary>
  Polygone,
    /// <summary> <para> линия</para></summary>
  Polyline,
    /// <summary> <para> точка</para></summary>
  Point,
  // members the map panel (015) uses
  AutoCreateParametr,
  FolderParametrsInternetMaps,
  ParametrsInternetMaps,
  Points,
  Polygon = Polygone,
  Step
 }

}
