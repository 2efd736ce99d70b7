using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.Classes.Exporters
{
    /// <summary>Lists written as an HTML page with one table, for the user to view or print in a browser.</summary>
    public static class ToHtmlExtenders
    {
        /// <summary>
        /// The available module classes as a table: name, folder of the module file, class and the
        /// caption a new module gets, under the title; the page reads left to right or right to left.
        /// </summary>
        public static string ToHtmlTable(this IEnumerable<ModuleClassInfo> modules, bool leftToRight, string[] headers, string title)
        {
            var html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendFormat("<html dir=\"{0}\"><head><meta charset=\"utf-8\"><title>{1}</title></head><body>", leftToRight ? "ltr" : "rtl", WebUtility.HtmlEncode(title)).AppendLine();
            html.AppendFormat("<h3>{0}</h3>", WebUtility.HtmlEncode(title)).AppendLine();
            html.AppendLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
            html.Append("<tr>");
            foreach (string header in headers)
                html.AppendFormat("<th>{0}</th>", WebUtility.HtmlEncode(header));
            html.AppendLine("</tr>");
            foreach (ModuleClassInfo module in modules)
            {
                string file = module.LibFileFullNameOrSetupCmd;
                string[] cells =
                {
                    module.ModuleName,
                    string.IsNullOrEmpty(file) ? string.Empty : Path.GetDirectoryName(file),
                    module.TypeFullName,
                    module.Caption
                };
                html.Append("<tr>");
                for (int i = 0; i < headers.Length; i++)
                    html.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(i < cells.Length ? cells[i] : string.Empty));
                html.AppendLine("</tr>");
            }
            html.AppendLine("</table></body></html>");
            return html.ToString();
        }

        /// <summary>
        /// Groups of members offered in expressions as one table: a row with each group's caption, then a row per
        /// member with its name, caption and tooltip (and the values seen of it, for a member with examples) under the headers.
        /// </summary>
        public static string ToHtmlTable<T>(this IEnumerable<System.Tuple<string, IEnumerable<T>>> groups, string[] headers) where T : AGInterfaces.AGBaseMember
        {
            var html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head><meta charset=\"utf-8\"></head><body>");
            html.AppendLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
            html.Append("<tr>");
            foreach (string header in headers ?? new string[0])
                html.AppendFormat("<th>{0}</th>", WebUtility.HtmlEncode(header));
            html.AppendLine("</tr>");
            int columns = System.Math.Max(1, headers?.Length ?? 0);
            foreach (var group in groups)
            {
                html.AppendFormat("<tr><th colspan=\"{0}\">{1}</th></tr>", columns, WebUtility.HtmlEncode(group.Item1)).AppendLine();
                if (group.Item2 == null)
                    continue;
                foreach (AGInterfaces.AGBaseMember member in group.Item2)
                {
                    string[] cells = { member.name, member.title, member.tooltip, member is AGInterfaces.AGBaseMemberExample example ? string.Join(", ", example.examples) : null };
                    html.Append("<tr>");
                    for (int i = 0; i < columns; i++)
                        html.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(i < cells.Length ? cells[i] ?? string.Empty : string.Empty));
                    html.AppendLine("</tr>");
                }
            }
            html.AppendLine("</table></body></html>");
            return html.ToString();
        }
    }
}
