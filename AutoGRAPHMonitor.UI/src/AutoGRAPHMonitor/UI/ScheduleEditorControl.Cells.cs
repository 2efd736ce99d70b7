using DevExpress.XtraGrid.Views.Base;

namespace AutoGRAPHMonitor.UI
{
    public partial class ScheduleEditorControl
    {
        /// <summary>The hours cell of a day is drawn as its 24 hours, on or off.</summary>
        private void OnDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != hoursColumn || e.Graphics == null || !(scheduleView.GetRow(e.RowHandle) is RuleSettingScheduleItem day))
                return;
            Draw(day, e.Graphics, e.Bounds);
            e.Handled = true;
        }
    }
}
