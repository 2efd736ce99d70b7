// Stand-in for DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed (a plain replacement over Windows Forms).
namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormDisplaySpeed
    {
        Fast,
        Moderate,
        Slow
    }
}
