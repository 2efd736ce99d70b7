// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class ColumnDefinitions : List<ColumnDefinition>
    {
    }
}
