namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>ModeViewVehicle</c>, 
    /// определяющее режим работы в редакторе машин
    /// </summary>
 public enum ModeViewVehicle
 {
    /// <summary> <para> машины группы</para></summary>
  GroupOnly,
    /// <summary> <para> машины группы + машины вложенных групп </para></summary>
  GroupAndInsides,
    /// <summary> <para> все машины</para></summary>
  All,

   /// <summary>  не в контроле </summary>
  AllCheck,
  // members the map panel (015) uses
  Current,
  Selected,
  Stages
 }

}
