using System;
using static TaskInfo.StartConfigDevice;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace TaskInfo
{
	/// <summary>
	///  Класс определения параметров порта
	/// </summary>
	[Serializable]
	public class ConfigInterfaceRs232
	{
		/// <summary>
		/// Скорость для обмена
		/// </summary>
		public int BaudRateRS232 = 115200;
		/// <summary>
		/// Управление обменом RS232
		/// </summary>
		public TypeRS232Mode typeRS232Mode;
		/// <summary>
		/// Формат
		///  0 - "Старт бит - 8бит данных - стоп бит"
		///  1 -  "Старт бит - 7бит данных - бит четности - стоп бит".
		/// </summary>
		public int FormatRS232;


		/// <summary>
		/// Сериализовать класс
		/// </summary>
		/// <param name="сonfigInterfaceRs232"></param>
		/// <returns></returns>
		public static string Serialize(ConfigInterfaceRs232 сonfigInterfaceRs232)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInterfaceRs232));
				MemoryStream ms = new MemoryStream();
				ser.Serialize(ms, сonfigInterfaceRs232);
				byte[] buffer = ms.ToArray();
				ms.Close();
				ms = null;
				return Convert.ToBase64String(buffer);
			}
			catch
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Десериализовать класс
		/// </summary>
		/// <param name="strClass"></param>
		/// <returns></returns>
		public static ConfigInterfaceRs232 DeSerialize(string strClass)
		{
			try
			{
				byte[] buffer = Convert.FromBase64String(strClass);
				System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInterfaceRs232));
				MemoryStream mem = new MemoryStream(buffer);
				ConfigInterfaceRs232 runningPageGoneObj = ser.Deserialize(mem) as ConfigInterfaceRs232;
				mem.Close();
				mem = null;
				return runningPageGoneObj;
			}
			catch
			{
				return null;
			}
		}
	}
}
