// Stand-in for DevExpress (XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection): a tree list's format conditions.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (var condition in conditions)
                Add(condition);
        }
    }
}
