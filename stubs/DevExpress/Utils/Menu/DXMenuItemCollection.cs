// Stand-in for DevExpress.Utils.Menu.DXMenuItemCollection.
using System.Collections.ObjectModel;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }
}
