using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Non-UI part of a module of the system. The shell loads the module, hands it its settings
    /// objects and tells it about changes; the UI layer (AGInterfaces.UI.IAutoGRAPHModule) adds
    /// the windows.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IAutoGRAPHModule
    {
        /// <summary>
        /// Called once after the module is created, before any other call.
        /// </summary>
        void Initialize(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Called when the shell closes the module.
        /// </summary>
        void Close(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// New settings objects of the given kind for the element type, or null when the module
        /// has none of that kind.
        /// </summary>
        IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element);

        /// <summary>
        /// Tells the module that settings of the given kinds changed; previousSettings reads the
        /// values they had before.
        /// </summary>
        void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid);

        /// <summary>
        /// Checks (and may replace) a settings object; messages collects what was found.
        /// </summary>
        SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid);

        /// <summary>
        /// Converts settings of an older version; the ref arguments receive the new objects.
        /// </summary>
        void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version);

        /// <summary>
        /// Settings whose change invalidates calculated results.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid);

        /// <summary>
        /// Pair (namespace, class name) of the class the module recommends to link for the given
        /// selector interface, or null.
        /// </summary>
        Tuple<string, string> RecommendedClassName(Type selectorType);
    }
}
