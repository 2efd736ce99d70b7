using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DataLoader;

using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using KML;


namespace AGInterfaces.UI
{
    /// <summary>
    /// UI-side shell contract handed to plug-in modules; it extends the base shell interface and
    /// also raises the settings applied and saved events from ISettingsEventNotifier.
    /// </summary>
    public interface IAutoGRAPHShell: AGInterfaces.IAutoGRAPHShell, ISettingsEventNotifier
    {
        /// <summary>
        /// Получить массив созданных панелей интерфейса пользователя
        /// </summary>
        /// <returns>Массив созданных панелей интерфейса пользователя</returns>
        ModuleControl[] GetMyPanels();

        /// <summary>
        /// Транслировать переданную форму с автоматическим переводом набора слов
        /// </summary>
        /// <param name="form">Транслируемая форма</param>
        /// <returns>Транслированная форма</returns>
        ContainerControl TranslateForm(ContainerControl form);

        /// <summary>
        /// Транслировать переданный контрол с автоматическим переводом набора слов
        /// </summary>
        /// <param name="form">Транслируемый контрол</param>
        /// <returns>Транслированный контрол</returns>
        ContainerControl TranslateContainerControl(ContainerControl form);

        /// <summary>
        /// Перечень параметров устройства с групповыми параметрами
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <returns>Перечень параметров</returns>
        GroupOrElementInfo[] GetDevPrmsTaskInfoArray(Guid guid);

        /// <summary>
        /// Показать форму настройки с ограничениями
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">Guid элемента</param>
        void ShowSetupForm(ElementType element, Guid guid);

        /// <summary>
        /// Показать как модальное диалоговое окно текущую форму.
        /// </summary>
        /// <param name="form">Форма</param>
        /// <returns>Одно из значений DialogResult</returns>
        DialogResult ShowDialog(Form form);

        /// <summary>
        /// Активизировать (показать) страницу с заданным индексом
        /// </summary>
        /// <param name="index">Индекс активизируемой страницы</param>
        /// <param name="parameters">Параметры</param>
        void ActivatePage(int index, object parameters);

        /// <summary>
        /// Получить видимость панели с заданным индексом
        /// </summary>
        /// <param name="index">Индекс проверяемой панели</param>
        /// <param name="trueForAutoHide">Использовать ли видимость панели в режиме автоскрытия</param>
        /// <returns>Признак видимости панели</returns>
        bool GetPanelVisibility(int index, bool trueForAutoHide = false);

        /// <summary>
        /// Установить видимость панели с заданным индексом
        /// </summary>
        /// <param name="index">Индекс устанавливаемой панели</param>
        /// <param name="visibility">Признак видимости панели</param>
        void SetPanelVisibility(int index, bool visibility);

        /// <summary>
        /// Whether the main window is shown in full-screen mode; modules may read and toggle it.
        /// </summary>
        bool FullScreen { get; set; }

        /// <summary>
        /// Вывести уведомление
        /// </summary>
        /// <param name="caption">Строка заголовка</param>
        /// <param name="message">Строка сообщения</param>
        /// <param name="IsAlert">Уведомить звуком</param>
        void ShowPopup(string caption, string message, bool IsAlert = false);

        /// <summary>
        /// Intarfece для управления oбъекта Информер
        /// </summary>
        /// <returns>Указатель на   oбъекта Информер</returns>
        IAsyncProgressPopup CreateAsyncPopup();

        /// <summary>
        /// Управление логом сервера
        /// </summary>
        /// <param name="serverLog">Режим лога</param>
        /// <param name="hostSetting">Хост сервера</param>
        void ServerLog(ServerLog serverLog, HostSetting hostSetting);
        
        /// <summary>
        /// Получить информацию о текущем устройстве
        /// </summary>
        /// <param name="currDeviceGuid">Guid текущего устройства</param>
        /// <returns>Информация о текущем устройстве</returns>
        string GetCurrentDeviceInfo(Guid currDeviceGuid);

        /// <summary>The time zone the device keeps its time in.</summary>
        TimeZoneInfo GetDeviceTimeZone(Guid guid);

