using System;
using static TaskInfo.StartConfigDevice;
using System.Linq;
using System.Xml.Serialization;
using System.Text;

namespace TaskInfo
{
	/// <summary>
	/// Класс управления протоколом контрольного устройства
	/// </summary>
	public class ConfigDeviceParam
	{
		//**********************************
		// Константы для настроек параметров соединения и сервера
		//**********************************
		//  Настройки SERVER1
		// $AGNSERVER1=IsPassword,UrlSerever,PortSerever♞
		public const string constAGNSERVER1 = @"$AGNSERVER1";
		//Получить настройки SERVER1
		// $AGNGETSERVER1=IsPassword♞
		public const string constAGNGETSERVER1 = @"$AGNGETSERVER1";

		//  Настройки APN1
		public const string constAGNAPN1 = @"$AGNAPN1";
		//Получить настройки APN1
		public const string constAGNGETAPN1 = @"$AGNGETAPN1";

		// Сохранить текущие конфигурационные данные
		public const string constAGNSAVECONFIG = @"$AGNSAVECONFIG";

		//  Настройки питания модема
		public const string constAGNMODEMPOWER = @"$AGNMODEMPOWER";
		//Получить настройки питания модема
		public const string constAGNGETMODEMPOWER = @"$AGNGETMODEMPOWER";

		//  Настройки SIMPIN1
		public const string constAGNSIMPIN1 = @"$AGNSIMPIN1";
		public const string constAGNGETSIMPIN1 = @"$AGNGETSIMPIN1";

		// Настройки логирования на устройстве
		public const string constAGNLOG = @"$AGNLOG";
		// Получить настройки логирования на устройстве
		public const string constAGNGETLOG = @"$AGNGETLOG";

		// Получить журнал сообщений
		public const string constAGNGETMESSAGELOG = @"$AGNGETMESSAGELOG";
		public const string constAGNGETMESSAGELISTLOG = @"$AGNGETMESSAGELISTLOG";
		// Получить журнал RS485
		public const string constAGNGETRS485LOG = @"$AGNGETRS485LOG";
		public const string constAGNGETRS485LISTLOG = @"$AGNGETRS485LISTLOG";
        // Получить журнал 1WIRE
        public const string constAGNGET1WIRELOG = @"$AGNGET1WIRELOG";
        public const string constAGNGET1WIRELISTLOG = @"$AGNGET1WIRELISTLOG";
		// Получить журнал Common
		public const string constAGNGETCOMMONLOG = @"$AGNGETCOMMONLOG";
		public const string constAGNGETCOMMONLISTLOG = @"$AGNGETCOMMONLISTLOG";
		// Получить журнал Call
		public const string constAGNGETCALLLOG = @"$AGNGETCALLLOG";
		public const string constAGNGETCALLLISTLOG = @"$AGNGETCALLLISTLOG";
		// Получить журнал GPS
		public const string constAGNGETGPSLOG = @"$AGNGETGPSLOG";
		public const string constAGNGETGPSLISTLOG = @"$AGNGETGPSLISTLOG";
		// Получить журнал GNSS
		public const string constAGNGETGPSEXTLOG = @"$AGNGETGPSEXTLOG";
		public const string constAGNGETGPSEXTLISTLOG = @"$AGNGETGPSEXTLISTLOG";
		// Получить журнал Can
		public const string constAGNGETCANLOG = @"$AGNGETCANLOG";
		public const string constAGNGETCANLISTLOG = @"$AGNGETCANLISTLOG";
		// Получить журнал GSM
		public const string constAGNGETGSMLOG = @"$AGNGETGSMLOG";
		public const string constAGNGETGSMLISTLOG = @"$AGNGETGSMLISTLOG";

		// Cохранить настройки PasswordSettings
		public const string constAGNSETPASSWORDSETTINGS = @"$AGNSETPASSWORDSETTINGS";

		// Сброс всех настроек PasswordSettings
		public const string constAGNRESETPASSWORDSETTINGS = @"$AGNRESETPASSWORDSETTINGS";

		// Получить серийный номер
		public const string constAGNGETVERSIONSERIAL = @"$AGNGETVERSIONSERIAL";

		// Установить телефонную книгу
		public const string constAGNSETPHONEBOOK = @"$SETPHONEBOOK";

