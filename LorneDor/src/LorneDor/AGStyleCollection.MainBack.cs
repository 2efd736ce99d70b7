using System.Drawing;
using FastReport;

namespace LorneDor
{
    public partial class AGStyleCollection
    {
        private void SetMainBackColor(Color color)
        {
            GetStyleByName(Styles, "MainBack").Fill = new SolidFill(color);
        }
    }
}
