namespace JallaDex
{
  /// <summary>
  /// Специальное перечисление <c>ViewLookUp</c>, определяющее режим поиска выбранного загружаемого векторного файла. 
  /// <para> В случае PathMapFile - полный путь к файлу</para>
  /// <para> В случае NameMapFile - наименование файла</para>
  /// <para> В случае NameMapInsd - внутреннее наименование векторной карты</para>
  /// </summary>
 public enum ViewLookUp
 {
    /// <summary> <para> полный путь к файлу</para>
    /// </summary>
  PathMapFile,
    /// <summary> <para> наименование файла </para>
    /// </summary>
  NameMapFile,
    /// <summary> <para> Внутреннее наименование векторной </para>
    /// </summary>
  NameMapInsd,
  // members the map panel (015) uses
  GeneralInformation,
  Name
 }

}
