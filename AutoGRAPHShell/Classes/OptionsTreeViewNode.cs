using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell
{
    /// <summary>
    /// One option of the options trees (the options window and the element window): a settings group of a module
    /// (or of a module class) with the text and keywords it is found by, or a grouping option (SettingsType.None)
    /// the options of the same group name stand under. Tree lists bind it by ID / ParentID.
    /// The options of one module and kind that follow one another (prev) share one array of settings; the option's
    /// own settings object is the one whose descriptions hold its settings group (SettingsArrayIndex).
    /// In the options window the settings are a copy of the module's common or individual settings, written back
    /// when the window applies them (Modified); in the element window they are a copy of the settings of the focused
    /// element or of the group it inherits them from (setSettings), which the window compares with and writes back.
    /// </summary>
    public class OptionsTreeViewNode
    {
        public OptionsTreeViewNode(string text, string keywords, int imageIndex, OptionsTreeViewNode ParentNode, int parentID, int id,
            InstalledModule module, SettingsType SettingsType, int settingsGroupIndex, OptionsTreeViewNode prev)
        {
            Text = text;
            Keywords = keywords;
            ImageIndex = imageIndex;
            this.ParentNode = ParentNode;
            ParentID = parentID;
            ID = id;
            iModule = module;
            Type = SettingsType;
            SettingsGroupIndex = settingsGroupIndex;
            ElementSettingsGroupIndex = settingsGroupIndex;
            TabIndex = prev != null ? prev.TabIndex : 0;

            if (prev != null)
            {
                Settings = prev.Settings;
                ElementSettings = prev.ElementSettings;
            }
            else if (module != null)
            {
                switch (SettingsType)
                {
                    case SettingsType.Common:
                        Settings = module.CommonSettings.CloneObject();
                        break;

                    case SettingsType.Individual:
                        Settings = module.IndividualSettings.CloneObject();
                        break;
                }
            }
            SettingsArrayIndex = GetSettingsArrayIndex(Settings, settingsGroupIndex);
        }

        public int ID { get; set; }

        /// <summary>ID of the grouping option the option stands under; 0 at the top of the tree.</summary>
        public int ParentID { get; set; }

        public string Text { get; set; }

        /// <summary>The text, under the name the element window's options tree shows it by (its name column).</summary>
        public string Name => Text;

        public string Keywords { get; set; }

        public int ImageIndex { get; set; }

        /// <summary>The option whose settings this one refines (a module's option under its class's option); may be null.</summary>
        public OptionsTreeViewNode ParentNode { get; }

        public InstalledModule iModule { get; }

        public SettingsType Type { get; }

        /// <summary>Which of the module's settings groups (descriptions) the option shows; -1 for a grouping option.</summary>
        public int SettingsGroupIndex { get; }

        /// <summary>Which settings group of the element's own settings the option shows.</summary>
        public int ElementSettingsGroupIndex { get; private set; }

        /// <summary>Index of the option's own object in Settings (the one whose descriptions hold its group); -1 when none.</summary>
        public int SettingsArrayIndex { get; private set; }

        /// <summary>The tab of the option's pages last shown.</summary>
        public int TabIndex { get; set; }

        public IAutoGRAPHSettings[] Settings { get; set; }

        /// <summary>The focused element's own settings of the kind (element window); null when it holds none.</summary>
        public IAutoGRAPHSettings[] ElementSettings { get; set; }

        /// <summary>The element tree node that holds Settings (the focused element or the group it inherits them from).</summary>
        public ElementTreeViewNode SettingsOwnerNode { get; private set; }

        /// <summary>
        /// Whether the focused group holds its own settings of the kind (true) or inherits them (false); null where
        /// there is nothing to choose (the option has no settings of its own, or only the element's). The element window's
        /// check column (Applied); a click on it gives the element settings of its own or takes them away.
        /// </summary>
        public bool? Applied { get; set; }

        /// <summary>True when the option has no group settings on the focused element's path, only the element's own settings.</summary>
        public bool hasElementSettingsOnly { get; private set; }

        /// <summary>Settings edited in the options window and not yet handed to the module.</summary>
        public bool Modified { get; set; }

        /// <summary>
        /// Takes a copy of the settings of the option's module and kind that apply to the element: the group settings the
        /// element holds itself or inherits from the nearest group above it (nodesByGuid finds the parents), and the
        /// element's own settings. When the element holds its own settings that lack the option's settings group and
        /// mayCreateElementSettingsGroupIfNeed is set, the option shows the element settings' last group.
        /// </summary>
        public void setSettings(Dictionary<Guid, ElementTreeViewNode> nodesByGuid, ElementTreeViewNode element, bool mayCreateElementSettingsGroupIfNeed)
        {
            SettingsOwnerNode = null;
            Settings = null;
            ElementSettings = null;
            Applied = null;
            hasElementSettingsOnly = false;
            ElementSettingsGroupIndex = SettingsGroupIndex;
            if (element == null || iModule == null || Type == SettingsType.None)
            {
                SettingsArrayIndex = -1;
                return;
            }

            bool classSettings = IsGroupCommonKind(Type);
            ElementTreeViewNode owner = element;
            while (owner != null)
            {
                IAutoGRAPHSettings[] settings = (classSettings ? owner.GrpComSettings : owner.GrpIndSettings).getSettings(iModule);
                if (settings != null)
                {
                    SettingsOwnerNode = owner;
                    Settings = settings.CloneObject();
                    break;
                }
                if (nodesByGuid == null || owner.ParentID == owner.ID || !nodesByGuid.TryGetValue(owner.ParentID, out owner))
                    owner = null;
            }

            ElementSettings = (classSettings ? element.ElmComSettings : element.ElmIndSettings).getSettings(iModule).CloneObject();
            if (Settings == null)
            {
                hasElementSettingsOnly = ElementSettings != null;
                SettingsOwnerNode = element;
            }
            else
            {
                Applied = SettingsOwnerNode == element;
            }

            if (ElementSettings != null && mayCreateElementSettingsGroupIfNeed)
            {
                int groups = ElementSettings.Sum(s => Math.Max(1, s?.Descriptions?.Length ?? 0));
                if (ElementSettingsGroupIndex >= groups)
                    ElementSettingsGroupIndex = groups - 1;
            }

            SettingsArrayIndex = GetSettingsArrayIndex(Settings ?? ElementSettings, Settings != null ? SettingsGroupIndex : ElementSettingsGroupIndex);
        }

        /// <summary>
        /// True for the kinds of options that show the settings of a module class (group common and element common
        /// settings); the others show a module's own (group individual and element individual settings).
        /// </summary>
        public static bool IsGroupCommonKind(SettingsType type)
        {
            return OptionsExchangeItem.IsClassSettings(type) || type == SettingsType.ElementType || type == SettingsType.IndividualElementSettingsType
                || type == SettingsType.GROUP || type == SettingsType.GroupNodeComSettings || type == SettingsType.Compiled || type == SettingsType.CompiledElement;
        }

        /// <summary>
        /// Index of the settings object whose descriptions hold the settings group (an object without descriptions
        /// holds one group, one whose descriptions are empty none; a group past them all falls to the last object); -1 when there are no settings or no group.
        /// </summary>
        private static int GetSettingsArrayIndex(IAutoGRAPHSettings[] settings, int settingsGroupIndex)
        {
            if (settings == null || settingsGroupIndex < 0)
                return -1;
            int group = 0;
            for (int index = 0; index < settings.Length; index++)
            {
                group += settings[index]?.Descriptions?.Length ?? 1;
                if (settingsGroupIndex < group)
                    return index;
            }
            return settings.Length - 1;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
