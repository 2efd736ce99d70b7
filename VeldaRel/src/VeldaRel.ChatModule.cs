/*
 * Registers a messaging module with the host shell and answers its questions about which settings
 * objects the module offers. GetSettingsObject and IsSupportSettings must agree. Personal settings
 * always give one ViewSettings. Special settings give one ModIndSettings only when the element is
 * the module itself. Every other case gives null or false. The lifecycle and change hooks are
 * empty, and validation returns a result built from false and the same object it was given.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.IO.Compression;
using System.Drawing.Imaging;

using AGInterfaces;

namespace VeldaRel
{
    [ModuleInfo("Driver display: Messaging", "Basic", "Messaging between driver displays and the dispatcher", "Chat", false)]
    
    public class ChatModule : IViewer, IChat, IWebProvider {
        
        protected IAutoGRAPHShell _shell = null;

        /// <summary>
        /// Answers only a request for IDeviceDataHandler, with an empty first element and this
        /// class's full name; any other type gets null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type target)
        {
            if (target == typeof(IDeviceDataHandler))
                return new Tuple<string, string>(string.Empty, "VeldaRel.ChatModule");
            return null;
        }

        /// <summary>
        /// Each call creates a new settings object in a one-element array; when nothing applies the
        /// caller gets null, not an empty array.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType category, ElementType element)
        {
            switch (category)
            {
                case SettingsType.Personal:
                    return new IAutoGRAPHSettings[1] { new ViewSettings() };

                case SettingsType.Special:
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[1] { new ModIndSettings() };
                    else
                        return null;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Mirrors GetSettingsObject case for case, so a category reported as supported here always
        /// gets a non-null array there; change both switches together.
        /// </summary>
        bool IWebProvider.IsSupportSettings(SettingsType category, ElementType element)
        {
            switch (category)
            {
                case SettingsType.Personal:
                    return true;
                case SettingsType.Special:
                    return element == ElementType.Module;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Virtual and empty so a subclass can override the close, settings-change and
        /// source-change callbacks; the base class does nothing.
        /// </summary>
        public virtual void Close(IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settingsObject);
        }

        /// <summary>
        /// Imports nothing, so every ref area stays as the caller passed it.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elemType, string elemName, Dictionary<string, string> arguments, object globalSettings, object genSettings, ref object personalArea, ref object eqElements, ref object viewElements, ref object specialElements, int id)
        {
        }

        /// <summary>
        /// Yields nothing, so the shell receives an empty sequence rather than null.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid guid)
        {
            yield break;
        }
    }
}
