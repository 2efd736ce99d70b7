// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A row about to be posted: handlers clear Valid (and may set ErrorText) to keep it in edit.
    /// </summary>
    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row)
        {
            Valid = true;
        }

        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
}
