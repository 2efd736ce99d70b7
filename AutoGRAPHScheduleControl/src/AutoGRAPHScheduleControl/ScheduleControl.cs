using AGInterfaces;
using System;
using System.Collections.Generic;
using static ResourceStrings;

#pragma warning disable IDE1006 // Naming Styles

namespace AutoGRAPHScheduleControl
{
    /// <summary>
    /// Implements <see cref="IAutoGRAPHModule" />.
    /// </summary>
    /// <seealso cref="AGInterfaces.IAutoGRAPHModule" />
    [ModuleInfo("Schedule control", "Basic", "Schedule control editor", "ScheduleControlModule", true)]
    public class ScheduleControl : IAutoGRAPHModule
    {
        /// <summary>
        /// Initializes the plug-in when the AutoGRAPH client is started.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH client interface.</param>
        public virtual void Initialize(IAutoGRAPHShell shellProvider) { }

        /// <summary>
        /// Recommended the class name for the specific module.
        /// </summary>
        /// <param name="type">The type of the item (element or group) in question.</param>
        /// <returns>A class name and description.</returns>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            // Returning null means this module recommends no class name for any item type.
            return null;
        }

        /// <summary>
        /// Get all module settings as a settings object.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH client interface.</param>
        /// <param name="type">The <see cref="SettingsType"/> being requested.</param>
        /// <param name="element">The <see cref="ElementType"/> being requested.</param>
        /// <returns>
        /// The settings object specified by the type parameter.
        /// </returns>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            // Only the module's individual settings are supplied (the element its UI gives their sheet for);
            // every other settings type and element gets null, meaning the module has no such settings object.
            switch (type)
            {
                case SettingsType.IndividualSettingsObject:
                    // Every display flag defaults to true, so a new element shows batch, geofence,
                    // rule state and type, and planned and actual times until the user turns them
                    // off. ruleSource is left at its default of zero.
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModIndSettings() { dateTimeFormat = GetResourceString(36253), parameterName = GetResourceString(36247), showActualDateTime = true, showBatchName = true, showGeofenceName = true, showPlannedDateTime = true, showRuleState = true, showRuleType = true } };
                    else
                        return null;
            }

            // Reached for every settings type other than IndividualSettingsObject.
            return null;
        }

        /// <summary>
        /// Gets the settings values readout.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH client interface.</param>
        /// <param name="settingsObj">The settings object.</param>
        /// <param name="errors">List of validation errors.</param>
        /// <param name="element">Provided for module completeness but not used here.</param>
        /// <returns>
        /// <see cref="SettingsValidateResult" />.
        /// </returns>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObj, List<string> errors, Guid element)
        {
            // Stays false because filling in a missing format is not treated as a change that
            // needs recalculation.
            var recalc = false;
            // An array that is empty or of another type passes through unchanged; only the first
            // entry is examined.
            if (settingsObj is IAutoGRAPHSettings[] && ((IAutoGRAPHSettings[])settingsObj).Length >= 1)
            {
                if (((IAutoGRAPHSettings[])settingsObj)[0] is ModIndSettings)
                {
                    var ind = (ModIndSettings)((IAutoGRAPHSettings[])settingsObj)[0];
                    // Both null and empty count as missing, so a cleared format field is replaced
                    // rather than kept blank.
                    if (string.IsNullOrEmpty(ind.dateTimeFormat))
                    {
                        // The entry is updated in place, so the same array handed in is the one
                        // returned with the filled-in format.
                        ind.dateTimeFormat = GetResourceString(36243);
                    }
                }
            }

            // The original settings object is always returned, whether or not a default was
            // applied.
            return new SettingsValidateResult(recalc, settingsObj);
        }

        /// <summary>
        /// Tell the module to perform any calculations on the settings or update the GUI.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH client interface.</param>
        /// <param name="types">The settings types to use to update.</param>
        /// <param name="element">Specifies the element type.</param>
        /// <param name="previousSettings">The previous settings.</param>
        /// <param name="senderGuid">Element GUID that necessitated the change.</param>
        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }

        /// <summary>
        /// Close any files, etc, when the plug-in is shutting down.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH client interface.</param>
        public virtual void Close(IAutoGRAPHShell shellProvider)
        {

        }
        /// <summary>
        /// Null means no settings from this module affect calculations.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid settingsGuid)
        {
            return null;
        }
        /// <summary>
        /// Import is a no-op, so the ref settings objects come back untouched.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string TemplateName, Dictionary<string, string> headerImportSettings, object instanceImportSettings, object elementMapImportSettings, ref object individualSettingsObject, ref object groupSettingsObject, ref object connectionSettingsObject, ref object statusViewerSettingsObject, int dateTimeOffsetTicks)
        {

        }
    }
}
