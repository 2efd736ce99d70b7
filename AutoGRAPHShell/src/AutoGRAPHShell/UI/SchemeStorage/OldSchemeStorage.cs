using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using KML;
using NLog;

namespace AutoGRAPHShell.UI.SchemeStorage
{
	public partial class OldSchemeStorage : SchemeStorageBase
	{
		protected readonly IStorage Storage;
		protected const string SecurityFileSuffix = ".security.xml";
		private readonly TimeSpan _timeout = TimeSpan.FromSeconds(10);
		private readonly List<AGScheme> _cachedSchemes = new List<AGScheme>();
		private DateTime _lastUpdate = DateTime.MinValue;

		public OldSchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator) : base(logger, fullSchemeFileNameGenerator)
		{
			Storage = storage;
		}

		/// <summary>
		/// Получить список всех схем в хранилище
		/// </summary>
		public override IEnumerable<AGScheme> GetSchemes()
		{
			lock (_cachedSchemes)
			{
				// Кэш считается свежим только после чтения всех файлов схем
				_lastUpdate = DateTime.MinValue;
				_cachedSchemes.Clear();

				foreach (var fileName in EnumSchemeFiles(FullSchemeFileNameGenerator.SchemesDir))
				{
					Logger.Debug(@"Инициализация новой системы: " + Path.GetFileName(fileName));
					AGScheme newItem;
					try
					{
						newItem = GetAgScheme(fileName);
						if (newItem.Created == DateTime.MinValue)
							continue;

						var eqScheme = _cachedSchemes.FirstOrDefault(x => x.GUID == newItem.GUID);
						if (eqScheme != null)
						{
							Logger.Error(@"Для схемы с названием {0} уже есть схема {1} c идентификатором {2}", newItem.Name, eqScheme.Name);
							continue;
						}
					}
					catch (Exception ex)
					{
						Logger.Error(ex, fileName);
						continue;
					}

					_cachedSchemes.Add(newItem);
					yield return newItem;
				}
				_lastUpdate = DateTime.Now;
			}
		}

		/// <summary>
		/// Получить схему по имени файла
		/// </summary>
		/// <param name="fileName">Имя файла</param>
		/// <returns>Схема</returns>
		private AGScheme GetAgScheme(string fileName)
		{
			var name = Path.GetFileNameWithoutExtension(fileName);
			var schemeInfo = new AGSchemeInfo(fileName);
			var schemeResult = GetAgScheme(name, schemeInfo);
			schemeResult.SetTimeAttributes(schemeInfo);
			SetMultiCaption(schemeResult, schemeInfo);
			return schemeResult;
		}

		/// <summary>
		/// Установка мультиязычного заголовка для схемы
		/// </summary>
		/// <param name="schemeItem">Схема</param>
		/// <param name="agSchemeFile">Файл с настройками мультиязычного заголовка</param>
		private void SetMultiCaption(CustomDirAgScheme schemeItem, AGSchemeInfo agSchemeFile)
		{
			schemeItem.UseIndividualCaption = agSchemeFile.UseIndividualCaption;
			schemeItem.UseDefaultSubCaption = false;

			if (!String.IsNullOrEmpty(agSchemeFile.IndividualCaption))
				schemeItem.IndividualCaption = agSchemeFile.IndividualCaption;

			if (agSchemeFile.LocalizedCaptions == null)
				return;

			foreach (var item in agSchemeFile.LocalizedCaptions)
			{
				string testLang = item.Key.Trim().ToUpper();
				if (testLang.Length != 2)									 // если код языка не соответствует iso639
				   continue;
				if (StringExtenders.getCultureInfoByTwoLetter(testLang) == null)   // если для кода языка не найдена культура
					continue;
				if (schemeItem.TranslateTable == null || !schemeItem.TranslateTable.Any(x => x.Key == testLang))   // Проблему добавления записи, ключ которой уже есть в таблице не воспроизвести, но перестраховаться стоит
				{
					if (schemeItem.TranslateTable == null)
						schemeItem.TranslateTable = new SortedDictionary<string, string>();
					schemeItem.TranslateTable.Add(testLang, item.Value);
				}
			}
		}

