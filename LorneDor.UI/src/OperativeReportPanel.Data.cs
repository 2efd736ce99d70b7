using System;
using System.Windows.Forms;
using FastReport;

namespace LorneDor.UI
{
    public partial class OperativeReportPanel
    {
        /// <summary>The panel's binding source, as the designer brackets it.</summary>
        private BindingSource moduleComponent => bs;

        /// <summary>
        /// Loads the template of the report (by its ID) into the report, its old dataset names brought up to date;
        /// returns the error instead of throwing (null when it loaded).
        /// </summary>
        private Exception FastReportsXMLDESIGN_DataSetLoad(Report report, string reportID)
        {
            try
            {
                ReportItem item = ReportsList.GetItemByID(reportID);
                if (item == null || item.IsGroup || string.IsNullOrEmpty(item.TemplateName))
                    return new InvalidOperationException(str_ReportNotFound);
                report.LoadFromString(item.FixOldDataSets());
                report.FileName = item.TemplateName;
                return null;
            }
            catch (Exception ex)
            {
                return new InvalidOperationException(str_FailedToLoadTemplate, ex);
            }
        }

        /// <summary>Drops the data the last report was made of and clears the preview (the trips selector cleared its data).</summary>
        internal void RemoveDataSources()
        {
            fr?.Dictionary.ClearRegisteredData();
            fastReportPreviewControl1.Clear();
        }
    }
}
