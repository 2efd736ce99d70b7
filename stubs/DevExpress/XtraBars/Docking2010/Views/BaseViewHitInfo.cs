// Stand-in for DevExpress document docking (DevExpress WinForms suite): what a point of a view is over.
namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseViewHitInfo
    {
        public BaseViewHitInfo(BaseDocument document)
        {
            Document = document;
        }

        /// <summary>The document at the point, or null.</summary>
        public BaseDocument Document { get; }
    }
}
