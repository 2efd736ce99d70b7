// Stand-in for DevExpress.XtraGrid.StyleFormatConditionCollection: the format conditions of a grid view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid
{
    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition condition in conditions)
                Add(condition);
        }
    }
}
