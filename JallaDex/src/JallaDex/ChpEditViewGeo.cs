namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>ChpEditViewGeoСoordinates</c>, 
    /// определяющее вид геокоординат для отображения в полях ввода
    /// </summary>
 public enum ChpEditViewGeoСoordinates
 {
    /// <summary> <para> геокоординаты в формате DD_MM</para></summary>
  DD_MM=0,
    /// <summary> <para> геокоординаты в формате DECIMAL </para></summary>
  DECIMAL=1,
  // members the map panel (015) uses
  DegreesMinutes
 }

}
