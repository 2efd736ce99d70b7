using System.Collections.Generic;
using System.Linq;

using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Extenders;
using AGInterfaces.UI;
using System;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Provides mechanism for bridging <see cref="IContextMenuItemProvider"/> modules implementing <see cref="IContextMenuItemProvider"/> 
    /// interface.
    /// </summary>
    public abstract class ContextMenuItemProviderBase<TContextMenuItemProvider> : ModuleProvider, IContextMenuItemProvider where TContextMenuItemProvider : class, IContextMenuItemProvider
    {
        /// <summary>
        /// Initializes an instance of <see cref="ContextMenuItemProviderBase{TContextMenuItemProvider}" /> class.
        /// </summary>
        /// <param name="shellProvider">The <see cref="ShellProvider" /> instance which is used for interaction with shell.</param>
        /// <param name="installedModule">Describes the <see cref="InstalledModule" /> to identify self module.</param>
        internal ContextMenuItemProviderBase(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule) { }

        /// <summary>
        /// Returns linked <typeparamref name="TContextMenuItemProvider"/> instance of the module.
        /// </summary>
        private TContextMenuItemProvider GetModule() => (TContextMenuItemProvider)InstalledModule.GetModuleWhichLinkTo(typeof(TContextMenuItemProvider))?.Module;

        protected TResult DelegateToModule<TResult>(Func<TContextMenuItemProvider, TResult> func)
        {
            if (func == null) { throw new ArgumentNullException(StringResolver.Decode("", 58997)); }
            return Shell.InCrossWorking(() => func(GetModule()), typeof(TContextMenuItemProvider));
        }

        protected IEnumerable<TContextMenuItemProvider> GetModules()
        {
            return from i in Shell.settings.installedModules
                   select i.Module as TContextMenuItemProvider into e
                   where e != null
                   select e;
        }

        /// <summary>
        /// Returns collection of context menu/toolbar items which provides to customize actions with specified
        /// element (elements).
        /// </summary>
        /// <param name="elementId">The identifier of element.</param>
        /// <returns>Array of non-placeable items.</returns>
        public AgContextBarItem[] GetBarItems(Guid elementId)
        {
            return Shell.InCrossWorking(() => GetModules().Select(module => module.GetBarItems(elementId))
            .WhereNotNull()
            .SelectMany(e => e)
            .ToArray(),
            (Type)null
            );
        }
    }

    /// <summary>
    /// The implementation of the <see cref="IDeviceContextMenuItemProvider"/> for usabililty purposes in user portion.
    /// </summary>
    public class DeviceContextMenuItemProvider : ContextMenuItemProviderBase<IDeviceContextMenuItemProvider>
    {
        /// <summary>
        /// Initializes an instance of <see cref="ContextMenuItemProviderBase{TContextMenuItemProvider}" /> class.
        /// </summary>
        /// <param name="shellProvider">The <see cref="ShellProvider" /> instance which is used for interaction with shell.</param>
        /// <param name="installedModule">Describes the <see cref="InstalledModule" /> to identify self module.</param>
        internal DeviceContextMenuItemProvider(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule) { }
    }
}
