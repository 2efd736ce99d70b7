/*
 * Holds the monitor plugin's settings as a mutable property bag behind IAutoGRAPHSettings: message
 * templates, SMTP and gate connection options, per-severity alert behaviors, timing values and
 * display switches. Only GetTemplate and the Descriptions getter do any work, and every other
 * member just stores what it is given. RuleContainer reads Behaviors, indexing it by a rule's
 * severity.
 */
using AGInterfaces;
using System;

namespace AutoGRAPHMonitor
{
    public class ModIndSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// This is an explicit interface member, so it is visible only through an
        /// IAutoGRAPHSettings reference. Each read builds a new one-element array holding the
        /// localized plugin description.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { Locales.Monitor_PluginDescription }; }
        }

        string templateValue;

        public string TemplateValue
        {
            get { return templateValue; }
            set { templateValue = value; }
        }

        string templateStatus;

        public string TemplateStatus
        {
            get { return templateStatus; }
            set { templateStatus = value; }
        }

        string templateGFIn;

        public string TemplateGFIn
        {
            get { return templateGFIn; }
            set { templateGFIn = value; }
        }

        string templateGFOut;

        public string TemplateGFOut
        {
            get { return templateGFOut; }
            set { templateGFOut = value; }
        }

        /// <summary>
        /// The Obsolete attribute on this field and on the template pairs below does not stop them
        /// being read and written, and GetTemplate still returns five of them.
        /// </summary>
        [Obsolete]
        string templateLessThan;
        
        [Obsolete]
        public string TemplateLessThan
        {
            get { return templateLessThan; }
            set { templateLessThan = value; }
        }

        [Obsolete]
        string templateMoreThan;
        
        [Obsolete]
        public string TemplateMoreThan
        {
            get { return templateMoreThan; }
            set { templateMoreThan = value; }
        }

        [Obsolete]
        string templateEqual;
        
        [Obsolete]
        public string TemplateEqual
        {
            get { return templateEqual; }
            set { templateEqual = value; }
        }

        [Obsolete]
        string templateNonEqual;
        
        [Obsolete]
        public string TemplateNonEqual
        {
            get { return templateNonEqual; }
            set { templateNonEqual = value; }
        }

        [Obsolete]
        string templateRange;
        
        [Obsolete]
        public string TemplateRange
        {
            get { return templateRange; }
            set { templateRange = value; }
        }

        [Obsolete]
        string templateList;
        
        [Obsolete]
        public string TemplateList
        {
            get { return templateList; }
            set { templateList = value; }
        }

        /// <summary>
        /// Maps a rule type to its stored template. Equal, NotEqual, LessThan, MoreThan and Range
        /// each return their own template, which is null if never set, and any other value yields
        /// an empty string, so TemplateList is never returned. For example, RuleType.Range returns
        /// TemplateRange.
        /// </summary>
        public string GetTemplate(RuleType rtype)
        {
            switch (rtype)
            {
                case RuleType.Equal: return TemplateEqual;
                case RuleType.NotEqual: return TemplateNonEqual;
                case RuleType.LessThan: return TemplateLessThan;
                case RuleType.MoreThan: return TemplateMoreThan;
                case RuleType.Range: return TemplateRange;
                default: return "";
            }
        }

        /// <summary>
        /// These are plain auto-properties with no validation, so a zero port or a null host passes
        /// through unchanged.
        /// </summary>
        public bool SMTPUseCustomServer
        {
            get; set;
        }

        public string SMTPHost
        {
            get; set;
        }

        public int SMTPPort
        {
            get; set;
        }

        public bool SMTPSSL
        {
            get; set;
        }

        public string SMTPLogin
        {
            get; set;
        }

        public string SMTPPassword
        {
            get; set;
        }

        public string SMTPFrom
        {
            get; set;
        }

        public bool GateUseHTTPS
        {
            get; set;
        }

        public string GateToken
        {
            get; set;
        }

        public int BGOpacity
        {
            get; set;
        }

        /// <summary>
        /// RuleContainer indexes this array by RuleSetting.Severity when it is built or updated, so
        /// severity 2 takes element 2. A severity at or past the array's length, or a null array at
        /// construction, leaves the rule with a default RuleBehavior.
        /// </summary>
        public RuleBehavior[] Behaviors
        {
            get; set;
        }

        public bool ShowFullGroup
        {
            get; set;
        }

        public bool StoreInSchema
        {
            get; set;
        }

        public TimeSpan StepBack
        {
            get; set;
        }

        public TimeSpan FinalCheckPeriod
        {
            get; set;
        }

        public bool AutoStart
        {
            get; set;
        }

        /// <summary>The appearance sheet's switches and alarm volume (0..255); written from the sheet, which binds them; nothing else reads them.</summary>
        public bool DisableAllAlerts { get; set; }

        public bool DisableAlertSounds { get; set; }

        public int AlarmVolume { get; set; }

        [Obsolete]
        public bool RaiseIncompleted
        {
            get; set;
        }
    }
}