		/// <summary>
		/// Получить схему по имени файла
		/// </summary>
		/// <param name="name">Имя</param>
		/// <param name="schemeInfo">Информация о схеме</param>
		/// <returns>Схема</returns>
		protected virtual CustomDirAgScheme GetAgScheme(string name, AGSchemeInfo schemeInfo)
		{
			return new CustomDirAgScheme(FullSchemeFileNameGenerator.SchemesDir,
				FullSchemeFileNameGenerator.DesktopDir, name, schemeInfo.GUID)
			{
				NewFormat = false,
			};
		}

		#region Implementation of ISchemeStorage

		/// <summary>
		/// Проверка наличия схемы с указанным идентификатором
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы</param>
		/// <returns>Истина - если схема существует, иначе Ложь</returns>
		public override bool Exists(Guid schemeId)
		{
			if (DateTime.Now - _lastUpdate <= _timeout)
			{
				lock (_cachedSchemes)
				{
					return _cachedSchemes.Any(x => x.GUID == schemeId);
				}
			}
			return GetSchemes().ToList().Any(x => x.GUID == schemeId);
		}

		/// <summary>
		/// Возвращает результат попытки загрузки схемы из хранилища
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы</param>
		/// <returns>Результат загрузки схемы</returns>
		public override SchemeOpeningResult Load(Guid schemeId)
		{
			var agScheme = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);
			if (agScheme == null)
			{
				return null;
			}

			var result = new SchemeOpeningResult();

			result.SchemeStore = Load(agScheme);

			result.DesktopViewStore = LoadDesktopStore(agScheme);

			Load(agScheme, result);
			result.SecurityStore = LoadSecurityStore(agScheme);

