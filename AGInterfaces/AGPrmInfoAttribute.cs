using System;

namespace AGInterfaces
{
    /// <summary>
    /// Describes a parameter of a method that expressions can call: its title and description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class AGPrmInfoAttribute : Attribute
    {
        public AGPrmInfoAttribute(string title, string description = null)
        {
            Title = title;
            Description = description;
        }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
