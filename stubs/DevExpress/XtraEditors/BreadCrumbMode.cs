// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors
{
    public enum BreadCrumbMode
    {
        Navigation,
        Editable
    }
}
