// Stand-in for FastReport (reporting engine): a combo box on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class ComboBoxControl : DialogControl
    {
        public ComboBoxControl()
        {
            Control = new ComboBox();
        }

        public string SelectedIndexChangedEvent { get; set; } = string.Empty;
    }
}
