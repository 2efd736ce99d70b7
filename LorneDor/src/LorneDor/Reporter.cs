using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Classes;

namespace LorneDor
{
    /// <summary>
    /// Модуль для работы с отчётами в системе AutoGRAPH
    /// </summary>
    [ModuleInfo("Reports",
            "Basic",
            "Generating, creating and editing reports",
            "Reporter",
            false)]
    public class Reporter : IViewer, IAutoGRAPHModule, IWebProvider
    {
        /// <summary>
        /// Stays null until Initialize is called; the interface methods below don't use this field
        /// and take the shell as a parameter.
        /// </summary>
        public IAutoGRAPHShell shellProvider;

        /// <summary>
        /// Пользовательский путь к шаблонам
        /// </summary>
        protected string UserTemplatePath;

        /// <summary>
        /// Путь по умолчанию к базовым шаблонам
        /// </summary>
        protected string BasicTemplatePath;

        #region =-~_Translatables_~-=
        /// <summary>"(не определено)"</summary>
        [Translatable]
        public string str_NotDefined = "Reporter@-~_NotDefined_~-@(не определено)";

        /// <summary>"Не убедились в корректности предыдущего расчёта. Следующий расчёт будет выполнен без наложения." </summary>
        [Translatable]
        public string str_NextTimeCalculationError = "Reporter@-~_NextTimeCalculationError_~-@Не убедились в корректности предыдущего расчёта. Следующий расчёт будет выполнен без наложения.";

        /// <summary>"Не задано имя задачи" </summary>
        [Translatable]
        public string str_TaskNameNotDefined = "Reporter@-~_TaskNameNotDefined_~-@Не задано имя задачи";

        /// <summary>"Не задано время начала выполнения" </summary>
        [Translatable]
        public string str_TaskTimeNotDefined = "Reporter@-~_TaskTimeNotDefined_~-@Не задано время начала выполнения";

        /// <summary>"Не задана периодичность выполнения" </summary>
        [Translatable]
        public string str_TaskPeriodNotDefined = "Reporter@-~_TaskPeriodNotDefined_~-@Не задана периодичность выполнения";

        /// <summary>"Список отчётов не определён" </summary>
        [Translatable]
        public string str_ReportsListNotDefined = "Reporter@-~_ReportsListNotDefined_~-@Список отчётов не определён";

        /// <summary>"Пн" </summary>
        [Translatable]
        public string str_Mo = "Reporter@-~_Mo_~-@Пн";

        /// <summary>"Вт" </summary>
        [Translatable]
        public string str_Tu = "Reporter@-~_Tu_~-@Вт";

        /// <summary>"Ср" </summary>
        [Translatable]
        public string str_We = "Reporter@-~_We_~-@Ср";

        /// <summary>"Чт" </summary>
        [Translatable]
        public string str_Th = "Reporter@-~_Th_~-@Чт";

        /// <summary>"Пт" </summary>
        [Translatable]
        public string str_Fr = "Reporter@-~_Fr_~-@Пт";

        /// <summary>"Сб" </summary>
        [Translatable]
        public string str_Sa = "Reporter@-~_Sa_~-@Сб";

        /// <summary>"Вс" </summary>
        [Translatable]
        public string str_Su = "Reporter@-~_Su_~-@Вс";

        /// <summary>"Периодичность" </summary>
        [Translatable]
        public string str_Periodicity = "Reporter@-~_Periodicity_~-@Периодичность";

        /// <summary>"дни" </summary>
        [Translatable]
        public string str_Days = "Reporter@-~_Days_~-@дни";

        /// <summary>"по дням недели" </summary>
        [Translatable]
        public string str_ByDayOfTheWeek = "Reporter@-~_ByDayOfTheWeek_~-@по дням недели";

        /// <summary>"по числам месяца" </summary>
        [Translatable]
        public string str_ByDaysOfTheMonth = "Reporter@-~_ByDaysOfTheMonth_~-@по числам месяца";

        /// <summary>"последнее" </summary>
        [Translatable]
        public string str_Last = "Reporter@-~_Last_~-@последнее";

