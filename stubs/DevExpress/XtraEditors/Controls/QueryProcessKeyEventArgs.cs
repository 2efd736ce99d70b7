// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Asks whether an editor handles a key itself (IsNeededKey) instead of its container.
    /// </summary>
    public class QueryProcessKeyEventArgs : EventArgs
    {
        public QueryProcessKeyEventArgs(Keys keyData)
        {
            KeyData = keyData;
        }

        public Keys KeyData { get; }
        public bool IsNeededKey { get; set; }
    }
}
