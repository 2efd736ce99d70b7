/*
 * Plugs an OLE server module into the shell and relays shell events to the shell's own OLE server
 * object. Initialize stores the shell, which ShellProvider returns, so it reads null until
 * Initialize has run. FireChanges reacts only to vehicle-level changes carrying OLE or selector
 * flags: it records the element, starts the main window's background worker unless OLE is
 * disabled, then tells the shell the car lists changed. InvalidSources forwards global-settings
 * changes as online-data notifications, and most remaining members return null, a fixed result or
 * nothing.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using IDeviceSelector = AGInterfaces.IDeviceSelector;
using ITripsSelector = AGInterfaces.ITripsSelector;

namespace AutoGRAPHShell.UI.Modules.OLEServer
{
    [ModuleInfo("OLE server", "", "OLE Server", "OLEServer", false)]
    public class OLEServer : IOLEServer
    {
        /// <summary>
        /// Assigned only in Initialize by casting the base shell to the UI shell interface, so a
        /// shell lacking that interface makes the cast throw.
        /// </summary>
        private AGInterfaces.UI.IAutoGRAPHShell shell;

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // No controls are built for any settings type, element or flag combination.
            return null;
        }
        #region IAutoGRAPHModule members

        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell e)
        {
            shell = (AGInterfaces.UI.IAutoGRAPHShell)e;
        }

        Tuple<string, string> AGInterfaces.IAutoGRAPHModule.RecommendedClassName(Type e)
        {
            // Both selector interfaces get a pair of empty strings, while any other type gets
            // null.
            if (e == typeof(IDeviceSelector))
                return new Tuple<string, string>(string.Empty, string.Empty);
            else if (e == typeof(ITripsSelector))
                return new Tuple<string, string>(string.Empty, string.Empty);
            return null;
        }

        IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell e, SettingsType f, ElementType g)
        {
            return null;
        }

        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell e, object f, List<string> g, Guid i)
        {
            // Validation always reports false and hands back the object it was given.
            return new SettingsValidateResult(false, f);
        }

        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell e, SettingsType f, ElementType g, PrevSettingsDelegates i, Guid n)
        {
            if (g != ElementType.Vehicle) return;
            // Any one of the four flags is enough: a change carrying only TripsSelectorInherited
            // passes this check.
            if (!f.HasFlag(SettingsType.OleServerModule) && !f.HasFlag(SettingsType.DeviceSelectorInherited) && !f.HasFlag(SettingsType.TripsSelectorInherited) && !f.HasFlag(SettingsType.OleServerUser)) return;
            // Because of the guard above, this only ever stores Vehicle, and Element reports the
            // type's default until then.
            _element = g;
            if (!GlobalSettings.IsOleDisabled)
            {
                // The IsBusy check keeps RunWorkerAsync from throwing InvalidOperationException
                // while a run is still in progress.
                if (!AppState.MainWindow.backgroundWorker.IsBusy) AppState.MainWindow.backgroundWorker.RunWorkerAsync();
            }
            ((AGInterfaces.UI.IAutoGRAPHShell)e).OleServer.OnChangeCarsLists();
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell e, AGInterfaces.UI.ServerLog f, HostSetting g, Guid i)
        {
        }

        void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType e, string f, Dictionary<string, string> g, object i, object n, ref object p, ref object r, ref object s, ref object x, int y)
        {
        }

        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell e)
        {
        }

        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell e, Guid f)
        {
            return null;
        }

        #endregion
        #region IOLEServer

        void IOLEServer.InvalidSources(AGInterfaces.UI.IAutoGRAPHShell e, SourceChangeType f)
        {
            // Other source change flags are ignored.
            if (f.HasFlag(SourceChangeType.GlobalSettings))
                e.OleServer.OnReceiveOnlineData();
        }

        AGInterfaces.UI.IAutoGRAPHShell IOLEServer.ShellProvider
        {
            get { return this.shell; }
        }
        protected ElementType _element;
        ElementType IOLEServer.Element
        {
            get { return _element; }
        }
        #endregion
    }

}
