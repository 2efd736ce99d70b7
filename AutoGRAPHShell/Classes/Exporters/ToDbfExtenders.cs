using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace AutoGRAPHShell.Classes.Exporters
{
    /// <summary>Lists written as a dBase III table (.dbf): one column per public field or property of the row type.</summary>
    public static class ToDbfExtenders
    {
        private const int NameLength = 10;
        private const int TextLength = 254;
        private const int NumberLength = 20;
        private const int NumberDecimals = 6;

        private sealed class Column
        {
            public string Name;
            public char Type;
            public byte Length;
            public byte Decimals;
            public string Member;
            public Type ValueType;
        }

        /// <summary>
        /// Writes the rows to the file, replacing it. The columns come from <paramref name="type"/>;
        /// each row gives the values of the members of that name it has (others stay blank).
        /// </summary>
        public static void ExportToDbf(this IEnumerable rows, Type type, string fileName)
        {
            var columns = GetColumns(type);
            var records = rows == null ? new List<object>() : rows.Cast<object>().ToList();
            var encoding = Encoding.UTF8;
            int recordLength = 1 + columns.Sum(c => c.Length);

            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(stream))
            {
                var now = DateTime.Now;
                writer.Write((byte)0x03);
                writer.Write((byte)(now.Year - 1900));
                writer.Write((byte)now.Month);
                writer.Write((byte)now.Day);
                writer.Write(records.Count);
                writer.Write((short)(32 + 32 * columns.Count + 1));
                writer.Write((short)recordLength);
                writer.Write(new byte[20]);

                foreach (var column in columns)
                {
                    var name = new byte[11];
                    Encoding.ASCII.GetBytes(column.Name, 0, column.Name.Length, name, 0);
                    writer.Write(name);
                    writer.Write((byte)column.Type);
                    writer.Write(new byte[4]);
                    writer.Write(column.Length);
                    writer.Write(column.Decimals);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);

                foreach (var record in records)
                {
                    writer.Write((byte)' ');
                    foreach (var column in columns)
                        writer.Write(Cell(column, ReadValue(record, column.Member), encoding));
                }
                writer.Write((byte)0x1A);
            }
        }

        private static List<Column> GetColumns(Type type)
        {
            var members = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => new { f.Name, Type = f.FieldType })
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                    .Select(p => new { p.Name, Type = p.PropertyType }));

            var columns = new List<Column>();
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var member in members)
            {
                // dBase names are at most 10 ASCII characters; a clash after cutting gets a number.
                var name = new string(member.Name.Select(c => c < 128 ? c : '_').ToArray()).ToUpperInvariant();
                if (name.Length > NameLength)
                    name = name.Substring(0, NameLength);
                for (int i = 1; !names.Add(name); i++)
                    name = name.Substring(0, Math.Min(name.Length, NameLength - i.ToString().Length)) + i;

                var valueType = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
                var column = new Column { Name = name, Member = member.Name, ValueType = valueType };
                if (valueType == typeof(bool))
                {
                    column.Type = 'L';
                    column.Length = 1;
                }
                else if (valueType == typeof(DateTime))
                {
                    column.Type = 'D';
                    column.Length = 8;
                }
                else if (valueType == typeof(double) || valueType == typeof(float) || valueType == typeof(decimal))
                {
                    column.Type = 'N';
                    column.Length = NumberLength;
                    column.Decimals = NumberDecimals;
                }
                else if (valueType.IsPrimitive)
                {
                    column.Type = 'N';
                    column.Length = NumberLength;
                }
                else
                {
                    column.Type = 'C';
                    column.Length = TextLength;
                }
                columns.Add(column);
            }
            return columns;
        }

        private static object ReadValue(object record, string member)
        {
            if (record == null)
                return null;
            var recordType = record.GetType();
            var field = recordType.GetField(member, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                return field.GetValue(record);
            var property = recordType.GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                return property.GetValue(record, null);
            return null;
        }

        private static byte[] Cell(Column column, object value, Encoding encoding)
        {
            string text;
            switch (column.Type)
            {
                case 'L':
                    text = value == null ? "?" : ((bool)value ? "T" : "F");
                    break;
                case 'D':
                    text = value == null ? string.Empty : ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    break;
                case 'N':
                    text = value == null ? string.Empty
                        : column.Decimals > 0
                            ? Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F" + column.Decimals, CultureInfo.InvariantCulture)
                            : Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                    if (text.Length > column.Length)
                        text = new string('*', column.Length);
                    text = text.PadLeft(column.Length);
                    break;
                default:
                    text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
            }

            var cell = Enumerable.Repeat((byte)' ', column.Length).ToArray();
            var bytes = encoding.GetBytes(text);
            int count = Math.Min(bytes.Length, cell.Length);
            // A cut text must not end inside a multi-byte character.
            while (count > 0 && count < bytes.Length && (bytes[count] & 0xC0) == 0x80)
                count--;
            Array.Copy(bytes, cell, count);
            return cell;
        }
    }
}
