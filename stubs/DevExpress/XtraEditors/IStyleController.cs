// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives editors a shared look (a layout control does).</summary>
    public interface IStyleController
    {
    }
}
