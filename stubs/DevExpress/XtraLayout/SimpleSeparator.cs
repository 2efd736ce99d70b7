// Stand-in for DevExpress.XtraLayout.SimpleSeparator: a layout item that is a thin line between other items.
namespace DevExpress.XtraLayout
{
    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator()
        {
            TextVisible = false;
        }
    }
}
