// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>How a condition rule compares an editor's value with Value1.</summary>
    public enum ConditionOperator
    {
        None,
        Equals,
        NotEquals,
        Greater,
        Less,
        IsBlank,
        IsNotBlank
    }
}
