// Stand-in for FastReport (reporting engine): a page of a page control.
using System.Windows.Forms;

namespace FastReport.Controls
{
    public class PageControlPage : Panel
    {
    }
}
