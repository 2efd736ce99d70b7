using System.Windows.Forms;

namespace AGInterfaces.UI.ControlContainers
{
    /// <summary>The container of a module's information panel; a module window that holds none is given an empty one.</summary>
    public class InfoContainer : Panel
    {
    }
}
