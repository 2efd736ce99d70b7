namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>eErrorConstructionPolygon</c>,
    /// определяющее ошибку при формиоровании полигона и сохранения его в память
    /// </summary>
 public enum eErrorConstructionPolygon
 {
   /// <summary> не определено  </summary>
  NoError=0,
   /// <summary> ошибка исключения речиализации полигона, при сохранении  </summary>
  ErrorException =1,
   /// <summary> ошибка исключения речиализации линии(обводки), при сохранении  </summary>
  ErrorWidthPen=2,
  ErrorPointsLine = 3,
  // members the map panel (015) uses
  ErrorPointOfLine,
  Other
 }

}
