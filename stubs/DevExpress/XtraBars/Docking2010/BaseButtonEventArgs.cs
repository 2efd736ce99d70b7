// Stand-in for DevExpress document docking (DevExpress WinForms suite): documents of a form over Windows Forms.
using System;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>A custom button of a group's caption was pressed.</summary>
    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(object button)
        {
            Button = button;
        }

        public object Button { get; }
    }
}
