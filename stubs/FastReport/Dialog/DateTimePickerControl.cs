// Stand-in for FastReport (reporting engine): a date picker on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class DateTimePickerControl : DialogControl
    {
        public DateTimePickerControl()
        {
            Control = new DateTimePicker();
        }

        public string ValueChangedEvent { get; set; } = string.Empty;
    }
}
