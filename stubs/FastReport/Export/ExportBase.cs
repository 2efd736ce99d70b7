// Stand-in for FastReport (reporting engine), plain: an export writes the report's enabled data sources as they
// are (a table each: its name, a header of the row type's public fields and properties, then the rows, separated
// by tabs); no template layout is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace FastReport.Export
{
    public class ExportBase : Base
    {
        public virtual void Export(Report report, Stream stream)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.WriteLine(report.ReportInfo.Name);
            foreach (var source in report.Dictionary.DataSources.Where(s => s.Enabled))
            {
                writer.WriteLine();
                writer.WriteLine(source.Name);
                var first = source.Rows.Cast<object>().FirstOrDefault(r => r != null);
                if (first == null)
                    continue;
                if (first is IDictionary<string, object> record)
                {
                    // Rows that are column-name to value maps: the first row's names are the columns.
                    var names = record.Keys.ToList();
                    writer.WriteLine(string.Join("\t", names));
                    foreach (var row in source.Rows.OfType<IDictionary<string, object>>())
                        writer.WriteLine(string.Join("\t", names.Select(n => Text(row.TryGetValue(n, out var v) ? v : null))));
                    continue;
                }
                var columns = Columns(first.GetType());
                writer.WriteLine(string.Join("\t", columns.Select(c => c.Name)));
                foreach (var row in source.Rows)
                    writer.WriteLine(string.Join("\t", columns.Select(c => Text(c, row))));
            }
            writer.Flush();
        }

        private static List<MemberInfo> Columns(Type type) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                .Cast<MemberInfo>().Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance)).ToList();

        private static string Text(MemberInfo member, object row)
        {
            if (row == null || !member.DeclaringType.IsInstanceOfType(row))
                return string.Empty;
            return Text(member is PropertyInfo p ? p.GetValue(row) : ((FieldInfo)member).GetValue(row));
        }

        private static string Text(object value)
        {
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)?.Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ");
        }
    }
}
