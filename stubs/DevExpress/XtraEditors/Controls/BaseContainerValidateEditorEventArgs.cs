// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The value an in-place editor is about to commit; a handler clears Valid (and gives ErrorText)
    /// to refuse it.
    /// </summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
}
