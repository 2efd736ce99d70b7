using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.GraphsViewer
{
    /// <summary>
    /// The shell's built-in viewer that shows what the shell holds for the current device of the data (its element, serial
    /// number, view, data sources and final fields and parameters). It keeps no settings; it is drawn again whenever the
    /// sources or the current device change. AutoGRAPHShell.UI.Modules.GraphsViewer.GraphsViewer adds the panel and draws it.
    /// </summary>
    [ModuleInfo("Graphs viewer", "", "Graphs viewer", "GraphsViewer", false)]
    public class GraphsViewer : AGInterfaces.IViewer
    {
        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid = default(Guid))
        {
        }

        /// <summary>Draws again whenever the sources or the current device (the linked device selector's) change.</summary>
        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid = default(Guid))
        {
            refresh(shellProvider);
        }

        /// <summary>Draws the panel again from what the shell holds now; the module without windows has nothing to draw.</summary>
        public virtual void refresh(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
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
    }
}