		// Получить телефонную книгу
		public const string constAGNGETPHONEBOOK = @"$AGNGETPHONEBOOK";

		// Получить скриншот панель
		public const string constAGNGETSCREENSHOT = @"$AGNGETSCREENSHOT";

		// Команда сброса устройства 
		public const string constAGNRESETDEVICE = @"$AGNRESETDEVICE";
		
		//**********************************
		// Константы для управления контентом GSM 
		//**********************************

		public const string constAGNGSMCONTENT = @"$AGNGSMCONTENT";
		public const string constAGNGETGSMCONTENT = @"$AGNGETGSMCONTENT";

		//**********************************
		// Константы для настроек данных RS485
		//**********************************
		// Конфигурация RS485
		public const string constAGNSETCONFIGLLS8 = @"$AGNSETLLS8";

		// Получить конфигурацию RS485
		public const string constAGNGETCONFIGLLS8 = @"$AGNGETCONFIGLLS8";

		// Запросить данные датчиков уровня топлива
		public const string constAGNGETLLS8 = @"$AGNGETLLS8";

		//**********************************
		// Константы для настроек показателей на главном экране
		//**********************************
		// Установить
		public const string constAGNSETMAINSCREEN1 = @"$AGNSETMAINSCREEN1";

		// Получить
		public const string constAGNGETMAINSCREEN1 = @"$AGNGETMAINSCREEN1";

		//**********************************
		// Константы для настроек показателей на экраане состояния
		//**********************************
		// Установить
		public const string constAGNSETSTATUSSCREEN = @"$AGNSETSTATUSSCREEN";
		//  Получить
		public const string constAGNGETSTATUSSCREEN = @"$AGNGETSTATUSSCREEN";

		//**********************************
		// Константы для записи адреса 1WIRE
		//**********************************
		// Получить текущий адрес 1WIRE
		public const string constAGNGET1WIREADDRESS = @"$AGNGET1WIREADDRESS";
		// Установить адрес 1WIRE
		public const string constAGNSET1WIREADDRESS = @"$AGNSET1WIREADDRESS";
		// Считывание температурных датчиков в память устройства
		public const string constAGNREAD1WIREADDRESS = @"$AGNREAD1WIREADDRESS";

		//**********************************
		// Константы для настроек показателей Запрос на устройство параметров термометров, подключенных к шине 1Wire
		//**********************************
		// Получить
		public const string constAGNGETTERM1WIRE8 = @"$AGNGETTERM1WIRE8";

		//**********************************
		// Константы для настроек общих настроек прибора
		//**********************************
		// Установить
		public const string constAGNSETGENERALDEVICESETTINGS = @"$AGNSETGENERALDEVICESETTINGS";
		//  Получить
		public const string constAGNGETGENERALDEVICESETTINGS = @"$AGNGETGENERALDEVICESETTINGS";

		//**********************************
		// Константы для настроек Конфигурации канала RS232
		//**********************************
		// Установить
		public const string constAGNSETRS232MODE = @"$AGNSETRS232MODE";
		//  Получить
		public const string constAGNGETRS232MODE = @"$AGNGETRS232MODE";


		//**********************************
		// Константы для записи настроек по CAN-шине
		//**********************************
		// Получить текущую конфигурацию
		public const string constAGNGETCONFIGCAN = @"$AGNGETCONFIGCAN";
		// Установить конфигурацию
		public const string constAGNSETCONFIGCAN = @"$AGNSETCONFIGCAN";

		#region "Методы доступа к SERVER1"

		/// <summary>
		/// Получить строку для настроек клиента сервера
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="urlSerever"></param>
		/// <param name="portSerever"></param>
		/// <returns></returns>
		public static string GetServer1Gonfig(string passwordSettings, string urlSerever, int portSerever)
		{
			return constAGNSERVER1 + "=" + passwordSettings + "," + urlSerever + "," + portSerever.ToString() + "♞";
		}
		
