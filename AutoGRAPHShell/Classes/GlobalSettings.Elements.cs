using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings : ElementsContainerBase
    {
        /// <summary>The elements of the type that settings are inherited through; the windows' part fills in the scheme's nodes.</summary>
        public virtual ElementSources CreateElementSources(ElementType element, GlobalSettings settings)
        {
            return new ElementSources(element, settings);
        }
    }
}
