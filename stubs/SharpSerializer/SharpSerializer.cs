// Stand-in for SharpSerializer (SharpSerializer): writes an object graph as an XML tree of its public properties and fields
// (or that tree in a binary file) and reads it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Polenter.Serialization.Core;

namespace Polenter.Serialization
{
    public sealed class SharpSerializer
    {
        private readonly AdvancedSharpSerializerSettings advanced;
        private readonly bool binary;

        public SharpSerializer() : this(new SharpSerializerXmlSettings())
        {
        }

        /// <summary>binarySerialization selects the binary format with default settings.</summary>
        public SharpSerializer(bool binarySerialization)
        {
            binary = binarySerialization;
            advanced = binary ? new SharpSerializerBinarySettings().AdvancedSettings : new SharpSerializerXmlSettings().AdvancedSettings;
        }

        public SharpSerializer(SharpSerializerXmlSettings settings)
        {
            advanced = settings.AdvancedSettings;
        }

        public SharpSerializer(SharpSerializerBinarySettings settings)
        {
            advanced = settings.AdvancedSettings;
            binary = true;
        }

        public void Serialize(object data, Stream stream)
        {
            var root = Write(advanced.RootName, data, typeof(object));
            if (binary)
            {
                var writer = new BinaryWriter(stream);
                writer.Write(root.ToString(SaveOptions.DisableFormatting));
                writer.Flush();
            }
            else
            {
                new XDocument(root).Save(stream);
            }
        }

        public void Serialize(object data, string fileName)
        {
            using (var stream = File.Create(fileName))
                Serialize(data, stream);
        }

        public object Deserialize(Stream stream)
        {
            XElement root = binary ? XElement.Parse(new BinaryReader(stream).ReadString()) : XDocument.Load(stream).Root;
            return Read(root, typeof(object));
        }

        public object Deserialize(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return Deserialize(stream);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Color) || type == typeof(DateTimeOffset)
                || type == typeof(Type) || type == typeof(byte[]);
        }

        private string TypeName(Type type) => advanced.TypeNameConverter.ConvertToTypeName(type);

        private XElement Write(string name, object value, Type declaredType)
        {
            if (value == null)
                return new XElement("Null", new XAttribute("name", name));
            Type type = value.GetType();
            XElement element;
            if (IsSimple(type))
            {
                element = new XElement("Simple", new XAttribute("value", ToText(value)));
            }
            else if (value is IDictionary dictionary)
            {
                element = new XElement("Dictionary");
                foreach (DictionaryEntry entry in dictionary)
                    element.Add(new XElement("Item", Write("Key", entry.Key, typeof(object)), Write("Value", entry.Value, typeof(object))));
            }
            else if (value is Array array)
            {
                element = new XElement("SingleArray");
                foreach (object item in array)
                    element.Add(Write("Item", item, type.GetElementType()));
            }
            else if (value is IList || (value is IEnumerable && CollectionAdd(type) != null))
            {
                element = new XElement("Collection");
                foreach (object item in (IEnumerable)value)
                    element.Add(Write("Item", item, typeof(object)));
            }
            else
            {
                element = new XElement("Complex");
                foreach (MemberInfo member in Members(type))
                {
                    object memberValue = member is PropertyInfo property ? property.GetValue(value, null) : ((FieldInfo)member).GetValue(value);
                    element.Add(Write(member.Name, memberValue, MemberType(member)));
                }
            }
            element.Add(new XAttribute("name", name));
            if (type != declaredType)
                element.Add(new XAttribute("type", TypeName(type)));
            return element;
        }

        /// <summary>The Add(item) of a generic collection that is no list (a set), or null.</summary>
        private static MethodInfo CollectionAdd(Type type)
        {
            if (!type.IsGenericType || type.GetGenericArguments().Length != 1)
                return null;
            return type.GetMethod("Add", new[] { type.GetGenericArguments()[0] });
        }

        private IEnumerable<MemberInfo> Members(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && !advanced.AttributesToIgnore.ContainsAny(property))
                    yield return property;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (!field.IsInitOnly && !field.IsNotSerialized && !advanced.AttributesToIgnore.ContainsAny(field))
                    yield return field;
        }

        private static Type MemberType(MemberInfo member) => member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;

        private static string ToText(object value)
        {
            switch (value)
            {
                case Color color: return color.ToArgb().ToString(CultureInfo.InvariantCulture);
                case DateTime dateTime: return dateTime.ToString("o", CultureInfo.InvariantCulture);
                case DateTimeOffset offset: return offset.ToString("o", CultureInfo.InvariantCulture);
                case Type type: return type.AssemblyQualifiedName;
                case byte[] bytes: return Convert.ToBase64String(bytes);
                case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        private static object FromText(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Color)) return Color.FromArgb(int.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(DateTimeOffset)) return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return new Guid(text);
            if (type == typeof(Type)) return Type.GetType(text, false);
            if (type == typeof(byte[])) return Convert.FromBase64String(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private object Read(XElement element, Type declaredType)
        {
            if (element.Name.LocalName == "Null")
                return null;
            string typeName = (string)element.Attribute("type");
            Type type = typeName != null ? advanced.TypeNameConverter.ConvertToType(typeName) : declaredType;
            if (type == null)
                throw new SerializationException("Type not found: " + typeName);
            switch (element.Name.LocalName)
            {
                case "Simple":
                    return FromText((string)element.Attribute("value"), type == typeof(object) ? typeof(string) : type);
                case "SingleArray":
                {
                    var items = element.Elements().ToList();
                    Type itemType = type.GetElementType() ?? typeof(object);
                    Array array = Array.CreateInstance(itemType, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        array.SetValue(Read(items[i], itemType), i);
                    return array;
                }
                case "Collection":
                {
                    object collection = Create(type);
                    Type itemType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                    MethodInfo add = collection is IList ? null : CollectionAdd(type);
                    foreach (XElement item in element.Elements())
                    {
                        if (add != null)
                            add.Invoke(collection, new[] { Read(item, itemType) });
                        else
                            ((IList)collection).Add(Read(item, itemType));
                    }
                    return collection;
                }
                case "Dictionary":
                {
                    var dictionary = (IDictionary)Create(type);
                    Type[] arguments = type.IsGenericType ? type.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                    foreach (XElement item in element.Elements())
                    {
                        var parts = item.Elements().ToList();
                        dictionary.Add(Read(parts[0], arguments[0]), Read(parts[1], arguments[1]));
                    }
                    return dictionary;
                }
                default:
                {
                    object result = Create(type);
                    var members = Members(type).ToDictionary(m => m.Name);
                    foreach (XElement child in element.Elements())
                    {
                        if (!members.TryGetValue((string)child.Attribute("name"), out MemberInfo member))
                            continue;
                        object value = Read(child, MemberType(member));
                        if (member is PropertyInfo property)
                            property.SetValue(result, value, null);
                        else
                            ((FieldInfo)member).SetValue(result, value);
                    }
                    return result;
                }
            }
        }

        /// <summary>A new object of the type: through its parameterless constructor when it has one, else uninitialized.</summary>
        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }
    }
}
