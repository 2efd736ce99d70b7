// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Draws a button editor.</summary>
    public class ButtonEditPainter : BaseEditPainter
    {
    }
}
