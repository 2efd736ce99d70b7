// Stand-in for DevExpress.XtraBars.Alerter.AlertFormClosingEventArgs (a plain replacement over Windows Forms).
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormClosingEventArgs : EventArgs
    {
        public AlertFormClosingEventArgs(AlertForm alertForm)
        {
            AlertForm = alertForm;
        }

        public AlertForm AlertForm { get; }
    }

    public delegate void AlertFormClosingEventHandler(object sender, AlertFormClosingEventArgs e);
}