			return result;
		}

		/// <summary>
		/// Загрузить схему
		/// </summary>
		/// <param name="agScheme">Информация о схеме для загрузки</param>
		/// <returns>Схема</returns>
		private SchemeStore Load(AGScheme agScheme)
		{
			SchemeStore storeVar;
			try
			{
				storeVar = Storage.Load<SchemeStore>(agScheme.Name, agScheme.OldSchemeFileName, true);
			}
			catch (Exception ex)
			{
				Logger.Fatal(ex, Resource.OldSchemeStorage_Load_Fatal__Не_удалось_загрузить_схему_);
				return null;
			}

			string caption = string.IsNullOrWhiteSpace(agScheme.IndividualCaption) ? agScheme.DefaultCaption : agScheme.IndividualCaption;

			storeVar.Caption = new StoreMultiCaption
			{
				IndividualCaption = caption,
				TranslateTable = agScheme.TranslateTable,
				UseIndividualCaption = agScheme.UseIndividualCaption,
				UseDefaultSubCaption = agScheme.UseDefaultSubCaption,
			};
			
			return storeVar;
		}
		
		/// <summary>
		/// Загрузить настройки рабочего стола
		/// </summary>
		/// <param name="agScheme">Файл с описанием схемы</param>
		/// <returns>Настройки рабочего стола</returns>
		private DesktopStore LoadDesktopStore(AGScheme agScheme)
		{
			try
			{
				return Storage.Load<DesktopStore>(agScheme.Name, agScheme.OldDesktopFileName, true);
			}
			catch (Exception ex)
			{
				Logger.Warn(Resource.OldSchemeStorage_Load_File_error + ex.Message);
			}

			return null;
		}

		/// <summary>
		/// Загрузить устройства, драйвера, задачи, геоограды
		/// </summary>
		/// <param name="agScheme">Информация о схеме для загрузки</param>
		/// <param name="schemeResult">Данные из загружаемой схемы</param>
		private void Load(AGScheme agScheme, SchemeOpeningResult schemeResult)
		{
			SchemeLoadingResult loadResult = new SchemeLoadingResult();
			var devicesStore = Load(agScheme.OldDevicesFileName, Resource.XmlStorage_AGLoadFatal_Как_устройства_, loadResult);
			try
			{
				var geoObjects = Storage.KMLLoad(agScheme.Name, agScheme.OldGeoFencesFileName);
				var kmlObjects = geoObjects.Items;
				schemeResult.GeoFencesStore = Load(kmlObjects, geoObjects);
			}
			catch (Exception e)
			{
				Logger.Fatal(e, Resource.XmlStorage_AGLoadFatal_Как_геоограды_);
			}

			schemeResult.DriversStore = Load(agScheme.OldDriversFileName, Resource.XmlStorage_AGLoadFatal_Как_драйвера_, loadResult);
			schemeResult.TasksStore = Load(agScheme.OldTasksFileName, Resource.XmlStorage_AGLoadFatal_Как_задачи_, loadResult);
			schemeResult.ImplementsStore = Load(agScheme.OldImplementsFileName, Resource.XmlStorage_AGLoadFatal_Как_реализации_, loadResult);
			schemeResult.DevicesStore = devicesStore;
		}

		/// <summary>
		/// Преобразование группы в хранилище... каждая группа может содержать подгруппу, которая может содержать подгруппу и т.д.
		/// </summary>
		/// <param name="dataSource">Элемент группы</param>
		/// <param name="kmlFile">Геообъекты</param>
		/// <param name="parentGuid">Идентификатор родительской группы</param>
		/// <param name="serialiser">Сериализатор</param>
		/// <param name="buffer">Буфер</param>
		/// <returns>Группы записей</returns>
		private IEnumerable<GroupStore> Load(IEnumerable<KMLBaseObject> dataSource, KMLFile kmlFile, Guid parentGuid, Polenter.Serialization.SharpSerializer serialiser, MemoryStream buffer)
		{
			foreach (var kmlBaseObject in dataSource)
			{
				GroupStore groupStore;
				GroupSettingsStore settings = null;

				if (kmlBaseObject.Metadata != null)
				{
					KMLMetaItem metaItem;
					if (kmlBaseObject.Metadata.TryGetValue("__ExtendedData", out metaItem))
					{
						byte[] data = Encoding.UTF8.GetBytes(metaItem.Value);
						// Обработка случая, когда данные были записаны в системной кодировке, а не в UTF-8.
						// Такие байты вызывают ошибки десериализации, поэтому строка перекодируется системной кодировкой.
						if (data.Length > 2 && data[0] == 0xD0 && data[1] == 0xBF)
							data = Encoding.Default.GetBytes(metaItem.Value);
						buffer.SetLength(0);
						buffer.Write(data, 0, data.Length);
						buffer.Position = 0;
						try
						{
							settings = serialiser.Deserialize(buffer) as GroupSettingsStore;
						}
						catch (Exception ex)
						{
							Logger.Trace(@"Ошибка чтения настроек группы геообъектов:" + ex.Message, Resource.OldSchemeStorage_Load_KML);
						}
					}
				}

				var style = kmlBaseObject as KMLGeoObject == null ? null : kmlFile[(kmlBaseObject as KMLGeoObject).StyleID];

				groupStore = CreateGroup(kmlBaseObject, style, settings, parentGuid);
				yield return groupStore;

				if (kmlBaseObject is KMLFolder == false)
					continue;

				foreach (var storeGroup in Load(((KMLFolder)kmlBaseObject).Items, kmlFile, groupStore.GUID, serialiser, buffer))
				{
					yield return storeGroup;
				}
			}
		}

		/// <summary>
		/// Создать объект типа GroupStore из объекта типа KMLBaseObject
		/// </summary>
		/// <param name="kml">Объект KMLBaseObject</param>
		/// <param name="style">Стиль отображения</param>
		/// <param name="settings">Настройки группы</param>
		/// <param name="parentGuid">Идентификатор родительской группы</param>
		/// <returns>Группа или элемент</returns>
		private static GroupStore CreateGroup(KMLBaseObject kml, KMLStyle style, GroupSettingsStore settings, Guid parentGuid)
		{
			ElementStore elementStore = null;
			GroupStore groupStore;
			if (kml is KMLFolder)
				groupStore = new GroupStore();
			else
			{
				elementStore = new ElementStore(kml, style);
				if (settings != null)
				{
					elementStore.ElmComSettings = ((ElementSettingsStore)settings).ElmComSettings;
					elementStore.ElmIndSettings = ((ElementSettingsStore)settings).ElmIndSettings;
				}
				groupStore = elementStore;
			}

			groupStore.Name = kml.Name;
			groupStore.GUID = kml.ID;
			if (settings != null)
			{
				groupStore.GrpComSettings = settings.GrpComSettings;
				groupStore.GrpIndSettings = settings.GrpIndSettings;
			}

			if (elementStore != null)
			{
				elementStore.TransferKml();
			}

			groupStore.ParentGUID = parentGuid;
			return groupStore;
		}

		/// <summary>
		/// Загрузка элементов
		/// </summary>
		/// <param name="fileName">Имя файла</param>
		/// <param name="fatalCaption">Текст пояснения при фатальной ошибки</param>
		/// <param name="loadingResult">Результат загрузки схемы</param>
		/// <returns>Объект ElementsStore, если не удалось загрузить файл, то null</returns>
		private ElementsStore Load(string fileName, string fatalCaption, SchemeLoadingResult loadingResult)
		{
			if (File.Exists(fileName) == false)
				return null;
			try
			{
				bool recompiling = false;  // Признак перестроения
				var messages = new List<string>();
				try
				{
					using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
						return Storage.AGDLoad<ElementsStore>("", stream, null, ref recompiling, messages);

				}
				finally
				{
					loadingResult.Recompiling = loadingResult.Recompiling || recompiling;
					foreach (var message in messages)
					{
						Logger.Warn(message);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Fatal(ex, fatalCaption);
				return null;
			}
		}

		/// <summary>
		/// Загрузить настройки безопасности
		/// </summary>
		/// <param name="agScheme">Информация о схеме для загрузки</param>
		/// <returns>Хранилище с настройками безопасности</returns>
		private SecurityStore LoadSecurityStore(AGScheme agScheme)
		{
			SecurityStore securityStore = null;
			try
			{
				securityStore = Storage.Load<SecurityStore>(agScheme.Name, agScheme.OldSecurityFileName, true);
			}
			catch (Exception ex)
			{
				Logger.Fatal(ex, Resource.OldSchemeStorage_Load_Fatal__Не_удалось_загрузить_файл_безопасности_);
			}

			return securityStore;
		}

		/// <summary>
		/// Сохранение схемы по идентификатору в хранилище
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы</param>
		/// <param name="schemeResult">Хранилище данных схемы</param>
		public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Сохранение рабочего стола
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы</param>
		/// <param name="desktopStore">Информация о рабочем столе</param>
		public override bool Save(Guid schemeId, DesktopStore desktopStore)
		{
			throw new NotSupportedException();
		}

		#endregion Implementation of ISchemeStorage

		/// <summary>
		/// Получить перечень файлов схем в указанном каталоге
		/// </summary>
		/// <param name="schemesDir">Каталог с файлами схемы</param>
		/// <returns>Набор файлов схем</returns>
		protected virtual IEnumerable<string> EnumSchemeFiles(string schemesDir)
		{
			if (!CheckSchemesDirectory())
				yield break;
			var files = new DirectoryInfo(schemesDir).GetFiles(OldSchemeNamePattern, SearchOption.TopDirectoryOnly)
				.Where(e => !e.Name.EndsWith(SecurityFileSuffix, StringComparison.InvariantCultureIgnoreCase))
				.Select(e => e.FullName);

			foreach (var file in files)
				yield return file;
		}

		public override DataLoader.ServerInfo GetServerInfo(Guid schemeId)
		{
			var scheme = GetSchemes().FirstOrDefault(x => x.GUID == schemeId);
			if (scheme == null)
				return null;

			return AdsProvider.Get<DataLoader.ServerInfo>(new FileInfo(scheme.OldSchemeFileName), Resource.OldSchemeStorage_GetServerInfo);
		}

		/// <summary>
		/// Каталог схем для пользователя
		/// </summary>
		protected class CustomDirAgScheme : AGScheme
		{

			private readonly string _schemesFolder;
			private readonly string _desktopsFolder;


			public CustomDirAgScheme(string schemesFolder, string desktopsFolder, string name, Guid id)
			{
				_schemesFolder = schemesFolder;
				_desktopsFolder = desktopsFolder;
				GUID = id;
				Name = name;
			}

			protected override string SchemesFolder
			{
				get { return _schemesFolder; }
			}
			
			protected override string DesktopsFolder
			{
				get { return _desktopsFolder; }
			}
		}
	}
}
