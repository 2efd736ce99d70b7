using System;

namespace AGInterfaces
{
    /// <summary>
    /// Marks a string field or property whose text the shell translates into the user's language.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TranslatableAttribute : Attribute
    {
    }
}
