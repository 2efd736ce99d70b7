// Stand-in for FastReport (reporting engine): a radio button on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class RadioButtonControl : DialogControl
    {
        public RadioButtonControl()
        {
            Control = new RadioButton();
        }

        public string CheckedChangedEvent { get; set; } = string.Empty;
    }
}
