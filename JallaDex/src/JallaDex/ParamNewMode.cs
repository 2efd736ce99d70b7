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
  // the map-objects conversion: its tabs list the polygon, line and point kinds (FormObjectsMapConvertToGf), the
  // vector map extracts those kinds (Polygon, Polyline, Points) and the editor takes the form's width for points (Step)
  AutoCreateParametr,
  FolderParametrsInternetMaps = Polyline,
  ParametrsInternetMaps = Polygone,
  Points = AutoCreateParametr,
  Polygon = Polygone,
  Step = AutoCreateParametr
 }

}
