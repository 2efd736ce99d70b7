using System.IO;

namespace LorneDor
{
    public partial class ReportItem
    {
        /// <summary>
        /// Whether this module can run the report: a group, a report the module builds itself (no template) or one
        /// whose template file is there.
        /// </summary>
        public bool isCurrentModuleAvailable => IsGroup || string.IsNullOrEmpty(TemplateName) || File.Exists(TemplateName);
    }
}
