/*
 * Supplies this module's default settings and repairs settings handed back for validation. The
 * shell first calls Initialize, which stores the shell for derived classes. GetSettingsObject
 * builds fresh defaults: a rule list for device elements, or templates, opacity, three background
 * behaviors and two time spans for indicators. SettingsObjectValidate passes the first
 * ModIndSettings and the first ElmIndSettings in the array to the two check overloads and ORs
 * their change flags. The check for indicator settings reuses GetSettingsObject to get default
 * behaviors. The translatable captions and placeholder items are grouped by caption in Variables.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;



namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Represents the main module's class
    /// </summary>
    [ModuleInfo("Notifications", "Basic", "Prompt notifications for specified conditions", "Monitor", false)]
    public class MonitorModule : IViewer, IAutoGRAPHModule
    {
        [Translatable]
        public string str_NotFound = "[Not found]";
        [Translatable]
        public string str_Error = "[Error]";
        [Translatable]
        public string str_NoLoaders = "[There are no available loaders for calculations]";

        /// <summary>
        /// Default template text. It is used both when new indicator settings are created and when
        /// check refills an empty template, so editing it changes both paths.
        /// </summary>
        public string str_DefaultStatus = "See FIXME_LUA_SYNTAX"
                + Environment.NewLine + "Last: {02.0100}/get status last check  - to get interpreted status of element check which occured last"
                + Environment.NewLine + "Use the functions below to build the template"
                + Environment.NewLine + "Last: *FIXME_LUA_SYNTAX* - shows you all the functions which can be used by a rule to get element"
                + Environment.NewLine + "See now see the lua language syntax https://www.lua.org/pil/index.html to learn how to use formulas";
        public string str_DefaultValue = "See FIXME_LUA_SYNTAX"
                + Environment.NewLine + "Last: {16.9000}/get value last check - to get value of element check which occured last"
                + Environment.NewLine + "Use the functions below to build the template"
                + Environment.NewLine + "Last: *FIXME_LUA_SYNTAX* - shows you all the functions which can be used by a rule to get element"
                + Environment.NewLine + "See now see the lua language syntax https://www.lua.org/pil/index.html to learn how to use formulas";
        public string str_DefaultGFIn = "See FIXME_LUA_SYNTAX"
                + Environment.NewLine + "{12.2000}/0-use the activity of the element in general/use the activity of the element"
                + Environment.NewLine + "Last: *FIXME_LUA_SYNTAX* - shows you all the functions which can be used by a rule to get element"
                + Environment.NewLine + "See now see the lua language syntax https://www.lua.org/pil/index.html to learn how to use formulas";
        public string str_DefaultGFOut = "See FIXME_LUA_SYNTAX"
                + Environment.NewLine + "{15.9600}/0-use the activity of the element in general/use the activity of the element"
                + Environment.NewLine + "Last: *FIXME_LUA_SYNTAX* - shows you all the functions which can be used by a rule to get element"
                + Environment.NewLine + "See now see the lua language syntax https://www.lua.org/pil/index.html to learn how to use formulas";

        [Translatable]
        public string GroupDateTimes = "Dates and times";
        /// <summary>
        /// Here each item lists the placeholder first and the caption second, while the later
        /// groups list the caption first; keep each group's own order when adding entries.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] VarDateTimes = new LookUpEditItem[]
        {
            new LookUpEditItem("{map.local-now.shortdate}"   , "Current date"),
            new LookUpEditItem("{map.local-now.longtime}"    , "Current time"),
            new LookUpEditItem("{map.now.shortdate}"         , "Current date and time (UTC)"),
            new LookUpEditItem("{map.now.longtime}"          , "Current time (UTC)"),
            new LookUpEditItem("{map.today.shortdate}"       , "Current date (UTC)"),
            new LookUpEditItem("{map.diagram_span}"          , "Period"),
        };
        [Translatable]
        public string GroupObject = "Workspace item";
        [Translatable]
        public LookUpEditItem[] VarObject = new[]
        {
            new LookUpEditItem("Name"                   , "{1.0100/get label}"),
            new LookUpEditItem("Short name"             , "{1.0100/get shortlabel}"),
            new LookUpEditItem("Folder name"            , "{1.0100/get folderlabel}"),
            new LookUpEditItem("Short folder name"      , "{1.0100/get folderlabelshort}"),
            new LookUpEditItem("Status"                 , "{16.9000}"),
            new LookUpEditItem("Quality flag"           , "{16.8d01}"),
        };
        [Translatable]
        public string GroupParameter = "Parameters";
        [Translatable]
        public LookUpEditItem[] VarParameter = new[]
        {
            new LookUpEditItem("Time"                   , "{0.1001/get time}"),
            new LookUpEditItem("Time (local)"           , "{0.1111/get time}"),
            new LookUpEditItem("Min. time"              , "{0.3101/get min. time}"),
            new LookUpEditItem("Min. time (local)"      , "{0.3111/get min. time}"),
            new LookUpEditItem("Max. time"              , "{0.2101/get max. time}"),
            new LookUpEditItem("Max. time (local)"      , "{0.2111/get max. time}"),
        };
        [Translatable]
        public string GroupValues = "Channel values";
        [Translatable]
        public LookUpEditItem[] VarValues = new[]
        {
            new LookUpEditItem("Value"                  , "{0.0000}"),
            new LookUpEditItem("Value info"             , "{0.0100/get interpreted}"),
        };
        [Translatable]
        public string GroupAddress = "Addressing";
        [Translatable]
        public LookUpEditItem[] VarAddress = new[]
        {
            new LookUpEditItem("Address"                , "{0.0100/get address}"),
        };



        /// <summary>
        /// A new dictionary is built on every read, keyed by the current group captions. The
        /// initializer assigns through the indexer, so if two captions become equal after
        /// translation, the later group silently replaces the earlier one instead of throwing.
        /// </summary>
        protected Dictionary<string, LookUpEditItem[]> Variables
        {
            get => new Dictionary<string, LookUpEditItem[]>
            {
                [GroupDateTimes] = VarDateTimes,
                [GroupObject] = VarObject,
                [GroupParameter] = VarParameter,
                [GroupValues] = VarValues,
                [GroupAddress] = VarAddress,
            };
        }
        /// <summary>
        /// Represents the parent receiver
        /// </summary>
        protected IAutoGRAPHShell shellProvider;


        /// <summary>
        /// Virtual, so derived modules can extend start-up; the shell is kept in the protected
        /// field for them.
        /// </summary>
        public virtual void Initialize(IAutoGRAPHShell _shellProvider)
        {
            this.shellProvider = _shellProvider;
        }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type s)=> null;

        /// <summary>
        /// Every call allocates new arrays and objects, so callers such as check may take parts of
        /// the result without sharing them with other settings. The shell argument is not read.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell s, SettingsType t, ElementType eType)
        {
            switch (t)
            {
                case SettingsType.Element:
                    // Only devices get element settings, and they start with an empty, non-null
                    // rule list; any other element type gets null.
                    if (eType == ElementType.device)
                        return new IAutoGRAPHSettings[] { new ElmIndSettings { Rules = new List<RuleSetting>() } };
                    return null;
                case SettingsType.Individual:
                    if (eType == ElementType.indicator)
                        return new IAutoGRAPHSettings[] { new ModIndSettings
                        {
                            // Defaults stay within the limits check enforces: opacity 40 is the
                            // value that replaces 0, behaviors number three with IDs 0 to 2, and
                            // 15 and 2 minutes are both above the one-minute floor.
                            TemplateGFIn = str_DefaultGFIn,
                            TemplateGFOut = str_DefaultGFOut,
                            TemplateStatus = str_DefaultStatus,
                            TemplateValue = str_DefaultValue,
                            BGOpacity = 40,
                            Behaviors = new RuleBehavior[]
                            {
                                new RuleBehavior{Background = Color.FromArgb(102, 144, 201).ToArgb(), ID = 0},
                                new RuleBehavior{Background = Color.FromArgb(255, 219, 77).ToArgb(), ID = 1},
                                new RuleBehavior{Background = Color.FromArgb(255, 0, 0).ToArgb(), ID = 2}
                            },
                            StepBack = TimeSpan.FromMinutes(15),
                            FinalCheckPeriod = TimeSpan.FromMinutes(2),
                        } };
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// If t is not an IAutoGRAPHSettings array, it is returned unchanged with no change
        /// reported. Only the first object of each settings type is repaired; any others in the
        /// array are left as they are.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell s, object t, List<string> list, Guid g)
        {
            bool wereChanges = false;
            if (t is IAutoGRAPHSettings[] arr)
            {
                var moduleOptions = arr.OfType<ModIndSettings>().FirstOrDefault();
                if(moduleOptions != null)
                    wereChanges |= check(moduleOptions);
                var elementOptions = arr.OfType<ElmIndSettings>().FirstOrDefault();
                if(elementOptions != null)
                    wereChanges |= check(elementOptions);
            }
            return new SettingsValidateResult(wereChanges, t);
        }

        /// <summary>
        /// Fills gaps in indicator settings in place. Only replacing the behaviors sets the
        /// returned flag; refilled templates, the opacity reset and the raised time spans change s
        /// without being reported.
        /// </summary>
        private bool check(ModIndSettings s)
        {
            bool wereChanges = false;
            if (string.IsNullOrEmpty(s.TemplateStatus))
                s.TemplateStatus = str_DefaultStatus;
            if (string.IsNullOrEmpty(s.TemplateValue))
                s.TemplateValue = str_DefaultValue;
            if (string.IsNullOrEmpty(s.TemplateGFIn))
                s.TemplateGFIn = str_DefaultGFIn;
            if (string.IsNullOrEmpty(s.TemplateGFOut))
                s.TemplateGFOut = str_DefaultGFOut;
            if (s.BGOpacity == 0)
                s.BGOpacity = 40;
            // Fewer than three behaviors, for example two, replaces the whole array with the three
            // defaults rather than appending the missing one, so custom entries are lost.
            if (s.Behaviors == null || s.Behaviors.Length < 3)
            {
                // The indicator branch of GetSettingsObject always returns one ModIndSettings, so
                // First finds it; the null shell is accepted because that method does not read it.
                s.Behaviors = ((IAutoGRAPHModule)this)
                    .GetSettingsObject(null, SettingsType.Individual, ElementType.indicator)
                    .OfType<ModIndSettings>()
                    .First().Behaviors;
                wereChanges = true;
            }
            var span = s.StepBack;
            // Example: a StepBack of 30 seconds gives TotalMinutes 0.5, which is below 1, so it
            // becomes one minute; zero and negative spans are raised the same way.
            if (span.TotalMinutes < 1d)
                s.StepBack = TimeSpan.FromMinutes(1d);
            span = s.FinalCheckPeriod;
            if (span.TotalMinutes < 1d)
                s.FinalCheckPeriod = TimeSpan.FromMinutes(1d);
            return wereChanges;
        }

        /// <summary>
        /// Repairs each rule in place; a null rule list is left as it is, and rules without a
        /// schedule are not touched.
        /// </summary>
        private bool check(ElmIndSettings s)
        {
            bool wereChanges = false;
            if(s.Rules != null)
                foreach (var item in s.Rules)
                {
                    // Rules with the empty Guid get a fresh ID, so each one repaired here ends up
                    // with a distinct identifier.
                    if(item.ID == Guid.Empty)
                    {
                        item.ID = Guid.NewGuid();
                        wereChanges = true;
                    }
                    // A schedule that exists but has no items is reset: Enabled gets its type's
                    // default value and the items become seven entries, each built from false and
                    // int.MaxValue.
                    if (!(item.Schedule is null) && item.Schedule.Items is null)
                    {
                        item.Schedule.Enabled = default;
                        item.Schedule.Items = Enumerable.Range(0, 7).Select(_=> new RuleSettingScheduleItem(false, int.MaxValue)).ToArray();
                        wereChanges = true;
                    }
                }
            return wereChanges;
        }

        /// <summary>
        /// Empty virtual hook; derived modules may override it to react to settings changes.
        /// </summary>
        public virtual void FireChanges(IAutoGRAPHShell _shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {}

        void IAutoGRAPHModule.ImportSettings(ElementType type1, string s, Dictionary<string, string> dictionary, object t, object t2, ref object t3, ref object t4, ref object t5, ref object t6, int i) { }

        public virtual void Close(IAutoGRAPHShell shellProvider) {}

        /// <summary>
        /// Returns null, not an empty sequence, so callers must check for null before enumerating.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell s, Guid g)=> null;

        void IViewer.InvalidSources(IAutoGRAPHShell s, SourceChangeType t, Guid g) {}
    }
}
