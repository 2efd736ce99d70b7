using System;

namespace AGInterfaces
{
    /// <summary>
    /// Describes a member that expressions and the translator list: its title, description, parameter kind and groups.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public class AGInfoAttribute : Attribute
    {
        public AGInfoAttribute(string title, string description, DeviceParameterKind kind, AGInfoGroupType groupType, string format = null)
        {
            Title = title;
            Description = description;
            Kind = kind;
            GroupType = groupType;
            Format = format;
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public DeviceParameterKind Kind { get; }

        public AGInfoGroupType GroupType { get; }

        public string Format { get; }
    }
}
