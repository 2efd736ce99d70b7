/*
 * Holds a tree-view node together with the GrpComSettings chosen for it, both set by the
 * constructor and exposed as public fields.
 */
using AutoGRAPHShell.Modules.PropertiesRegistry;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public class NodeSettings
    {
        public ElementTreeViewNode Element;
        public GrpComSettings Settings;

        public NodeSettings(ElementTreeViewNode element, GrpComSettings settings)
        {
            Element = element;
            Settings = settings;
        }
    }
}
