/*
 * Event data for a grid row handle with a settable Enabled flag that starts true; handlers clear
 * it to mark the row disabled, and unset means enabled.
 */
using DevExpress.XtraGrid.Views.Base;

namespace AutoGRAPHShell.UI.Controls
{
    public class RowEnabledEventArgs : RowEventArgs
    {
        #region Auto Properties

        private bool _enabled;
        public bool Enabled {
            get {
                return _enabled;
            }

            set {
                _enabled = value;
            }
        }

        #endregion

        public RowEnabledEventArgs(int rowHandle) : base(rowHandle)
        {
            Enabled = true;
        }
    }
}
