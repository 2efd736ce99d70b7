// Stand-in for DevExpress (MaskBox): the text box inside a text editor.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class MaskBox : TextBox
    {
        public string MaskBoxText => Text;
    }
}
