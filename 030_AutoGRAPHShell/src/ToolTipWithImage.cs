/*
 * Tooltip item that also disposes its Image before the base item is disposed.
 */
using DevExpress.XtraCharts;

internal class ToolTipWithImage : DevExpress.Utils.ToolTipItem
{
    #region Plumbing: Dispose()

    public override void Dispose()
    {
        this.Image.Dispose();
        base.Dispose();
    }

    #endregion
}
