using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The shell's built-in tech control module: keeps the mileages of the devices' parameters counted (on each change
    /// of the data or settings, or every UpdatePeriod) and tells when they were updated. Its settings are ModComSettings
    /// (for the devices) and ViewSettings (its panel). AutoGRAPHShell.UI.Modules.TechControl.TechControlModule adds the
    /// panel and runs the calculation.
    /// </summary>
    [ModuleInfo("Tech control", "", "", "TechControl", true)]
    public class TechControlModule : ITechControl, AGInterfaces.IViewer
    {
        protected AGInterfaces.IAutoGRAPHShell _shell;

        protected TechControl _tc;

        protected CancellationTokenSource _cts;

        protected bool _isSchemeLoaded;

        protected readonly ConcurrentDictionary<Guid, InspectionCalcStatus> _deviceCalcStatus = new ConcurrentDictionary<Guid, InspectionCalcStatus>();

        public event EventHandler MileagesUpdated;

        protected void OnMileagesUpdated()
        {
            MileagesUpdated?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _shell = shellProvider;
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _isSchemeLoaded = false;
            _deviceCalcStatus.Clear();
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Module)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            if (type == SettingsType.Element && element == ElementType.Device)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            return null;
        }

        /// <summary>Starts the work once the scheme is loaded, and follows the changes of the module's settings.</summary>
        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (types == SettingsType.SchemeLoaded)
            {
                OnSchemeLoaded(shellProvider);
                return;
            }
            if ((types & SettingsType.Element) == SettingsType.Element && element == ElementType.Device)
                OnOptionsChanged(shellProvider);
        }

        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        public virtual void OnSchemeLoaded(AGInterfaces.IAutoGRAPHShell shell)
        {
            _isSchemeLoaded = true;
            _shell = shell;
        }

        public virtual void OnOptionsChanged(AGInterfaces.IAutoGRAPHShell shell)
        {
            OnMileagesUpdated();
        }

        /// <summary>The module's settings for the devices; null while there are none.</summary>
        protected ModComSettings GetSettings(AGInterfaces.IAutoGRAPHShell shell)
        {
            IAutoGRAPHSettings[] settings = shell?.GetMySettings(SettingsType.Element, ElementType.Device, default(Guid), InheritType.Inherit);
            return settings != null && settings.Length > 0 ? settings[0] as ModComSettings : null;
        }

        /// <summary>Whether the device has something to control: parameters whose mileage is counted.</summary>
        protected bool SettingsExists(Guid device)
        {
            return _tc != null && _tc.HasParameters(device);
        }

        /// <summary>The object templates set in the module's settings.</summary>
        public InspectedObjectData[] GetInspectedObjectData()
        {
            return GetSettings(_shell)?.InspectedObjects ?? new InspectedObjectData[0];
        }

        /// <summary>The module's settings (its view settings among them) are kept as stored: there is nothing in them to check.</summary>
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
