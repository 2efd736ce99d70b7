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
  // names the map panel (015) reads the results under: the same members
  inner = INSIDE,
  outer = OUTSIDE,
  Outside = OUTSIDE
 }

}
