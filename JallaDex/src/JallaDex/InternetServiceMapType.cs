namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>InternetServiceMapType</c>, 
    /// определяющее служба доступа к векторным интернет картам
    /// </summary>
    public enum InternetServiceMapType
 {
    ///<summary> <para> карта сервера GOOGLE</para></summary>
  GOOGLE,
    ///<summary> <para> карта сервера YANDEX</para></summary>
  YANDEX,
  // members the map panel (015) uses (a name that differs only in case is the same member)
  GoogleMeteo,
  Google = GOOGLE
 }

}
