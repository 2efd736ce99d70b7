namespace AutoGRAPHShell.UI.Modules.RemoteSupport
{
    using System;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid;

    public partial class RemoteSupportPanel
    {
        /// <summary> Rows are drawn white on black, centred (as the other copy's panel, 030, does). </summary>
        private void gridView_RowStyle(Object sender, RowStyleEventArgs e)
        {
            e.Appearance.BackColor = Color.Black;
            e.Appearance.ForeColor = Color.White;
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        }
    }
}
