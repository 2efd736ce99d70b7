namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>DrawModeCar</c>,
    /// определяющее режим отображения машин на рабочей карте
    /// </summary>
 public enum DrawModeCar
 {
    /// <summary> <para> отображения символа машинки </para></summary>
  Vehicle,
    /// <summary> <para> отображение треков перемещения машины </para></summary>
  Track,
  // members the map panel (015) uses
  All,
  Arrow,
  Normal,
  Online,
  Point,
  Route
 }

}
