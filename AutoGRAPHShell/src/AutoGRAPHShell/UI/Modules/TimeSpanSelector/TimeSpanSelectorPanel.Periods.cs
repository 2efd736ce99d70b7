using System;

namespace AutoGRAPHShell.UI.Modules.TimeSpanSelector
{
    /// <summary>
    /// The period methods the panel's delegate array names and the file does not hold.
    /// </summary>
    public partial class TimeSpanSelectorPanel
    {
        /// <summary>
        /// Процедура установки отрезка от начала текущего месяца до конца сегодняшних суток
        /// </summary>
        private void TimeSpanSelectGlobalCurrentMonth()
        {
            DateTime today = DateTime.Today;

            TimeSpanSelectGlobalCustom(new DateTime(today.Year, today.Month, 1, 0, 0, 0, 0), today.AddDays(1));
        }

        /// <summary>
        /// Процедура установки вчерашних суток
        /// </summary>
        private void TimeSpanSelectGlobalPrevious1day()
        {
            DateTime today = DateTime.Today;

            TimeSpanSelectGlobalCustom(today.AddDays(-1), today);
        }

        /// <summary>
        /// Процедура записи отрезка в редакторы дат и времени. Обработчики редакторов снимаются,
        /// чтобы запись не переводила выбор в Свой отрезок.
        /// </summary>
        private void TimeSpanSelectGlobalCustom(DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            startDateEditor.EditValueChanged -= dates_EditValueChanged;
            startTimeEditor.EditValueChanged -= dates_EditValueChanged;
            endDateEditor.EditValueChanged -= dates_EditValueChanged;
            endTimeEditor.EditValueChanged -= dates_EditValueChanged;

            startDateEditor.DateTime = dateTimeFrom.Date;
            startTimeEditor.Time = dateTimeFrom;
            endDateEditor.DateTime = dateTimeTo.Date;
            endTimeEditor.Time = dateTimeTo;

            startDateEditor.EditValueChanged += dates_EditValueChanged;
            startTimeEditor.EditValueChanged += dates_EditValueChanged;
            endDateEditor.EditValueChanged += dates_EditValueChanged;
            endTimeEditor.EditValueChanged += dates_EditValueChanged;
        }
    }
}
