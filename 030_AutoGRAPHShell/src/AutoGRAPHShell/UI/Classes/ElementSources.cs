/*
 * Binds the UI element source to the application's shared element tree nodes, passing the settings
 * to the base class as its own settings type.
 */
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes
{
    public class ElementSources : AutoGRAPHShell.Classes.ElementSources
    {
        public ElementSources(AGInterfaces.ElementType elementType, GlobalSettings settings)
            : base(elementType, (AutoGRAPHShell.Classes.GlobalSettings)settings)
        {
            ElementTreeViewNodes = AppStartup.ElementTreeViewNodes;
        }
    }
}
