// Stand-in for DevExpress.XtraBars.Alerter.AlertClickEventArgs (a plain replacement over Windows Forms).
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertForm alertForm)
        {
            Info = info;
            AlertForm = alertForm;
        }

        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);
}
