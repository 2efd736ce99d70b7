using System;
using AGInterfaces;

namespace LorneDor
{
    public static class ReportHelpers
    {
        /// <summary>
        /// Brings a template's text up to the current dataset names: the parameter tables (PrmDev, PrmCurr,
        /// PrmFinal) that older templates name without BasicReportGenerator.DatasetPrefix get it. The lines are
        /// changed in place; replaced tells whether any was. Returns the whole text.
        /// </summary>
        public static string FixOldDataSets(string[] templateLines, out bool replaced)
        {
            replaced = false;
            DevPrmsType[] tables = { DevPrmsType.PrmDev, DevPrmsType.PrmCurr, DevPrmsType.PrmFinal };
            for (int i = 0; i < templateLines.Length; i++)
            {
                foreach (DevPrmsType table in tables)
                {
                    string oldName = "Name=\"" + table + "\"";
                    if (templateLines[i].Contains(oldName))
                    {
                        templateLines[i] = templateLines[i].Replace(oldName, "Name=\"" + BasicReportGenerator.DatasetPrefix + table + "\"");
                        replaced = true;
                    }
                }
            }
            return string.Join(Environment.NewLine, templateLines);
        }
    }
}
