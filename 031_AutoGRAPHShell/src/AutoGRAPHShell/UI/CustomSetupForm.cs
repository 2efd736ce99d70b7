namespace AutoGRAPHShell.UI
{
    public class CustomSetupForm : DevExpress.XtraEditors.XtraForm
    {
    }
}
