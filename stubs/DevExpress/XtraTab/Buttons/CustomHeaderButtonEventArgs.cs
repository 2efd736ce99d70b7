// Stand-in for DevExpress.XtraTab.Buttons.CustomHeaderButtonEventArgs: the header button clicked.
using System;

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButtonEventArgs : EventArgs
    {
        public CustomHeaderButtonEventArgs(CustomHeaderButton button)
        {
            Button = button;
        }

        public CustomHeaderButton Button { get; }
    }
}
