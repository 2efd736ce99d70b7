using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// The shell's built-in trips selector: its settings (common: colours, the columns presets and the bands kept per
    /// device group; the module's: where it starts; the view's; each device group's splitter sets) and the trip sharers a
    /// device's group settings give. AutoGRAPHShell.UI.Modules.TripsSelector.TripsSelector adds the panel, its sheets and
    /// the computation thread.
    /// </summary>
    [ModuleInfo("Trips selector", "", "Trips selector", "TripsSelector", false)]
    public class TripsSelector : AGInterfaces.ITripsSelector
    {
        /// <summary>The shell that first asked for the module's windows.</summary>
        public AGInterfaces.IAutoGRAPHShell baseShellProvider;

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common && element == ElementType.Module)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.Individual && element == ElementType.Module)
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            if (type == SettingsType.ElementType && element == ElementType.Device)
                return new IAutoGRAPHSettings[] { new GrpDevIndSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid = default(Guid))
        {
        }

        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid = default(Guid))
        {
        }

        /// <summary>
        /// The sharers the trips of the device are split by: those of its splitter set at splittersIndex (none for a
        /// negative index or a set it lacks), only the ones checked in splitTripsArray when it has one flag a sharer.
        /// </summary>
        public static IEnumerable<TripSharer> getSplitters(AGInterfaces.IAutoGRAPHShell shellProvider, Guid deviceGuid, int splittersIndex, bool[] splitTripsArray, ImplementTimeSpan[] implementTimeSpans, ReportTimeSpan reportTimeSpan)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.ElementType, ElementType.Device, deviceGuid, InheritType.All);
            TripSplitters[] splittersArray = (settings != null && settings.Length >= 1 ? settings[0] as GrpDevIndSettings : null)?.splittersArray;
            if (splittersIndex < 0 || splittersArray == null || splittersIndex >= splittersArray.Length)
                return Enumerable.Empty<TripSharer>();
            List<TripSharer> sharers = splittersArray[splittersIndex].Splitters;
            if (splitTripsArray == null || splitTripsArray.Length != sharers.Count)
                return sharers;
            return sharers.Where((sharer, index) => splitTripsArray[index]);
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
