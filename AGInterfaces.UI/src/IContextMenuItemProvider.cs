/*
 * Declares how context-menu bar items are fetched, for one element id or for a list of them.
 */
using System;
using System.Collections.Generic;

namespace AGInterfaces.UI
{
    public interface IContextMenuItemProvider
    {
        AgContextBarItem[] GetBarItems(Guid elementId);
        AgContextBarItem[] GetBarItems(IList<Guid> elementIds);
    }
}
