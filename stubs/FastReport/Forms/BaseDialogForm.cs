// Stand-in for FastReport (reporting engine): base of the engine's own dialog forms.
namespace FastReport.Forms
{
    public class BaseDialogForm : System.Windows.Forms.Form
    {
    }
}
