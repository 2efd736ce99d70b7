namespace JallaDex
{
    /// <summary>
    /// Специальное перечисление <c>RouteMode</c>, 
    /// определяющее режим предоставления данных по навигации между объектами
    /// </summary>
 public enum RouteMode
 {
    /// <summary> <para> режим вывода векторной линии </para></summary>
  Vectror,
    /// <summary> <para> режим вывода данных GOOGLE </para></summary>
  Google,
    /// <summary> <para> режим вывода данных Progorod </para></summary>
  Progorod,
    /// <summary> <para> режим вывода данных OSRM </para></summary>
  OSRM
 }

}