        /// <summary>The objects inspected on the device (tech control), as its settings give them.</summary>
        InspectedObject[] GetInspectedObjects(Guid guid);
        
        /// <summary>
        /// Получить геопозицию центра экрана
        /// </summary>
        /// <returns>Геопозиция центра экрана</returns>
        Coordinates GetGeoLocationCenterScreen();

        /// <summary>
        /// Получить геопозицию с адреса
        /// </summary>
        /// <param name="address">Адрес</param>
        /// <returns>Геопозиция</returns>
        Coordinates GetGeoLocationFromAddress(string address);

        //Guid of editing Group Of GeoFence
        Guid GetCurrentGSGroupOrGeoFence();

        /// <summary>
        /// Установить группу геозон или геозону
        /// </summary>
        /// <param name="guid">Guid группы геозон или геозоны</param>
        /// <returns>True, если установка произошла успешно</returns>
        bool SetCurrentGSGroupOrGeoFence(Guid guid);

        /// <summary>
        /// Получить список файлов, к которым подключен кассеттный плеер
        /// </summary>
        /// <returns>Список Guid-ов устройств и list, содержащие имена файлов связанных с каждым из них</returns>
        Dictionary<Guid, string[]> GetTripsSelectorFileNames();

        /// <summary>
        /// Returns the parameter tree nodes that device data handlers provide for the device, for
        /// the given parameter type and icon size.
        /// </summary>
        DevPrmTreeListNode[] GetDeviceDataHandlersDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// Получить период времени
        /// </summary>
        ReportTimeSpan GetTimeSpan();

        /// <summary>
        /// Копировать аргумент
        /// </summary>
        /// <param name="settings">Аргумент</param>
        /// <returns>Копия аргумента</returns>
        object CloneObject(object settings);

        /// <summary>
        /// Интерфейс для получения минимального SecurityLevel для выбраных Elements и SettingsType
        /// </summary>
        /// <param name="elementType">Элемент</param>
        /// <param name="settingsType">Настройки</param>
        /// <param name="sheetType">Закладка</param>
        AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType);

