using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The items of every module of the kind, for one element (the other copy's GetBarItems) or for several.
    public abstract partial class ContextMenuItemProviderBase<TContextMenuItemProvider>
    {
        public AgContextBarItem[] GetBarItems(Guid elementId)
        {
            return Shell.InCrossWorking(() => GetModules().Select(module => module.GetBarItems(elementId))
                .WhereNotNull()
                .SelectMany(e => e)
                .ToArray(),
                null);
        }

        public AgContextBarItem[] GetBarItems(IList<Guid> elementIds)
        {
            return Shell.InCrossWorking(() => GetModules().Select(module => module.GetBarItems(elementIds))
                .WhereNotNull()
                .SelectMany(e => e)
                .ToArray(),
                null);
        }
    }
}
