// Stand-in for FastReport (reporting engine): a page of a page control.
using System.Windows.Forms;

namespace FastReport.Controls
{
    public class PageControlPage : Panel
    {
        /// <summary>The page's picture in the page control's Images; -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;
    }
}
