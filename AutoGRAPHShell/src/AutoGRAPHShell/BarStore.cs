namespace AutoGRAPHShell
{
    /// <summary>
    /// Where a tool bar is docked: side, column, row and offset.
    /// </summary>
    public class BarStore
    {
        public DevExpress.XtraBars.BarDockStyle DockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public int Offset { get; set; }
    }
}
