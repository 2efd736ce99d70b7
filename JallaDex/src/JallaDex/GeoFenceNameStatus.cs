namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>GeoFenceNameStatus</c>, 
    /// определяющее режим просмотра и поллучения имени геозоны
    /// </summary>
 public enum GeoFenceNameStatus  
 {
    /// <summary> <para> имя геозоны на карте отображается всегда </para></summary>
  Always,
    /// <summary> <para> имя геозоны на карте отображается всегда при условии ее просмотра  </para></summary>
  IfPlaced,
    /// <summary> <para> имя геозоны на карте не отображается </para></summary>
  Never,
  // members the map panel (015) uses
  Show
 }

}
