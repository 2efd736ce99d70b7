// Stand-in for DevExpress (CheckButton): a toggle button; here a plain button (the code calls none of its own members).
namespace DevExpress.XtraEditors
{
    public class CheckButton : SimpleButton
    {
    }
}
