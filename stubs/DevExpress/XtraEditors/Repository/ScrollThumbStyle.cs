// Stand-in for DevExpress (ScrollThumbStyle): the shape of a track bar's thumb.
namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle
    {
        Rectangle,
        ArrowDownRight
    }
}
