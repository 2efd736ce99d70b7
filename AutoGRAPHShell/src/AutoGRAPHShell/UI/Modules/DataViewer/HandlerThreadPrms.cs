using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// Объект для передачи параметров в метод обработки данных выбранного источника.
    /// </summary>
    public sealed class HandlerThreadPrms
    {
        /// <summary>
        /// Сформировать новый экземпляр данного объекта.
        /// </summary>
        public HandlerThreadPrms(
            IAutoGRAPHShell shellProvider,
            SourceModuleInfo sourceModuleInfo,
            OnlineInfo currOnlineInfo,
            bool computeSettingsChanged,
            System.Guid tsDeviceGuid,
            SourceInfo tsSourceInfo,
            System.Guid dsDeviceGuid,
            SourceType sourceType,
            int entriesLimit)
        {
            // Arguments are stored as passed, with no checks. The arrays field is already set by
            // its initializer before this body runs, so every new instance starts with a non-null
            // arrays.
            this.shellProvider = shellProvider;
            this.sourceModuleInfo = sourceModuleInfo;
            this.currOnlineInfo = currOnlineInfo;
            // Only computeSettingsChanged is taken here. viewSettingsChanged and modified are not
            // constructor parameters, so they start as false.
            this.computeSettingsChanged = computeSettingsChanged;
            // The time-series device id and the selected-source device id (dsDeviceGuid) are kept
            // as separate fields and are never compared here.
            this.tsDeviceGuid = tsDeviceGuid;
            this.tsSourceInfo = tsSourceInfo;
            this.dsDeviceGuid = dsDeviceGuid;
            this.sourceType = sourceType;
            // The limit is stored without range checks, so zero or negative values pass through
            // unchanged. reportTimeSpan has no parameter and keeps the default value of its type
            // until it is assigned.
            this.entriesLimit = entriesLimit;
        }

        /// <summary>
        /// Возвращенный результат.
        /// </summary>
        public DataArrays arrays = new DataArrays();
        /// <summary>
        /// Хендлер для управления проектом конфигурации оболочки.
        /// </summary>
        public IAutoGRAPHShell shellProvider;
        /// <summary>
        /// Параметры для выполнения пользовательской обработки данных.
        /// </summary>
        public SourceModuleInfo sourceModuleInfo;
        /// <summary>
        /// Онлайн параметры устройства.
        /// </summary>
        public OnlineInfo currOnlineInfo;
        /// <summary>
        /// Был ли изменен состав представления данных.
        /// </summary>
        public bool viewSettingsChanged;
        /// <summary>
        /// Были ли изменены компьютерные параметры.
        /// </summary>
        public bool computeSettingsChanged;
        /// <summary>
        /// Идентификатор устройства из настроек таймсерии.
        /// </summary>
        public System.Guid tsDeviceGuid;
        /// <summary>
        /// Параметры источника данных из настроек таймсерии.
        /// </summary>
        public SourceInfo tsSourceInfo;
        /// <summary>
        /// Идентификатор устройства из настроек выбранного источни.
        /// </summary>
        public System.Guid dsDeviceGuid;
        /// <summary>
        /// Тип выбранного источника данных.
        /// </summary>
        public SourceType sourceType;
        /// <summary>
        /// Сколько ко-во записей доступно прочитать из указанной записи?
        /// </summary>
        public int entriesLimit;
        /// <summary>
        /// Значение переключателя "Время" на панели управления.
        /// </summary>
        public ReportTimeSpan reportTimeSpan;
        /// <summary>
        /// Изменены ли данные? (И требуются ли дополнительные вычисления?)
        /// </summary>
        public bool modified;
    }
}
