// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ValidationRule (a plain replacement over Windows Forms): a rule
// of the program's own, checked by the validation provider like the others.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public abstract class ValidationRule : ValidationRuleBase
    {
    }
}