        /// <summary>"Ошибка при выполнении задачи" </summary>
        [Translatable]
        public string str_ErrorDuringTaskExecution = "Reporter@-~_ErrorDuringTaskExecution_~-@Ошибка при выполнении задачи";

        /// <summary>"Ошибка соединения с SMTP сервером" </summary>
        [Translatable]
        public string str_SMTPConnectionError = "Reporter@-~_SMTPConnectionError_~-@Ошибка соединения с SMTP сервером";

        /// <summary>"AutoGRAPH - Запланированные отчёты" </summary>
        [Translatable]
        public string str_SheduledReports = "Reporter@-~_SheduledReports_~-@AutoGRAPH - Запланированные отчёты";

        /// <summary>"AutoGRAPH - Запланированные отчёты: задача " </summary>
        [Translatable]
        public string str_SheduledReportsByTask = "Reporter@-~_SheduledReportsByTask_~-@AutoGRAPH - Запланированные отчёты: задача ";

        /// <summary>"Ошибка в задаче \"" </summary>
        [Translatable]
        public string str_ErrorInTask = "Reporter@-~_ErrorInTask_~-@Ошибка в задаче \"";

        /// <summary>"\"-Не удалось сгенерировать отчёты для устройств: " </summary>
        [Translatable]
        public string str_FailedToGenerateReports = "Reporter@-~_FailedToGenerateReports_~-@\"-Не удалось сгенерировать отчёты для устройств: ";

        /// <summary>"Ошибка отправки почтового сообщения. " </summary>
        [Translatable]
        public string str_SendMailError = "Reporter@-~_SendMailError_~-@Ошибка отправки почтового сообщения. ";

        /// <summary>"Не обнаружен отчёт " </summary>
        [Translatable]
        public string str_ReportNotFound = "Reporter@-~_ReportNotFound_~-@Не обнаружен отчёт ";

        /// <summary>"Произвольное" </summary>
        [Translatable]
        public string str_Arbitrary = "Reporter@-~_Arbitrary_~-@Произвольное";

        /// <summary>"С" </summary>
        [Translatable]
        public string str_From = "Reporter@-~_From_~-@С";

        /// <summary>"По" </summary>
        [Translatable]
        public string str_To = "Reporter@-~_To_~-@По";

        /// <summary>"минут" </summary>
        [Translatable]
        public string str_Min = "Reporter@-~_Min_~-@минут";

        /// <summary>"Текущие сутки" </summary>
        [Translatable]
        public string str_CurrentDay = "Reporter@-~_CurrentDay_~-@Текущие сутки";

        /// <summary>"Текущая неделя" </summary>
        [Translatable]
        public string str_CurrentWeek = "Reporter@-~_CurrentWeek_~-@Текущая неделя";

        /// <summary>"Текущий месяц" </summary>
        [Translatable]
        public string str_CurrentMonth = "Reporter@-~_CurrentMonth_~-@Текущий месяц";

        /// <summary>"предыдущие сутки" </summary>
        [Translatable]
        public string str_PreviousDay = "Reporter@-~_PreviousDay_~-@предыдущие сутки";

        /// <summary>"предыдущая неделя" </summary>
        [Translatable]
        public string str_PreviousWeek = "Reporter@-~_PreviousWeek_~-@предыдущая неделя";

        /// <summary>"прошлый месяц" </summary>
        [Translatable]
        public string str_PreviousMonth = "Reporter@-~_PreviousMonth_~-@прошлый месяц";

        /// <summary>"Ошибка отчёта - не указан используемый отчёт" </summary>
        [Translatable]
        public string str_ReportNotSet = "Reporter@-~_ReportNotSet_~-@Ошибка отчёта - не указан используемый отчёт";

        /// <summary>"Ошибка отчёта - не выбраны элементы (ТС) для включения в отчёт" </summary>
        [Translatable]
        public string str_ListOfTransportNotSet = "Reporter@-~_ListOfTransportNotSet_~-@Ошибка отчёта - не выбраны элементы (ТС) для включения в отчёт";

        /// <summary>"Ошибка отчёта - интервал не определён" </summary>
        [Translatable]
        public string str_ReportPeriodError = "Reporter@-~_ReportPeriodError_~-@Ошибка отчёта - интервал не определён";

