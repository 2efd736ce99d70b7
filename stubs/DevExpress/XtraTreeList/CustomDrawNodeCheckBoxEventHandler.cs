// Stand-in for DevExpress (CustomDrawNodeCheckBoxEventHandler).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);
}
