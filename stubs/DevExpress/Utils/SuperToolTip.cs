// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
    /// <summary>A rich tooltip: its items (texts) shown one under the other.</summary>
    public class SuperToolTip
    {
        public Collection<object> Items { get; } = new Collection<object>();

        public override string ToString()
        {
            return string.Join(System.Environment.NewLine, Items.Select(i => i?.ToString()));
        }
    }
}
