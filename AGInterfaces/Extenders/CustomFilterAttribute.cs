using System;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Marks a field of a record a filter can be set on: the kind of value it holds (a period's start or end, an image)
    /// and the name it is filtered under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CustomFilterAttribute : Attribute
    {
        public CustomFilterAttribute(AddValueType valueType)
        {
            ValueType = valueType;
        }

        public AddValueType ValueType { get; }

        public string Name { get; set; }
    }
}
