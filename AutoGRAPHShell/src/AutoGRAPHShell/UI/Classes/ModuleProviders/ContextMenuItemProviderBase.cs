/*
 * Base for shell-side context-menu item providers. DelegateToModule resolves the installed module
 * linked to the provider interface type and runs the caller's function on it inside
 * Shell.InCrossWorking. GetModules instead lists every installed module that implements that
 * interface.
 */
using System;
using System.Collections.Generic;
using AGInterfaces.UI;
using System.Linq;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public abstract partial class ContextMenuItemProviderBase<TContextMenuItemProvider> : global::AutoGRAPHShell.Classes.ModuleProviders.ModuleProvider, IContextMenuItemProvider
        where TContextMenuItemProvider : class, IContextMenuItemProvider
    {
        internal ContextMenuItemProviderBase(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule)
        {
        }

        private TContextMenuItemProvider GetProvider()
        {
            // A null module gives a null provider, while a module object that is not a
            // TContextMenuItemProvider makes the explicit cast below throw.
            var module = InstalledModule.GetModuleWhichLinkTo(typeof(TContextMenuItemProvider));
            // ReSharper disable once SuspiciousTypeConversion.Global
            var provider = (TContextMenuItemProvider)module?.Module;

            return provider;
        }

        protected TResult DelegateToModule<TResult>(Func<TContextMenuItemProvider, TResult> func)
        {
            if (func == null) throw new ArgumentNullException("Провайдер расширения обязан быть не null!");

            // func receives null when no linked module is found, so callers must handle a missing
            // provider.
            return Shell.InCrossWorking(() => func(GetProvider()), typeof(TContextMenuItemProvider));
        }

        protected IEnumerable<TContextMenuItemProvider> GetModules()
        {
            // Lazy: modules not implementing the interface turn into null through as and are
            // dropped by WhereNotNull.
            return Shell.settings.installedModules.Select(m => m.Module as TContextMenuItemProvider).WhereNotNull();
        }
    }
}
