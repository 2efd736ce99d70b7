// Stand-in for DevExpress.XtraPrinting.IPrintable: a control a printing link can print or export (grids, tree lists).
namespace DevExpress.XtraPrinting
{
    public interface IPrintable
    {
    }
}
