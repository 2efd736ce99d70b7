// Stand-in for FastReport (reporting engine): the report designer's modified flag.
namespace FastReport.Design
{
    public class Designer : System.Windows.Forms.UserControl
    {
        public bool Modified { get; private set; }

        public void SetModified()
        {
            Modified = true;
        }
    }
}
