// Stand-in for FastReport (reporting engine): a picture, fixed or taken from a data column.
using System.Drawing;

namespace FastReport
{
    public class PictureObject : ReportComponentBase
    {
        public Image Image { get; set; }
        public string DataColumn { get; set; }
        public System.Windows.Forms.PictureBoxSizeMode SizeMode { get; set; }
    }
}
