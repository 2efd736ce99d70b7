// Stand-in for FastReport (reporting engine): a check box on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class CheckBoxControl : DialogControl
    {
        public CheckBoxControl()
        {
            Control = new CheckBox();
        }

        public string CheckedChangedEvent { get; set; } = string.Empty;
    }
}
