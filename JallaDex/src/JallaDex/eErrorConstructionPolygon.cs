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
  // names the map panel (015) reads the errors under: the same members (an exception's text is shown as Other's)
  Other = ErrorException,
  ErrorPointOfLine = ErrorPointsLine
 }

}
