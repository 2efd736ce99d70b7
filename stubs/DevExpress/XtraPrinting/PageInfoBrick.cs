// Stand-in for DevExpress (PageInfoBrick): a brick whose text is the page number, total or date, formed when the document is made.
namespace DevExpress.XtraPrinting
{
    public class PageInfoBrick : TextBrick
    {
        public PageInfo PageInfo { get; set; }
        public string Format { get; set; }
        public BrickAlignment Alignment { get; set; }
        public bool AutoWidth { get; set; }

        /// <summary>
        /// The text for page number of total: NumberOfTotal fills {0} and {1}, Number and Total one of them,
        /// DateTime the current date and time (Format, when given, is a .NET format of the date).
        /// </summary>
        public string GetText(int pageNumber, int totalPages, System.DateTime now)
        {
            switch (PageInfo)
            {
                case PageInfo.NumberOfTotal:
                    return string.Format(string.IsNullOrEmpty(Format) ? "{0} / {1}" : Format, pageNumber, totalPages);
                case PageInfo.Number:
                    return string.Format(string.IsNullOrEmpty(Format) ? "{0}" : Format, pageNumber);
                case PageInfo.Total:
                    return string.Format(string.IsNullOrEmpty(Format) ? "{0}" : Format, totalPages);
                case PageInfo.DateTime:
                    return string.IsNullOrEmpty(Format) ? now.ToString() : string.Format("{0:" + Format + "}", now);
                case PageInfo.UserName:
                    return System.Environment.UserName;
                default:
                    return Text;
            }
        }
    }
}
