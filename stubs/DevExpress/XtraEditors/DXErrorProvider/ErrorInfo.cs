// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ErrorInfo: an error a data object reports, its kind and text.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class ErrorInfo
    {
        public ErrorType ErrorType { get; set; } = ErrorType.None;

        public string ErrorText { get; set; }
    }
}
