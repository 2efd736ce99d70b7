using System;

namespace AGInterfaces
{
    /// <summary>
    /// Describes a module class for the shell: its name and group in the module list, a
    /// description, the default caption of its panel, and whether the shell adds it by itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ModuleInfoAttribute : Attribute
    {
        public string ModuleName { get; }
        public string GroupName { get; }
        public string Description { get; }
        public string DefaultCaption { get; }
        public bool AutoAdded { get; }

        /// <summary>A hidden module class is not offered where the constructor proposes classes to add.</summary>
        public bool Hidden { get; set; }

        public ModuleInfoAttribute(string moduleName, string groupName, string description, string defaultCaption, bool autoAdded)
        {
            ModuleName = moduleName;
            GroupName = groupName;
            Description = description;
            DefaultCaption = defaultCaption;
            AutoAdded = autoAdded;
        }
    }
}
