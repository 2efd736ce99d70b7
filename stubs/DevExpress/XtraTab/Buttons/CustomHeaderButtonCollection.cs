// Stand-in for DevExpress.XtraTab.Buttons.CustomHeaderButtonCollection: the header buttons of a tab control.
using System.Collections.Generic;

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButtonCollection : List<CustomHeaderButton>
    {
    }
}
