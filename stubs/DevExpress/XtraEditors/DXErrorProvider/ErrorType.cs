// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ErrorType (a plain replacement over Windows Forms): how serious an editor's error is.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical,
        User1,
        User2,
        User3,
        User4,
        User5,
        User6,
        User7,
        User8,
        User9
    }
}
