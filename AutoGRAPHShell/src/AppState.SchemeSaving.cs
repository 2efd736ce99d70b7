using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors;
using DryIoc;

internal static partial class AppState
{
	/// <summary>
	/// Проинициализировать поля после того, как схема успешно открылась.
	/// </summary>
	/// <param name="res">Результат открытия схемы.</param>
	/// <param name="settings">Настройки расположения окна.</param>
	public static void ApplyOpeningResult(SchemeOpeningResult res, OptionsFormViewSettings settings)
	{
		IsReady = res.AreThereSecuritySettings;
		OptionsViewSettings = settings ?? new OptionsFormViewSettings();
	}

	/// <summary>
	/// Загружает схему по заданному идентификатору и формирует её архив.
	/// </summary>
	/// <param name="guid">GUID схемы.</param>
	/// <param name="deviceStoreFilter">Свойства для фильтрации.</param>
	/// <returns>Поток с архивом схемы.</returns>
	public static MemoryStream CreateSchemeBackup(Guid guid, ExportSelection deviceStoreFilter)
	{
		SchemeOpeningResult res = SchemeStorage.Load(guid);

		if (res == null)
		{
			return null;
		}

		res.DevicesStore = FilterElementsStore(res.DevicesStore, deviceStoreFilter.DeviceIds);
		res.TasksStore = FilterElementsStore(res.TasksStore, deviceStoreFilter.TaskIds);
		res.ImplementsStore = FilterElementsStore(res.ImplementsStore, deviceStoreFilter.ImplementIds);
		res.GeoFencesStore = FilterElementsStore(res.GeoFencesStore, deviceStoreFilter.GeofenceIds);
		res.DriversStore = FilterElementsStore(res.DriversStore, deviceStoreFilter.DriverIds);

		return SchemeBackup.CreateSchemeArchive(res);
	}

	/// <summary>
	/// Сформировать хранилище из коллекции идентификаторов.
	/// </summary>
	/// <param name="store"> Хранилище элементов </param>
	/// <param name="collection"> Коллекция идентификаторов </param>
	private static ElementsStore FilterElementsStore(ElementsStore store, IList<Guid> collection)
	{
		var elementsStore = new ElementsStore
		{
			Groups = store.Groups?.Where(x => collection.Contains(x.GUID)).ToArray(),
			Elements = store.Elements?.Where(x => collection.Contains(x.GUID)).ToArray()
		};
		return elementsStore;
	}

	/// <summary>
	/// Ссылка на получение информации о схеме.
	/// </summary>
	public static ISchemeStorage SchemeStorage => AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<ISchemeStorage>();

	/// <summary>
	/// Ссылка на лог ошибок.
	/// </summary>
	public static NLog.ILogger Logger => AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<NLog.ILogger>();

	/// <summary>
	/// Генератор имён для схем, синхронизированные версии которых находятся на сервере.
	/// </summary>
	public static FullSchemeFileNameGenerator FileNameGenerator => AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<FullSchemeFileNameGenerator>();

