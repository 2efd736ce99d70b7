using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Classes;

namespace LorneDor
{
    /// <summary>
    /// Класс настроек модуля отчётов
    /// </summary>
    public sealed class ModComSettings: IAutoGRAPHSettings
    {
        #region Settings

        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Reporter@-~_Task_~-@Задача", "Reporter@-~_SMTPHost_~-@SMTP Хост", "Reporter@-~_SMTPUser_~-@Пользователь SMTP", "Reporter@-~_SMTPPass_~-@Пароль SMTP", "Reporter@-~_SMTPPort_~-@SMTP Порт", "Reporter@-~_Sending_mails_~-@Отправка почты" }; }
        }
        /// <summary>
        /// (getter) Получает или задаёт папку для чтения пользовательских шаблонов из системного диска
        /// </summary>
        public String UserTemplatesPath { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт ширину страницы (сантиметры)
        /// </summary>
        public float PageWidth { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт высоту страницы (сантиметры)
        /// </summary>
        public float PageHeight { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт левый отступ страницы (сантиметры)
        /// </summary>
        public float LeftMargin { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт правый отступ страницы (сантиметры)
        /// </summary>
        public float RightMargin { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт верхний отступ страницы (сантиметры)
        /// </summary>
        public float TopMargin { get; set; }
        /// <summary>
        /// (getter) Получает или задаёт нижний отступ страницы (сантиметры)
        /// </summary>
        public float BottomMargin { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт коллекции стилей
        /// </summary>
        public List<AGStyleCollection> StyleCollections { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт выбранный стиль
        /// </summary>
        public Guid selectedStyleGuid { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт выбранный стиль
        /// </summary>
        [Obsolete]
        public Guid SelectedStyleGuid { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт настройки экспорта
        /// </summary>
        public ExportTrackSettings ExportTrackSettings { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт флаг разрешения выполнения отчётов по расписанию
        /// </summary>
        public bool EnableSheduler { get; set; }

        /// <summary>
        /// (getter) Получает список задач по формированию отчётов
        /// </summary>
        public SheduledTasksList SheduledTasksList { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт флаг отображения стандартной панели меню
        /// </summary>
        public bool ShowMenuBar { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт флаг отображения стандартной панели управления
        /// </summary>
        public bool ShowToolBar { get; set; }

        /// <summary>
        /// (getter) Получает или задаёт флаг отображения управляющих элементов по редактированию шаблона отчёта
        /// </summary>
        public bool ShowEditTemplateButton { get; set; }
        #endregion
        /// <summary>
        /// Конструктор класса настроек
        /// </summary>
        public ModComSettings()
        {
            StyleCollections = new List<AGStyleCollection>();
            // The default folder comes from the host's string resources by numeric id, not from a
            // literal path.
            UserTemplatesPath = ResourceStrings.GetString(14971);
            // 42 by 29.7 cm is an A3 sheet in landscape orientation. The value is in centimetres,
            // like the margins.
            PageWidth = 42f;
            PageHeight = 29.7f;
            // Margins are 1 cm on each side, which leaves a printable area of 40 by 27.7 cm.
            LeftMargin = 1f;
            RightMargin = 1f;
            TopMargin = 1f;
            BottomMargin = 1f;
            ExportTrackSettings = new ExportTrackSettings();
            // Scheduled reports are enabled by default, but the task list starts empty, so nothing
            // runs until tasks are added.
            EnableSheduler = true;
            this.SheduledTasksList = new SheduledTasksList();
            ShowMenuBar = true;
            // ShowEditTemplateButton is not set here and stays false, so template editing controls
            // are hidden by default.
            ShowToolBar = true;
        }
    }

}