		/// <summary>
		/// Получить строку контроля корректности и получения параметров настроек сервера
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetServer1Gonfig(string passwordSettings)
		{
			return constAGNGETSERVER1 + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к АРN1"

		/// <summary>
		/// Получить строку для настроек подключения к точке доступа оператора сети
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="apn"></param>
		/// <param name="name"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public static string GetApn1Gonfig(string passwordSettings, string apn, string name, string password)
		{
			return constAGNAPN1 + "=" + passwordSettings + "," + apn + "," + name + "," + password + "♞";
		}
		
		/// <summary>
		///  Получить строку контроля корректности и получения параметров настроек точки доступа оператора сети
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetApn1Gonfig(string passwordSettings)
		{
			return constAGNGETAPN1 + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к настройман питания модема"

		/// <summary>
		/// Получить строку для настройки питания модема
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="IsGsm"></param>
		/// <param name="IsUseGsm"></param>
		/// <returns></returns>
		public static string GetModemPowerGonfig(string passwordSettings, bool IsGsm, bool IsUseGsm)
		{
			return constAGNMODEMPOWER + "=" + passwordSettings + "," + IsGsm.ToString() + "," + IsUseGsm.ToString() + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения параметров настройки питания модема
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetModemPowerGonfig(string passwordSettings)
		{
			return constAGNGETMODEMPOWER + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к SimPin"

		/// <summary>
		/// Получить строку для настроек доступа по PIN коду
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="pin"></param>
		/// <returns></returns>
		public static string GetSimPin1Gonfig(string passwordSettings, string pin)
		{
			return constAGNSIMPIN1 + "=" + passwordSettings + "," + pin + "♞";
		}
		
		/// <summary>
		/// Получить строку контроля корректности и получения настроек доступа по PIN коду
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetSimPin1Gonfig(string passwordSettings)
		{
			return constAGNGETSIMPIN1 + "=" + passwordSettings + "♞";
		}

		#endregion


		#region "Методы доступа к настройкам сохранения лога"

		/// <summary>
		/// Получить строку для настроек сохранения лога
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="IsLogPosts"></param>
		/// <param name="IsLogGpsInside"></param>
		/// <param name="IsLogGsm"></param>
		/// <param name="IsLogCall"></param>
		/// <param name="IsLogRs485"></param>
		/// <param name="IsLog1Wire"></param>
		/// <param name="IsLogGpsExternal"></param>
		/// <returns></returns>
		public static string GetLogGonfig(string passwordSettings, bool IsLogPosts, bool IsLogGpsInside, bool IsLogGsm,
			bool IsLogCall, bool IsLogRs485, bool IsLog1Wire, bool IsLogGpsExternal, bool IsLogCan)
		{
			return constAGNLOG + "=" + passwordSettings + "," + IsLogPosts.ToString() + "," + IsLogGpsInside.ToString()
			 + "," + IsLogGsm.ToString() + "," + IsLogCall.ToString() + "," + IsLogRs485.ToString() + "," + IsLog1Wire.ToString()
			 + "," + IsLogGpsExternal.ToString() + "," + IsLogCan.ToString() + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения настроек сохранения лога
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetLogGonfig(string passwordSettings)
		{
			return constAGNGETLOG + "=" + passwordSettings + "♞";
		}
		#endregion

		#region "Методы получения телефонной книги"
		/// <summary>
		/// Получить строку для установки телефонной книги
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="IsOutputCall"></param>
		/// <param name="IsRandomNumber"></param>
		/// <param name="arrayItemPhoneBook"></param>
		/// <returns></returns>
		public static string GetPhoneBookGonfig(string passwordSettings, bool IsOutputCall, bool IsRandomNumber, ItemPhoneBook[] arrayItemPhoneBook)
		{
			CommonPhoneBook commonPhoneBook = new CommonPhoneBook(IsOutputCall, IsRandomNumber, arrayItemPhoneBook);
			return constAGNSETPHONEBOOK + "=" + passwordSettings + "," + CommonPhoneBook.Serialize(commonPhoneBook) + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения телефонной книги 
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetPhoneBookGonfig(string passwordSettings)
		{
			return constAGNGETPHONEBOOK + "=" + passwordSettings + "♞";
		}
		#endregion


		#region "Методы для управления контентом GSM "

		/// <summary>
		/// Получить строку для управления контентом GSM 
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="apiKeyYandexLoc"></param>
		/// <param name="IsLoadTile"></param>
		/// <param name="IsLoadRoute"></param>
		/// <param name="IsLoadGsmLoc"></param>
		/// <returns></returns>
		public static string GetGsmContentGonfig(string passwordSettings, bool IsLoadTile, bool IsLoadRoute, bool IsLoadGsmLoc,
			string apiKeyYandexLoc, bool IsLoadLocToYandex)
		{
			string apiKeyYandexLocBase64 = string.Empty;
			if (!string.IsNullOrEmpty(apiKeyYandexLoc))
			{
				apiKeyYandexLocBase64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(apiKeyYandexLoc));
			}
			return constAGNGSMCONTENT + "=" + passwordSettings + "," + IsLoadTile.ToString() + "," + IsLoadRoute.ToString()
				+ "," + IsLoadGsmLoc.ToString() + "," + apiKeyYandexLocBase64 + "," + IsLoadLocToYandex.ToString() + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения конфигурации управления контентом GSM
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetGsmContentGonfig(string passwordSettings)
		{
			return constAGNGETGSMCONTENT + "=" + passwordSettings + "♞";
		}

		#endregion


		#region "Комманда сохранения конфигурации"

		/// <summary>
		/// Получить строку для выполнения команды сохранения конфигурации
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetSaveGonfig(string passwordSettings)
		{
			return constAGNSAVECONFIG + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к настройкам RS485"

		/// <summary>
		/// Получить строку для настройки интерфейса считывания датчиков
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="configInterfaceRs485"></param>
		/// <returns></returns>
		public static string GetLlsGonfig(string passwordSettings, ConfigInterfaceRs485 configInterfaceRs485)
		{
			return constAGNSETCONFIGLLS8 + "=" + passwordSettings + "," + ConfigInterfaceRs485.Serialize(configInterfaceRs485) + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения настроек интерфейса считывания датчиков
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetLlsGonfig(string passwordSettings)
		{
			return constAGNGETCONFIGLLS8 + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к настройкам CAN"

		/// <summary>
		/// Получить строку для настройки интерфейса считывания CAN
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="configInterfaceCan"></param>
		/// <returns></returns>
		public static string GetCanGonfig(string passwordSettings, ConfigInterfaceCan configInterfaceCan)
		{
			return constAGNSETCONFIGCAN + "=" + passwordSettings + "," + ConfigInterfaceCan.Serialize(configInterfaceCan) + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения настроек интерфейса считывания CAN
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetCanGonfig(string passwordSettings)
		{
			return constAGNGETCONFIGCAN + "=" + passwordSettings + "♞";
		}
		#endregion

		#region "Методы доступа к настройкам главного экрана"

		/// <summary>
		/// Получить строку для установки компоновки закладки основного экрана
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="indicatorsScreenParamMain"></param>
		/// <returns></returns>
		public static string GetMainScreen1Gonfig(string passwordSettings, IndicatorsScreenParamMain indicatorsScreenParamMain)
		{
			return constAGNSETMAINSCREEN1 + "=" + passwordSettings + "," + IndicatorsScreenParamMain.Serialize(indicatorsScreenParamMain) + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения компоновки закладки основного экрана
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetMainScreen1Gonfig(string passwordSettings)
		{
			return constAGNGETMAINSCREEN1 + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к экрану состояния"

		/// <summary>
		/// Получить строку для установки настроек закладки экрана состояния
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="typeStatusList"></param>
		/// <param name="IsSendDataChangeStatus"></param>
		/// <returns></returns>
		public static string GetStatusScreenGonfig(string passwordSettings, TypeStatusList typeStatusList, bool IsSendDataChangeStatus)
		{
			return constAGNSETSTATUSSCREEN + "=" + passwordSettings + "," + ((int)typeStatusList).ToString() + "," + IsSendDataChangeStatus.ToString() + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения настроек закладки экрана состояния
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetStatusScreenGonfig(string passwordSettings)
		{
			return constAGNGETSTATUSSCREEN + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы для записи адреса 1WIRE"
		public static string Get1WireAddress(string passwordSettings)
		{
			return constAGNGET1WIREADDRESS + "=" + passwordSettings + "♞";

		}
		public static string Set1WireAddress(string passwordSettings, bool IsOneThermometer, Config1Wire[] arrayConfig1Wire, bool IsReadAnyIButton,
			Config1Wire[] arrayIButton)
		{

			ConfigInterface1Wire configInterface1Wire = new ConfigInterface1Wire();
			configInterface1Wire.IsOneThermometer = IsOneThermometer;
			configInterface1Wire.arrayConfig1Wire = arrayConfig1Wire;
			configInterface1Wire.IsReadAnyIButton = IsReadAnyIButton;
			configInterface1Wire.arrayIButton = arrayIButton;
			
			return constAGNSET1WIREADDRESS + "=" + passwordSettings + "," + ConfigInterface1Wire.Serialize(configInterface1Wire) + "♞";
		}

		public static string Set1WireAddress(string passwordSettings)
		{
			return constAGNREAD1WIREADDRESS + "=" + passwordSettings + "♞";
		}
		#endregion

		#region "Конвертация HEX строки в байты и Bytes в HEX "

		/// <summary>
		/// быстрый конвертер HexString в массив байт и для этого применяется следующий код:
		/// </summary>
		/// <param name="hex"></param>
		/// <returns></returns>
		public static byte[] HexStringToBytes(string hex)
		{
			try
			{
				return
				Enumerable.Range(0, hex.Length).Where(x => 0 == x % 2)
				.Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// быстрый конвертер Bytes в массив HexString и для этого применяется следующий код:
		/// </summary>
		/// <param name="ba"></param>
		/// <returns></returns>
		public static string BytesToHexString(byte[] ba)
		{
			StringBuilder hex = new StringBuilder(ba.Length * 2);
			foreach (byte b in ba)
			{
				hex.AppendFormat(@"{0:x2}", b);
			}
			return hex.ToString();
		}
 
		#endregion

		#region "Методы доступа к настройкам общих настроек прибора"

		/// <summary>
		/// Получить строку для установки настроек общих настроек прибора
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="allowPossibilityDeviceShutdown"></param>
		/// <param name="IsDeletePosts"></param>
		/// <param name="IsDeleteTasks"></param>
		/// <param name="IsAlertIButton"></param>
		/// <param name="IntervalAlertIButton"></param>
		/// <returns></returns>
		public static string GetConfigGeneralDeviceSettings(string passwordSettings, bool allowPossibilityDeviceShutdown,
			bool IsDeletePosts, bool IsDeleteTasks, bool IsAlertIButton, int IntervalAlertIButton)
		{
			return constAGNSETGENERALDEVICESETTINGS + "=" + passwordSettings + "," + allowPossibilityDeviceShutdown.ToString() + "," +
				IsDeletePosts.ToString() + "," + IsDeleteTasks.ToString() + "," +
				IsAlertIButton.ToString() + "," + IntervalAlertIButton.ToString() + "♞";
		}

		/// <summary>
		/// Получить строку контроля корректности и получения настроек общих настроек прибора
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetConfigGeneralDeviceSettings(string passwordSettings)
		{
			return constAGNGETGENERALDEVICESETTINGS + "=" + passwordSettings + "♞";
		}

		#endregion

		#region "Методы доступа к настройкам канала RS232"

		/// <summary>
		/// Получить строку для установки настроек канала RS232
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <param name="BaudRateRS232"></param>
		/// <param name="typeRS232Mode"></param>
		/// <param name="FormatRS232"></param>
		/// <returns></returns>
		public static string GetModeRs232(string passwordSettings, int BaudRateRS232, TypeRS232Mode typeRS232Mode, int FormatRS232)
		{
			ConfigInterfaceRs232 сonfig232 = new ConfigInterfaceRs232();
			сonfig232.BaudRateRS232 = BaudRateRS232;
			сonfig232.typeRS232Mode = typeRS232Mode;
			сonfig232.FormatRS232 = FormatRS232;
			return constAGNSETRS232MODE + "=" + passwordSettings + "," + ConfigInterfaceRs232.Serialize(сonfig232) + "♞";
		}

		/// <summary>
		/// Ползить строку получения настроек канала RS232
		/// </summary>
		/// <param name="passwordSettings"></param>
		/// <returns></returns>
		public static string GetModeRs232(string passwordSettings)
		{
			return constAGNGETRS232MODE + "=" + passwordSettings + "♞";
		}

				#endregion

	}
}
