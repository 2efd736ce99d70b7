// Stand-in for DevExpress.XtraTab.Buttons.CustomHeaderButtonEventHandler: handler of CustomHeaderButtonClick.
namespace DevExpress.XtraTab.Buttons
{
    public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
}
