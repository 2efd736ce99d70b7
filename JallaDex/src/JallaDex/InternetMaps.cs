/*
 * Keeps one access key per internet map service, saves these keys to a file and reads them back,
 * and copies them into the routing layer's shared GRFactory.LicenseKeys table. SaveToFile writes a
 * "[keys]" section with one "Key_<type>=<key>" line per entry, and ReadFromFile reads the same
 * names back into the entries it is given. Reading a file changes only the Key properties;
 * GRFactory.LicenseKeys changes only when UpdateCore is run on those entries. MapsViewer is the
 * maps module seen by the shell: it states which settings it supports and returns the settings
 * objects for each settings type and element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using AGInterfaces;
using GeoClasses;
using TKCommon;
using TKCommon.GeoRouting;

namespace JallaDex
{
	/// <summary>
	/// One entry for an internet map service: the caption shown to the user, an image and the
	/// access key, which starts empty.
	/// </summary>
	public class InternetServiceMapParam
	{
		public InternetServiceMapParam(InternetServiceMapType Type, string Caption, Image image)
		{
			this.mapType = Type;
			this.image = image;
			Key = string.Empty;
			this.Caption = Caption;
		}
		[Translatable]
		public string Caption
		{
			get;
			set;
		}
		public string Key
		{
			get;
			set;
		}

		/// <summary>
		/// Makes GRFactory.LicenseKeys match the entries: an empty key removes that service's slot
		/// and a filled key adds it or overwrites it. Only GOOGLE and YANDEX entries touch the
		/// table, and a null array does nothing. If two entries share a type, the later one
		/// decides, so GOOGLE "abc" then GOOGLE "" leaves no Google key.
		/// </summary>
		public static void UpdateCore(InternetServiceMapParam[] array)
		{
			if (array == null)
			{
				return;
			}
			for (int i = 0; i < array.Length; i++)
			{
				// A null key counts as empty, so the slot is removed rather than stored as an
				// empty key.
				if (string.IsNullOrEmpty(array[i].Key))
				{
					switch (array[i].mapType)
					{
					case InternetServiceMapType.GOOGLE:
						if (GRFactory.LicenseKeys.ContainsKey(GRType.Google))
						{
							GRFactory.LicenseKeys.Remove(GRType.Google);
						}
						break;
					case InternetServiceMapType.YANDEX:
						if (GRFactory.LicenseKeys.ContainsKey(GRType.Yandex))
						{
							GRFactory.LicenseKeys.Remove(GRType.Yandex);
						}
						break;
					}
				}
				else
				{
					switch (array[i].mapType)
					{
					case InternetServiceMapType.GOOGLE:
						if (!GRFactory.LicenseKeys.ContainsKey(GRType.Google))
						{
							GRFactory.LicenseKeys.Add(GRType.Google, array[i].Key);
						}
						else
						{
							GRFactory.LicenseKeys[GRType.Google] = array[i].Key;
						}
						break;
					case InternetServiceMapType.YANDEX:
						if (!GRFactory.LicenseKeys.ContainsKey(GRType.Yandex))
						{
							GRFactory.LicenseKeys.Add(GRType.Yandex, array[i].Key);
						}
						else
						{
							GRFactory.LicenseKeys[GRType.Yandex] = array[i].Key;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns false for a null or empty array and leaves the file untouched. Otherwise
		/// File.WriteAllLines replaces the whole file. Any exception is logged through
		/// shellProvider and gives false.
		/// </summary>
		public static bool SaveToFile(string path, InternetServiceMapParam[] array, IAutoGRAPHShell shellProvider)
		{
			if (array == null || array.Length == 0)
			{
				return false;
			}
			try
			{
				List<string> list = new List<string>();
				// The section header must come first so that the lines below it are found under
				// "keys" when the file is read.
				list.Add(INI_SECTION_KEYS);
				for (int i = 0; i < array.Length; i++)
				{
					InternetServiceMapParam internetServiceMapParam = array[i];
					// One line per entry in the "keys" section, as ReadFromFile reads it: "Key_" plus the type
					// name, "=", then the key, for example "Key_GOOGLE=abc". An empty key gives "Key_GOOGLE=".
					list.Add(string.Format("Key_{0}={1}", internetServiceMapParam.mapType.ToString(), internetServiceMapParam.Key));
				}
				File.WriteAllLines(path, list);
				return true;
			}
			catch (Exception ex)
			{
				shellProvider.Logger.LogError(ex.Message, new object[0]);
				return false;
			}
		}

		/// <summary>
		/// Sets each entry's Key in place from the "keys" section, looking it up by "Key_" plus the
		/// type name. It returns true when no exception is thrown and false for a null or empty
		/// array. Errors are logged like SaveToFile.
		/// </summary>
		public static bool ReadFromFile(string path, InternetServiceMapParam[] array, IAutoGRAPHShell shellProvider)
		{
			if (array == null || array.Length == 0)
			{
				return false;
			}
			try
			{
				MapsIniFile mapsIniFile = new MapsIniFile(path);
				for (int i = 0; i < array.Length; i++)
				{
					InternetServiceMapParam internetServiceMapParam = array[i];
					internetServiceMapParam.Key = mapsIniFile.GetParam("keys", string.Format("Key_{0}", internetServiceMapParam.mapType.ToString()));
				}
				return true;
			}
			catch (Exception ex)
			{
				shellProvider.Logger.LogError(ex.Message, new object[0]);
				return false;
			}
		}

		public Image image;

		/// <summary>
		/// Chooses both the key name in the file and the GRType slot that UpdateCore fills.
		/// </summary>
		internal InternetServiceMapType mapType;

		public const string IniFileName = "MapInternetServices.ini";

		private const string INI_SECTION_KEYS = "[keys]";
	}
	[ModuleInfo("Maps", "Basic", "Module for working with maps", "MapsViewer", false)]
	public class MapsViewer : IViewer, IAutoGRAPHModule, IWebProvider
	{
		public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
		}
		/// <summary>
		/// General is supported for every element, while Common and Individual are supported only
		/// for Track. Every other settings type gives false, so for example Individual with Device
		/// is unsupported here.
		/// </summary>
		bool IWebProvider.IsSupportSettings(SettingsType type, ElementType element)
		{
			if (type != SettingsType.General)
			{
				if (type == SettingsType.Common || type == SettingsType.Individual)
				{
					return element == ElementType.Track;
				}
				return false;
			}
			return true;
		}
		IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element)
		{
			SettingsType settingsType = types;
			// General returns the map panel settings whatever the element is.
			if (settingsType == SettingsType.General)
			{
				return new IAutoGRAPHSettings[]
				{
					new setModulMap()
				};
			}
			// The windows ask for the class's settings (Common) and the module's (Individual): for the module itself
			// (Options) and for a device (its common map settings and the module's own for it).
			switch (settingsType)
			{
			case SettingsType.Common:
				if (element == ElementType.Options)
				{
					return new IAutoGRAPHSettings[]
					{
						new setModuleCommon()
					};
				}
				if (element == ElementType.Device)
				{
					return new IAutoGRAPHSettings[]
					{
						new setModuleMapsCommonDevice()
					};
				}
				// the shell asks the panel's (view) settings as the common ones of CommonSetts: they are the General ones
				if (element == ElementType.CommonSetts)
					return ((IAutoGRAPHModule)this).GetSettingsObject(shellProvider, SettingsType.General, element);
				// Any other element under Common has no settings object, and null is returned.
				return null;
			case SettingsType.Individual:
				if (element == ElementType.Options)
				{
					return new IAutoGRAPHSettings[]
					{
						new setModuleIndividual()
					};
				}
				if (element == ElementType.Device)
				{
					return new IAutoGRAPHSettings[]
					{
						new setModuleMapsDevice()
					};
				}
				return null;
			default:
				return null;
			}
		}
		void IAutoGRAPHModule.ImportSettings(ElementType element, string ident, Dictionary<string, string> param, object sdev, object splace, ref object ddev, ref object dpl, ref object sdat, ref object ddat, int calculate_id)
		{
		}
		void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
		{
		}
		/// <summary>
		/// Maps each selector or player interface to the factory name of the settings class to use,
		/// always with an empty first item. For any other type it returns null.
		/// </summary>
		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
		{
			if (type == typeof(IDeviceSelector))
			{
				return new Tuple<string, string>(string.Empty, setModuleIndividual.FactoryName);
			}
			if (type == typeof(IGeoFenceSelector))
			{
				return new Tuple<string, string>(string.Empty, setModuleGeoFenceViewer.FactoryName);
			}
			if (type == typeof(ITripsSelector))
			{
				return new Tuple<string, string>(string.Empty, setModulMap.FactoryName);
			}
			if (type == typeof(IViewersPlayer))
			{
				return new Tuple<string, string>(string.Empty, setModulMap.FactoryPlayerName);
			}
			return null;
		}
		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> errors, Guid senderGuid)
		{
			// Always reports the object as not valid and hands it back unchanged. The errors list
			// is not filled.
			return new SettingsValidateResult(false, settingsObject);
		}
		public virtual void Close(IAutoGRAPHShell shellProvider)
		{
		}
		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid ident)
		{
			// Returns null rather than an empty sequence, so callers must check for null before
			// enumerating.
			return null;
		}
		public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeTypes, Guid senderGuid)
		{
		}
	}
}
