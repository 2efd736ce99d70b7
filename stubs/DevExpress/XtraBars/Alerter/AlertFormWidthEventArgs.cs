// Stand-in for DevExpress.XtraBars.Alerter.AlertFormWidthEventArgs (a plain replacement over Windows Forms): the
// handler may set the width the alert window takes.
using System;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertFormWidthEventArgs : EventArgs
    {
        public AlertFormWidthEventArgs(int width)
        {
            Width = width;
        }

        public int Width { get; set; }
    }

    public delegate void GetDesiredFormWidthEventHandler(object sender, AlertFormWidthEventArgs e);
}
