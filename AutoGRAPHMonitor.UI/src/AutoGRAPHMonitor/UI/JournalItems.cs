using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using MsgPack.Serialization;
using MsgPack;

namespace AutoGRAPHMonitor.UI
{ 
  ///<summary> Класс хранения большого объекта в БД </summary>
  public class JournalItemCustomData
  {
    /// <summary> Собранные параметры устройства </summary>
    public Dictionary<string, string> Parms { get; set; }
    /// <summary> Собранные параметры устройства (табличные) </summary>
    public Dictionary<string, string> ParmTabular { get; set; }
    /// <summary> Собранные параметры устройства (финальные) </summary>
    public Dictionary<string, string> ParmFinal { get; set; }
    /// <summary> Список свойств контейнера </summary>
    [MessagePackRuntimeDictionaryKeyType]
    public Dictionary<string, object> Props { get; set; }
    /// <summary> Тема письма </summary>
    public string Subject { get; set; }
    /// <summary> Текст письма </summary>
    public string Message { get; set; }
    /// <summary>  Адрес получателя </summary>
    public string Address { get; set; }

    /// <summary>
    /// Parameterless constructor kept for MsgPack deserialization.
    /// </summary>
    public JournalItemCustomData() { }

    public JournalItemCustomData(NotifyInfo notifyInfo, ItemContainer itemContainer, PreparedMessage message)
    {
      // The dictionaries are assigned by reference, not copied, so later changes to the container
      // or snapshots before serialization show up here.
      Props = itemContainer.Props;
      Parms = notifyInfo.SwitchPoint.SnapshotCurrent.Values;
      Message = message.Message;
      // A null address is stored as empty so the journal never holds a null recipient.
      Address = notifyInfo.SwitchPoint.Address ?? "";

      ParmTabular = notifyInfo.SwitchPoint.SnapshotTabular.Values;

      ParmFinal = notifyInfo.SwitchPoint.SnapshotFinal.Values;
    }
  }

  /// <summary> Базовый класс элемента журнала событий </summary>
  public abstract class JournalBaseItem
  {
    /// <summary> ID записи </summary>
    public long ID { get; set; }
    /// <summary> Дата и время события </summary>
    public DateTime DT { get; set; }
    /// <summary> Локальная дата и время события </summary>
    public DateTime DTLocal => DT.ToLocalTime();
    /// <summary> Имя устройства </summary>
    public string DeviceName { get; set; }
  }
  
  public class JournalEventItem : JournalBaseItem
  {
    public override string ToString()
    {
      // "G" gives the general date and short time pattern in the current culture, shown in local
      // time.
      return DTLocal.ToString("G") + " > " + DeviceName;
    }
  }
}
