// Stand-in for MsgPack.Cli (MessagePackSerializer<T>): packs objects to MessagePack and unpacks them, by reflection.
// Objects are maps of member name to value (SerializationMethod.Map) or arrays of member values in name order (Array);
// a value whose type differs from the declared one is wrapped in extension type 1 holding its type name and the value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace MsgPack.Serialization
{
    public class MessagePackSerializer<T>
    {
        private const sbyte TypedValueExtension = 1;
        private readonly SerializationContext context;

        internal MessagePackSerializer(SerializationContext context)
        {
            this.context = context;
        }

        public void Pack(Stream stream, T objectTree)
        {
            WriteValue(stream, objectTree, typeof(T));
        }

        public T Unpack(Stream stream)
        {
            return (T)ReadValue(stream, typeof(T));
        }

        public byte[] PackSingleObject(T objectTree)
        {
            using (var stream = new MemoryStream())
            {
                Pack(stream, objectTree);
                return stream.ToArray();
            }
        }

        public T UnpackSingleObject(byte[] buffer)
        {
            using (var stream = new MemoryStream(buffer))
                return Unpack(stream);
        }

        #region writing

        private static void WriteBigEndian(Stream stream, ulong value, int bytes)
        {
            for (int i = bytes - 1; i >= 0; i--)
                stream.WriteByte((byte)(value >> (8 * i)));
        }

        private static void WriteInteger(Stream stream, long value)
        {
            if (value >= 0 && value <= 127) stream.WriteByte((byte)value);
            else if (value < 0 && value >= -32) stream.WriteByte((byte)(sbyte)value);
            else { stream.WriteByte(0xd3); WriteBigEndian(stream, (ulong)value, 8); }
        }

        private static void WriteHeader(Stream stream, int count, byte fix, int fixMax, byte code16, byte code32)
        {
            if (count <= fixMax) stream.WriteByte((byte)(fix | count));
            else if (count <= ushort.MaxValue) { stream.WriteByte(code16); WriteBigEndian(stream, (ulong)count, 2); }
            else { stream.WriteByte(code32); WriteBigEndian(stream, (ulong)count, 4); }
        }

        private static void WriteString(Stream stream, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            if (bytes.Length < 32) stream.WriteByte((byte)(0xa0 | bytes.Length));
            else if (bytes.Length <= byte.MaxValue) { stream.WriteByte(0xd9); stream.WriteByte((byte)bytes.Length); }
            else if (bytes.Length <= ushort.MaxValue) { stream.WriteByte(0xda); WriteBigEndian(stream, (ulong)bytes.Length, 2); }
            else { stream.WriteByte(0xdb); WriteBigEndian(stream, (ulong)bytes.Length, 4); }
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteBinary(Stream stream, byte[] bytes)
        {
            if (bytes.Length <= byte.MaxValue) { stream.WriteByte(0xc4); stream.WriteByte((byte)bytes.Length); }
            else if (bytes.Length <= ushort.MaxValue) { stream.WriteByte(0xc5); WriteBigEndian(stream, (ulong)bytes.Length, 2); }
            else { stream.WriteByte(0xc6); WriteBigEndian(stream, (ulong)bytes.Length, 4); }
            stream.Write(bytes, 0, bytes.Length);
        }

        private static List<MemberInfo> Members(Type type)
        {
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(MessagePackIgnoreAttribute), true))
                .Cast<MemberInfo>();
            var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Where(f => !f.IsInitOnly && !f.IsNotSerialized && !f.IsDefined(typeof(MessagePackIgnoreAttribute), true));
            return properties.Concat(fields).OrderBy(m => m.Name, StringComparer.Ordinal).ToList();
        }

        /// <summary>The Add(item) of a generic collection that is no list (a set), or null.</summary>
        private static MethodInfo CollectionAdd(Type type)
        {
            if (!typeof(IEnumerable).IsAssignableFrom(type) || !type.IsGenericType || type.GetGenericArguments().Length != 1)
                return null;
            return type.GetMethod("Add", new[] { type.GetGenericArguments()[0] });
        }

        private static Type MemberType(MemberInfo member) => member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;

        private static object GetMember(MemberInfo member, object target) => member is PropertyInfo p ? p.GetValue(target, null) : ((FieldInfo)member).GetValue(target);

        private static void SetMember(MemberInfo member, object target, object value)
        {
            if (member is PropertyInfo p) p.SetValue(target, value, null);
            else ((FieldInfo)member).SetValue(target, value);
        }

        private void WriteValue(Stream stream, object value, Type declaredType)
        {
            if (value == null) { stream.WriteByte(0xc0); return; }
            Type type = value.GetType();
            Type plainDeclared = Nullable.GetUnderlyingType(declaredType) ?? declaredType;
            if (type != plainDeclared && !(value is Type))
            {
                using (var payload = new MemoryStream())
                {
                    WriteString(payload, type.AssemblyQualifiedName);
                    WriteValue(payload, value, type);
                    byte[] bytes = payload.ToArray();
                    stream.WriteByte(0xc9);
                    WriteBigEndian(stream, (ulong)bytes.Length, 4);
                    stream.WriteByte(unchecked((byte)TypedValueExtension));
                    stream.Write(bytes, 0, bytes.Length);
                }
                return;
            }
            switch (value)
            {
                case bool b: stream.WriteByte(b ? (byte)0xc3 : (byte)0xc2); return;
                case string s: WriteString(stream, s); return;
                case byte[] bytes: WriteBinary(stream, bytes); return;
                case float f: stream.WriteByte(0xca); WriteBigEndian(stream, BitConverter.ToUInt32(BitConverter.GetBytes(f), 0), 4); return;
                case double d: stream.WriteByte(0xcb); WriteBigEndian(stream, (ulong)BitConverter.DoubleToInt64Bits(d), 8); return;
                case ulong ul: stream.WriteByte(0xcf); WriteBigEndian(stream, ul, 8); return;
                case decimal m: WriteString(stream, m.ToString(CultureInfo.InvariantCulture)); return;
                case Guid g: WriteString(stream, g.ToString()); return;
                case DateTime dt: WriteInteger(stream, dt.ToBinary()); return;
                case TimeSpan ts: WriteInteger(stream, ts.Ticks); return;
                case Color c: WriteInteger(stream, c.ToArgb()); return;
                case char ch: WriteInteger(stream, ch); return;
                case Type t: WriteString(stream, t.AssemblyQualifiedName); return;
            }
            if (type.IsEnum || type.IsPrimitive)
            {
                WriteInteger(stream, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
                return;
            }
            if (value is IDictionary dictionary)
            {
                Type[] arguments = type.IsGenericType ? type.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                WriteHeader(stream, dictionary.Count, 0x80, 15, 0xde, 0xdf);
                foreach (DictionaryEntry entry in dictionary)
                {
                    WriteValue(stream, entry.Key, arguments[0]);
                    WriteValue(stream, entry.Value, arguments[1]);
                }
                return;
            }
            if (value is IList || CollectionAdd(type) != null)
            {
                var list = ((IEnumerable)value).Cast<object>().ToList();
                Type itemType = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                WriteHeader(stream, list.Count, 0x90, 15, 0xdc, 0xdd);
                foreach (object item in list)
                    WriteValue(stream, item, itemType);
                return;
            }
            var members = Members(type);
            if (context.SerializationMethod == SerializationMethod.Map)
            {
                WriteHeader(stream, members.Count, 0x80, 15, 0xde, 0xdf);
                foreach (MemberInfo member in members)
                {
                    WriteString(stream, member.Name);
                    WriteValue(stream, GetMember(member, value), MemberType(member));
                }
            }
            else
            {
                WriteHeader(stream, members.Count, 0x90, 15, 0xdc, 0xdd);
                foreach (MemberInfo member in members)
                    WriteValue(stream, GetMember(member, value), MemberType(member));
            }
        }

        #endregion

        #region reading

        private static int ReadByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0) throw new SerializationException("Unexpected end of the MessagePack data.");
            return b;
        }

        private static ulong ReadBigEndian(Stream stream, int bytes)
        {
            ulong value = 0;
            for (int i = 0; i < bytes; i++)
                value = (value << 8) | (uint)ReadByte(stream);
            return value;
        }

        private static byte[] ReadBytes(Stream stream, int count)
        {
            var bytes = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(bytes, read, count - read);
                if (n <= 0) throw new SerializationException("Unexpected end of the MessagePack data.");
                read += n;
            }
            return bytes;
        }

        /// <summary>
        /// Reads one item as a raw value: null, bool, long, ulong, double, string, byte[], a list
        /// of raw items (array), a list of raw key-value pairs (map) or a typed value (extension 1).
        /// </summary>
        private object ReadRaw(Stream stream)
        {
            int code = ReadByte(stream);
            if (code <= 0x7f) return (long)code;
            if (code >= 0xe0) return (long)(sbyte)code;
            if ((code & 0xe0) == 0xa0) return Encoding.UTF8.GetString(ReadBytes(stream, code & 0x1f));
            if ((code & 0xf0) == 0x90) return ReadArray(stream, code & 0x0f);
            if ((code & 0xf0) == 0x80) return ReadMap(stream, code & 0x0f);
            switch (code)
            {
                case 0xc0: return null;
                case 0xc2: return false;
                case 0xc3: return true;
                case 0xc4: return ReadBytes(stream, (int)ReadBigEndian(stream, 1));
                case 0xc5: return ReadBytes(stream, (int)ReadBigEndian(stream, 2));
                case 0xc6: return ReadBytes(stream, (int)ReadBigEndian(stream, 4));
                case 0xca: return (double)BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadBigEndian(stream, 4)), 0);
                case 0xcb: return BitConverter.Int64BitsToDouble((long)ReadBigEndian(stream, 8));
                case 0xcc: return (long)ReadBigEndian(stream, 1);
                case 0xcd: return (long)ReadBigEndian(stream, 2);
                case 0xce: return (long)ReadBigEndian(stream, 4);
                case 0xcf: return ReadBigEndian(stream, 8);
                case 0xd0: return (long)(sbyte)ReadBigEndian(stream, 1);
                case 0xd1: return (long)(short)ReadBigEndian(stream, 2);
                case 0xd2: return (long)(int)ReadBigEndian(stream, 4);
                case 0xd3: return (long)ReadBigEndian(stream, 8);
                case 0xd9: return Encoding.UTF8.GetString(ReadBytes(stream, (int)ReadBigEndian(stream, 1)));
                case 0xda: return Encoding.UTF8.GetString(ReadBytes(stream, (int)ReadBigEndian(stream, 2)));
                case 0xdb: return Encoding.UTF8.GetString(ReadBytes(stream, (int)ReadBigEndian(stream, 4)));
                case 0xdc: return ReadArray(stream, (int)ReadBigEndian(stream, 2));
                case 0xdd: return ReadArray(stream, (int)ReadBigEndian(stream, 4));
                case 0xde: return ReadMap(stream, (int)ReadBigEndian(stream, 2));
                case 0xdf: return ReadMap(stream, (int)ReadBigEndian(stream, 4));
                case 0xc7: return ReadExtension(stream, (int)ReadBigEndian(stream, 1));
                case 0xc8: return ReadExtension(stream, (int)ReadBigEndian(stream, 2));
                case 0xc9: return ReadExtension(stream, (int)ReadBigEndian(stream, 4));
                default: throw new SerializationException("Unsupported MessagePack code 0x" + code.ToString("x2") + ".");
            }
        }

        private List<object> ReadArray(Stream stream, int count)
        {
            var items = new List<object>(count);
            for (int i = 0; i < count; i++)
                items.Add(ReadRaw(stream));
            return items;
        }

        private List<KeyValuePair<object, object>> ReadMap(Stream stream, int count)
        {
            var items = new List<KeyValuePair<object, object>>(count);
            for (int i = 0; i < count; i++)
            {
                object key = ReadRaw(stream);
                items.Add(new KeyValuePair<object, object>(key, ReadRaw(stream)));
            }
            return items;
        }

        private object ReadExtension(Stream stream, int length)
        {
            sbyte extension = unchecked((sbyte)ReadByte(stream));
            byte[] payload = ReadBytes(stream, length);
            if (extension != TypedValueExtension)
                throw new SerializationException("Unsupported MessagePack extension " + extension + ".");
            using (var inner = new MemoryStream(payload))
            {
                string typeName = (string)ReadRaw(inner);
                Type type = Type.GetType(typeName, false) ?? throw new SerializationException("Type not found: " + typeName);
                return new TypedValue(ReadValue(inner, type));
            }
        }

        private sealed class TypedValue
        {
            public readonly object Value;
            public TypedValue(object value) { Value = value; }
        }

        private object ReadValue(Stream stream, Type type)
        {
            return Convert(ReadRaw(stream), type);
        }

        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }

        private object Convert(object raw, Type type)
        {
            if (raw is TypedValue typed)
                return typed.Value;
            if (raw == null)
                return null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(object))
                return raw;
            if (type == typeof(string)) return (string)raw;
            if (type == typeof(byte[])) return (byte[])raw;
            if (type == typeof(bool)) return (bool)raw;
            if (type == typeof(decimal)) return decimal.Parse((string)raw, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return new Guid((string)raw);
            if (type == typeof(Type)) return Type.GetType((string)raw, false);
            if (type == typeof(DateTime)) return DateTime.FromBinary(System.Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            if (type == typeof(TimeSpan)) return TimeSpan.FromTicks(System.Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            if (type == typeof(Color)) return Color.FromArgb(System.Convert.ToInt32(raw, CultureInfo.InvariantCulture));
            if (type == typeof(char)) return (char)System.Convert.ToInt32(raw, CultureInfo.InvariantCulture);
            if (type.IsEnum) return Enum.ToObject(type, System.Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            if (type.IsPrimitive) return System.Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                var dictionary = (IDictionary)Create(type);
                Type[] arguments = type.IsGenericType ? type.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                foreach (var pair in (List<KeyValuePair<object, object>>)raw)
                    dictionary.Add(Convert(pair.Key, arguments[0]), Convert(pair.Value, arguments[1]));
                return dictionary;
            }
            if (type.IsArray)
            {
                var items = (List<object>)raw;
                Type itemType = type.GetElementType();
                Array array = Array.CreateInstance(itemType, items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(Convert(items[i], itemType), i);
                return array;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                var list = (IList)Create(type);
                Type itemType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                foreach (object element in (List<object>)raw)
                    list.Add(Convert(element, itemType));
                return list;
            }
            MethodInfo add = CollectionAdd(type);
            if (add != null && raw is List<object> elements)
            {
                object collection = Create(type);
                foreach (object element in elements)
                    add.Invoke(collection, new[] { Convert(element, type.GetGenericArguments()[0]) });
                return collection;
            }
            object result = Create(type);
            var members = Members(type);
            if (raw is List<KeyValuePair<object, object>> map)
            {
                var byName = members.ToDictionary(m => m.Name);
                foreach (var pair in map)
                {
                    if (pair.Key is string name && byName.TryGetValue(name, out MemberInfo member))
                        SetMember(member, result, Convert(pair.Value, MemberType(member)));
                }
            }
            else
            {
                var values = (List<object>)raw;
                for (int i = 0; i < members.Count && i < values.Count; i++)
                    SetMember(members[i], result, Convert(values[i], MemberType(members[i])));
            }
            return result;
        }

        #endregion
    }
}
