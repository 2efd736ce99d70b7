// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A row that failed validation: ExceptionMode says what the view does about it.
    /// </summary>
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText)
        {
            RowHandle = rowHandle;
            Row = row;
            ErrorText = errorText;
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public int RowHandle { get; }
        public object Row { get; }
        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
}
