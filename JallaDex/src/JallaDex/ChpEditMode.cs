namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>ChpEditMode</c>, 
    /// определяющее режим такущего редактирования базы данных
    /// </summary>
 public enum ChpEditMode
 {
    /// <summary> <para> не определено </para></summary>
  No=-1,
    /// <summary> <para> новая запись </para></summary>
  New=0,
    /// <summary> <para> редактирование записи базы данных </para></summary>
  Edit=1,
  // the names the map panel (015) uses: drawing a new object (ShapeEditMode) is New, selecting and editing (KmlFeatureEditor) is Edit
  Chp = New,
  Create = New,
  Line = Edit,
  NoEdit = Edit,
  None = New,
  Parameters = Edit,
  ReadOnlyProps = New,
  Select = Edit
 }

}
