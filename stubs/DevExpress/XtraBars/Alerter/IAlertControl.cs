// Stand-in for DevExpress.XtraBars.Alerter.IAlertControl (a plain replacement over Windows Forms): what an alert
// window knows of the control that shows it.
namespace DevExpress.XtraBars.Alerter
{
    public interface IAlertControl
    {
        bool AllowHotTrack { get; }
    }
}
