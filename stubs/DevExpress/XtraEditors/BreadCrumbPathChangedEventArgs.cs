// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraEditors
{
    public class BreadCrumbPathChangedEventArgs : EventArgs
    {
        public BreadCrumbPathChangedEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
