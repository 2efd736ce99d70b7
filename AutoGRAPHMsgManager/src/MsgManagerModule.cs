/*
 * Exposes one published settings object, ViewSettings, through the module interfaces.
 * GetSettingsObject and IsSupportSettings agree that only the Published settings type is handled.
 * The lifecycle, import and change hooks do nothing, and validation hands back the object it
 * received.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHMsgManager
{
    [ModuleInfo("Sending messages to users", "Basic", "Creating and sending messages to AutoGPARH.Pro software users", "MessagingModule", false)]
    public class MsgManagerModule : IAutoGRAPHModule, IWebProvider
    {
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element)
        {
            // Each Published request builds a fresh array holding a new ViewSettings. Any other
            // type returns null rather than an empty array, so callers must check for null.
            if (types == SettingsType.Published) return new IAutoGRAPHSettings[] { new ViewSettings() };
            return null;
        }

        public virtual void Close(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Mirrors GetSettingsObject, so only Published is reported as supported.
        /// </summary>
        bool IWebProvider.IsSupportSettings(SettingsType types, ElementType element) => types == SettingsType.Published;
        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type settingsType) => null;
        /// <summary>
        /// Always returns false together with the same object reference it was given.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> errorPropertyList, Guid senderGuid) => new SettingsValidateResult(false, settingsObject);

        void IAutoGRAPHModule.ImportSettings(ElementType element, string fileVersion, Dictionary<string, string> keyValues, object settingsObject, object priSideSettingsObject, ref object commonSettingsObject, ref object matSettingsObject, ref object boundaryConditionsSettingsObject, ref object resultsSettingsObject, int flags)
        {
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid eventKeyGuid)
        {
            // Yields an empty sequence, never null, unlike GetSettingsObject.
            yield break;
        }
    }

    /// <summary>
    /// Descriptions and Image are always null. The two flags are plain auto-properties that start
    /// as false.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => null;
        public Image Image => null;

        public bool HideRead { get; set; }

        public bool HideOverdue { get; set; }
    }
}
