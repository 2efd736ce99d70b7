// Stand-in for FastReport (reporting engine): a button on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class ButtonControl : DialogControl
    {
        public ButtonControl()
        {
            Control = new Button();
        }

        public DialogResult DialogResult { get => ((Button)Control).DialogResult; set => ((Button)Control).DialogResult = value; }
    }
}
