// Stand-in for DevExpress.Data.SelectionChangedEventHandler: handler of a view's SelectionChanged.
namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
