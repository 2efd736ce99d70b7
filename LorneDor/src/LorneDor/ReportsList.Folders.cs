using System;
using System.IO;

namespace LorneDor
{
    public static partial class ReportsList
    {
        /// <summary>
        /// Adds the templates (*.frx) of the folder and, as groups, its subfolders with what they hold; the
        /// folder's own items go under parentID (null: top level). Templates are taken in name order.
        /// </summary>
        static void AddChild(string folder, string parentID = null)
        {
            string[] groups = Directory.GetDirectories(folder);
            Init(groups, StringComparer.CurrentCultureIgnoreCase.Compare);
            foreach (string group in groups)
            {
                reports.Add(new ReportItem(group, parentID, Path.GetFileName(group), true, string.Empty, ReportType.UserReport));
                AddChild(group, group);
            }

            string[] templates = Directory.GetFiles(folder, "*.frx");
            Init(templates, StringComparer.CurrentCultureIgnoreCase.Compare);
            foreach (string template in templates)
            {
                string name = GetTemplateName(template);
                reports.Add(new ReportItem(template, parentID, string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(template) : name,
                    false, template, folder.StartsWith(BasicPath ?? "\0", StringComparison.Ordinal) ? ReportType.BaseReport : ReportType.UserReport));
            }
        }
    }
}
