// Stand-in for the DevExpress alert window's button set (a plain replacement over Windows Forms).
namespace DevExpress.XtraBars.Alerter
{
    public class AlertButtons
    {
        internal AlertButtons(AlertButton closeButton, AlertButton pinButton)
        {
            CloseButton = closeButton;
            PinButton = pinButton;
        }

        public AlertButton CloseButton { get; }
        public AlertButton PinButton { get; }
    }
}
