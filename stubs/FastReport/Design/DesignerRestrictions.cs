// Stand-in for FastReport (reporting engine): what the report designer forbids.
namespace FastReport.Design
{
    public class DesignerRestrictions
    {
        public bool DontCreateData { get; set; }
        public bool DontEditData { get; set; }
        public bool DontLoadReport { get; set; }
        public bool DontSaveReport { get; set; }
        public bool DontCreateReport { get; set; }
        public bool DontPreviewReport { get; set; }
        public bool DontShowRecentFiles { get; set; }
        public bool DontChangePageOptions { get; set; }
        public bool DontChangeReportOptions { get; set; }
        public bool DontCreatePage { get; set; }
        public bool DontCopyPage { get; set; }
        public bool DontDeletePage { get; set; }
        public bool DontEditCode { get; set; }
        public bool DontInsertBand { get; set; }
        public bool DontSortDataSources { get; set; }
    }
}