        /// <summary>
        /// Интерфейс для получения минимального SecurityLevel для выбраных Elements и SettingsType
        /// </summary>
        /// <param name="roles">Роли</param>
        /// <param name="elementType">Элемент</param>
        /// <param name="settingsType">Настройки</param>
        /// <param name="sheetType">Закладка</param>
        AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType, SettingsType settingsType, Type sheetType);

        /// <summary>
        /// Opens the property registry table editor for one property of an element tied to a
        /// device; the bool reports the dialog outcome.
        /// </summary>
        bool OpenPropertiesRegistryTableForm(Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName);

        /// <summary>
        /// Вернуть количество потоков вычислений
        /// </summary>
        int GetCalculationThreadsCount();

        /// <summary>
        /// Получить массив параметров внешних карт
        /// </summary>
        ExternalMapOptions[] GetArrayExternalMapOptions();

        /// <summary>
        /// Renders a map frame of widthPix by heightPix pixels from the chosen external map; the
        /// caller owns the returned Bitmap and should dispose it.
        /// </summary>
        Bitmap GetFrameMap(ExternalMapOptions mapOptions, int widthPix, int heightPix, SettingsFrameMap settingsFrameMap);

        /// <summary>
        /// Single entry point for proxy-aware sockets, web clients and requests, so modules follow
        /// the user's network settings.
        /// </summary>
        IProxyProvider ProxyProvider { get; }
        /// <summary>
        /// Supplies context menu items for one or several devices.
        /// </summary>
        IContextMenuItemProvider DeviceContextMenu { get; }
        /// <summary>
        /// The provider properties below let modules reach the other modules through the shell
        /// instead of referencing them directly.
        /// </summary>
        AGInterfaces.UI.ModuleProviders.IDeviceDataBaseProvider DeviceDataBase { get; }
        AGInterfaces.UI.ModuleProviders.IDevicesProvider DevicesProvider { get; }
        AGInterfaces.UI.ModuleProviders.IGeofenceSelectorProvider GeofenceSelector { get; }
        AGInterfaces.UI.ModuleProviders.IOleServerProvider OleServer { get; }
        AGInterfaces.UI.ModuleProviders.ITimeSpanSelectorProvider TimeSpanSelector { get; }
        AGInterfaces.UI.ModuleProviders.IViewersPlayerProvider Viewers { get; }

        /// <summary>
        /// Hash of the device settings that affect calculation; callers can compare two hashes to
        /// tell whether cached results are stale.
        /// </summary>
        byte[] GetAffectCalculationSettingsHash(Guid guid);

        /// <summary>
        /// The optional setupMode defaults to the zero value of ElementType.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, ElementType setupMode = default(ElementType));
        /// <summary>
        /// Same as GetKMLObjectWithStyle, with the element settings also included.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyleAndSettings(GroupOrElementInfo elementInfo, ElementType setupMode = default(ElementType));
        /// <summary>
        /// Overload that applies the given style instead of the stored one.
        /// </summary>
        KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = default(ElementType));
        /// <summary>
        /// Returns the geometry only, with no style attached.
        /// </summary>
        KMLBaseObject GetKMLObjectWithOutStyle(GroupOrElementInfo elementInfo, ElementType setupMode = default(ElementType));
        /// <summary>
        /// Returns only the stored style of the element.
        /// </summary>
        KMLStyle GetKMLStyle(GroupOrElementInfo elementInfo, ElementType setupMode = default(ElementType));

        /// <summary>
        /// Setters mirror the getters: object plus style, object only, style only, or by guid
        /// alone.
        /// </summary>
        void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = default(ElementType));
        void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, ElementType setupMode = default(ElementType));
        void SetKMLStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = default(ElementType));
        /// <summary>
        /// Guid overload for callers that have no GroupOrElementInfo.
        /// </summary>
        void SetKMLObject(Guid guid, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = default(ElementType));

        /// <summary>
        /// Rebuilds the small, medium and large image collections from the folder; the ref
        /// parameters receive the new collections, and the prev* arguments give the previous
        /// folder, sizes and collections to compare against.
        /// </summary>
        void updateImageCollections(string folder, string prevFolder,
                                Size smallSize, Size prevSmallSize,
                                ref ImageCollection smallImages, ImageCollection prevSmallImages,
                                Size mediumSize, Size prevMediumSize,
                                ref ImageCollection mediumImages, ImageCollection prevMediumImages,
                                Size largeSize, Size prevLargeSize,
                                ref ImageCollection largeImages, ImageCollection prevLargeImages,
                                Dictionary<string, Image> defaultImages, bool lastModificationTimeChanged = false);

        /// <summary>
        /// Получар массу коллекций картинок по типу элемента
        /// </summary>
        /// <param name="elementType">Тип элемент</param>
        /// <returns>Массив коллекций картинок</returns>
        ImageCollection[] GetModuleImages(ElementType elementType);

        /// <summary>
        /// Получит папку данных
        /// </summary>
        /// <returns>Папка данных</returns>
        string GetDataFolder();

        /// <summary>
        /// Application name in the current UI language.
        /// </summary>
        string GetLocalizedApplicationName();
        /// <summary>
        /// Application name for an explicit locale string.
        /// </summary>
        string GetApplicationName(string locale);

        /// <summary>
        /// Установить значение прогресса
        /// </summary>
        /// <param name="position">Значение прогресса</param>
        /// <param name="max">Возможное значение прогресса</param>
        void SetProgress(int position, int max = 0);

        /// <summary>
        /// Установить текст онлайна
        /// </summary>
        /// <param name="text">Текст</param>
        /// <param name="hint">Подсказка</param>
        void SetOnlineText(string text, string hint = null);

        /// <summary>
        /// Установить видимость онлайна
        /// </summary>
        /// <param name="visible">Видимость</param>
        void SetOnlineVisible(bool visible);

        /// <summary>
        /// Установить позицию записи в ячейку
        /// </summary>
        /// <param name="pos">Позиция</param>
        void SetOnlinePosition(int pos);
        
    }
}
