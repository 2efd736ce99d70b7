using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.Informer
{
    /// <summary>
    /// The shell's built-in module that shows the user the messages their servers hold for them. It
    /// owns the Informer (the windows' one when the shell has windows) and stops it on close;
    /// AutoGRAPHShell.UI.Modules.Informer.InformerModule finds the servers and starts the checking.
    /// </summary>
    [ModuleInfo("Informer", "", "Messages from the server", "Informer", true)]
    public class InformerModule : AGInterfaces.IAutoGRAPHModule, IWebProvider
    {
        protected Informer _informer;

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _informer = shellProvider is AGInterfaces.UI.IAutoGRAPHShell
                ? new AutoGRAPHShell.UI.Modules.Informer.Informer(shellProvider)
                : new Informer(shellProvider);
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _informer?.StopChecking();
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return null;
        }

        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }

        /// <summary>The informer has no settings of its own, so it supports none over the web.</summary>
        public bool IsSupportSettings(SettingsType type, ElementType element)
        {
            return false;
        }
    }
}