        /// <summary>"Ошибка отчёта - список устройств не найден" </summary>
        [Translatable]
        public string str_DevicesNotFound = "Reporter@-~_DevicesNotFound_~-@Ошибка отчёта - список устройств не найден";

        /// <summary>"Ошибка отчёта - не удалось загрузить шаблон" </summary>
        [Translatable]
        public string str_FailedToLoadTemplate = "Reporter@-~_FailedToLoadTemplate_~-@Ошибка отчёта - не удалось загрузить шаблон";

        /// <summary>"Ошибка - не удалось экспортировать отчёт!" </summary>
        [Translatable]
        public string str_ExportError = "Reporter@-~_ExportError_~-@Ошибка - не удалось экспортировать отчёт!";

        /// <summary>"Формат" </summary>
        [Translatable]
        public string str_Format = "Reporter@-~_Format_~-@Формат";

        /// <summary>"Задача" </summary>
        [Translatable]
        public string str_Task = "Reporter@-~_Task_~-@Задача";
        #endregion


        /// <summary>
        /// Source changes are ignored; this module keeps no cached data that would need to be
        /// invalidated.
        /// </summary>
        void IViewer.InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType what, Guid source)
        {
        }


        /// <summary>
        /// Must run before anything reads shellProvider. Calling it again replaces the previous
        /// shell.
        /// </summary>
        public virtual void Initialize(IAutoGRAPHShell shellProvider)
        {
            this.shellProvider = shellProvider;
        }


        /// <summary>
        /// Tells the host which class to create for each selector interface. The first item of each
        /// pair is empty and the second is the full type name, so renaming or moving those classes
        /// breaks this lookup without a compile error.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            if (type == typeof(IDeviceSelector))
                return new Tuple<string, string>(string.Empty, "LorneDor.Viewers.MapViewer");
            if (type == typeof(IGeoFenceSelector))
                return new Tuple<string, string>(string.Empty, "LorneDor.Viewers.GeoFenceViewer");
            if (type == typeof(ITripsSelector))
                return new Tuple<string, string>(string.Empty, "LorneDor.Downloader.CRONDownloader");
            if (type == typeof(IViewersPlayer))
                return new Tuple<string, string>(string.Empty, "LorneDor.Viewers.Player");
            // Null means this module recommends no class for the requested type.
            return null;
        }


        /// <summary>
        /// Viewer settings are offered for every element type, but module settings are offered only
        /// for the schema element. Any other settings type gets null, not an empty array.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element)
        {
            switch (types)
            {
                case SettingsType.Viewer:
                    // The shell asks a module's class settings under the same kind as its panels' view settings, for
                    // the options element; the module and its panels read ModComSettings there.
                    if (element == ElementType.Options)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    return new IAutoGRAPHSettings[] { new ViewSettings() };

                case SettingsType.Downloader:
                    // Keep this condition in step with IsSupportSettings below, or the web side
                    // will report support that GetSettingsObject does not provide.
                    if (element == ElementType.Schema)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    else
                        return null;
            }

            return null;
        }


        /// <summary>
        /// Mirrors GetSettingsObject: true for Viewer settings always, and for Downloader settings
        /// only on the schema element.
        /// </summary>
        bool IWebProvider.IsSupportSettings(SettingsType types, ElementType element)
        {
            switch (types)
            {
                case SettingsType.Viewer:
                    return true;
                case SettingsType.Downloader:
                    return element == ElementType.Schema;
            }
            return false;
        }


        /// <summary>
        /// Every call returns the passed object with a false flag and adds nothing to messages.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object setting, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, setting);
        }


        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }


        public virtual void Close(IAutoGRAPHShell shellProvider)
        {
        }



        /// <summary>
        /// The host's imported settings are accepted and discarded; none of the ref arguments are
        /// assigned.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType element, string engineVersion, Dictionary<string, string> settingsList, object Specific3, object Specific4, ref object Specific5, ref object Specific6, ref object Specific7, ref object Specific8, int order)
        {

        }


        /// <summary>
        /// Null rather than an empty sequence, so callers must check for null before enumerating.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }
    }






}
