namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>AddressMode</c>, 
    /// определяющее режим работы геокодера для поиска топонимов
    /// </summary>
 public enum AddressMode
 {
  /// <summary> 
  /// <para> режим работы встроенного в рендер генератора AutoGRAPH </para>
  /// </summary>
  AgAddress,
  /// <summary> 
  /// <para> режим работы генератора Yandex </para>
  /// </summary>
  YandexAddress,
  /// <summary> 
  /// <para> режим работы генератора Google </para>
  /// </summary>
  GoogleAddress,
  /// <summary> 
  /// <para> режим работы генератора OpenStreetMap </para>
  /// </summary>
  OsmAddress,
  // names the map panel (015) reads the geocoder under: the same members
  Google = GoogleAddress,
  OpenStreetMaps = OsmAddress,
  Yandex = YandexAddress
 }

}
