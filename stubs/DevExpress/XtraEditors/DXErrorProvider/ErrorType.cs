// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ErrorType (a plain replacement over Windows Forms): how serious an editor's error is.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical
    }
}
