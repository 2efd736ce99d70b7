/*
 * Registers a tachograph viewer as a shell module, but every module member is a no-op.
 * Initialization, closing, change notifications and settings import do nothing. The query members
 * return null. Validation hands back false together with the object it was given.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;

namespace AutoGRAPHTacho
{
    [ModuleInfo("Tachograph", "Integration", "Decoding and displaying ddd-files received from tachographs", "TachographDataViewer", false)]
    public class TachoViewer : IViewer, IAutoGRAPHModule
    {
        #region IAutoGRAPHModule

        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
        }
        /// <summary>
        /// Returns null rather than a name pair, so callers must treat null as "no recommendation".
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type) { return null; }

        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType settingsType, ElementType elementType) { return null; }
        /// <summary>
        /// Passes false and the unchanged input object, leaving the messages list untouched.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object o, List<string> messages, Guid senderGuid) { return new SettingsValidateResult(false, o); }
        /// <summary>
        /// Unlike the explicit implementations, this and the two notification handlers below are
        /// public virtual, so a subclass can override them and code can call them on TachoViewer
        /// directly.
        /// </summary>
        virtual public void Close(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Returns null, not an empty sequence, so enumerating the result without a null check
        /// throws.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid sender) { return null; }
        virtual public void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            return ;
        }
        virtual public void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            return ;
        }

        /// <summary>
        /// Ignores every argument and leaves all ref parameters holding the caller's values.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType newElementType, string affectId, Dictionary<string, string> properties,
            object checkBox, object cbValidate, ref object checkBoxObject, ref object textBox, ref object link, ref object button, int rowNum)
        {
            return ;
        }
        #endregion
    }
}
