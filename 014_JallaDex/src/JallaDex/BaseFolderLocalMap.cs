namespace JallaDex
{
 public enum BaseFolderLocalMap
 {
  Shell,//временно
  Common//постоянно где шаблоны
 }

}
