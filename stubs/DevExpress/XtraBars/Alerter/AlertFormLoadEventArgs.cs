// Stand-in for DevExpress.XtraBars.Alerter.AlertFormLoadEventArgs (a plain replacement over Windows Forms).
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormLoadEventArgs : EventArgs
    {
        public AlertFormLoadEventArgs(AlertForm alertForm)
        {
            AlertForm = alertForm;
        }

        public AlertForm AlertForm { get; }
        public AlertButtons Buttons => AlertForm.Buttons;
    }

    public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);
}
