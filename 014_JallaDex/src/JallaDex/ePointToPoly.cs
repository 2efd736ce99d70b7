namespace JallaDex
{
  /// <summary>
  /// Специальное перечисление <c>ePointToPoly</c>, определяющее нахождение точки относительно полигона
  /// </summary>
 public enum ePointToPoly
 {
    /// <summary> <para> точка внутри полигона </para></summary>
  INSIDE = 0,
    /// <summary> <para> точка снаружи полигона </para></summary>
  OUTSIDE = 1,
    /// <summary> <para> точка лежит на границе полигона </para></summary>
  BOUNDARY = 2,
  // members the map panel (015) uses (a name that differs only in case is the same member)
  inner,
  outer,
  Outside = OUTSIDE
 }

}
