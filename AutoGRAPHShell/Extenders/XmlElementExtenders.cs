using System;
using System.ComponentModel;
using System.Xml;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>Reading typed values from the attributes of XML elements (translation files, settings).</summary>
    public static class XmlElementExtenders
    {
        /// <summary>
        /// Sets value from the element's attribute of the name when the attribute is there and its text reads as
        /// the value's type (an enum by name, others by their converter); otherwise value is kept. True when set.
        /// </summary>
        public static bool getValueAttribute<T>(this XmlElement element, string name, ref T value)
        {
            var attribute = element?.GetAttributeNode(name);
            if (attribute == null)
                return false;
            try
            {
                var type = typeof(T);
                object parsed = type.IsEnum
                    ? Enum.Parse(type, attribute.Value.Trim(), true)
                    : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(attribute.Value);
                value = (T)parsed;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
