namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>ModeViewGeoFence</c>, 
    /// определяющее режим работы в редакторе геозон
    /// </summary>
 public enum ModeViewGeoFence
 {
    /// <summary> <para> все геозны группы</para></summary>
  Group,
    /// <summary> <para> все геозоны</para></summary>
  All,
    /// <summary> <para> геозоны выбранной машины </para></summary>
  Vehicle,
    /// <summary> <para> геозоны группы + геозоны вложенных групп </para></summary>
  GroupAndInsides,
    /// <summary>  не в контроле </summary>
  AllCheck,
  // members the map panel (015) uses
  Current,
  Discreet,
  Selected,
  Stages

 }

}
