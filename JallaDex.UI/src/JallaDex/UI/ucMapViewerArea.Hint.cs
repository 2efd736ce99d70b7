using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using AGInterfaces;
using DotLiquid;
using JallaDex.UI.Classes;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea
    {
        /// <summary>
        /// A device's hint from its template (written from the device hint sheet's calls). Each parameter of the
        /// groups is a TemplateItemMapHint, and stands in the template as %NAME% (its value) and %NAME_TIT% (its
        /// caption). With an empty template the standard template of the parameter set is returned: a
        /// "%NAME_TIT%: %NAME%" line for each parameter. With column names the table of the placeholders is returned
        /// (under the caption): for each parameter its group, its placeholder, its description and the template's
        /// line that shows it. Otherwise the template is filled (through DotLiquid) after the title line when one is
        /// given: a value from knownSensors (a switch's status text where it has one, noValue where none).
        /// </summary>
        internal static string GetHintStr(AGInterfaces.IAutoGRAPHShell shell, DevPrmsGroupInfo[] groups, SortedDictionary<string, object> knownSensors, SortedDictionary<string, DevSwitchPrmStatusInfo> switchParam, string template, string noValue, string title, string caption, string[] columnNames)
        {
            Hash items = new Hash();
            StringBuilder hint = new StringBuilder();
            foreach (DevPrmsGroupInfo group in groups ?? new DevPrmsGroupInfo[0])
            {
                foreach (DevPrmInfo prm in group as DevPrmInfo != null ? new[] { (DevPrmInfo)group } : group.devPrmInfoArray ?? new DevPrmInfo[0])
                {
                    object value = null;
                    object found = knownSensors == null ? null : FindPrmDescription(knownSensors, switchParam, prm, out value);
                    items[prm.name] = new TemplateItemMapHint(prm == group ? null : group.caption, prm.caption, prm.unit, found == null ? noValue : found is DevSwitchPrmStatusInfo status ? status.description : value, prm.description);
                }
            }
            if (string.IsNullOrEmpty(template))
            {
                foreach (string name in items.Keys)
                    hint.AppendLine("%" + name + "_TIT%: %" + name + "%");
                return hint.ToString().TrimEnd();
            }
            if (columnNames != null)
            {
                string[] lines = template.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None);
                if (!string.IsNullOrEmpty(caption))
                    hint.AppendLine("<b>" + caption + "</b>");
                hint.AppendLine("<b>" + string.Join("\t", columnNames) + "</b>");
                foreach (KeyValuePair<string, object> item in items)
                {
                    TemplateItemMapHint prm = (TemplateItemMapHint)item.Value;
                    string placeholder = "%" + item.Key + "%";
                    hint.AppendLine(string.Join("\t", prm.Groupcaption, placeholder, prm.Description ?? prm.Caption, Array.Find(lines, line => line.Contains(placeholder))));
                }
                return hint.ToString().TrimEnd();
            }
            string liquid = Regex.Replace(template, "%(\\w+?)(_TIT)?%", match => items.ContainsKey(match.Groups[1].Value) ? "{{" + match.Groups[1].Value + (match.Groups[2].Success ? ".caption" : ".value") + "}}" : match.Value);
            return (string.IsNullOrEmpty(title) ? string.Empty : title + Environment.NewLine) + Template.Parse(liquid).Render(items);
        }
    }
}
