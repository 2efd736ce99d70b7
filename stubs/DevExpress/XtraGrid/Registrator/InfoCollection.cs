// Stand-in for DevExpress.XtraGrid.Registrator.InfoCollection: the kinds of views a grid can make.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraGrid.Registrator
{
    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        /// <summary>The kind registered last under the name, or null.</summary>
        public BaseInfoRegistrator this[string viewName] => this.LastOrDefault(r => r.ViewName == viewName);
    }
}
