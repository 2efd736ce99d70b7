// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ValidationMode (a plain replacement over Windows Forms):
// when a validation provider checks its controls.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode
    {
        Auto,
        Manual
    }
}
