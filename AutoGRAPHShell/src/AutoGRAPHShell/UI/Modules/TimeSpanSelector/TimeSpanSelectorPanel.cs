using System;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;
using AutoGRAPHShell.Modules.TimeSpanSelector;
using DryIoc;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.TimeSpanSelector
{
    /// <summary>
    /// Панель выбора временного отрезка
    /// </summary>
    public partial class TimeSpanSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Ссылка на хост
        /// </summary>
        internal AGInterfaces.IAutoGRAPHShell ShellHost;

        /// <summary>
        /// Методы задачи выбранного временного отрезка
        /// </summary>
        Action[] timeSpanSelectGlobalDelegates;

        /// <summary>
        /// Выбранный отрезок в локальных часовых поясах
        /// </summary>
        ReportTimeSpan timeSpanValue;

        /// <summary>
        /// Таймер автоматической смены отрезка
        /// </summary>
        Timer autoChangingTimer;

        /// <summary>
        /// Варианты вычисления выбранного отрезка
        /// </summary>
        [Translatable]
        public LookUpEditItem[] timeSpanComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TimeSpanMode.Custom, TranslatableElements.TimeSpanSelectorCustomItem),
            new LookUpEditItem(TimeSpanMode.Yesterday, TranslatableElements.TimeSpanSelectorYesterdayItem),
            new LookUpEditItem(TimeSpanMode.Today, TranslatableElements.TimeSpanSelectorTodayItem),
            new LookUpEditItem(TimeSpanMode.ThisWeek, TranslatableElements.TimeSpanSelectorThisWeekItem),
            new LookUpEditItem(TimeSpanMode.ThisMonth, TranslatableElements.TimeSpanSelectorThisMonthItem),
            new LookUpEditItem(TimeSpanMode.CurrentHour, TranslatableElements.TimeSpanSelectorCurrentHourItem),
            new LookUpEditItem(TimeSpanMode.Last24Hours, TranslatableElements.TimeSpanSelectorLast24hoursItem),
            new LookUpEditItem(TimeSpanMode.LastWeek, TranslatableElements.TimeSpanSelectorLastWeekItem),
            new LookUpEditItem(TimeSpanMode.LastMonth, TranslatableElements.TimeSpanSelectorLastMonthItem),
            new LookUpEditItem(TimeSpanMode.LastHour, TranslatableElements.TimeSpanSelectorLastHourItem),
            new LookUpEditItem(TimeSpanMode.CurrentDay, TranslatableElements.TimeSpanSelectorCurrentDayItem),
            new LookUpEditItem(TimeSpanMode.CurrentWeek, TranslatableElements.TimeSpanSelectorCurrentWeekItem),
            new LookUpEditItem(TimeSpanMode.CurrentMonth, TranslatableElements.TimeSpanSelectorCurrentMonthItem),
        };


        /// <summary>
        /// Конструктор
        /// </summary>
        public TimeSpanSelectorPanel()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            //готовим делегаты
            timeSpanSelectGlobalDelegates = new Action[]
            {
                null,
                TimeSpanSelectGlobalToday,
                TimeSpanSelectGlobalCurrentDay,
                TimeSpanSelectGlobalCurrentWeek,
                TimeSpanSelectGlobalCurrentMonth,
                TimeSpanSelectGlobalCurrent1hour,
                TimeSpanSelectGlobalCurrent24hours,
                TimeSpanSelectGlobalLastWeek,
                TimeSpanSelectGlobalLastMonth,
                TimeSpanSelectGlobalPrevious1hour,
                TimeSpanSelectGlobalPrevious1day,
                TimeSpanSelectGlobalPreviousWeek,
                TimeSpanSelectGlobalPreviousMonth
            };
        }


        /// <summary>
        /// Процедура загрузки контрола
        /// </summary>
        private void TimeSpanSelectorUC_Load(object sender, EventArgs e)
        {
            lookupedit.Properties.DataSource = timeSpanComboBoxItems;
            lookupedit.Properties.DropDownRows = timeSpanComboBoxItems.Length;
            Load -= TimeSpanSelectorUC_Load;
        }

        /// <summary>
        /// Процедура сохранения настроек контрола
        /// </summary>
        private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            //приводим к известному типу
            var t_settings = e.SettingsObject as ViewSettings;

            //если клиент сохраняет
            if (t_settings != null)
            {
                //Если выбран отрезок Свой, то запоминаем
                //даты отрезка, иначе эти даты пусты
                t_settings.mode = (TimeSpanMode)lookupedit.EditValue;

                if (t_settings.mode == TimeSpanMode.Custom)
                {
                    t_settings.startDateTime = timeSpanValue.startDateTime;
                    t_settings.endDateTime = timeSpanValue.endDateTime;
                }
            }
        }

        /// <summary>
        /// Процедура загрузки настроек контрола
        /// </summary>
        private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            //приводим к известному типу
            var t_viewFilterSettings = e.SettingsObject as ViewSettings;

            //если клиент загружает 
            if (t_viewFilterSettings != null)
            {
                //выставляем сохранённый тип отрезка
                lookupedit.EditValue = t_viewFilterSettings.mode;

                //Если был выбран Свой отрезок, устанавливаем его для сохранённых дат
                if (t_viewFilterSettings.mode == TimeSpanMode.Custom)
                    TimeSpanSelectGlobalCustom(t_viewFilterSettings.startDateTime, t_viewFilterSettings.endDateTime);

                //считываем выбранный отрезок из редакторов
                TimeSpanSelectGlobalCustom();
            }
        }


        #region Логика работы с выбранной датой

        /// <summary>
        /// Процедура выбора отрезка от начала текущего часа до конца суток
        /// </summary>
        private void TimeSpanSelectGlobalToday()
        {
            //выбор сегодняшнего дня
            DateTime dateTimeFrom = DateTime.Now;

            //округляем его в прошлое
            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, dateTimeFrom.Hour, 0, 0, 0);

            //выбираем начало следующих суток
            DateTime dateTimeTo = dateTimeFrom.Date.AddDays(1);

            //выставляем отрезок
            TimeSpanSelectGlobalCustom(dateTimeFrom, dateTimeTo);
        }

        /// <summary>
        /// Процедура установки глобального выбора на текущие сутки
        /// </summary>
        private void TimeSpanSelectGlobalCurrentDay()
        {
            //выбор сегодняшнего дня
            DateTime dateTimeFrom = DateTime.Today;

            //округляем его в прошлое
            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, 0, 0, 0, 0);

            //выставляем отрезок до начала следующих суток
            TimeSpanSelectGlobalCustom(dateTimeFrom, dateTimeFrom.AddDays(1));
        }

        /// <summary>
        /// Процедура установки отрезка от начала текущей недели до конца сегодняшних суток
        /// </summary>
        private void TimeSpanSelectGlobalCurrentWeek()
        {
            int WeekStartingBias = 0;
            //Первый день недели зависит от региона
            var loc = Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale;

            var ci = loc.getCultureInfoByTwoLetter();

            DayOfWeek WeekStartingDay = DayOfWeek.Sunday;

            if (ci != null)
                WeekStartingDay = ci.DateTimeFormat.FirstDayOfWeek;

            //Возвращаем сегодня к началу суток
            DateTime dateTimeFrom = DateTime.Today;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, 0, 0, 0, 0);

            WeekStartingBias = (int)dateTimeFrom.DayOfWeek - (int)WeekStartingDay;

            if (WeekStartingBias < 0)
                WeekStartingBias += 7;

            //Выставляем отрезок с начала недели до конца сегодняшних суток
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddDays(-WeekStartingBias), dateTimeFrom.AddDays(1));
        }

        /// <summary>
        /// Процедура установки отрезка от последнего часа до конца суток
        /// </summary>
        private void TimeSpanSelectGlobalCurrent1hour()
        {
            //Заглядываем в текущую минуту
            DateTime dateTimeFrom = DateTime.Now;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, dateTimeFrom.Hour, dateTimeFrom.Minute, dateTimeFrom.Second, 0);

            //Берём последний час и продлеваем отрезок до конца суток
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddHours(-1), dateTimeFrom.Date.AddDays(1));
        }

        /// <summary>
        /// Процедура установки отрезка от последних 24 часов до конца суток
        /// </summary>
        private void TimeSpanSelectGlobalCurrent24hours()
        {
            //Заглядываем в текущий день
            DateTime dateTimeFrom = DateTime.Now;

            //Округляем его до секунды
            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, dateTimeFrom.Hour, dateTimeFrom.Minute, dateTimeFrom.Second, 0);

            //Берём последние сутки и продлеваем отрезок до конца текущих суток
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddDays(-1), dateTimeFrom.Date.AddDays(1));
        }

        /// <summary>
        /// Процедура установки последних семи суток, включая сегодняшние
        /// </summary>
        private void TimeSpanSelectGlobalLastWeek()
        {
            //Возвращаем сегодня к началу суток
            DateTime dateTimeFrom = DateTime.Today;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, 0, 0, 0, 0);

            TimeSpanSelectGlobalCustom(dateTimeFrom.AddDays(-6), dateTimeFrom.AddDays(1));
        }

        /// <summary>
        /// Процедура установки последнего месяца, включая сегодняшние сутки
        /// </summary>
        private void TimeSpanSelectGlobalLastMonth()
        {
            //Возвращаем сегодня к началу суток
            DateTime dateTimeFrom = DateTime.Today;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, 0, 0, 0, 0);

            //Переходим на месяц назад
            DateTime dateFrom = dateTimeFrom.AddMonths(-1);

            TimeSpanSelectGlobalCustom(dateFrom.AddDays(1), dateTimeFrom.AddDays(1));
        }

        /// <summary>
        /// Процедура установки прошлого часа
        /// </summary>
        private void TimeSpanSelectGlobalPrevious1hour()
        {
            //Заглядываем в текущий час
            DateTime dateTimeFrom = DateTime.Now;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, dateTimeFrom.Hour, 0, 0, 0);

            //Выбираем предыдущий полный час
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddHours(-1), dateTimeFrom);
        }

        /// <summary>
        /// Процедура установки предыдущей недели
        /// </summary>
        private void TimeSpanSelectGlobalPreviousWeek()
        {
            int WeekStartingBias = 0;
            //Первый день недели зависит от региона
            var loc = Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Locale;

            var ci = loc.getCultureInfoByTwoLetter();

            DayOfWeek WeekStartingDay = DayOfWeek.Sunday;

            if (ci != null)
                WeekStartingDay = ci.DateTimeFormat.FirstDayOfWeek;

            //Возвращаем сегодня к началу суток
            DateTime dateTimeFrom = DateTime.Today;

            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, dateTimeFrom.Day, 0, 0, 0, 0);

            WeekStartingBias = (int)dateTimeFrom.DayOfWeek - (int)WeekStartingDay;

            if (WeekStartingBias < 0)
                WeekStartingBias += 7;

            //Выставляем неделю, предшествующую текущей
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddDays(-WeekStartingBias - 7), dateTimeFrom.AddDays(-WeekStartingBias));
        }

        /// <summary>
        /// Процедура установки предыдущего месяца
        /// </summary>
        private void TimeSpanSelectGlobalPreviousMonth()
        {
            //Заглядываем в текущий месяц
            DateTime dateTimeFrom = DateTime.Today;

            //Округляем его до начала текущего месяца
            dateTimeFrom = new DateTime(dateTimeFrom.Year, dateTimeFrom.Month, 1, 0, 0, 0, 0);

            //Выбираем предыдущий месяц
            TimeSpanSelectGlobalCustom(dateTimeFrom.AddMonths(-1), dateTimeFrom);
        }

        /// <summary>
        /// Процедура считывания выбранного отрезка из редакторов дат и времени
        /// </summary>
        private void TimeSpanSelectGlobalCustom()
        {
            //собираем даты и время из редакторов
            timeSpanValue = new ReportTimeSpan(startDateEditor.DateTime.Date.Add(startTimeEditor.Time.TimeOfDay),
                endDateEditor.DateTime.Date.Add(endTimeEditor.Time.TimeOfDay));
        }

        /// <summary>
        /// Процедура пересчёта выбранного отрезка по выбранному типу.
        /// Возвращает признак изменения отрезка
        /// </summary>
        private Boolean TimeSpanSelectGlobal()
        {
            //save old time span to compare it with the new value
            var l_oldTime_span = timeSpanValue;

            //if time span type is selected
            if (lookupedit.EditValue != null)
            {
                //get action from array of items by current time span type
                var l_indexedAction = timeSpanSelectGlobalDelegates[(int)(TimeSpanMode)lookupedit.EditValue];

                //call action if assigned
                l_indexedAction?.Invoke();
            }

            //to save current time span date
            TimeSpanSelectGlobalCustom();

            //is time span changed or not
            return l_oldTime_span != timeSpanValue;
        }

        /// <summary>
        /// Выбранный временной отрезок
        /// </summary>
        internal ReportTimeSpan CurrentRange
        {
            get
            {
                //пересчитываем отрезок по выбранному типу
                bool changed = TimeSpanSelectGlobal();

                //при изменении отрезка запрашиваем обновление источников
                if (changed)
                    TimeSpanSelect(1);

                return timeSpanValue;
            }

            set
            {
                //если меняем реальный временной отрезок, то:
                ReportTimeSpan oldDT = timeSpanValue;

                TimeSpanSelectGlobalCustom(value.startDateTime, value.endDateTime);
                TimeSpanSelectGlobalCustom();

                lookupedit.EditValueChanged -= SelectingPeriodComboBox_EditValueChanged;
                lookupedit.EditValue = TimeSpanMode.Custom;
                lookupedit.EditValueChanged += SelectingPeriodComboBox_EditValueChanged;

                if (oldDT != timeSpanValue)
                {
                    TimeSpanSelect(1);
                }
            }
        }
        #endregion

        /// <summary>
        /// Процедура обработки изменения типа выбора временного отрезка
        /// </summary>
        private void SelectingPeriodComboBox_EditValueChanged(object sender, EventArgs e)
        {
            //пересчитываем отрезок и при его изменении запрашиваем обновления
            if (TimeSpanSelectGlobal())
                TimeSpanSelect(1);
        }

        /// <summary>
        /// процедура обработки изменения дат и времени в редакторах
        /// </summary>
        private void dates_EditValueChanged(object sender, EventArgs e)
        {
            //убираем обработчик, чтобы смена типа отрезка не пересчитывала даты
            lookupedit.EditValueChanged -= SelectingPeriodComboBox_EditValueChanged;

            //принудительно выставляем Свой отрезок
            lookupedit.EditValue = TimeSpanMode.Custom;

            lookupedit.EditValueChanged += SelectingPeriodComboBox_EditValueChanged;

            //при изменении отрезка запрашиваем обновления
            if (TimeSpanSelectGlobal())
                TimeSpanSelect(1);
        }

        /// <summary>
        /// установка таймера, который вызывает обновление источников
        /// </summary>
        private void TimeSpanSelect(int vnum=1)
        {   
            //установить таймер
            if (autoChangingTimer == null)
            {
                autoChangingTimer = new Timer();
                autoChangingTimer.Interval = vnum;
                autoChangingTimer.Tick += TimeSpanSelectCallback;
                autoChangingTimer.Start();
                return;
            }

            autoChangingTimer.Stop();
            autoChangingTimer.Start();
        }

        /// <summary>
        /// останавливает и освобождает таймер
        /// </summary>
        internal void DisposeTimer()
        {
            if (autoChangingTimer != null)
            {
                autoChangingTimer.Stop();
                autoChangingTimer.Tick -= TimeSpanSelectCallback;
                autoChangingTimer = null;
            }
        }

        /// <summary>
        /// запрашивает обновление источников после сработки таймера
        /// </summary>
        private void TimeSpanSelectCallback(object sender, EventArgs e)
        {
            DisposeTimer();
            ((AGInterfaces.UI.IAutoGRAPHShell)ShellHost).TimeSpanSelector.InvalidSources(SourceChangeType.TimeSpanSet);
        }

        /// <summary>
        /// обработчик кнопок перехода к предыдущему и следующему отрезку
        /// </summary>
        private void gotoTimeButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            //обрабатываем только кнопки перехода
            if (e.Button.Kind != ButtonPredefines.Left && e.Button.Kind != ButtonPredefines.Right)
                return;

            //актуализировать выбранный отрезок
            TimeSpanSelectGlobal();

            //получить единицу коррекции отрезка
            TimeSpan timeSpanDifference = (timeSpanValue.endDateTime - timeSpanValue.startDateTime);

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Right:
                    //перейти в следующий период
                    TimeSpanSelectGlobalCustom(timeSpanValue.endDateTime, timeSpanValue.endDateTime.Add(timeSpanDifference));
                    break;

                case ButtonPredefines.Left:
                    //перейти в предыдущий период
                    TimeSpanSelectGlobalCustom(timeSpanValue.startDateTime.Subtract(timeSpanDifference), timeSpanValue.startDateTime);
                    break;
            }

            //считать отрезок из редакторов
            TimeSpanSelectGlobalCustom();

            //установить Custom тип
            lookupedit.EditValueChanged -= SelectingPeriodComboBox_EditValueChanged;
            lookupedit.EditValue = TimeSpanMode.Custom;
            lookupedit.EditValueChanged += SelectingPeriodComboBox_EditValueChanged;

            //запросить обновление источников
            TimeSpanSelect(200);
        }
    }
}
