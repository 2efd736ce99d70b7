// Stand-in for FastReport (reporting engine): a tree view on a dialog page.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class TreeViewControl : DialogControl
    {
        public TreeViewControl()
        {
            Control = new TreeView();
        }

        public string AfterSelectEvent { get; set; } = string.Empty;
    }
}
