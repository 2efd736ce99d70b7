namespace JallaDex
{
 public enum BaseFolderLocalMap
 {
  Shell,//временно
  Common,//постоянно где шаблоны
  // members the map panel (015) uses
  wgwvecCommonMaps
 }

}
