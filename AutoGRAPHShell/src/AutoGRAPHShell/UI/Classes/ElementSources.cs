/*
 * Element source whose tree view nodes come from the shared GUID-keyed node lookup in AppState.
 */
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes
{
	public class ElementSources : AutoGRAPHShell.Classes.ElementSources
	{
		public ElementSources(ElementType elementType, GlobalSettings settings)
			: base(elementType, settings)
		{
			base.ElementTreeViewNodes = AppState.NodesByGuid;
		}
	}
}
