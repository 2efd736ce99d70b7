using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ViewersPlayer
{
    /// <summary>
    /// The shell's built-in player that moves the positions of all viewers together. It keeps the
    /// current time spans of the viewers (rtsDict) and the panel's settings (ViewSettings, the
    /// individual ModIndSettings); AutoGRAPHShell.UI.Modules.ViewersPlayer.ViewersPlayer adds the
    /// panel and the moving itself.
    /// </summary>
    [ModuleInfo("Viewers player", "", "Viewers player", "ViewersPlayer", false)]
    public class ViewersPlayer : AGInterfaces.IViewersPlayer
    {
        /// <summary>Slowest and fastest playing speed (times real time).</summary>
        public const int speedmin = 1;
        public const int speedmax = 3600;

        /// <summary>The speeds offered in the panel's list.</summary>
        public static readonly int[] speeds = { 1, 2, 5, 10, 30, 60, 120, 300, 600, 1800, 3600 };

        /// <summary>The viewers' current time spans, by the guid of each viewer's time span.</summary>
        protected Dictionary<Guid, ReportTimeSpanAndZone> rtsDict = new Dictionary<Guid, ReportTimeSpanAndZone>();

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            rtsDict = new Dictionary<Guid, ReportTimeSpanAndZone>();
        }

        /// <summary>The panel's settings and the module's own (individual) settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            switch (type)
            {
                case SettingsType.Panel:
                    return new IAutoGRAPHSettings[] { new ViewSettings() };
                case SettingsType.Individual: // the module's own settings, as the shell keeps and the options window asks them
                    if (element == ElementType.Options)
                        return new IAutoGRAPHSettings[] { new ModIndSettings() };
                    break;
            }
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        /// <summary>Told by the shell that the viewers or their time spans changed.</summary>
        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderTSGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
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
