// Stand-in for DevExpress.XtraGrid.Registrator.BaseInfoRegistrator: makes the views of one kind, by its name.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Registrator
{
    public abstract class BaseInfoRegistrator
    {
        /// <summary>The name a grid asks for this kind of view by.</summary>
        public abstract string ViewName { get; }

        /// <summary>A new view of this kind for the grid.</summary>
        public abstract BaseView CreateView(GridControl grid);
    }
}
