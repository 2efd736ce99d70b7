/*
 * Defines XML-serializable data classes for a phone book, a task header, stop announcements,
 * navigator messages and template parameters, with static helpers that convert the first four to
 * and from text, bytes or files. Every helper builds a new XmlSerializer over the class's public
 * fields, so no state is shared between calls or types. CommonPhoneBook wraps its XML in Base64,
 * while TransportStopsParam and AGNavigatorMessage use plain XML strings and TaskHeaderItem uses a
 * MemoryStream or a file. Most helpers swallow exceptions and return null or String.Empty, so
 * callers must check results; TaskHeaderItem's writers let exceptions propagate.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TaskInfo
{
  [Serializable]
  public class CommonPhoneBook
  {
    public bool IsRandomNumber;
    public bool IsOutputCall;

    public ItemPhoneBook[] arrayItemPhoneBook;

    /// <summary>
    /// XmlSerializer calls this constructor when reading, so a document lacking these elements
    /// leaves both flags true and the array null.
    /// </summary>
    public CommonPhoneBook()
    {
      IsRandomNumber = true;
      IsOutputCall = true;
      arrayItemPhoneBook = null;
    }

    /// <summary>
    /// The output-call flag comes before the random-number flag here, the reverse of the field
    /// declaration order.
    /// </summary>
    public CommonPhoneBook(
bool IsOutputCall, 
bool IsRandomNumber, 
ItemPhoneBook[] arrayItemPhoneBook)
    {
      this.IsOutputCall = IsOutputCall;
      this.arrayItemPhoneBook = arrayItemPhoneBook;
      this.IsRandomNumber = IsRandomNumber;
    }

    /// <summary>
    /// Writes XML into memory, then Base64-encodes the bytes, so the returned text holds only
    /// Base64 characters; any failure returns String.Empty instead of throwing.
    /// </summary>
    public static string Serialize(CommonPhoneBook commonPhoneBook)
    {
      try
      {
        XmlSerializer xmserial = new XmlSerializer(typeof(CommonPhoneBook));
        MemoryStream stream = new MemoryStream();
        xmserial.Serialize(stream, commonPhoneBook);
        byte[] array = stream.ToArray();
        stream.Close();
        stream = null;
        return Convert.ToBase64String(array);
      }
      catch
      {
        return String.Empty;
      }
    }

    /// <summary>
    /// Reverses Serialize: Base64 decode first, then XML read. A null string, bad Base64 or invalid
    /// XML all end in the catch and return null.
    /// </summary>
    public static CommonPhoneBook DeSerialize(string strClass)
    {
      try
      {
        byte[] pdata = Convert.FromBase64String(strClass);
        XmlSerializer xmserial = new XmlSerializer(typeof(CommonPhoneBook));
        MemoryStream stream = new MemoryStream(pdata);
        CommonPhoneBook ch = (CommonPhoneBook)xmserial.Deserialize(stream);
        stream.Close();
        stream = null;
        return ch;
      }
      catch
      {
        return null;
      }
    }

  }

  [Serializable]
  public class TaskHeaderItem
  {
    public string name;
    public string description;
    public DateTime beginTime;
    public DateTime endTime;
    public bool IsStrictOrderTask;// строгий порядок заявок
    public bool IsStrictRouteLine;// строгий маршрут?
    public bool IsDeleteEndTime;// удалять  время выполнения для неавертых заявок?

    /// <summary>
    /// beginTime and endTime are not set by either constructor, so they stay at DateTime.MinValue
    /// until assigned.
    /// </summary>
    public TaskHeaderItem()
    {
      description = String.Empty;
      IsStrictOrderTask = false;
      name = String.Empty;
      IsStrictRouteLine = false;
      IsDeleteEndTime = false;
    }

    public TaskHeaderItem(string name)
    {
      this.name = name;
      IsDeleteEndTime = false;
      IsStrictRouteLine = false;
      IsStrictOrderTask = false;
      description = String.Empty;
    }

    /// <summary>
    /// The stream is returned open and positioned after the written XML; the caller owns it and
    /// must dispose it.
    /// </summary>
    public static MemoryStream Serialize(TaskHeaderItem taskHeaderItem)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(TaskHeaderItem));
      MemoryStream fileStream = new MemoryStream();
      serializer.Serialize(fileStream, taskHeaderItem);
      return fileStream;
    }

    /// <summary>
    /// Overwrites any existing file at fullpath. ToArray copies the whole buffer regardless of
    /// stream position, and errors from serializing or writing reach the caller.
    /// </summary>
    public static void Serialize(string fullpath, TaskHeaderItem taskHeaderItem)
    {
      using (MemoryStream stream = Serialize(taskHeaderItem))
        File.WriteAllBytes(fullpath, stream.ToArray());
    }

    /// <summary>
    /// A missing file, locked file or invalid XML all return null.
    /// </summary>
    public static TaskHeaderItem DeSerialize(string fullpath)
    {
      try
      {
        Stream fileStream = new FileStream(fullpath, FileMode.Open);
        XmlSerializer serializer = new XmlSerializer(typeof(TaskHeaderItem));
        TaskHeaderItem thi = (TaskHeaderItem)serializer.Deserialize(fileStream);
        fileStream.Close();
        fileStream = null;
        return thi;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Reads from the stream's current position and leaves the stream open; closing it stays with
    /// the caller.
    /// </summary>
    public static TaskHeaderItem DeSerialize(Stream fileStream)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(TaskHeaderItem));
        return (TaskHeaderItem)serializer.Deserialize(fileStream);
      }
      catch
      {
        return null;
      }
    }
  }

  [Serializable]
  public class TransportStopsParam
  {
    /// <summary>
    /// Initialized inline so a new instance starts with an empty list rather than null.
    /// </summary>
    public List<AnnouncementParam> listAnnouncement = new List<AnnouncementParam>();
    public int indexTransportStops;

    /// <summary>
    /// Expects raw XML text, not Base64 as CommonPhoneBook.DeSerialize does; any failure returns
    /// null.
    /// </summary>
    public static TransportStopsParam DeSerialize(string strClass)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(TransportStopsParam));
        TextReader reader = new StringReader(strClass);
        TransportStopsParam tsp = (TransportStopsParam)serializer.Deserialize(reader);
        reader.Close();
        reader = null;
        return tsp;
      }
      catch
      {
        return null;
      }
    }

  }

  [Serializable]
  public class AnnouncementParam
  {
    public string nameFile;
  }

  [Serializable]
  public class AGNavigatorMessage
  {
    public int type;
    public Guid guid;
    public string[] message;
    public double Lat;
    public double Lng;
    public double Speed;
    public DateTime dateTime;
    public string sender;
    public int serialNumber;

    /// <summary>
    /// XmlSerializer uses this constructor, so Guid.Empty and -1 remain when the XML omits those
    /// elements.
    /// </summary>
    public AGNavigatorMessage()
    {
      guid = Guid.Empty;
      serialNumber = -1;
    }

    /// <summary>
    /// Assigns a newly generated Guid, zero position and speed, and serialNumber -1.
    /// </summary>
    public AGNavigatorMessage(
int type, 
string[] message, 
string sender, 
DateTime dateTime)
    {
      this.type = type;
      this.message = message;
      this.sender = sender;
      this.dateTime = dateTime;
      Lng = Lat = Speed = 0;
      serialNumber = -1;
      guid = Guid.NewGuid();
    }

    public AGNavigatorMessage(
int type, 
string[] message, 
string sender, 
DateTime dateTime, 
double Lat, 
double Lng, 
double Speed)
    {
      this.type = type;
      this.message = message;
      this.sender = sender;
      this.dateTime = dateTime;
      this.Lat = Lat;
      this.Lng = Lng;
      this.Speed = Speed;
      serialNumber = -1;
      guid = Guid.NewGuid();
    }

    /// <summary>
    /// Only this overload keeps a supplied guid and serialNumber instead of generating a new Guid
    /// and setting -1.
    /// </summary>
    public AGNavigatorMessage(
int type, 
string[] message, 
string sender, 
DateTime dateTime, 
double Lat, 
double Lng, 
double Speed, 
Guid guid, 
int serialNumber)
    {
      this.type = type;
      this.message = message;
      this.sender = sender;
      this.dateTime = dateTime;
      this.Lat = Lat;
      this.Lng = Lng;
      this.Speed = Speed;
      this.guid = guid;
      this.serialNumber = serialNumber;
    }

    /// <summary>
    /// Serializing through a StringWriter makes the XML declaration state utf-16 encoding; a
    /// failure returns String.Empty.
    /// </summary>
    public static string Serialize(AGNavigatorMessage agNavigatorMessage)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(AGNavigatorMessage));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, agNavigatorMessage);
        string s = writer.ToString();
        writer.Close();
        writer = null;
        return s;
      }
      catch
      {
        return String.Empty;
      }
    }

    /// <summary>
    /// The empty catch below falls through to the final return, so invalid or null input yields
    /// null.
    /// </summary>
    public static AGNavigatorMessage DeSerialize(string strClass)
    {
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(AGNavigatorMessage));
        TextReader reader = new StringReader(strClass);
        AGNavigatorMessage am = (AGNavigatorMessage)serializer.Deserialize(reader);
        reader.Close();
        reader = null;
        return am;
      }
      catch
      {
      }
      return null;
    }
  }

  public class TemplateParameters
  {
    public string group;
    public string template;

    public TemplateParameters()
    {
    }

    public TemplateParameters(string group, string template)
    {
      this.group = group;
      this.template = template;
    }
  }
}