	/// <summary>
	/// Выполнить действия при закрытии рабочего стола.
	/// </summary>
	/// <param name="settings">Настройки рабочего стола.</param>
	/// <param name="closedBy">Способ закрытия приложения</param>
	/// <returns>True - успешно закрыт</returns>
	internal static bool ConfirmSchemeSaveOnClose(GlobalSettings settings, SchemeOpenMode closedBy)
	{
		if (settings.CurrentScheme == null)
		{
			return true;
		}

		var areThereChanges = settings.CurrentScheme.WasModified;

		//если в схеме ничего не поменялось, сохраняем файл и закрываемся
		if (areThereChanges == false)
		{
			SaveDesktopLayout();
			return true;
		}

		if (closedBy == SchemeOpenMode.LostUsbConnection)
		{
			return true;
		}

		if (settings.IsDefaultScheme())
		{
			return true;
		}

		var wantSave = true;

		DialogResult dr;
		if (closedBy == SchemeOpenMode.UpdateFirmware)
		{
			dr = XtraMessageBox.Show(MainWindow,
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion,
				AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}
		else
		{
			dr = XtraMessageBox.Show(MainWindow,
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveCurrentSchemeQuestion,
				AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (dr == DialogResult.Yes)
			{
				wantSave = PrepareSchemeForSave(SchemeSaveMode.Unknown);
				if (wantSave)
				{
					SaveDesktopLayout();
				}
			}
		}

		if (dr == DialogResult.Cancel)
		{
			MainWindow.ForwardToConnectedToolFirst();
			MainWindow.SetUpdateDeferred();
			return false;
		}

		return wantSave;
	}

	/// <summary>
	/// Выполнить действия при сохранении схемы в текущем окне.
	/// </summary>
	/// <param name="settings">Настройки.</param>
	/// <param name="saveMode">Режим сохраниения.</param>
	internal static void SaveCurrentScheme(GlobalSettings settings, SchemeSaveMode saveMode = SchemeSaveMode.Unknown)
	{
		var res = PrepareSchemeForSave(saveMode);
		if (res == false)
		{
			return;
		}

		SaveDesktopLayout();

		Guid guid = settings.CurrentScheme.GUID;

		settings.RefreshIncludedSchemes();

		settings.CurrentScheme.WasModified = false;

		if (settings.CurrentScheme != null)
		{
			MainWindow.Invoke(new Action(() =>
			   {
				   // the async method its Obsolete note names: the legacy one waits on this (the window's) thread for a load that calls back into it
				   _ = ImportSchemeAsync(settings.CurrentScheme.GUID, SchemeOpenMode.SomeSchemeSave, null);
			   }));
		}
		else
		{
			ExecuteLegacyOperation(guid, SchemeOpenMode.SomeSchemeSave);
		}

		foreach (var obj in GetSettingsEventRaisers())
		{
			obj.RaiseSettingsSaved();
		}
	}

	/// <summary>
	/// Записать параметры рабочего стола для текущей схемы.
	/// </summary>
	internal static void SaveDesktopLayout()
	{
		if (IsDesktopPersistenceEnabled == false)
		{
			return;
		}

		try
		{
			var desktopStore = CaptureDesktopStore();

			SchemeStorage.Save(AppSettings.CurrentScheme.GUID, desktopStore);

			var layoutCaption = desktopStore.LayoutCaption;
			var layoutString = desktopStore.LayoutString;

			var layout = Layouts.FirstOrDefault(x => x.LayoutCaption == layoutCaption);

			if (layout != null)
			{
				layout.LayoutString = layoutString;
				layout.Settings = desktopStore.Settings.CloneObject();
				layout.Modules = desktopStore.Modules.CloneObject();
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message,
				AppSettings.GetLocalizedApplicationName(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// Сформировать параметры рабочего стола для сохранения.
	/// </summary>
	/// <returns>Параметры рабочего стола.</returns>
	internal static DesktopStore CaptureDesktopStore()
	{
		if (FullScreenWindow.IsHandleCreated)
		{
			FullScreenWindow.Invoke(new Action(() => FullScreenWindow.SaveDesktopFileContentForIncreaseTime()));
		}

		MainWindow.saveClassicControl();

		var caption = MainWindow.CaptionStore;

		if (caption == null || string.IsNullOrWhiteSpace(caption.IndividualCaption))
		{
			caption = new MultiCaption
			{
				UseIndividualCaption = true,
				IndividualCaption = MainWindow.DefaultDesktopName
			}.CreateStore();
		}

		return StoreBuilderExtensions.CreateDesktopStore(AppSettings, MainWindow, FullScreenWindow, caption);
	}

	/// <summary>
	/// Удалить файл схемы.
	/// </summary>
	/// <param name="scheme">Удаляемая схема.</param>
	internal static void RemoveScheme(AGScheme scheme)
	{
		SchemeStorage.Remove(scheme.GUID);
		SchemeBackup.Delete(scheme);
		if (scheme != AppSettings.CurrentScheme)
		{
			return;
		}

		RefreshSchemeState();
	}

	/// <summary>
	/// Сохранить схему.
	/// </summary>
	/// <param name="guid">GUID схемы</param>
	/// <param name="schemeStore">Схема</param>
	/// <returns>true - схема сохранена</returns>
	private static bool TrySaveScheme(Guid guid, SchemeOpeningResult schemeStore)
	{
		try
		{
			return SchemeStorage.Save(guid, schemeStore);
		}
		catch (Exception exc)
		{
			Logger.Error(exc, "");
			return false;
		}
	}

	/// <summary>
	/// Создать полную версию схемы для полного сохранения или бэкапа
	/// </summary>
	/// <param name="scheme"> Схема </param>
	/// <param name="security"> Настройки разрешений </param>
	/// <param name="elements"> Элементы схемы </param>
	/// <returns> Полная версия схемы </returns>
	private static SchemeOpeningResult CreateOpeningResult(SchemeStore scheme, SecurityStore security, AutoGRAPHShell.Classes.ElementsContainerBase elements)
	{
		return new SchemeOpeningResult
		{
			SchemeStore = scheme,
			DesktopViewStore = null,
			SecurityStore = security,
			DevicesStore = new ElementsStore(elements.Devices.Nodes),
			GeoFencesStore = new ElementsStore(elements.GeoFences.Nodes),
			DriversStore = new ElementsStore(elements.Drivers.Nodes),
			ImplementsStore = new ElementsStore(elements.Implements.Nodes),
			TasksStore = new ElementsStore(elements.Tasks.Nodes)
		};
	}

	/// <summary>
	/// Записать файл с настройками оболочки.
	/// </summary>
	/// <param name="settings">Настройки.</param>
	/// <param name="shellSettingsStore">Сохраняемые настройки оболочки.</param>
	internal static void PersistShellSettings(GlobalSettings settings, ShellSettingsStore shellSettingsStore)
	{
		try
		{
			var directory = new DirectoryInfo(AutoGRAPHShell.Classes.GlobalSettings.userDataFolder);
			if (directory.Exists == false)
			{
				directory.Create();
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_CreateOrOpenUserDataFolderError + Environment.NewLine + ex.Message,
				AppSettings.GetLocalizedApplicationName(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			return;
		}

		try
		{
			AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<IStorage>().Save(AutoGRAPHShell.Classes.GlobalSettings.desktopFileName, shellSettingsStore, true, true);
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message,
				AppSettings.GetLocalizedApplicationName(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// Подготовить текущую схему к сохранению и сохранить её.
	/// </summary>
	/// <param name="saveMode">Режим сохранения.</param>
	/// <returns>true - схема сохранена.</returns>
	private static bool PrepareSchemeForSave(SchemeSaveMode saveMode)
	{
		var scheme = AppSettings.CurrentScheme;

		if (IsSchemeVersionCompatible(scheme) == false)
		{
			return false;
		}

		MultiCaption caption = scheme;

		if (saveMode == SchemeSaveMode.Unknown && SchemeStorage.Exists(scheme.GUID))
		{
			if (caption.IsEmpty || caption.UseIndividualCaption == false)
			{
				caption.UseIndividualCaption = true;
				if (string.IsNullOrEmpty(caption.IndividualCaption))
				{
					caption.IndividualCaption = caption.DefaultCaption;
				}
			}
		}
		else
		{
			var name = PromptSchemeName(caption.Caption);
			if (name == null)
			{
				return false;
			}

			if (scheme.WasModified == false)
			{
				SaveDesktopLayout();
			}

			if (saveMode == SchemeSaveMode.SaveAs)
			{
				scheme.GUID = Guid.NewGuid();
			}

			caption.UseIndividualCaption = true;

			scheme.Name = name;
			caption.Caption = name;
			caption.IndividualCaption = name;

			caption.TranslateTable = null;

			caption.UseIndividualCaption = true;
		}

		scheme.SetTimeAttributes();
		scheme.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		scheme.NewFormat = true;

		return SaveCurrentScheme();
	}

	/// <summary>
	/// Проверить, что схема создана не более новой версией программы.
	/// </summary>
	/// <param name="scheme">Схема.</param>
	/// <returns>true - схему можно сохранить.</returns>
	private static bool IsSchemeVersionCompatible(AGScheme scheme)
	{
		Version version;
		if (Version.TryParse(scheme.CreatedByVersion, out version) == false)
		{
			return true;
		}

		if (version.Revision > Assembly.GetExecutingAssembly().GetName().Version.Revision)
		{
			XtraMessageBox.Show(
				AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveNewerSchemeError,
				AppSettings.GetLocalizedApplicationName(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			return false;
		}

		return true;
	}
}
